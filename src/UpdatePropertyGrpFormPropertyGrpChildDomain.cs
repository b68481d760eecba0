/*
 * Backs add, modify, restore and display of one property group on the edit form, returning itself
 * as each of the four sub-domains. LoadRecordIntoDataSet merges the group row from the database
 * into the shared mainDataSet and caches its id, name and delete flag in propertyGrpInfo. Modify
 * and Restore then edit that merged row, and Add inserts a new one, all only in mainDataSet.
 * GetPropertyGrpInfoByPropertyGrpName is a separate lookup that returns a fresh PropertyGrpInfo
 * and leaves the cached one untouched.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;

	/// <summary>
	/// Summary description for UpdatePropertyGrpFormPropertyGrpChildDomain
	/// </summary>
	internal class UpdatePropertyGrpFormPropertyGrpChildDomain : ChildBaseDamain,
		IUpdatePropertyGrpFormModifyPropertyGrpDomain, 
		IUpdatePropertyGrpFormAddPropertyGrpDomain,
		IUpdatePropertyGrpFormShowPropertyGrpDomain,
		IUpdatePropertyGrpFormRestorePropertyGrpDomain,
		IUpdatePropertyGrpFormPropertyGrpDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Cached state of the last group loaded. RecordWasFound stays false until
		/// LoadRecordIntoDataSet finds a row, and ClearSource resets only that flag, leaving the
		/// old id and name in place.
		/// </summary>
		private PropertyGrpInfo propertyGrpInfo;

		public UpdatePropertyGrpFormPropertyGrpChildDomain(DBManager dbManager,
			MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.propertyGrpInfo = new PropertyGrpInfo();
			this.propertyGrpInfo.RecordWasFound = false;
		}

		#region IUpdatePropertyGrpFormPropertyGrpDomain

		PropertyGrpInfo IUpdatePropertyGrpFormPropertyGrpDomain.GetPropertyGrpInfoByPropertyGrpName(
			string propertyGrpName)
		{
			string methodName = string.Format("GetPropertyGrpInfoByPropertyGrpName({0})",
				propertyGrpName);

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			// Exact-match lookup by name, with single quotes doubled for the SQL literal, so O'Br
			// becomes 'O''Br'. There is no delete-flag filter, so a deleted group with that name
			// is found too and reported with Delflag true.
			propertyGrpName = propertyGrpName.Replace("'", "''");

			System.Data.DataTable dataTable = null;
			PropertyGrpInfo locPropertyGrpInfo = new PropertyGrpInfo();
			try
			{
				string whereCondition = string.Format("{0} = '{1}'",
					PropertyGrpPropertyGrpNameColumnName, propertyGrpName);

				dataTable = this.dbManager.GetDir(PropertyGrpTableName, whereCondition,
					"", "", false);

				// A null table, no rows or a null first row all give RecordWasFound false; with
				// several matches only the first row is used.
				if ((dataTable == null) || (dataTable.Rows.Count == 0) ||
					(dataTable.Rows[0] == null))
				{
					locPropertyGrpInfo.RecordWasFound = false;
				}
				else
				{
					System.Data.DataRow locPropertyGrpRow = dataTable.Rows[0];

					locPropertyGrpInfo.RecordWasFound = true;
					locPropertyGrpInfo.PropertyGrpId =
						(int)locPropertyGrpRow[PropertyGrpPropertyGrpIdColumnName];
					locPropertyGrpInfo.PropertyGrpName =
						(string)locPropertyGrpRow[PropertyGrpPropertyGrpNameColumnName];
					// Only a stored value of exactly 1 maps to true; 0 or any other value gives
					// false.
					locPropertyGrpInfo.Delflag =
						((short)locPropertyGrpRow[PropertyGrpDelflagColumnName] == 1) ? true : false;
				}

				return locPropertyGrpInfo;
			}
			finally
			{
				if (dataTable != null)
				{
					dataTable.Clear();
				}
			}
		}
			
		IUpdatePropertyGrpFormShowPropertyGrpDomain IUpdatePropertyGrpFormPropertyGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdatePropertyGrpFormAddPropertyGrpDomain IUpdatePropertyGrpFormPropertyGrpDomain.IAddDomain
		{
			get
			{
				return this;
			}
		}

		IUpdatePropertyGrpFormModifyPropertyGrpDomain IUpdatePropertyGrpFormPropertyGrpDomain.IModifyDomain
		{
			get 
			{
				return this;
			}
		}

		IUpdatePropertyGrpFormRestorePropertyGrpDomain IUpdatePropertyGrpFormPropertyGrpDomain.IRestoreDomain
		{
			get
			{
				return this;
			}
		}

		#endregion IUpdatePropertyGrpFormPropertyGrpDomain

		#region IUpdatePropertyGrpFormShowPropertyGrpDomain

		void IUpdatePropertyGrpFormShowPropertyGrpDomain.LoadRecordIntoDataSet(int propertyGrpId)
		{
			string methodName = string.Format("LoadRecordIntoDataSet({0})", 
				propertyGrpId.ToString());

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			System.Data.DataTable dataTable = null;
			try
			{
				base.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				base.SendInfoEventToInterface(base.DomainResourceManager.GetString(
					MessageDomainIdClass._7503));

				string whereCondition = string.Format("{0} = {1}", 
					PropertyGrpPropertyGrpIdColumnName, propertyGrpId.ToString());

				// No delete-flag filter is applied, so a deleted group can be loaded and then
				// brought back through Restore.
				dataTable = this.dbManager.GetDir(PropertyGrpTableName,
					whereCondition, "", "", false);

				// When no row matches, propertyGrpInfo keeps whatever it held before; only
				// ClearSource resets RecordWasFound.
				if ((dataTable != null) && (dataTable.Rows.Count != 0))
				{
					this.mainDataSet.Merge(dataTable);
					MainDataSet.PROPERTYGRPRow propertyGrpRow =
						this.mainDataSet.PROPERTYGRP.FindByPROPERTYGRPID(propertyGrpId);

					this.propertyGrpInfo.RecordWasFound = true;
					this.propertyGrpInfo.PropertyGrpId = propertyGrpRow.PROPERTYGRPID;
					this.propertyGrpInfo.PropertyGrpName = propertyGrpRow.PROPERTYGRPNAME;
					this.propertyGrpInfo.Delflag = (propertyGrpRow.DELFLAG == 1) ? true : false;
				}
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
			finally
			{
				base.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);

				if (dataTable != null)
				{
					dataTable.Clear();
				}
			}
		}

		PropertyGrpInfo IUpdatePropertyGrpFormShowPropertyGrpDomain.Source
		{
			get
			{
				return this.propertyGrpInfo;
			}
		}

		#endregion IUpdatePropertyGrpFormShowPropertyGrpDomain

		#region IUpdatePropertyGrpFormModifyPropertyGrpDomain

		void IUpdatePropertyGrpFormModifyPropertyGrpDomain.Modify(int propertyGrpId, 
			string propertyGrpName)
		{
			string methodName = string.Format("Modify({0},{1})", 
				propertyGrpId.ToString(), propertyGrpName);

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				base.SendInfoEventToInterface(base.DomainResourceManager.GetString(
					MessageDomainIdClass._7500));

				// The row must already be in mainDataSet, normally through LoadRecordIntoDataSet.
				// If the lookup gives null, the assignment throws and the exception is logged and
				// rethrown. The type is reset to 0 on every call.
				MainDataSet.PROPERTYGRPRow locPropertyGrpRow =
					mainDataSet.PROPERTYGRP.FindByPROPERTYGRPID(propertyGrpId);

				locPropertyGrpRow.PROPERTYGRPNAME = propertyGrpName;
				locPropertyGrpRow.PROPERTYGRPTYPE = 0;
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
		}

		#endregion IUpdatePropertyGrpFormModifyPropertyGrpDomain

		#region IUpdatePropertyGrpFormAddPropertyGrpDomain

		int IUpdatePropertyGrpFormAddPropertyGrpDomain.GetLatestPropertyGrpId()
		{
			QuaneRen.Globals.Log.Write("GetLatestPropertyGrpId()", 
				QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				// Returns GetLatestPrimatyKey's value as is; this method neither reserves nor
				// increments it.
				return this.dbManager.GetLatestPrimatyKey(PropertyGrpTableName,
					PropertyGrpPropertyGrpIdColumnName);
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
		}

		void IUpdatePropertyGrpFormAddPropertyGrpDomain.Add(int propertyGrpId, 
			string propertyGrpName)
		{
			string methodName = string.Format("Add({0},{1})",
				propertyGrpId.ToString(), propertyGrpName);

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				base.SendInfoEventToInterface(base.DomainResourceManager.GetString(
					MessageDomainIdClass._7501));

				// The new row starts with type 0, DELFLAG 0 and UPDATENUM 0. An id already present
				// in PROPERTYGRP makes AddPROPERTYGRPRow throw, since the id is the key
				// FindByPROPERTYGRPID searches.
				MainDataSet.PROPERTYGRPRow locPropertyGrpRow =
					mainDataSet.PROPERTYGRP.NewPROPERTYGRPRow();
				locPropertyGrpRow.PROPERTYGRPID = propertyGrpId;
				locPropertyGrpRow.PROPERTYGRPNAME = propertyGrpName;
				locPropertyGrpRow.PROPERTYGRPTYPE = 0;
				locPropertyGrpRow.DELFLAG = 0;
				locPropertyGrpRow.UPDATENUM = 0;
				mainDataSet.PROPERTYGRP.AddPROPERTYGRPRow(locPropertyGrpRow);
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
		}

		#endregion IUpdatePropertyGrpFormAddPropertyGrpDomain

		#region IUpdatePropertyGrpFormRestorePropertyGrpDomain

		void IUpdatePropertyGrpFormRestorePropertyGrpDomain.Restore(int propertyGrpId, 
			string propertyGrpName)
		{
			string methodName = string.Format("Restore({0},{1})",
				propertyGrpId.ToString(), propertyGrpName);

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				base.SendInfoEventToInterface(base.DomainResourceManager.GetString(
					MessageDomainIdClass._7502));

				// Like Modify, this needs the row already merged, and it also sets DELFLAG back to
				// 0.
				MainDataSet.PROPERTYGRPRow locPropertyGrpRow =
					mainDataSet.PROPERTYGRP.FindByPROPERTYGRPID(propertyGrpId);

				locPropertyGrpRow.PROPERTYGRPNAME = propertyGrpName;
				locPropertyGrpRow.PROPERTYGRPTYPE = 0;
				locPropertyGrpRow.DELFLAG = 0;
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
		}
		
		#endregion IUpdatePropertyGrpFormRestorePropertyGrpDomain

		#region IBaseDamain

		public override void ClearSource()
		{
			this.propertyGrpInfo.RecordWasFound = false;
		}

		public override void ClearUsedMainDataSetTables()
		{
			// Only PROPERTYGRP is emptied; rows loaded by the sibling child domains stay until
			// their own clearing runs.
			this.mainDataSet.PROPERTYGRP.Clear();
		}
		#endregion IBaseDamain
	}
}
