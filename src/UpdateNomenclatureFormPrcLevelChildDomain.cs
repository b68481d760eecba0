/*
 * Loads the undeleted price levels, with id and name only and sorted by their key column, into a
 * private table that the form reads through Source. The same object also serves as its own show
 * facet.
 */
using System;
using System.Data;
using QuaneRen.Globals;


namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateNomenclatureFormPrcLevelChildDomain: ChildBaseDamain,
		IUpdateNomenclatureFormShowPrcLevelDomain,
		IUpdateNomenclatureFormPrcLevelDomain
	{
		private DataTable prcLevelTable;
		private DBManager dbManager;

		public UpdateNomenclatureFormPrcLevelChildDomain(DBManager dbManager, MainDataSet mainDataSet): base(mainDataSet) 
		{
			this.dbManager = dbManager;
			// An empty named table, so Source is not null before the first load.
			this.prcLevelTable = new DataTable(PrcLevelTableName);
		}

		#region IUpdateNomenclatureFormPrcLevelDomain Members
		
		IUpdateNomenclatureFormShowPrcLevelDomain IUpdateNomenclatureFormPrcLevelDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		#endregion
		
		#region IUpdateNomenclatureFormShowPrcLevelDomain Members
		void IUpdateNomenclatureFormShowPrcLevelDomain.LoadNotDeletedData()
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);

			try
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString("strLoadingPriceLevels"));

				string selectFeilds = String.Format("{0},{1}", PrcLevelPrcLevelIdColumnName, PrcLevelPrcLevelNameColumnName);
				string condition = String.Format("{0} = 0", PrcLevelDelflagColumnName);
				// ORDER BY is appended to the WHERE text, so the final statement selects id and
				// name where the delete flag is 0, ordered by the key column.
				condition += String.Format(" ORDER BY {0}", PrcLevelPrcLevelKeyColumnName);
				string sqlStatement = string.Format("SELECT {0} FROM {1} WHERE {2}", selectFeilds, PrcLevelTableName, condition);

				// The old table is emptied before the field points at the one GetDir returns, so a
				// caller still holding the old reference sees no rows and has to read Source
				// again.
				this.prcLevelTable.Clear();
				this.prcLevelTable = this.dbManager.GetDir(sqlStatement);
				// Named explicitly so the table carries the price level table name whatever name
				// GetDir gave it.
				this.prcLevelTable.TableName = PrcLevelTableName;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this); 
				throw;
			}
			finally
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}

		DataTable IUpdateNomenclatureFormShowPrcLevelDomain.Source
		{
			get
			{
				return this.prcLevelTable;
			}
		}

		string IUpdateNomenclatureFormShowPrcLevelDomain.PrcLevelPrcLevelIdColumnName
		{
			get
			{
				return PrcLevelPrcLevelIdColumnName;
			}
		}

		string IUpdateNomenclatureFormShowPrcLevelDomain.PrcLevelPrcLevelNameColumnName
		{
			get
			{
				return PrcLevelPrcLevelNameColumnName;
			}
		}
		#endregion

		/// <summary>
		/// Empties the current table but keeps the same object, unlike LoadNotDeletedData, which
		/// replaces it.
		/// </summary>
		public override void ClearSource()
		{
			this.prcLevelTable.Clear();
		}

		public override void ClearUsedMainDataSetTables()
		{
		}

	}
	
}
