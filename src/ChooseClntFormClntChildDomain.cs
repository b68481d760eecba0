/*
 * Backs a client-choosing form. It counts client rows that match a SQL condition supplied by the
 * caller, and it loads matching rows, ordered by client name, into a private table. The form reads
 * that table through the show interface. The same object implements both interfaces, so
 * IShowDomain returns the object itself, and LoadData, Source and ClearSource all share the one
 * table. LoadData sends a started database event before its query and a finished event after it,
 * so the interface can track progress. Nothing here reads or changes the shared main data set.
 */
using System;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for ChooseClntFormClntDomain.
	/// </summary>
	internal class ChooseClntFormClntChildDomain : ChildBaseDamain
													, IChooseClntFormClntDomain
													, IChooseClntFormShowClntDomain
	{
		#region fields
		private string message;
		private DBManager dbManager;
		/// <summary>
		/// LoadData empties this table and then replaces the field with the table GetDir returns. A
		/// reference taken earlier from Source is therefore left pointing at an emptied table, not
		/// at the new rows.
		/// </summary>
		private DataTable clntTable;
		#endregion fields

		#region constructors
		public ChooseClntFormClntChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Starts as an empty table named after the client table, so Source and ClearSource
			// work before the first load.
			this.clntTable = new DataTable(ClntTableName);
		}
		#endregion constructors

		#region IChooseClntFormClntDomain methods
		/// <summary>
		/// Gets the number of records in the Clnt table that match the filter.
		/// </summary>
		int IChooseClntFormClntDomain.GetNumberOfClntRecords(string filter)
		{
			// A null filter fails here, before the try block, so that failure is not passed to the
			// exception log.
			this.message = string.Format("GetNumberOfClntRecords({0})", filter.ToString());
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			try
			{
				// The filter is inserted as it stands after WHERE, so it must be a complete,
				// non-empty SQL condition.
				string query = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}"
					, ClntTableName
					, filter
					);
				// Convert.ToInt32 turns whatever numeric type the provider returns for COUNT(*)
				// into an int.
				return Convert.ToInt32(this.dbManager.GetScalar(query));
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
		}
		#endregion IChooseClntFormClntDomain methods

		#region IChooseClntFormClntDomain properties
		IChooseClntFormShowClntDomain IChooseClntFormClntDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		#endregion IChooseClntFormClntDomain properties

		#region IChooseClntShowGoodDomain methods
		int IChooseClntFormShowClntDomain.LoadData(int count, string filter)
		{
			this.message = string.Format("LoadData({0},{1})", count.ToString(), filter.ToString());
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.loadingClntForm"));
				string query;
				// A blank or whitespace-only filter selects every client row; any other filter
				// becomes the WHERE condition. Both forms sort by client name.
				if (filter.Trim().Length == 0)
				{
					query = string.Format("SELECT * FROM {1} ORDER BY {2}"
						, count.ToString()
						, ClntTableName
						, ClntClntNameColumnName
						);
				}
				else
				{
					query = string.Format("SELECT * FROM {1} WHERE {2} ORDER BY {3}"
						, count.ToString()
						, ClntTableName
						, filter
						, ClntClntNameColumnName
						);
				}
				// The old table is emptied before it is replaced, even if a caller still holds it.
				this.clntTable.Clear();
				// The returned table is renamed to the client table name, and its row count is the
				// method's result.
				this.clntTable = this.dbManager.GetDir(query, count);
				this.clntTable.TableName = ClntTableName;
				return this.clntTable.Rows.Count;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
			finally
			{
				// Runs in finally, so once the try block is entered the finished event follows the
				// started one even when the query throws.
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		DataTable IChooseClntFormShowClntDomain.Source
		{
			get
			{
				return this.clntTable;
			}
		}

		string IChooseClntFormShowClntDomain.ClntIdColumnName
		{
			get
			{
				return ClntClntIdColumnName;
			}
		}

		string IChooseClntFormShowClntDomain.ClntNameColumnName
		{
			get
			{
				return ClntClntNameColumnName;
			}
		}

		string IChooseClntFormShowClntDomain.ClntBirthdayColumnName
		{
			get
			{
				return ClntClntBirthdayColumnName;
			}
		}

		string IChooseClntFormShowClntDomain.ClntDelflagColumnName
		{
			get
			{
				return ClntDelflagColumnName;
			}
		}

		#endregion IChooseClntShowGoodDomain methods

		#region override methods
		public override void ClearSource()
		{
			// Empties the loaded rows but keeps the same table object, unlike LoadData, which
			// swaps it.
			this.clntTable.Clear();
		}

		/// <summary>
		/// Left empty because this domain reads straight from the database into its own table and
		/// puts nothing in the main data set.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}
		#endregion override methods

	} //QuaneRen.MP2003.SAManager.Domain.ChooseClntFormClntDomain
} //end of namespace QuaneRen.MP2003.SAManager.Domain
