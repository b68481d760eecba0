/*
 * Serves a form that adds, edits and restores one PRN record: name, server name and server port.
 * The parent exposes only the child domain and passes clearing requests to it. The child reads
 * printers by name or id from the database. LoadRecordIntoDataSet merges the row into the shared
 * main data set and stores a PrnInfo copy that Source returns. Add, Modify and Restore change
 * mainDataSet.PRN only.
 */
using System;
using System.Data;

using QuaneRen.Globals;
using MessageType = QuaneRen.Globals.Log.MessageType;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdatePrnFormParentDomain:ParentBaseDamain,IUpdatePrnFormDomain
	{
		private UpdatePrnFormPrnChildDomain prnChildDomain;

		public UpdatePrnFormParentDomain(UpdatePrnFormPrnChildDomain prnChildDomain)
		{
			this.prnChildDomain = prnChildDomain;
		}

		#region IUpdatePrnFormDomain Members

		IUpdatePrnFormPrnDomain QuaneRen.MP2003.SAManager.Domain.IUpdatePrnFormDomain.IPrnDomain
		{
			get
			{
				return prnChildDomain;
			}
		}

		#endregion

		protected override void ClearDomainSources()
		{
			prnChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			prnChildDomain.ClearUsedMainDataSetTables();
		}
	}

	internal class UpdatePrnFormPrnChildDomain:ChildBaseDamain,IUpdatePrnFormShowPrnDomain,IUpdatePrnFormUpdatePrnDomain,IUpdatePrnFormPrnDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Holds the values LoadRecordIntoDataSet last took from the merged row; null at start and
		/// after ClearSource.
		/// </summary>
		private PrnInfo prnInfo;

		public UpdatePrnFormPrnChildDomain(DBManager dbManager, MainDataSet mainDataSet):base(mainDataSet)
		{
			this.dbManager = dbManager;
			prnInfo = null;
		}

		#region IUpdatePrnFormPrnDomain Members

		/// <summary>
		/// Matches by exact name against the database, whatever the DELFLAG, and returns the first
		/// row as a PrnInfo, or null. The local prnInfo hides the field, so Source is not affected.
		/// </summary>
		PrnInfo IUpdatePrnFormPrnDomain.GetPrnInfo(string prnName)
		{
			string loggerMessage = string.Format("GetPrnInfo({0})",prnName);

			Log.Write(loggerMessage, MessageType.DeepDebug, this);

			DataTable dataTable = null;
			// Doubling single quotes keeps a name such as A'B (sent as A''B) inside the quoted
			// literal.
			prnName = prnName.Replace("'", "''");
			try
			{

				//SELECT *
				//FROM PRN
				//WHERE PRN.PRNNAME = prnName
				string prnSelectCriteria = 
					string.Format("{0} = '{1}'", PrnPrnNameColumnName, prnName);
				dataTable = dbManager.GetDir(PrnTableName, prnSelectCriteria, "", "", false);

				PrnInfo prnInfo = null;

				if (dataTable != null && dataTable.Rows.Count != 0)
				{
					DataRow dataRow = dataTable.Rows[0];
					prnInfo = new PrnInfo();
					prnInfo.PrnId = (int) dataRow[PrnPrnIdColumnName];
					prnInfo.PrnName = (string) dataRow[PrnPrnNameColumnName];
					prnInfo.PrnSrvName = (string) dataRow[PrnPrnSrvNameColumnName];
					prnInfo.PrnSrvPort = (int) dataRow[PrnPrnSrvPortColumnName];
					prnInfo.Delflag = ((short) dataRow[PrnDelflagColumnName]) == DelFlagDeleted;
				}

				return prnInfo;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				dataTable = null;
			}
		}

		#endregion

		#region IUpdatePrnFormShowPrnDomain Members

		IUpdatePrnFormShowPrnDomain IUpdatePrnFormPrnDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IUpdatePrnFormUpdatePrnDomain Members

		IUpdatePrnFormUpdatePrnDomain IUpdatePrnFormPrnDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IUpdatePrnFormShowPrnDomain Members

		/// <summary>
		/// After the merge, FindByPRNID reads the row back from mainDataSet.PRN, so Modify and
		/// Restore can find it later.
		/// </summary>
		void IUpdatePrnFormShowPrnDomain.LoadRecordIntoDataSet(int prnId)
		{
			string loggerMessage = string.Format("LoadRecordIntoDataSet({0})",prnId.ToString());
			Log.Write(loggerMessage, MessageType.DeepDebug, this);

			DataTable dataTable = null;
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);

				SendInfoEventToInterface(DomainResourceManager.GetString(9000));

				//SELECT *
				//FROM PRN 
				//WHERE PRN.PRNID = prnId
				string prnSelectCriteria = string.Format("{0} = {1}", 
														PrnPrnIdColumnName, prnId.ToString());
				dataTable = dbManager.GetDir(PrnTableName, prnSelectCriteria, "", "", false);

				if (dataTable != null && dataTable.Rows.Count != 0 )
				{
					mainDataSet.Merge(dataTable);

					MainDataSet.PRNRow prnRow = mainDataSet.PRN.FindByPRNID(prnId);

					prnInfo = new PrnInfo();
					prnInfo.PrnId = prnRow.PRNID;
					prnInfo.PrnName = prnRow.PRNNAME;
					prnInfo.PrnSrvName = prnRow.PRNSRVNAME;
					prnInfo.PrnSrvPort = prnRow.PRNSRVPORT;
					prnInfo.Delflag = ((short) prnRow.DELFLAG) == DelFlagDeleted;
				}

				return;

			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);

				dataTable = null;
			}
		}

		PrnInfo IUpdatePrnFormShowPrnDomain.Source
		{
			get
			{
				return prnInfo;
			}
		}

		#endregion

		#region IUpdatePrnFormUpdatePrnDomain Members

		/// <summary>
		/// Builds the row from prnInfo under the key from GetLatestPrimatyKey. PrnInfo.PrnId is
		/// ignored, DELFLAG starts as DelFlagNotDeleted and UPDATENUM as 0.
		/// </summary>
		void IUpdatePrnFormUpdatePrnDomain.Add(PrnInfo prnInfo)
		{
			Log.Write("Add(PrnInfo)", MessageType.DeepDebug, this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(9001));

				//SELECT MAX(PRNID) AS PRNID FROM PRN
				int newPrnId = dbManager.GetLatestPrimatyKey(PrnTableName, PrnPrnIdColumnName);

				MainDataSet.PRNRow prnRow = mainDataSet.PRN.NewPRNRow();
				prnRow.PRNID = newPrnId;
				prnRow.PRNNAME = prnInfo.PrnName;  
				prnRow.PRNSRVNAME = prnInfo.PrnSrvName; 
				prnRow.PRNSRVPORT = prnInfo.PrnSrvPort; 
				prnRow.DELFLAG = DelFlagNotDeleted;
				prnRow.UPDATENUM = 0;

				mainDataSet.PRN.AddPRNRow(prnRow);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		/// <summary>
		/// Edits only a row already in mainDataSet.PRN, found by prnInfo.PrnId; DELFLAG is left as
		/// it is. If the id is missing, nothing changes.
		/// </summary>
		void IUpdatePrnFormUpdatePrnDomain.Modify(PrnInfo prnInfo)
		{
			Log.Write("Modify(PrnInfo)", MessageType.DeepDebug, this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(9002));

				//SELECT *
				//FROM PRN
				//WHERE PRNID = prnInfo.PrnId
				MainDataSet.PRNRow modPrn = mainDataSet.PRN.FindByPRNID(prnInfo.PrnId);

				if (modPrn != null)
				{
					modPrn.PRNNAME = prnInfo.PrnName;
					modPrn.PRNSRVNAME = prnInfo.PrnSrvName;
					modPrn.PRNSRVPORT = prnInfo.PrnSrvPort; 
				}
				  
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		/// <summary>
		/// Same as Modify, but it also clears the deleted flag.
		/// </summary>
		void IUpdatePrnFormUpdatePrnDomain.Restore(PrnInfo prnInfo)
		{
			Log.Write("Restore(PrnInfo)", MessageType.DeepDebug, this);
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(9003));


				//SELECT *
				//FROM PRN
				//WHERE PRNID = prnInfo.PrnId
				MainDataSet.PRNRow modPrn = mainDataSet.PRN.FindByPRNID(prnInfo.PrnId);

				if (modPrn != null)
				{
					modPrn.PRNNAME = prnInfo.PrnName;
					modPrn.PRNSRVNAME = prnInfo.PrnSrvName;
					modPrn.PRNSRVPORT = prnInfo.PrnSrvPort;
					modPrn.DELFLAG = DelFlagNotDeleted;
				}

			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		#endregion

		public override void ClearSource()
		{
			prnInfo = null;
		}

		/// <summary>
		/// Empties PRN in the shared data set, which Add and LoadRecordIntoDataSet fill.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.PRN.Clear();
		}
	}
}
