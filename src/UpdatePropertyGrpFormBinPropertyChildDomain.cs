/*
 * Manages the binary-data links of one property group. LoadRecordsIntoDataSet reads the group's
 * rows from the database and merges them into the shared MainDataSet. Modify and Add then change
 * or append rows in mainDataSet.BINPROPERTY without writing to the database, so Modify finds only
 * rows already merged or added. GetBinaryDataInfo separately fetches one binary-data record by id.
 * IShowDomain, IAddDomain and IModifyDomain all return this instance, so every role shares the
 * same shared data set and loaded table.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdatePropertyGrpFormBinPropertyChildDomain : ChildBaseDamain, 
		IUpdatePropertyGrpFormBinPropertyDomain, IUpdatePropertyGrpFormModifyBinPropertyDomain, 
		IUpdatePropertyGrpFormAddBinPropertyDomain, IUpdatePropertyGrpFormShowBinPropertyDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Starts as a schema-only copy of the shared BINPROPERTY table, because DataTable.Clone
		/// copies columns but not rows. Source therefore has the right columns before any load.
		/// </summary>
		private DataTable binPropertyTable;

		public UpdatePropertyGrpFormBinPropertyChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet) 
		{
			this.dbManager = dbManager;
			binPropertyTable = mainDataSet.BINPROPERTY.Clone();
		}

		#region IUpdatePropertyGrpFormBinPropertyDomain Members

		BinaryDataInfo IUpdatePropertyGrpFormBinPropertyDomain.GetBinaryDataInfo(int binaryDataId) 
		{
			Log.Write(String.Format("GetBinaryDataInfo({0})", binaryDataId.ToString()), Log.MessageType_Infom, this);
			DataTable tagTable = null;
			try 
			{
				// Builds the filter for one id, for example 42 gives "<id column> = 42".
				string tagSql = String.Format("{0} = {1}", BinaryDataBinaryDataIdColumnName, binaryDataId.ToString());
				tagTable = dbManager.GetDir(BinaryDataTableName, tagSql, "", "", false);

				BinaryDataInfo bdInfo = new BinaryDataInfo();
				// A null table, no rows or a null first row all give RecordWasFound = false, with
				// the other fields left unset.
				if((tagTable == null) || (tagTable.Rows.Count == 0) || (tagTable.Rows[0] == null))
				{
					bdInfo.RecordWasFound = false;
				}
				else
				{
					DataRow dataRow = tagTable.Rows[0];
					bdInfo.RecordWasFound = true;
					bdInfo.BinaryDataId = (int)dataRow[BinaryDataBinaryDataIdColumnName];
					// A null value column leaves BinaryDataValue unset instead of failing the
					// byte[] cast.
					if(! dataRow.IsNull(BinaryDataBinaryDataValueColumnName))
					{
						bdInfo.BinaryDataValue = (byte[])dataRow[BinaryDataBinaryDataValueColumnName];
					}
					bdInfo.BinaryDataName = (string)dataRow[BinaryDataBinaryDataNameColumnName];
					// Only a stored flag of 1 reads as deleted; any other value gives false.
					bdInfo.Delflag = ((short)dataRow[BinaryDataDelflagColumnName] == 1);
				}
				return bdInfo;
			}
			catch (Exception exc) 
			{
				Log.Write(exc, this);
				throw;
			}
			finally 
			{
				// Clearing drops the lookup rows; the values already copied into bdInfo remain in
				// the returned result.
				if(tagTable != null)
				{
					tagTable.Clear();
				}
			}
		}

		IUpdatePropertyGrpFormShowBinPropertyDomain IUpdatePropertyGrpFormBinPropertyDomain.IShowDomain 
		{
			get {return this;}
		}

		IUpdatePropertyGrpFormAddBinPropertyDomain IUpdatePropertyGrpFormBinPropertyDomain.IAddDomain 
		{
			get {return this;}
		}

		IUpdatePropertyGrpFormModifyBinPropertyDomain IUpdatePropertyGrpFormBinPropertyDomain.IModifyDomain 
		{
			get {return this;}
		}
		#endregion

		#region IUpdatePropertyGrpFormShowBinPropertyDomain Members

		void IUpdatePropertyGrpFormShowBinPropertyDomain.LoadRecordsIntoDataSet(int propertyGrpId) 
		{
			Log.Write(String.Format("LoadRecordsIntoDataSet({0})", propertyGrpId.ToString()), Log.MessageType_Infom, this);
			try
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(15100));

				string binPropertySql = String.Format("{0} = {1}", BinPropertyPropertyGrpIdColumnName, propertyGrpId.ToString());
				// The field is replaced with this group's rows, so Source reflects only the latest
				// load.
				binPropertyTable = dbManager.GetDir(BinPropertyTableName, binPropertySql, "", "", false);
				// A null or empty result skips the merge and leaves the shared table unchanged.
				// Otherwise Merge adds the rows to mainDataSet, where Modify can find them.
				if((binPropertyTable != null) && (binPropertyTable.Rows.Count > 0))
				{
					mainDataSet.Merge(binPropertyTable);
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

		DataTable IUpdatePropertyGrpFormShowBinPropertyDomain.Source 
		{
			get 
			{
				return binPropertyTable;
			}
		}

		string IUpdatePropertyGrpFormShowBinPropertyDomain.PropertyGrpIdColumnName 
		{
			get 
			{
				return BinPropertyPropertyGrpIdColumnName;
			}
		}

		string IUpdatePropertyGrpFormShowBinPropertyDomain.BinPropertyKeyColumnName 
		{
			get 
			{
				return BinPropertyBinPropertyKeyColumnName;
			}
		}

		string IUpdatePropertyGrpFormShowBinPropertyDomain.BinaryDataIdColumnName 
		{
			get 
			{
				return BinPropertyBinaryDataIdColumnName;
			}
		}

		string IUpdatePropertyGrpFormShowBinPropertyDomain.DelflagColumnName 
		{
			get 
			{
				return BinPropertyDelflagColumnName;
			}
		}
		#endregion

		#region IUpdatePropertyGrpFormModifyBinPropertyDomain Members

		void IUpdatePropertyGrpFormModifyBinPropertyDomain.Modify(
			int propertyGrpId, int binPropertyKey, int binaryDataId, 
			bool recordIsActive) 
		{
			Log.Write(String.Format("Modify({0},{1},{2},{3})", propertyGrpId.ToString(), 
				binPropertyKey.ToString(), binaryDataId.ToString(), recordIsActive.ToString()), 
				Log.MessageType_Infom, this);
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(15101));
				MainDataSet.BINPROPERTYRow binPropertyRow = 
					mainDataSet.BINPROPERTY.FindByBINPROPERTYKEYPROPERTYGRPID(binPropertyKey, propertyGrpId);
				if(binPropertyRow != null) 
				{
					binPropertyRow.BINARYDATAID = binaryDataId;
					// An active record maps to DELFLAG 0 and an inactive one to 1, so inactive
					// rows stay in the table instead of being removed.
					binPropertyRow.DELFLAG = (short)(recordIsActive ? 0 : 1);
				}
			}
			catch (Exception exc) 
			{
				Log.Write(exc, this);
				throw;
			}
		}
		#endregion

		#region IUpdatePropertyGrpFormAddBinPropertyDomain Members

		void IUpdatePropertyGrpFormAddBinPropertyDomain.Add(
			int propertyGrpId, int binPropertyKey, int binaryDataId) 
		{
			Log.Write(String.Format("Add({0},{1},{2})", propertyGrpId.ToString(), 
				binPropertyKey.ToString(), binaryDataId.ToString()), Log.MessageType_Infom, this);
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(15102));
				MainDataSet.BINPROPERTYRow binPropertyRow = mainDataSet.BINPROPERTY.NewBINPROPERTYRow();
				binPropertyRow.BINPROPERTYKEY = binPropertyKey;
				binPropertyRow.PROPERTYGRPID = propertyGrpId;
				binPropertyRow.BINARYDATAID = binaryDataId;
				// New rows start live with UPDATENUM 0. The row goes only into the shared data
				// set; nothing is written to the database here.
				binPropertyRow.DELFLAG = 0;
				binPropertyRow.UPDATENUM = 0;
				mainDataSet.BINPROPERTY.AddBINPROPERTYRow(binPropertyRow);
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
			binPropertyTable.Clear();
		}

		public override void ClearUsedMainDataSetTables() 
		{
			// Unlike ClearSource, this empties the shared BINPROPERTY table and discards every row
			// merged, modified or added there.
			mainDataSet.BINPROPERTY.Clear();
		}

		#endregion
	}
}
