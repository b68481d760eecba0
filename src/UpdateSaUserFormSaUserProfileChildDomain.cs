/*
 * Supplies the list of user profiles that are not deleted, holding only id and name, as a local
 * DataTable. It also supplies the column names needed to bind that list. It only reads from the
 * database and never puts rows into mainDataSet, which is why its ClearUsedMainDataSetTables has
 * an empty body. Each load replaces the table instance, and ClearSource empties whichever instance
 * is current.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateSaUserFormSaUserProfileChildDomain : 
		ChildBaseDamain,
		IUpdateSaUserFormSaUserProfileDomain,
		IUpdateSaUserFormShowSaUserProfileDomain
	{
		#region fields

		private DBManager dbManager;
		private DataTable saUserProfileTable;

		#endregion

		#region constructor

		public UpdateSaUserFormSaUserProfileChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			: base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Starts as an empty table so that Source is never null before LoadNotDeletedData
			// runs.
			this.saUserProfileTable = new DataTable(this.SaUserProfileTableName);
		}

		#endregion

		#region IUpdateSaUserFormSaUserProfileDomain implementation

		IUpdateSaUserFormShowSaUserProfileDomain IUpdateSaUserFormSaUserProfileDomain.IShow
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region IUpdateSaUserFormShowSaUserProfileDomain implementation

		void IUpdateSaUserFormShowSaUserProfileDomain.LoadNotDeletedData()
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.Trace, this);

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(2300));

				// Builds "SELECT id,name FROM profile-table WHERE delflag = 0" from the
				// column-name constants.
				string fields = string.Format("{0},{1}", SaUserProfileSaUserProfileIdColumnName, SaUserProfileSaUserProfileNameColumnName);
				string cond = string.Format("{0} = {1}", SaUserProfileDelflagColumnName, "0");
				string command = string.Format("SELECT {0} FROM {1} WHERE {2}", fields, SaUserProfileTableName, cond);

				// Assigns a new instance; a caller still holding the previous Source keeps the old
				// table.
				this.saUserProfileTable = dbManager.GetDir(command);
				this.saUserProfileTable.TableName = this.SaUserTableName;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				// Runs whether or not the query failed, so every UpdatingWasStarted is followed by
				// UpdatingWasFinished.
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		DataTable IUpdateSaUserFormShowSaUserProfileDomain.Source
		{
			get
			{
				return this.saUserProfileTable;
			}
		}

		string IUpdateSaUserFormShowSaUserProfileDomain.SaUserProfileIdColumnName
		{
			get
			{
				return SaUserProfileSaUserProfileIdColumnName;
			}
		}

		string IUpdateSaUserFormShowSaUserProfileDomain.SaUserProfileNameColumnName
		{
			get
			{
				return SaUserProfileSaUserProfileNameColumnName;
			}
		}
		#endregion

		#region ClearSource implementation

		/// <summary>
		/// Empties the current profile list; the next load replaces the instance anyway.
		/// </summary>
		public override void ClearSource()
		{
			this.saUserProfileTable.Clear();
		}
		#endregion

		#region ClearUsedMainDataSetTables implementation

		/// <summary>
		/// Nothing to clear, because profiles are read into the local table only and never merged
		/// into mainDataSet.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}
		#endregion
	}
}
