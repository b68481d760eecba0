/*
 * Gives the choose-tare form a filtered list of tare records. One call counts the records that
 * match a deleted flag and an optional name prefix. Another fetches such records through
 * dbManager, passing quantity along, into a private table that callers read through Source. Both
 * build the same WHERE clause, so a count and a later load with the same arguments select the same
 * rows. The column-name properties let callers address columns of that table without knowing the
 * underlying names.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ChooseTareFormTareChildDomain :
		ChildBaseDamain,
		IChooseTareFormTareDomain,
			IChooseTareFormShowTareDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Replaced by the result of each LoadData call; until then it is an empty table named
		/// after the tare table, so Source has a table to return before any load.
		/// </summary>
		private DataTable tareTable;

		#region Constructor

		public ChooseTareFormTareChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.tareTable = new DataTable(this.TareTableName);
		}
		#endregion

		#region IChooseTareFormTareDomain
		int IChooseTareFormTareDomain.GetQuantityOfTareRecords(
			bool loadDeletedRecords,
			string nameChars)
		{
			string messageLogString = string.Format("GetQuantityOfTareRecords({0},{1})",
				loadDeletedRecords.ToString(),
				nameChars);

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			try
			{
				// Trims the input and doubles single quotes so the text stays inside the SQL
				// literal; for example " O'B " becomes O''B. An input that is blank after trimming
				// drops the name condition entirely.
				nameChars = nameChars.Trim().Replace("'", "''");

				// Only records whose flag equals this code are counted, so deleted and live
				// records never appear together in one result.
				int deletedCode = loadDeletedRecords ? 1 : 0;

				string filterExpression;

				if (nameChars.Length == 0)
				{
					filterExpression = string.Format("{0} = {1}",
						this.TareDelflagColumnName,
						deletedCode.ToString());
				}
				else
				{
					// The name acts as a prefix: typing ab yields LIKE 'ab%', which matches every
					// name starting with ab.
					filterExpression = string.Format("{0} = {1} AND {2} LIKE '{3}%'",
						this.TareDelflagColumnName,
						deletedCode.ToString(),
						this.TareTareNameColumnName,
						nameChars);
				}

				string commandText = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}",
					this.TareTableName, filterExpression);

				return Convert.ToInt32(dbManager.GetScalar(commandText));
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		IChooseTareFormShowTareDomain IChooseTareFormTareDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}		
		#endregion

		#region IChooseTareFormShowTareDomain
		int IChooseTareFormShowTareDomain.LoadData(
			int quantity,
			bool showDeletedRecords,
			string nameChars)
		{
			string messageLogString = string.Format("LoadData({0},{1},{2})",
				quantity.ToString(),
				showDeletedRecords.ToString(),
				nameChars);

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			try
			{
				// The finally block sends the matching finished event even when the query throws,
				// so started and finished events stay paired.
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_CHOOSETAREFORM_DOMAIN_LOADING_TARE_RECORDS"));

				nameChars = nameChars.Trim().Replace("'", "''");

				int deletedCode = showDeletedRecords ? 1 : 0;

				string filterExpression;

				if (nameChars.Length == 0)
				{
					filterExpression = string.Format("{0} = {1}",
						this.TareDelflagColumnName,
						deletedCode.ToString());
				}
				else
				{
					filterExpression = string.Format("{0} = {1} AND {2} LIKE '{3}%'",
						this.TareDelflagColumnName,
						deletedCode.ToString(),
						this.TareTareNameColumnName,
						nameChars);
				}

				// quantity is handed to GetDir together with the query rather than written into
				// the SQL text. SELECT * keeps the weight and deleted-flag columns that the
				// column-name properties below refer to.
				string commandText = string.Format("SELECT * FROM {1} WHERE {2}",
					quantity.ToString(),
					this.TareTableName,
					filterExpression);

				this.tareTable = dbManager.GetDir(commandText, quantity);
				// Renamed so that the table returned by GetDir carries the tare table's name.
				this.tareTable.TableName = this.TareTableName;

				return this.tareTable.Rows.Count;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}

		DataTable IChooseTareFormShowTareDomain.Source
		{
			get
			{
				return this.tareTable;
			}
		}

		string IChooseTareFormShowTareDomain.TareIdColumnName
		{
			get
			{
				return this.TareTareIdColumnName;
			}
		}

		string IChooseTareFormShowTareDomain.TareNameColumnName
		{
			get
			{
				return this.TareTareNameColumnName;
			}
		}
		string IChooseTareFormShowTareDomain.TareWeightColumnName
		{
			get
			{
				return this.TareTareWeightColumnName;
			}
		}

		string IChooseTareFormShowTareDomain.DelflagColumnName
		{
			get
			{
				return this.TareDelflagColumnName;
			}
		}

		#endregion

		#region ChildBaseDamain members

		public override void ClearSource()
		{
			this.tareTable.Clear();
		}

		/// <summary>
		/// Nothing to clear: this domain reads only through dbManager into its own table and never
		/// fills the shared main data set.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{}

		#endregion
	}
}
