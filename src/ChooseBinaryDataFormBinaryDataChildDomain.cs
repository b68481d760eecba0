/*
 * Backs the binary-data chooser: it counts and loads rows of the binary-data table, filtered by a
 * deletion flag and an optional name prefix, and gives the view the loaded table and its column
 * names. IShowDomain returns this same object, so the count from GetQuantityOfBinaryDataRecords
 * and the rows from LoadData come from one instance. Both queries build the same WHERE clause from
 * the same two inputs, so a count and a load with equal arguments select the same rows. LoadData
 * replaces the table that Source returns, and ClearSource empties whichever table is current.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ChooseBinaryDataFormBinaryDataChildDomain : ChildBaseDamain, 
		IChooseBinaryDataFormBinaryDataDomain, IChooseBinaryDataFormShowBinaryDataDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Created empty under the table name so that Source is never null before the first
		/// LoadData. LoadData replaces this object with a new one rather than filling it.
		/// </summary>
		private DataTable binaryDataTable;

		public ChooseBinaryDataFormBinaryDataChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet) 
		{
			this.dbManager = dbManager;
			binaryDataTable = new DataTable(BinaryDataTableName);
		}

		#region IChooseBinaryDataFormBinaryDataDomain Members
		int IChooseBinaryDataFormBinaryDataDomain.GetQuantityOfBinaryDataRecords(bool loadDeletedRecords, string nameChars) 
		{
			Log.Write(String.Format("GetQuantityOfStringsRecords({0})", loadDeletedRecords.ToString(), 
				nameChars), Log.MessageType_Infom, this);
			try 
			{
				// Trims first, then doubles each single quote so the text stays inside the quoted
				// LIKE literal: " ab'c " becomes ab''c. A null nameChars throws here, and the
				// catch below logs and rethrows it.
				nameChars = nameChars.Trim().Replace("'", "''");
				// The flag selects either deleted rows (1) or live rows (0), never both in one
				// count.
				int binaryDataDelflagNum = (loadDeletedRecords ? 1 : 0);
				string conditionSql;
				// An empty name leaves the flag as the only filter. Otherwise the name must start
				// with the text, so ab gives "... AND <name column> LIKE 'ab%'".
				if(nameChars.Length == 0) 
				{
					conditionSql = String.Format("{0} = {1}", BinaryDataDelflagColumnName, 
						binaryDataDelflagNum.ToString());
				}
				else
				{
					conditionSql = String.Format("{0} = {1} AND {2} LIKE '{3}%'", 
						BinaryDataDelflagColumnName, binaryDataDelflagNum.ToString(), 
						BinaryDataBinaryDataNameColumnName, nameChars);
				}

				string sqlString = String.Format("SELECT COUNT(*) FROM {0} WHERE {1}", 
					BinaryDataTableName, conditionSql);
				int quantity = Convert.ToInt32(dbManager.GetScalar(sqlString));
				return quantity;
			}
			catch (Exception exc) 
			{
				Log.Write(exc, this);
				throw;
			}
		}

		IChooseBinaryDataFormShowBinaryDataDomain IChooseBinaryDataFormBinaryDataDomain.IShowDomain 
		{
			get {return this;}
		}
		#endregion

		#region IChooseBinaryDataFormShowBinaryDataDomain Members
		int IChooseBinaryDataFormShowBinaryDataDomain.LoadData(int quantity, 
			bool showDeletedRecords, string nameChars) 
		{
			Log.Write(String.Format("LoadData({0},{1},{2})", quantity.ToString(), 
				showDeletedRecords.ToString(), nameChars), Log.MessageType_Infom, this);
			try 
			{
				// Started is paired with the Finished sent in finally, so the view receives
				// Finished even when the query throws.
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(15200));

				nameChars = nameChars.Trim().Replace("'", "''");
				int binaryDataDelflagNum = (showDeletedRecords ? 1 : 0);
				string conditionSql;
				if(nameChars.Length == 0) 
				{
					conditionSql = String.Format("{0} = {1}", BinaryDataDelflagColumnName, 
						binaryDataDelflagNum.ToString());
				}
				else
				{
					conditionSql = String.Format("{0} = {1} AND {2} LIKE '{3}%'", 
						BinaryDataDelflagColumnName, binaryDataDelflagNum.ToString(), 
						BinaryDataBinaryDataNameColumnName, nameChars);
				}
				// quantity does not appear in the SQL text; it is passed to GetDir as a separate
				// argument.
				string sqlString = String.Format("SELECT * FROM {1} WHERE {2}", 
					quantity.ToString(), BinaryDataTableName, conditionSql);
				binaryDataTable = dbManager.GetDir(sqlString, quantity);
				// The table name is set again on the returned table so that it keeps the name the
				// field was created with.
				binaryDataTable.TableName = BinaryDataTableName;
				return binaryDataTable.Rows.Count;
			}
			catch (Exception exc) 
			{
				Log.Write(exc, this);
				throw;
			}
			finally 
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}

		DataTable IChooseBinaryDataFormShowBinaryDataDomain.Source 
		{
			get 
			{
				return binaryDataTable;
			}
		}

		string IChooseBinaryDataFormShowBinaryDataDomain.BinaryDataIdColumnName 
		{
			get 
			{
				return BinaryDataBinaryDataIdColumnName;
			}
		}

		string IChooseBinaryDataFormShowBinaryDataDomain.BinaryDataNameColumnName 
		{
			get 
			{
				return BinaryDataBinaryDataNameColumnName;
			}
		}

		string IChooseBinaryDataFormShowBinaryDataDomain.BinaryDataValueColumnName 
		{
			get 
			{
				return BinaryDataBinaryDataValueColumnName;
			}
		}

		string IChooseBinaryDataFormShowBinaryDataDomain.BinaryDataDelflagColumnName 
		{
			get 
			{
				return BinaryDataDelflagColumnName;
			}
		}
		#endregion

		#region ComparisonChildren Members
		public override void ClearSource() 
		{
			binaryDataTable.Clear();
		}

		/// <summary>
		/// Left empty because this chooser keeps its rows only in its own table and writes nothing
		/// into the shared data set.
		/// </summary>
		public override void ClearUsedMainDataSetTables() 
		{
		}

		#endregion
	}
}
