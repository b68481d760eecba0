/*
 * Backs the string chooser: it counts and loads strings-table rows selected by a deletion flag and
 * an optional name prefix, then exposes the loaded table and its column names to the view. The
 * count and the load share one WHERE-building scheme, so the same arguments give the same row set.
 * IShowDomain hands out this instance itself. Every LoadData replaces the table read through
 * Source, and ClearSource empties that table.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ChooseStringFormStringsChildDomain : ChildBaseDamain, 
		IChooseStringFormStringsDomain, IChooseStringFormShowStringsDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Empty under the table name until the first LoadData, which replaces it with the query
		/// result.
		/// </summary>
		private DataTable stringTable;

		public ChooseStringFormStringsChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet) 
		{
			this.dbManager = dbManager;
			stringTable = new DataTable(StringsTableName);
		}

		#region IChooseStringFormStringsDomain Members
		int IChooseStringFormStringsDomain.GetQuantityOfStringsRecords(bool loadDeletedRecords, string nameChars) 
		{
			Log.Write(String.Format("GetQuantityOfStringsRecords({0},{1})", loadDeletedRecords.ToString(), 
				nameChars), Log.MessageType_Infom, this);
			try 
			{
				// Trimmed, then every ' becomes '' so the value cannot end the quoted literal
				// early: " it's " turns into it''s.
				nameChars = nameChars.Trim().Replace("'", "''");
				// Only one flag value is queried: 1 for deleted rows, 0 for live rows.
				int stringDelflagNum = (loadDeletedRecords ? 1 : 0);
				string conditionSql;
				// Empty text filters by flag alone. Text such as ab adds a prefix match, LIKE
				// 'ab%'.
				if(nameChars.Length == 0) 
				{
					conditionSql = String.Format("{0} = {1}", StringsDelflagColumnName, 
						stringDelflagNum.ToString());
				}
				else
				{
					conditionSql = String.Format("{0} = {1} AND {2} LIKE '{3}%'", 
						StringsDelflagColumnName, stringDelflagNum.ToString(), 
						StringsStringNameColumnName, nameChars);
				}

				string sqlString = String.Format("SELECT COUNT(*) FROM {0} WHERE {1}", 
					StringsTableName, conditionSql);
				int quantity = Convert.ToInt32(dbManager.GetScalar(sqlString));
				return quantity;
			}
			catch (Exception exc) 
			{
				Log.Write(exc, this);
				throw;
			}
		}

		IChooseStringFormShowStringsDomain IChooseStringFormStringsDomain.IShowDomain 
		{
			get {return this;}
		}
		#endregion

		#region IChooseStringFormShowStringsDomain Members
		int IChooseStringFormShowStringsDomain.LoadData(int quantity, 
			bool showDeletedRecords, string nameChars) 
		{
			Log.Write(String.Format("LoadData({0},{1},{2})", quantity.ToString(), 
				showDeletedRecords.ToString(), nameChars), Log.MessageType_Infom, this);
			try 
			{
				// Started here and Finished in finally bracket the query for the view, including
				// the failure path.
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(7550));

				nameChars = nameChars.Trim().Replace("'", "''");
				int stringDelflagNum = (showDeletedRecords ? 1 : 0);
				string conditionSql;
				if(nameChars.Length == 0) 
				{
					conditionSql = String.Format("{0} = {1}", StringsDelflagColumnName, 
						stringDelflagNum.ToString());
				}
				else
				{
					conditionSql = String.Format("{0} = {1} AND {2} LIKE '{3}%'", 
						StringsDelflagColumnName, stringDelflagNum.ToString(), 
						StringsStringNameColumnName, nameChars);
				}
				// The SQL carries the table and condition only; quantity travels to GetDir as its
				// own argument.
				string sqlString = String.Format("SELECT * FROM {1} WHERE {2}", 
					quantity.ToString(), StringsTableName, conditionSql);
				stringTable = dbManager.GetDir(sqlString, quantity);
				// The returned table gets the expected table name again.
				stringTable.TableName = StringsTableName;
				return stringTable.Rows.Count;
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

		DataTable IChooseStringFormShowStringsDomain.Source 
		{
			get 
			{
				return stringTable;
			}
		}

		string IChooseStringFormShowStringsDomain.StringIdColumnName 
		{
			get 
			{
				return StringsStringIdColumnName;
			}
		}

		string IChooseStringFormShowStringsDomain.StringNameColumnName 
		{
			get 
			{
				return StringsStringNameColumnName;
			}
		}

		string IChooseStringFormShowStringsDomain.StringValueColumnName 
		{
			get 
			{
				return StringsStringValueColumnName;
			}
		}

		string IChooseStringFormShowStringsDomain.StringDelflagColumnName 
		{
			get 
			{
				return StringsDelflagColumnName;
			}
		}
		#endregion

		#region ComparisonChildren Members
		public override void ClearSource() 
		{
			stringTable.Clear();
		}

		/// <summary>
		/// Empty because this domain touches no table of the shared data set.
		/// </summary>
		public override void ClearUsedMainDataSetTables() 
		{
		}

		#endregion
	}
}
