/*
 * Reads and stages changes to a single PRNGRP record. LoadRecordIntoDataSet merges the record into
 * mainDataSet and keeps a PrnGrpInfo copy as Source. Modify and Restore edit that merged row, so
 * they change nothing unless the row is already in the data set. Add stages a new row with
 * whatever id the caller passes, and GetLatestPrnGrpId reports the latest key from the database.
 * GetPrnGrpInfo looks a group up by name directly in the database without touching mainDataSet.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for UpdatePrnGrpFormPrnGrpChidDomain.
	/// </summary>
	internal class UpdatePrnGrpFormPrnGrpChildDomain : ChildBaseDamain, IUpdatePrnGrpFormPrnGrpDomain,
		IUpdatePrnGrpFormUpdatePrnGrpDomain, IUpdatePrnGrpFormShowPrnGrpDomain
	{
		/// <summary>
		/// Copy of the record from the last LoadRecordIntoDataSet; it is null when that call found
		/// nothing and after ClearSource.
		/// </summary>
		private PrnGrpInfo prnGrpInfo;
		private DBManager dbManager;

		public UpdatePrnGrpFormPrnGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet) 
			: base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.prnGrpInfo = null;
		}

		#region IUpdatePrnGrpFormPrnGrpDomain Members

		/// <summary>
		/// Returns the first group with exactly this name, whether deleted or not, so the caller
		/// can read Delflag; returns null when no row matches.
		/// </summary>
		PrnGrpInfo IUpdatePrnGrpFormPrnGrpDomain.GetPrnGrpInfo(string prnGrpName)
		{
			string metodSign = string.Format("GetPrnGrpInfo({0})", prnGrpName);
			Log.Write(metodSign, Log.MessageType.Debug, this);		

			DataTable dataTable = null;

			try
			{
				// Doubling single quotes keeps the name inside the SQL string literal; for
				// example, A'B becomes A''B.
				prnGrpName = prnGrpName.Replace("'", "''");
				string where = string.Format("{0} = '{1}'", PrnGrpPrnGrpNameColumnName, prnGrpName);
				PrnGrpInfo prnGrpInfo = null;

				dataTable = dbManager.GetDir(PrnGrpTableName, where, "", "", false);
				
				// prnGrp was found
				if (dataTable != null && dataTable.Rows.Count > 0)
				{
					DataRow dataRow = dataTable.Rows[0];

					prnGrpInfo = new PrnGrpInfo();
					prnGrpInfo.PrnGrpId = (int) dataRow[PrnGrpPrnGrpIdColumnName];
					prnGrpInfo.PrnGrpName = (string) dataRow[PrnGrpPrnGrpNameColumnName];
					// The casts expect an int id, a string name and a short flag. A DELFLAG of 1
					// maps to true and any other value to false.
					prnGrpInfo.Delflag = (short) dataRow[PrnGrpDelflagColumnName] == 1 ? true : false;
				}

				return prnGrpInfo;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				dataTable = null;
			}
		}

		IUpdatePrnGrpFormShowPrnGrpDomain IUpdatePrnGrpFormPrnGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdatePrnGrpFormUpdatePrnGrpDomain IUpdatePrnGrpFormPrnGrpDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IUpdatePrnGrpFormUpdatePrnGrpDomain Members
		int IUpdatePrnGrpFormUpdatePrnGrpDomain.GetLatestPrnGrpId()
		{
			Log.Write("GetLatestPrnGrpId()", Log.MessageType.Debug, this);		

			try
			{
				return dbManager.GetLatestPrimatyKey(PrnGrpTableName, PrnGrpPrnGrpIdColumnName);
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		void IUpdatePrnGrpFormUpdatePrnGrpDomain.Add(PrnGrpInfo prnGrpInfo)
		{
			Log.Write("Add(PrnGrpInfo)", Log.MessageType.Debug, this);		

			try
			{
				this.SendInfoEventToInterface(
					DomainResourceManager.GetString(DomainResourceManager.prnGrpFormAddNewPrnGrp));

				// The new row is staged with DELFLAG 0 in mainDataSet only; this method makes no
				// database call.
				mainDataSet.PRNGRP.AddPRNGRPRow(prnGrpInfo.PrnGrpId, prnGrpInfo.PrnGrpName, 0, 0);
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}	

		void IUpdatePrnGrpFormUpdatePrnGrpDomain.Modify(PrnGrpInfo prnGrpInfo)
		{
			Log.Write("Modify(PrnGrpInfo)", Log.MessageType.Debug, this);		

			try
			{
				this.SendInfoEventToInterface(
					DomainResourceManager.GetString(DomainResourceManager.prnGrpFormModifyExistPrnGrp));

				// Find searches only rows already in mainDataSet, so a group that was neither
				// loaded nor added is left unchanged without any error.
				MainDataSet.PRNGRPRow prnGrpRow = mainDataSet.PRNGRP.FindByPRNGRPID(prnGrpInfo.PrnGrpId);

				if (prnGrpRow != null)
				{
					prnGrpRow.PRNGRPNAME = prnGrpInfo.PrnGrpName;
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		void IUpdatePrnGrpFormUpdatePrnGrpDomain.Restore(PrnGrpInfo prnGrpInfo)
		{
			Log.Write("Restore(PrnGrpInfo)", Log.MessageType.Debug, this);		

			try
			{
				this.SendInfoEventToInterface(
					DomainResourceManager.GetString(DomainResourceManager.prnGrpFormRestoreExistPrnGrp));

				MainDataSet.PRNGRPRow prnGrpRow = mainDataSet.PRNGRP.FindByPRNGRPID(prnGrpInfo.PrnGrpId);

				if (prnGrpRow != null)
				{
					prnGrpRow.PRNGRPNAME = prnGrpInfo.PrnGrpName;
					// Clearing DELFLAG undeletes the group at the same time as the name is
					// updated.
					prnGrpRow.DELFLAG = 0;
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		#endregion

		#region IUpdatePrnGrpFormShowPrnGrpDomain Members

		/// <summary>
		/// Fetches the group by id regardless of DELFLAG, merges it into mainDataSet and refreshes
		/// prnGrpInfo. When no row exists, prnGrpInfo becomes null, so Source shows the caller
		/// whether the id was found.
		/// </summary>
		void IUpdatePrnGrpFormShowPrnGrpDomain.LoadRecordIntoDataSet(int prnGrpId)
		{	
			string metodSign = string.Format("LoadRecordIntoDataSet({0})", prnGrpId.ToString());
			Log.Write(metodSign, Log.MessageType.Debug, this);		

			DataTable dataTable = null;

			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(
					DomainResourceManager.GetString(DomainResourceManager.prnGrpFormLoadingPrnGrpRecord));

				string where = string.Format("{0} = {1}", PrnGrpPrnGrpIdColumnName, prnGrpId.ToString());

				dataTable = dbManager.GetDir(PrnGrpTableName, where, "", "", false);
		
				if (dataTable != null && dataTable.Rows.Count > 0)
				{
					mainDataSet.Merge(dataTable);

					MainDataSet.PRNGRPRow prnGrpRow = mainDataSet.PRNGRP.FindByPRNGRPID(prnGrpId);

					this.prnGrpInfo = new PrnGrpInfo();
					this.prnGrpInfo.PrnGrpId = prnGrpRow.PRNGRPID;
					this.prnGrpInfo.PrnGrpName = prnGrpRow.PRNGRPNAME;
					this.prnGrpInfo.Delflag = prnGrpRow.DELFLAG == 1 ? true : false;
				}
				else
				{
					this.prnGrpInfo = null;
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
				dataTable = null;
			}		
		}

		PrnGrpInfo IUpdatePrnGrpFormShowPrnGrpDomain.Source
		{
			get
			{
				return prnGrpInfo;
			}
		}

		#endregion

		public override void ClearSource()
		{
			this.prnGrpInfo = null;
		}

		public override void ClearUsedMainDataSetTables()
		{
			// Discards all staged PRNGRP rows, including unsaved Add, Modify and Restore changes.
			mainDataSet.PRNGRP.Clear();
		}		
	}
}
