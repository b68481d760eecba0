using System;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.MP2003.SAManager;
using QuaneRen.MP2003.Globals.UserPermission;
using System.Data;
using System.Diagnostics;

namespace QuaneRen.MP2003.SAManager.Domain {

	/// <summary>
	/// The BinaryDataFormBinaryDataChildDomain for domain layer
	/// </summary>
	internal class BinaryDataFormBinaryDataChildDomain : ChildBaseDamain, IBinaryDataFormBinaryDataDomain, IBinaryDataFormRestoreBinaryDataDomain, IBinaryDataFormDeleteBinaryDataDomain, IBinaryDataFormShowBinaryDataDomain 
	{
		private DBManager dbManager;
		private DataTable binaryDataTable;
		private Permissions permissions;

		/// <summary>
		/// The table starts empty under the binary data table name, so Source is never null before
		/// the first load.
		/// </summary>
		public BinaryDataFormBinaryDataChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions):base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.permissions = new Permissions(userPermissions, PermissionObject.BinaryData);
			this.binaryDataTable = new DataTable(BinaryDataTableName);
		}

		#region members of IBinaryDataFormBinaryDataDomain

		/// <summary>
		/// Makes querys to the database and  gets the quantity of BinPropertyDataRecords
		/// </summary>
		/// <param name="binaryDataId">The primary key value</param>
		/// <returns>number of records quieried</returns>
		int IBinaryDataFormBinaryDataDomain.GetQuantityNotDeletedBinPropertyRecords(int binaryDataId)
		{
			string mess = String.Format("GetQuantityNotDeletedBinPropertyRecords({0})", binaryDataId.ToString());
			Log.Write(mess, Log.MessageType.Trace, this);
			try
			{
				// Only property rows with delflag 0 that reference this binary data id are
				// counted.
				string query = String.Format("SELECT COUNT(*) FROM {0} WHERE {1} = {2} AND {3} = 0", BinPropertyTableName, BinPropertyBinaryDataIdColumnName, binaryDataId, BinPropertyDelflagColumnName);
				return Convert.ToInt32(dbManager.GetScalar(query));
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		/// <summary>
		/// Makes querys to the database and  gets the quantity of BinaryData records
		/// </summary>
		/// <param name="loadDeletedRecords">Shows whether to load deleted records or not</param>
		/// <param name="nameChars">The first character sequence of a binary data name</param>
		/// <returns>number of records quieried</returns>
		int IBinaryDataFormBinaryDataDomain.GetQuantityBinaryDataRecords(bool loadDeletedRecords, string nameChars)
		{
			string p = String.Format("GetQuantityBinaryDataRecords({0},{1})", loadDeletedRecords.ToString(), nameChars);
			Log.Write(p, Log.MessageType.Trace, this);
			try
			{
				// The name is trimmed, then single quotes are doubled so it fits inside the quoted
				// LIKE literal. Example: " a'b " becomes a''b.
				nameChars = nameChars.Trim();
				nameChars = nameChars.Replace("'", "''");
				// When the flag is true, only deleted rows (delflag 1) are counted, not deleted
				// and live rows together.
				int delflag = loadDeletedRecords ? 1 : 0;
				string where;
				// An empty prefix filters on delflag alone. Otherwise it is a prefix match, e.g.
				// "ab" gives LIKE 'ab%'.
				if (nameChars.Length == 0)
				{
					where = String.Format("{0} = {1}", BinaryDataDelflagColumnName, delflag.ToString());
				}
				else
				{
					where = String.Format("{0} = {1} AND {2} LIKE '{3}%'", BinaryDataDelflagColumnName, delflag.ToString(), BinaryDataBinaryDataNameColumnName, nameChars);
				}
				string query = String.Format("SELECT COUNT(*) FROM {0} WHERE {1}", BinaryDataTableName, where);
				return Convert.ToInt32(dbManager.GetScalar(query));
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}	

		IPermissions IBinaryDataFormBinaryDataDomain.IPermissions
		{
			get
			{
				return this.permissions;
			}
		}
		
		IBinaryDataFormShowBinaryDataDomain IBinaryDataFormBinaryDataDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		
		IBinaryDataFormDeleteBinaryDataDomain IBinaryDataFormBinaryDataDomain.IDeleteDomain
		{
			get
			{
				return this;
			}
		}

		IBinaryDataFormRestoreBinaryDataDomain IBinaryDataFormBinaryDataDomain.IRestoreDoamin
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region members of IBinaryDataFormShowBinaryDataDomain

		/// <summary>
		/// Loads binary data from the database into a data table.
		/// </summary>
		/// <param name="quantity">Loaded records quantity</param>
		/// <param name="showDeletedRecords">Shows whether to load deleted records or not</param>
		/// <param name="nameChars">The first character sequence of a binary data name</param>
		/// <returns>Loaded records quantity</returns>
		int IBinaryDataFormShowBinaryDataDomain.LoadData(int quantity, bool showDeletedRecords, string nameChars)
		{
			string p = String.Format("LoadData({0},{1},{2})", quantity.ToString(), showDeletedRecords.ToString(), nameChars);
			Log.Write(p, Log.MessageType.Trace, this);
			try
			{
				// UpdatingWasFinished is sent in finally, so the interface always gets the end
				// event, even when the query throws.
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);	
				this.SendInfoEventToInterface(DomainResourceManager.GetString(14503));
				
				nameChars = nameChars.Trim();
				nameChars = nameChars.Replace("'", "''");
				string fName = String.Format("{0},{1},{2}", BinaryDataBinaryDataIdColumnName, BinaryDataBinaryDataValueColumnName, BinaryDataBinaryDataNameColumnName);
				int delflag = showDeletedRecords ? 1 : 0;
				string where;
				if (nameChars.Length == 0)
				{
					where = String.Format("{0} = {1}", BinaryDataDelflagColumnName, delflag.ToString());
				}
				else
				{
					where = String.Format("{0} = {1} AND {2} LIKE '{3}%'", BinaryDataDelflagColumnName, delflag.ToString(), BinaryDataBinaryDataNameColumnName, nameChars);
				}
				// The row limit is applied through LoadData(query, quantity), not in the SQL text.
				string query = String.Format("SELECT {1} FROM {2} WHERE {3}", quantity.ToString(), fName, BinaryDataTableName, where);

				// binaryDataTable is replaced by a new table. Anyone still holding the table from
				// an earlier Source read keeps the old one.
				return this.LoadData(query, quantity);
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);	
			}
		}

		/// <summary>
		/// Updates Source table with the data from MainDataSet.
		/// </summary>
		/// <returns>Returns true if the table was changed; otherwise - false. </returns>
		bool IBinaryDataFormShowBinaryDataDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Trace, this);
			try
			{
				bool tableWasChanged = false;
				
				// Changes are read from the ModificationManager data set, not from
				// this.mainDataSet. GetChanges gives null when nothing is pending.
				MainDataSet.BINARYDATADataTable changes = (MainDataSet.BINARYDATADataTable)ModificationManager.GetInstance().DataSet.BINARYDATA.GetChanges();
				if (changes == null || changes.Rows.Count == 0)
				{
					return tableWasChanged;
				}

				foreach (MainDataSet.BINARYDATARow mainDataSetRow in changes.Rows)
				{	
					DataRowState rowState = mainDataSetRow.RowState;
					// Rows in the Deleted state are not handled; only Added and Modified rows are
					// copied into the displayed table.
					switch (rowState)
					{
						case DataRowState.Added:
							DataRow newRow = binaryDataTable.NewRow();
							newRow[BinaryDataBinaryDataIdColumnName] = mainDataSetRow.BINARYDATAID;
							newRow[BinaryDataBinaryDataNameColumnName] = mainDataSetRow.BYNARYDATANAME;
							if (!mainDataSetRow.IsBINARYDATAVALUENull())
							{
								newRow[BinaryDataBinaryDataValueColumnName] = mainDataSetRow.BINARYDATAVALUE;
							}
							binaryDataTable.Rows.Add(newRow); 
							tableWasChanged = true;
							break;

						case DataRowState.Modified:
							// The Original version shows whether the row was visible before the
							// edit.
							short orginalDelflag = (short)mainDataSetRow[BinaryDataDelflagColumnName, DataRowVersion.Original];
							short curentDelflag = mainDataSetRow.DELFLAG;
							DataRow row = binaryDataTable.Rows.Find(mainDataSetRow.BINARYDATAID);
							// A row is updated in place only when its delflag stays 0. Any delflag
							// change, a restore included, removes it from the displayed list, and
							// rows not in that list are skipped.
							if (orginalDelflag == 0 && curentDelflag == 0)
							{
								// Was and is shown. UPDATE
								if (row != null)
								{
									row[BinaryDataBinaryDataNameColumnName] = mainDataSetRow.BYNARYDATANAME;
									if (mainDataSetRow.IsBINARYDATAVALUENull())
									{
										row[BinaryDataBinaryDataValueColumnName] = DBNull.Value;
									}	
									else
									{
										row[BinaryDataBinaryDataValueColumnName] = mainDataSetRow.BINARYDATAVALUE;
									}	
									tableWasChanged = true;
								}
							}
							else if (row != null)
							{
								// Becomes hidden
								row.Delete();
								tableWasChanged = true;
							}
							break;
					}
				}
				
				if (tableWasChanged)
				{
					// Committing turns the added rows into unchanged ones and drops the rows
					// marked Deleted, so Source holds no pending state.
					binaryDataTable.AcceptChanges();
				}

				return tableWasChanged;
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		System.Data.DataTable IBinaryDataFormShowBinaryDataDomain.Source
		{
			get
			{
				return this.binaryDataTable;
			}
		}

		string IBinaryDataFormShowBinaryDataDomain.BinaryDataIdColumnName 
		{
			get
			{
				return BinaryDataBinaryDataIdColumnName;
			}
		}

		string IBinaryDataFormShowBinaryDataDomain.BinaryDataValueColumnName 
		{
			get
			{
				return BinaryDataBinaryDataValueColumnName;
			}
		}

		string IBinaryDataFormShowBinaryDataDomain.BinaryDataNameColumnName 
		{
			get
			{
				return BinaryDataBinaryDataNameColumnName;
			}
		}
		#endregion

		#region members of IBinaryDataFormDeleteBinaryDataDomain

		/// <summary>
		/// Deletes record from the database and data
		/// </summary>
		/// <param name="binaryDataId">The primary key value</param>
		void IBinaryDataFormDeleteBinaryDataDomain.Delete(int binaryDataId)
		{
			string trcMess = String.Format("Delete({0})", binaryDataId.ToString());
			Log.Write(trcMess, Log.MessageType.Trace, this);
			
			DataTable newData = null;
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString(14501));

				// Only a row still at delflag 0 is fetched. If none comes back, it was already
				// deleted elsewhere, and the method returns without flagging anything.
				string where = String.Format("{0} = {1} AND {2} = 0", BinaryDataBinaryDataIdColumnName, binaryDataId.ToString(), BinaryDataDelflagColumnName);
				newData = dbManager.GetDir(BinaryDataTableName, where, "", "", false);
				if (newData.Rows.Count == 0)
				{
					// Record has been deleted by someone else. 
					// This is correct situation and we do not need to hurry exit.
					return;
				}

				// The row must be merged first, because FindByBINARYDATAID only searches
				// mainDataSet.
				mainDataSet.Merge(newData);
				newData.Clear();

				this.SendInfoEventToInterface(DomainResourceManager.GetString(14502));
				MainDataSet.BINARYDATARow specificationsRow = mainDataSet.BINARYDATA.FindByBINARYDATAID(binaryDataId);
				if (specificationsRow != null)
				{
					specificationsRow.DELFLAG = 1;
				}
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}

			finally
			{
				// The fetched table is also cleared here, which covers the early return and the
				// error path.
				if (newData != null)
				{
					newData.Clear();
				}
			}
		}
		#endregion

		#region memebers of IBinaryDataFormRestoreBinaryDataDomain

		/// <summary>
		/// Restores record from the database and data
		/// </summary>
		/// <param name="binaryDataId">The primary key value</param>
		void IBinaryDataFormRestoreBinaryDataDomain.Restore(int binaryDataId)
		{
			string p = String.Format("Restore({0})", binaryDataId.ToString());
			Log.Write(p, Log.MessageType.Trace, this);
			
			DataTable newData = null;
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString(14501));

				// This mirrors Delete: only a row still at delflag 1 is fetched, and an empty
				// result returns quietly.
				string where = String.Format("{0} = {1} AND {2} = 1", BinaryDataBinaryDataIdColumnName, binaryDataId.ToString(), BinaryDataDelflagColumnName);
				newData = dbManager.GetDir(BinaryDataTableName, where, "", "", false);
				if (newData.Rows.Count == 0)
				{
					// Record has been restored by someone else. 
					// This is correct situation and we do not need to hurry exit.
					return;
				}

				mainDataSet.Merge(newData);
				newData.Clear();

				this.SendInfoEventToInterface(DomainResourceManager.GetString(14500));
				MainDataSet.BINARYDATARow specificationsRow = mainDataSet.BINARYDATA.FindByBINARYDATAID(binaryDataId);
				if (specificationsRow != null)
				{
					specificationsRow.DELFLAG = 0;
				}
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}

			finally
			{
				if (newData != null)
				{
					newData.Clear();
				}
			}
		}
		#endregion

		#region members of ChildBaseDamain

		/// <summary>
		/// This empties only the displayed table; mainDataSet is left alone.
		/// </summary>
		public override void ClearSource()
		{
			this.binaryDataTable.Clear();
		}

		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.BINARYDATA.Clear();
		}

		#endregion

		#region privates
		
		/// <summary>
		/// Makes querys to the database and fills data table
		/// </summary>
		/// <param name="query">SQL select request</param>
		/// <returns>number of records quieried</returns>
		private int LoadData(string query)
		{
			string p = String.Format("LoadData({0})", query);
			Log.Write(p, Log.MessageType.Trace, this);

			// The result replaces the displayed table, and the name is set again so it matches the
			// one the constructor used.
			this.binaryDataTable = this.dbManager.GetDir(query);
			this.binaryDataTable.TableName = BinaryDataTableName;
			return this.binaryDataTable.Rows.Count;
		}

		/// <summary>
		/// Makes querys to the database and fills data table
		/// </summary>
		/// <param name="query">SQL select request</param>
		/// <param name="topCount">Found records quantity loaded into data table</param>
		/// <returns>number of records quieried</returns>
		private int LoadData(string query, int topCount)
		{
			string p = String.Format("LoadData({0})", query);
			Log.Write(p, Log.MessageType.Trace, this);

			// topCount caps how many found rows are loaded.
			this.binaryDataTable = this.dbManager.GetDir(query, topCount);
			this.binaryDataTable.TableName = BinaryDataTableName;
			return this.binaryDataTable.Rows.Count;
		}

		#endregion

	}
}
