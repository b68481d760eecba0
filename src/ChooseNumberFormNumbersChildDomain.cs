/*
 * Backs the number chooser: it counts and loads rows of the numbers table by deletion flag and an
 * optional name prefix. The view receives the loaded table and the column names it needs to
 * display and pick a number. IShowDomain returns this same instance, and
 * GetQuantityOfNumbersRecords and LoadData build an identical WHERE clause from identical inputs.
 * As a result, the count matches what a load with the same arguments selects. Each LoadData swaps
 * in a new table behind Source.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ChooseNumberFormNumbersChildDomain : ChildBaseDamain, 
		IChooseNumberFormNumbersDomain, IChooseNumberFormShowNumbersDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Starts empty under the table name so that Source has a table before any load; each
		/// LoadData replaces it.
		/// </summary>
		private DataTable numberTable;

		public ChooseNumberFormNumbersChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet) 
		{
			this.dbManager = dbManager;
			numberTable = new DataTable(NumbersTableName);
		}

		#region IChooseNumberFormNumbersDomain Members
		int IChooseNumberFormNumbersDomain.GetQuantityOfNumbersRecords(bool loadDeletedRecords, string nameChars) 
		{
			Log.Write(String.Format("GetQuantityOfStringsRecords({0})", loadDeletedRecords.ToString(), 
				nameChars), Log.MessageType_Infom, this);
			try 
			{
				// Doubling quotes keeps the name inside the SQL literal, for example x'y becomes
				// x''y. Surrounding spaces are removed first, so a name of only spaces counts as
				// empty.
				nameChars = nameChars.Trim().Replace("'", "''");
				// true counts only deleted rows (flag 1), false only live rows (flag 0).
				int numberDelflagNum = (loadDeletedRecords ? 1 : 0);
				string conditionSql;
				// With no name text, every row with the chosen flag counts. With text n, only rows
				// whose name begins with n count, through LIKE 'n%'.
				if(nameChars.Length == 0) 
				{
					conditionSql = String.Format("{0} = {1}", NumbersDelflagColumnName, 
						numberDelflagNum.ToString());
				}
				else
				{
					conditionSql = String.Format("{0} = {1} AND {2} LIKE '{3}%'", 
						NumbersDelflagColumnName, numberDelflagNum.ToString(), 
						NumbersNumberNameColumnName, nameChars);
				}

				string sqlString = String.Format("SELECT COUNT(*) FROM {0} WHERE {1}", 
					NumbersTableName, conditionSql);
				int quantity = Convert.ToInt32(dbManager.GetScalar(sqlString));
				return quantity;
			}
			catch (Exception exc) 
			{
				Log.Write(exc, this);
				throw;
			}
		}

		IChooseNumberFormShowNumbersDomain IChooseNumberFormNumbersDomain.IShowDomain 
		{
			get {return this;}
		}
		#endregion

		#region IChooseNumberFormShowNumbersDomain Members
		int IChooseNumberFormShowNumbersDomain.LoadData(int quantity, 
			bool showDeletedRecords, string nameChars) 
		{
			Log.Write(String.Format("LoadData({0},{1},{2})", quantity.ToString(), 
				showDeletedRecords.ToString(), nameChars), Log.MessageType_Infom, this);
			try 
			{
				// The Finished event in finally always follows this Started event, on success or
				// on exception.
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(7600));

				nameChars = nameChars.Trim().Replace("'", "''");
				int numberDelflagNum = (showDeletedRecords ? 1 : 0);
				string conditionSql;
				if(nameChars.Length == 0) 
				{
					conditionSql = String.Format("{0} = {1}", NumbersDelflagColumnName, 
						numberDelflagNum.ToString());
				}
				else
				{
					conditionSql = String.Format("{0} = {1} AND {2} LIKE '{3}%'", 
						NumbersDelflagColumnName, numberDelflagNum.ToString(), 
						NumbersNumberNameColumnName, nameChars);
				}
				// The SQL holds only the table and condition; quantity is handed to GetDir on its
				// own.
				string sqlString = String.Format("SELECT * FROM {1} WHERE {2}", 
					quantity.ToString(), NumbersTableName, conditionSql);
				numberTable = dbManager.GetDir(sqlString, quantity);
				// The name is restored on the returned table to match the name used when the field
				// was created.
				numberTable.TableName = NumbersTableName;
				return numberTable.Rows.Count;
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

		DataTable IChooseNumberFormShowNumbersDomain.Source 
		{
			get 
			{
				return numberTable;
			}
		}

		string IChooseNumberFormShowNumbersDomain.NumberIdColumnName 
		{
			get 
			{
				return NumbersNumberIdColumnName;
			}
		}

		string IChooseNumberFormShowNumbersDomain.NumberNameColumnName 
		{
			get 
			{
				return NumbersNumberNameColumnName;
			}
		}

		string IChooseNumberFormShowNumbersDomain.NumberValueColumnName 
		{
			get 
			{
				return NumbersNumberValueColumnName;
			}
		}

		string IChooseNumberFormShowNumbersDomain.NumberDelflagColumnName 
		{
			get 
			{
				return NumbersDelflagColumnName;
			}
		}
		#endregion

		#region ComparisonChildren Members
		public override void ClearSource() 
		{
			numberTable.Clear();
		}

		/// <summary>
		/// Nothing to clear, because no MainDataSet table is used by this domain.
		/// </summary>
		public override void ClearUsedMainDataSetTables() 
		{
		}

		#endregion
	}
}
