/*
 * Manages the number links of one property group. LoadRecordsIntoDataSet loads the group's
 * NUMPROPERTY rows from the database and merges them into the shared MainDataSet. Modify and Add
 * act only on mainDataSet.NUMPROPERTY, so a Modify needs the row to have been merged or added
 * first. GetNumberInfo reads a single numbers record by id. The show, add and modify interfaces
 * all resolve to this instance and share its state.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdatePropertyGrpFormNumPropertyChildDomain : ChildBaseDamain, 
		IUpdatePropertyGrpFormNumPropertyDomain, IUpdatePropertyGrpFormModifyNumPropertyDomain, 
		IUpdatePropertyGrpFormAddNumPropertyDomain, IUpdatePropertyGrpFormShowNumPropertyDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// A column-only clone of the shared NUMPROPERTY table, so Source exposes the expected
		/// schema before the first load.
		/// </summary>
		private DataTable numPropertyTable;

		public UpdatePropertyGrpFormNumPropertyChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet) 
		{
			this.dbManager = dbManager;
			numPropertyTable = mainDataSet.NUMPROPERTY.Clone();
		}

		#region IUpdatePropertyGrpFormNumPropertyDomain Members

		NumbersInfo IUpdatePropertyGrpFormNumPropertyDomain.GetNumberInfo(int numberId) 
		{
			Log.Write(String.Format("GetNumberInfo({0})", numberId.ToString()), Log.MessageType_Infom, this);
			DataTable tagTable = null;
			try 
			{
				// Filter for a single number, for example id 7 gives "<id column> = 7".
				string tagSql = String.Format("{0} = {1}", NumbersNumberIdColumnName, numberId.ToString());
				tagTable = dbManager.GetDir(NumbersTableName, tagSql, "", "", false);

				NumbersInfo numbersInfo = new NumbersInfo();
				// A missing table, an empty result or a null first row each return RecordWasFound
				// = false and leave the remaining fields unset.
				if((tagTable == null) || (tagTable.Rows.Count == 0) || (tagTable.Rows[0] == null))
				{
					numbersInfo.RecordWasFound = false;
				}
				else
				{
					DataRow dataRow = tagTable.Rows[0];
					numbersInfo.RecordWasFound = true;
					numbersInfo.NumberId = (int)dataRow[NumbersNumberIdColumnName];
					// The value is cast straight to decimal, without the null check used for the
					// name-based lookups' byte data.
					numbersInfo.NumberValue = (decimal)dataRow[NumbersNumberValueColumnName];
					numbersInfo.NumberName = (string)dataRow[NumbersNumberNameColumnName];
					// The record counts as deleted only when the stored flag is exactly 1.
					numbersInfo.Delflag = ((short)dataRow[NumbersDelflagColumnName] == 1);
				}
				return numbersInfo;
			}
			catch (Exception exc) 
			{
				Log.Write(exc, this);
				throw;
			}
			finally 
			{
				// The temporary table is emptied after use; numbersInfo already holds copies of
				// the values it needs.
				if(tagTable != null)
				{
					tagTable.Clear();
				}
			}
		}

		IUpdatePropertyGrpFormShowNumPropertyDomain IUpdatePropertyGrpFormNumPropertyDomain.IShowDomain 
		{
			get {return this;}
		}

		IUpdatePropertyGrpFormAddNumPropertyDomain IUpdatePropertyGrpFormNumPropertyDomain.IAddDomain 
		{
			get {return this;}
		}

		IUpdatePropertyGrpFormModifyNumPropertyDomain IUpdatePropertyGrpFormNumPropertyDomain.IModifyDomain 
		{
			get {return this;}
		}
		#endregion

		#region IUpdatePropertyGrpFormShowNumPropertyDomain Members

		void IUpdatePropertyGrpFormShowNumPropertyDomain.LoadRecordsIntoDataSet(int propertyGrpId) 
		{
			Log.Write(String.Format("LoadRecordsIntoDataSet({0})", propertyGrpId.ToString()), Log.MessageType_Infom, this);
			try
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(7700));

				string numPropertySql = String.Format("{0} = {1}", NumPropertyPropertyGrpIdColumnName, propertyGrpId.ToString());
				// Each load replaces the field, so Source shows only the rows of the last
				// requested group.
				numPropertyTable = dbManager.GetDir(NumPropertyTableName, numPropertySql, "", "", false);
				// The merge is skipped when nothing came back. Otherwise the group's rows join
				// mainDataSet.NUMPROPERTY, where Modify looks for them.
				if((numPropertyTable != null) && (numPropertyTable.Rows.Count > 0))
				{
					mainDataSet.Merge(numPropertyTable);
				}
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}

		DataTable IUpdatePropertyGrpFormShowNumPropertyDomain.Source 
		{
			get 
			{
				return numPropertyTable;
			}
		}

		string IUpdatePropertyGrpFormShowNumPropertyDomain.PropertyGrpIdColumnName 
		{
			get 
			{
				return NumPropertyPropertyGrpIdColumnName;
			}
		}

		string IUpdatePropertyGrpFormShowNumPropertyDomain.NumPropertyKeyColumnName 
		{
			get 
			{
				return NumPropertyNumPropertyKeyColumnName;
			}
		}

		string IUpdatePropertyGrpFormShowNumPropertyDomain.NumberIdColumnName 
		{
			get 
			{
				return NumPropertyNumberIdColumnName;
			}
		}

		string IUpdatePropertyGrpFormShowNumPropertyDomain.DelflagColumnName 
		{
			get 
			{
				return NumPropertyDelflagColumnName;
			}
		}
		#endregion

		#region IUpdatePropertyGrpFormModifyNumPropertyDomain Members

		void IUpdatePropertyGrpFormModifyNumPropertyDomain.Modify(
			int propertyGrpId, int numPropertyKey, int numberId, 
			bool recordIsActive) 
		{
			Log.Write(String.Format("Modify({0},{1},{2},{3})", propertyGrpId.ToString(), 
				numPropertyKey.ToString(), numberId.ToString(), recordIsActive.ToString()), 
				Log.MessageType_Infom, this);
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(7701));
				MainDataSet.NUMPROPERTYRow numPropertyRow = 
					mainDataSet.NUMPROPERTY.FindByNUMPROPERTYKEYPROPERTYGRPID(numPropertyKey, propertyGrpId);
				if(numPropertyRow != null) 
				{
					numPropertyRow.NUMBERID = numberId;
					// Deactivating sets DELFLAG to 1 and reactivating sets it to 0; the row itself
					// is kept.
					numPropertyRow.DELFLAG = (short)(recordIsActive ? 0 : 1);
				}
			}
			catch (Exception exc) 
			{
				Log.Write(exc, this);
				throw;
			}
		}
		#endregion

		#region IUpdatePropertyGrpFormAddNumPropertyDomain Members

		void IUpdatePropertyGrpFormAddNumPropertyDomain.Add(
			int propertyGrpId, int numPropertyKey, int numberId) 
		{
			Log.Write(String.Format("Add({0},{1},{2})", propertyGrpId.ToString(), 
				numPropertyKey.ToString(), numberId.ToString()), Log.MessageType_Infom, this);
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(7702));
				MainDataSet.NUMPROPERTYRow numPropertyRow = mainDataSet.NUMPROPERTY.NewNUMPROPERTYRow();
				numPropertyRow.NUMPROPERTYKEY = numPropertyKey;
				numPropertyRow.PROPERTYGRPID = propertyGrpId;
				numPropertyRow.NUMBERID = numberId;
				numPropertyRow.DELFLAG = 0;
				// Added rows begin live with UPDATENUM 0 and exist only in the shared data set
				// after this call.
				numPropertyRow.UPDATENUM = 0;
				mainDataSet.NUMPROPERTY.AddNUMPROPERTYRow(numPropertyRow);
			}
			catch (Exception exc) 
			{
				Log.Write(exc, this);
				throw;
			}
		}
		#endregion

		#region ChildrenMethods Members
		public override void ClearSource() 
		{
			numPropertyTable.Clear();
		}

		public override void ClearUsedMainDataSetTables() 
		{
			// Clears the shared NUMPROPERTY table, including every pending added or modified row,
			// whereas ClearSource clears only the loaded copy.
			mainDataSet.NUMPROPERTY.Clear();
		}

		#endregion
	}
}
