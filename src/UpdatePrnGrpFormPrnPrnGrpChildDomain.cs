/*
 * Loads the links of one printer group that are not deleted from PRNPRNGRP for display, and stages
 * link changes in mainDataSet.PRNPRNGRP. Add and Delete only append rows, with DELFLAG 0 or 1, and
 * run no query or write; they leave the cached display table untouched. The PrnId and PrnGrpId
 * properties return column names, not values.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for UpdatePrnGrpFormPrnPrnGrpChildDomain.
	/// </summary>
	internal class UpdatePrnGrpFormPrnPrnGrpChildDomain : ChildBaseDamain, IUpdatePrnGrpFormPrnPrnGrpDomain,		
		IUpdatePrnGrpFormUpdatePrnPrnGrpDomain, IUpdatePrnGrpFormShowPrnPrnGrpDomain
	{
		/// <summary>
		/// Holds the group's links from the last LoadNotDeletedRecords; each load replaces it, and
		/// ClearSource sets it to null.
		/// </summary>
		private DataTable prnPrnGrpTable;
		private DBManager dbManager;

		public UpdatePrnGrpFormPrnPrnGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			: base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.prnPrnGrpTable = null;
		}

		#region IUpdatePrnGrpFormPrnPrnGrpDomain Members
		IUpdatePrnGrpFormShowPrnPrnGrpDomain IUpdatePrnGrpFormPrnPrnGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdatePrnGrpFormUpdatePrnPrnGrpDomain IUpdatePrnGrpFormPrnPrnGrpDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}

		#endregion
		#region IUpdatePrnGrpFormUpdatePrnPrnGrpDomain Members

		void IUpdatePrnGrpFormUpdatePrnPrnGrpDomain.Add(int prnGrpId, int [] prnIds)
		{
			string metodSign = string.Format("Add({0},Int32[] prnIds)", prnGrpId.ToString());
			Log.Write(metodSign, Log.MessageType.Debug, this);	

			try
			{	
				this.SendInfoEventToInterface(
					DomainResourceManager.GetString(DomainResourceManager.prnGrpFormAddPrnToPrnGrp));

				foreach(int prnId in prnIds)
				{
					// Each id becomes a new link row with DELFLAG 0 for prnGrpId.
					mainDataSet.PRNPRNGRP.AddPRNPRNGRPRow(prnId, prnGrpId, 0, 0);
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		void IUpdatePrnGrpFormUpdatePrnPrnGrpDomain.Delete(int prnGrpId, int [] prnIds)
		{
			string metodSign = string.Format("Delete({0},Int32[] prnIds)", prnGrpId.ToString());
			Log.Write(metodSign, Log.MessageType.Debug, this);	

			try
			{	
				this.SendInfoEventToInterface(
					DomainResourceManager.GetString(DomainResourceManager.prnGrpFormDeletePrnFromPrnGrp));

				foreach(int prnId in prnIds)
				{
					// A deletion is staged as a new row with DELFLAG 1 rather than as an edit of a
					// loaded row, so nothing has to be loaded first.
					mainDataSet.PRNPRNGRP.AddPRNPRNGRPRow(prnId, prnGrpId, 1, 0);
				}		
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		#endregion
		#region IUpdatePrnGrpFormShowPrnPrnGrpDomain Members

		void IUpdatePrnGrpFormShowPrnPrnGrpDomain.LoadNotDeletedRecords(int prnGrpId)
		{
			string metodSign = string.Format("LoadNotDeletedRecords({0})", prnGrpId.ToString());
			Log.Write(metodSign, Log.MessageType.Debug, this);	

			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(
					DomainResourceManager.GetString(DomainResourceManager.prnGrpFormLoadingPrnPrnGrpRecords));

				// Only links of this group whose DELFLAG is 0 are fetched.
				string where = string.Format("{0} = {1} AND {2} = 0", PrnPrnGrpPrnGrpIdColumnName, prnGrpId.ToString(), 
					PrnPrnGrpDelflagColumnName);

				// If the query throws, the previous table stays in place, and the finished event
				// still fires from finally.
				this.prnPrnGrpTable = this.dbManager.GetDir(PrnPrnGrpTableName, where, "", "", false);
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		DataTable IUpdatePrnGrpFormShowPrnPrnGrpDomain.Source
		{
			get
			{
				return this.prnPrnGrpTable;
			}
		}


		string IUpdatePrnGrpFormShowPrnPrnGrpDomain.PrnId
		{
			get
			{
				return PrnPrnGrpPrnIdColumnName;
			}
		}

		string IUpdatePrnGrpFormShowPrnPrnGrpDomain.PrnGrpId
		{
			get
			{
				return PrnPrnGrpPrnGrpIdColumnName;
			}
		}

		#endregion

		public override void ClearSource()
		{
			this.prnPrnGrpTable = null;
		}

		public override void ClearUsedMainDataSetTables()
		{
			// Discards every staged Add and Delete row.
			mainDataSet.PRNPRNGRP.Clear();
		}
	}
}
