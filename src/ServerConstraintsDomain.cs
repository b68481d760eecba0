/*
 * Decides which columns of a table may be used, based on action definitions. LoadConstraints must
 * run first: it merges the active, non-deleted SAMGRACTION rows and their non-deleted
 * SAMGRACTIONFIELDS rows into mainDataSet. MayUseField allows a field when any loaded action has a
 * field row for that table and column. GetConstraints maps each column except UPDATENUM to that
 * answer. IsConstraintsDisturbed reports the first added or changed column that is not allowed.
 */
using System;
using System.Collections;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ServerConstraintsDomain : IServerConstraints
	{
		private MainDataSet				mainDataSet;
		private DBManager				dbManager;

		#region ctor
		public ServerConstraintsDomain(DBManager dbManager, MainDataSet mainDataSet)
		{
			this.mainDataSet			= mainDataSet;
			this.dbManager				= dbManager;
		}
		#endregion

		#region Private functions

		private void LoadSaMgrActionFieldsDir()
		{
			Log.Write("LoadSaMgrActionFieldsDir()",Log.MessageType.Debug, this);

			// This builds SELECT * from the field table, keeping only rows whose action id is
			// among the active, non-deleted actions returned by the subquery, and whose own
			// DELFLAG is 0.
			string strSQL = 
				string.Format("SELECT * FROM {0} ",
				mainDataSet.SAMGRACTIONFIELDS.TableName);
			strSQL +=
				string.Format("WHERE {0} IN ", 
				mainDataSet.SAMGRACTIONFIELDS.ACTIONIDColumn.ColumnName);
			strSQL +=
				string.Format("(");
			strSQL +=
				string.Format("SELECT {0} FROM {1} ",
				mainDataSet.SAMGRACTION.ACTIONIDColumn.ColumnName,
				mainDataSet.SAMGRACTION.TableName);
			strSQL +=
				string.Format("WHERE {0} = 1 AND {1} = 0",
				mainDataSet.SAMGRACTION.ISACTIVEColumn.ColumnName,
				mainDataSet.SAMGRACTION.DELFLAGColumn.ColumnName);
			strSQL +=
				string.Format(")");
			strSQL +=
				string.Format(" AND {0} = 0", mainDataSet.SAMGRACTIONFIELDS.DELFLAGColumn);

			DataTable table = dbManager.GetDir(strSQL);
			// The table is renamed so Merge places the rows into SAMGRACTIONFIELDS.
			table.TableName = mainDataSet.SAMGRACTIONFIELDS.TableName;

			mainDataSet.Merge(table);
		}

		private void LoadSaMgrActionDir()
		{
			Log.Write("LoadSaMgrActionDir()",Log.MessageType.Debug, this);

			string strFilter = string.Format("{0} = 1 AND {1} = 0",
				mainDataSet.SAMGRACTION.ISACTIVEColumn.ColumnName,
				mainDataSet.SAMGRACTION.DELFLAGColumn.ColumnName);

			DataTable dir = dbManager.GetDir(mainDataSet.SAMGRACTION.TableName, strFilter, "", "", false);

			this.mainDataSet.Merge(dir);
		}
		
		/// <summary>
		/// Returns true as soon as any loaded action has a field row keyed by its action id, the
		/// table name and the field name. For example, if action 4 lists the key (4, T, F), then
		/// the result for T and F is true. With no actions loaded the result is false.
		/// </summary>
		private bool MayUseField(string tableName, string fieldName)
		{
			bool retVal = false;

			foreach(MainDataSet.SAMGRACTIONRow rowSAMGRACTION in 
				this.mainDataSet.SAMGRACTION)
			{
				MainDataSet.SAMGRACTIONFIELDSRow rowSAMGRACTIONFIELDS =
					this.mainDataSet.SAMGRACTIONFIELDS.FindByACTIONIDDIRNAMEFIELDNAME(
					rowSAMGRACTION.ACTIONID, tableName, fieldName);
				if (rowSAMGRACTIONFIELDS != null)
				{
					retVal = true;
					break;
				}
				else 
				{
					retVal = false;
					continue;
				}
			}
			return retVal;
		}

		#endregion

		#region IServerConstraints

		Hashtable IServerConstraints.GetConstraints(string tableName)
		{
			Hashtable hashTable = new Hashtable();

			DataTable dirTable = this.mainDataSet.Tables[tableName];
			if (dirTable == null)
			{
				// An unknown table name raises an exception whose text is the resource string
				// "1500" formatted with the table name.
				string mes = DomainResourceManager.GetString("1500");
				mes = string.Format(mes, tableName);
				throw new SaManagerDomainException(mes);
			}
			foreach (DataColumn dirColumn in dirTable.Columns)
			{
				string              columnName = dirColumn.ColumnName;
				// UPDATENUM is matched case-insensitively and left out of the map.
				if (String.Compare(columnName, "UPDATENUM", true) != 0)
				{
					bool enabled = this.MayUseField(dirTable.TableName, columnName);
					hashTable.Add(columnName, enabled);
				}
			}

			return hashTable;
		}

		public void LoadConstraints()
		{
			this.LoadSaMgrActionDir();
			this.LoadSaMgrActionFieldsDir();
		}

		public void IsConstraintsDisturbed(DataTable table, out bool disturbed, out string fieldName)
		{
			disturbed = false;
			fieldName	= "";

			string                      tableName   = table.TableName;
			// Rows and columns are scanned in order, and the first violation returns with its
			// column name. Rows that are neither added nor modified are skipped.
			foreach(DataRow dirRow in table.Rows)
			{
				foreach(DataColumn dirColumn in table.Columns)
				{
					string columnName = dirColumn.ColumnName;
					if (String.Compare(columnName, "UPDATENUM", true) == 0)
					{
						continue;
					}
					DataRowState rowState = dirRow.RowState;
					switch(rowState)
					{
						case DataRowState.Added:
							// For an added row, every column must be allowed, whatever its value.
							bool bUse = this.MayUseField(tableName, columnName);
							if (!bUse)
							{
								disturbed = true;
								fieldName = columnName;
								return;
							}
							break;
						case DataRowState.Modified:
							object columnValueOriginal  = dirRow[columnName, DataRowVersion.Original];
							object columnValueCurrent   = dirRow[columnName, DataRowVersion.Current];
							// For a modified row, only columns whose value changed are checked.
							// Equals on the boxed values treats two DBNull values as equal.
							if (columnValueOriginal.Equals(columnValueCurrent))
							{
								break;
							}							
							bool bUse2 = this.MayUseField(tableName, columnName);
							if (!bUse2)
							{
								disturbed = true;
								fieldName = columnName;
								return;
							}
							break;
					}
				}
			}
		}

		#endregion

	}
}
