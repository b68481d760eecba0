/*
 * Supplies cash profile data to the add and modify form. GetCashProfileInfo looks a profile up by
 * name directly in the database and returns a fresh CashProfileInfo. LoadRecordIntoDataSet merges
 * a non-deleted profile into the shared MainDataSet and fills the cashProfileInfo field exposed as
 * Source. Add and Modify then edit CASHPROFILE rows in MainDataSet only, and Modify finds its row
 * by id, so the record has to be loaded or added first.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateCashProfileFormCashProfileChildDomain : ChildBaseDamain,
		IUpdateCashProfileFormModifyCashProfileDomain, IUpdateCashProfileFormAddCashProfileDomain,
		IUpdateCashProfileFormShowCashProfileDomain, IUpdateCashProfileFormCashProfileDomain
	{
		#region Constructor.

		public UpdateCashProfileFormCashProfileChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			: base(mainDataSet)
		{
			this.dbManager = dbManager;
			cashProfileInfo = new CashProfileInfo();
			// Source reports no record until LoadRecordIntoDataSet finds one.
			cashProfileInfo.RecordWasFound = false;
		}
		
		#endregion
		
		#region IUpdateCashProfileFormCashProfileDomain Members

		/// <summary>
		/// Builds a new CashProfileInfo from the first row whose name matches exactly, whether
		/// deleted or not; Delflag is true only when the stored flag is 1. With no match,
		/// RecordWasFound is false and no other field is set.
		/// </summary>
		CashProfileInfo IUpdateCashProfileFormCashProfileDomain.GetCashProfileInfo(string cashProfileName)
		{
			message = string.Format("GetCashProfileInfo({0})", cashProfileName);
			Log.Write(message, Log.MessageType.Trace, this);
			
			DataTable cashProfileTable = null;
			// Doubling single quotes keeps a name that contains an apostrophe inside the quoted
			// SQL literal: A'B is sent as 'A''B'.
			cashProfileName = cashProfileName.Replace("'", "''");

			try
			{
				string condition = string.Format("{0} = '{1}'", CashProfileCashProfileNameColumnName, cashProfileName);
				cashProfileTable = dbManager.GetDir(CashProfileTableName, condition, "", "", false);
				
				CashProfileInfo cashProfileInfoCopy = new CashProfileInfo();
				if(cashProfileTable != null && cashProfileTable.Rows.Count != 0)
				{
					DataRow cashProfileRow = cashProfileTable.Rows[0];

					cashProfileInfoCopy.RecordWasFound = true;
					cashProfileInfoCopy.CashProfileId = (int)cashProfileRow[CashProfileCashProfileIdColumnName];
					cashProfileInfoCopy.CashProfileName = (string)cashProfileRow[CashProfileCashProfileNameColumnName];

					// A database NULL in the syslog profile column becomes the info's null marker,
					// since casting it to int would throw.
					if(cashProfileRow.IsNull(CashProfileSysLogProfileIdColumnName))
					{
						cashProfileInfoCopy.SetSysLogProfileIdNull();
					}
					else
					{
						cashProfileInfoCopy.SysLogProfileId =
							(int)cashProfileRow[CashProfileSysLogProfileIdColumnName];	
					}

					cashProfileInfoCopy.Delflag = ((short)cashProfileRow[CashProfileDelflagColumnName] == 1);
				}
				else
				{
					cashProfileInfoCopy.RecordWasFound = false;
				}
				
				return cashProfileInfoCopy;
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				if(cashProfileTable != null)
				{
					cashProfileTable.Clear();
				}
			}
		}
		
		IUpdateCashProfileFormShowCashProfileDomain IUpdateCashProfileFormCashProfileDomain.IShowDomain
		{
			get{ return this; }
		}

		IUpdateCashProfileFormAddCashProfileDomain IUpdateCashProfileFormCashProfileDomain.IAddDomain
		{
			get{ return this; }
		}

		IUpdateCashProfileFormModifyCashProfileDomain IUpdateCashProfileFormCashProfileDomain.IModifyDomain
		{
			get{ return this; }
		}

		#endregion

		#region IUpdateCashProfileFormShowCashProfileDomain Members

		/// <summary>
		/// Fetches the profile with this id only if its delete flag is not 1, merges it into
		/// MainDataSet and copies its fields into the shared cashProfileInfo. When no such row
		/// exists nothing is set, so Source keeps what it held before, including its RecordWasFound
		/// value.
		/// </summary>
		void IUpdateCashProfileFormShowCashProfileDomain.LoadRecordIntoDataSet(int cashProfileId)
		{
			message = string.Format("LoadRecordIntoDataSet({0})", cashProfileId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);

			DataTable loadingTable = null;

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString("MPSAManager.SendingInfo.ReceivingDataForUpdatingCashProfile"));

				// Receiving cashProfile's record
				string condition = string.Format("{0} = {1} AND {2} <> 1",
					CashProfileCashProfileIdColumnName, cashProfileId.ToString(), CashProfileDelflagColumnName);
				loadingTable = dbManager.GetDir(CashProfileTableName, condition, "", "", false);
				if(loadingTable != null && loadingTable.Rows.Count != 0)
				{
					mainDataSet.Merge(loadingTable);

					// The fields are read back from the typed MainDataSet row, not from
					// loadingTable.
					MainDataSet.CASHPROFILERow cashProfileRow = mainDataSet.CASHPROFILE.FindByCASHPROFILEID(cashProfileId);
					cashProfileInfo.RecordWasFound = true;
					cashProfileInfo.CashProfileId = cashProfileRow.CASHPROFILEID;
					cashProfileInfo.CashProfileName = cashProfileRow.CASHPROFILENAME;

					if(cashProfileRow.IsSYSLOGPROFILEIDNull())
					{
						cashProfileInfo.SetSysLogProfileIdNull();
					}
					else
					{
						cashProfileInfo.SysLogProfileId = cashProfileRow.SYSLOGPROFILEID;
					}

					cashProfileInfo.Delflag = (cashProfileRow.DELFLAG == 1);
				}
				
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				// The finish event goes out whether or not the query succeeded.
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
				if(loadingTable != null)
				{
					loadingTable.Clear();
				}
			}
		}

		CashProfileInfo IUpdateCashProfileFormShowCashProfileDomain.Source
		{
			get{ return cashProfileInfo; }
		}

		#endregion

		#region IUpdateCashProfileFormAddCashProfileDomain Members

		/// <summary>
		/// The parameter hides the field of the same name, so the row is built from the caller's
		/// object, not from Source. The id comes from the caller, for example from
		/// GetNewCashProfileId, and each new row starts not deleted with UPDATENUM 0.
		/// </summary>
		void IUpdateCashProfileFormAddCashProfileDomain.Add(CashProfileInfo cashProfileInfo)
		{
			Log.Write("Add(CashProfileInfo)", Log.MessageType.Trace, this);
			
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString("MPSAManager.SendingInfo.UpdatingModelForAdditionCashProfile"));

				MainDataSet.CASHPROFILERow cashProfileRow = mainDataSet.CASHPROFILE.NewCASHPROFILERow();
				
				cashProfileRow.CASHPROFILEID = cashProfileInfo.CashProfileId;
				cashProfileRow.CASHPROFILENAME = cashProfileInfo.CashProfileName;
				
				if(cashProfileInfo.IsSysLogProfileIdNull)
				{
					cashProfileRow.SetSYSLOGPROFILEIDNull();
				}
				else
				{
					cashProfileRow.SYSLOGPROFILEID = cashProfileInfo.SysLogProfileId;
				}

				cashProfileRow.DELFLAG = (short)CompDelflagType.NotDeletedRecord;
				cashProfileRow.UPDATENUM = 0;

				mainDataSet.CASHPROFILE.AddCASHPROFILERow(cashProfileRow);
			}
			catch(Exception e)
			{
				// RejectChanges rolls back every pending change in the whole MainDataSet, not only
				// this row.
				mainDataSet.RejectChanges();
				Log.Write(e, this);
				throw;
			}
		}
		
		int IUpdateCashProfileFormAddCashProfileDomain.GetNewCashProfileId()
		{
			Log.Write("GetNewCashProfileId()", Log.MessageType.Trace, this);

			try
			{
				return dbManager.GetLatestPrimatyKey(CashProfileTableName, CashProfileCashProfileIdColumnName);
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		#endregion

		#region IUpdateCashProfileFormModifyCashProfileDomain Members

		/// <summary>
		/// When no row with the info's id is in MainDataSet, nothing changes and no error is
		/// raised. Only the name and the syslog profile id are written; the id and the delete flag
		/// stay as they are.
		/// </summary>
		void IUpdateCashProfileFormModifyCashProfileDomain.Modify(CashProfileInfo cashProfileInfo)
		{
			Log.Write("Modify(CashProfileInfo)", Log.MessageType.Trace, this);
			
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString("MPSAManager.SendingInfo.UpdatingModelForModificationCashProfile"));
				
				MainDataSet.CASHPROFILERow cashProfileRow = mainDataSet.CASHPROFILE.FindByCASHPROFILEID(cashProfileInfo.CashProfileId);
				if(cashProfileRow != null)
				{
					cashProfileRow.CASHPROFILENAME = cashProfileInfo.CashProfileName;

					if(cashProfileInfo.IsSysLogProfileIdNull)
					{
						cashProfileRow.SetSYSLOGPROFILEIDNull();
					}
					else
					{
						cashProfileRow.SYSLOGPROFILEID = cashProfileInfo.SysLogProfileId;
					}
				}
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}
		
		#endregion

		#region ChildBaseDamain Members
		
		/// <summary>
		/// Only the found flag is reset; the id, name and syslog id keep their last values.
		/// </summary>
		public override void ClearSource()
		{
			cashProfileInfo.RecordWasFound = false;
		}
		
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.CASHPROFILE.Clear();
		}
		
		#endregion

		#region Private Members
		
		private DBManager dbManager;
		private CashProfileInfo cashProfileInfo;
		private string message;
		
		#endregion
	}
}
