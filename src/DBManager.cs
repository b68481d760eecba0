// SAManager's own data access over PostgreSQL (Npgsql). Tables come back with their table and column names in upper case.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using Npgsql;
using NpgsqlTypes;

using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.DBManager.Updater;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// One shared instance holds one connection and at most one open transaction; every command
	/// built by CreateCommand uses both, so while a transaction is open all callers share it.
	/// </summary>
	public class DBManager
	{
		private static DBManager dbManager;
		private NpgsqlConnection connection;
		private NpgsqlTransaction transaction;
		/// <summary>
		/// Upper-case key column names per table name; an empty array marks a table without a key,
		/// so each table's catalog is read once until UpdateDataBaseVersion clears the cache.
		/// </summary>
		private readonly Dictionary<string, string[]> primaryKeys = new Dictionary<string, string[]>();

		#region ctor
		private DBManager()
		{
		}

		public static DBManager GetInstance()
		{
			if (dbManager == null)
			{
				dbManager = new DBManager();
			}
			return dbManager;
		}
		#endregion

		#region Connection
		private static string ConnectionString
		{
			get
			{
				ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["SAManager"];
				// The SAManager entry of the configuration file wins; without it the
				// SAMANAGER_CONNECTION environment variable is used.
				return settings != null ? settings.ConnectionString : Environment.GetEnvironmentVariable("SAMANAGER_CONNECTION");
			}
		}

		private NpgsqlConnection Connection
		{
			get
			{
				// Opens again when there is no connection yet or it is not Open, e.g. after Close.
				if (connection == null || connection.State != ConnectionState.Open)
				{
					Open();
				}
				return connection;
			}
		}

		/// <summary>
		/// IF NOT EXISTS lets this run on every Open; the three tables hold the schema version, the
		/// reserved keys and the update numbers this class reads and writes.
		/// </summary>
		private void CreateOwnTables()
		{
			using (NpgsqlCommand command = new NpgsqlCommand(
				"CREATE TABLE IF NOT EXISTS DBVERSION (HIVERSION integer);" +
				"CREATE TABLE IF NOT EXISTS DBKEYS (TABLENAME varchar(64) NOT NULL, COLUMNNAME varchar(64) NOT NULL, LASTKEY integer, PRIMARY KEY (TABLENAME, COLUMNNAME));" +
				"CREATE TABLE IF NOT EXISTS DATAPUMP (DIRNAME varchar(64) NOT NULL PRIMARY KEY, UPDATENUM integer)", connection))
			{
				command.ExecuteNonQuery();
			}
		}

		public bool TryToConnect(out string errorMessage)
		{
			Log.Write("TryToConnect()", Log.MessageType.Debug, this);
			try
			{
				// Opens and disposes a separate connection, so the shared connection and any
				// transaction stay untouched; a failure becomes errorMessage instead of an
				// exception.
				using (NpgsqlConnection testConnection = new NpgsqlConnection(ConnectionString))
				{
					testConnection.Open();
				}
				errorMessage = string.Empty;
				return true;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				errorMessage = ex.Message;
				return false;
			}
		}

		public void Open()
		{
			Log.Write("Open()", Log.MessageType.Debug, this);
			if (connection != null)
			{
				connection.Dispose();
			}
			connection = new NpgsqlConnection(ConnectionString);
			connection.Open();
			CreateOwnTables();
		}

		public void Close()
		{
			Log.Write("Close()", Log.MessageType.Debug, this);
			if (connection != null)
			{
				connection.Close();
			}
		}

		private NpgsqlCommand CreateCommand(string sql)
		{
			return new NpgsqlCommand(sql, Connection, transaction);
		}
		#endregion

		#region Reading
		public DataTable GetDir(string sql)
		{
			Log.Write(string.Format("GetDir({0})", sql), Log.MessageType.Debug, this);
			// The table name is the first identifier after FROM, e.g. SELECT A, B FROM barc WHERE
			// ... gives barc, which Fill turns into BARC; with no match the name is empty and no
			// key is looked up.
			Match from = Regex.Match(sql, @"\bFROM\s+([A-Za-z_][A-Za-z0-9_]*)", RegexOptions.IgnoreCase);
			return Fill(sql, from.Success ? from.Groups[1].Value : string.Empty);
		}

		public DataTable GetDir(string sql, int count)
		{
			return GetDir(string.Format("{0} LIMIT {1}", sql, count));
		}

		public DataTable GetDir(string table, string filter)
		{
			return GetDir(table, filter, string.Empty, string.Empty, false);
		}

		// distinct: the column list of a SELECT DISTINCT, or empty for all columns;
		// withDirty: read uncommitted rows too, which PostgreSQL never shows, so it changes nothing here.
		public DataTable GetDir(string table, string filter, string sort, string distinct, bool withDirty)
		{
			StringBuilder sql = new StringBuilder("SELECT ");
			// E.g. table BARC, filter DELFLAG = 0, sort BARCNAME and an empty distinct give SELECT
			// * FROM BARC WHERE DELFLAG = 0 ORDER BY BARCNAME.
			sql.Append(string.IsNullOrEmpty(distinct) ? "*" : "DISTINCT " + distinct);
			sql.Append(" FROM ").Append(table);
			if (!string.IsNullOrEmpty(filter))
			{
				sql.Append(" WHERE ").Append(filter);
			}
			if (!string.IsNullOrEmpty(sort))
			{
				sql.Append(" ORDER BY ").Append(sort);
			}
			Log.Write(string.Format("GetDir({0})", sql), Log.MessageType.Debug, this);
			return Fill(sql.ToString(), table);
		}

		private DataTable Fill(string sql, string tableName)
		{
			// PostgreSQL folds unquoted names to lower case, so results come back in lower case;
			// upper-casing the table and column names lets callers use names such as BARCID.
			DataTable table = new DataTable(tableName.ToUpperInvariant());
			using (NpgsqlCommand command = CreateCommand(sql))
			using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(command))
			{
				adapter.Fill(table);
			}
			foreach (DataColumn column in table.Columns)
			{
				column.ColumnName = column.ColumnName.ToUpperInvariant();
			}
			// An empty name skips the key lookup; this also stops recursion, because GetPrimaryKey
			// reads the catalog through Fill with an empty name.
			if (table.TableName.Length != 0)
			{
				SetPrimaryKey(table);
			}
			return table;
		}

		// The table's key in the database, in its order there, where the rows hold all of its columns with unique values.
		private void SetPrimaryKey(DataTable table)
		{
			string[] keys = GetPrimaryKey(table.TableName);
			if (keys.Length == 0)
			{
				return;
			}
			DataColumn[] columns = new DataColumn[keys.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				columns[i] = table.Columns[keys[i]];
				if (columns[i] == null)
				{
					return;
				}
			}
			foreach (DataRow row in table.Rows)
			{
				foreach (DataColumn column in columns)
				{
					// A null in any key column means no key, since DataTable keys can't hold
					// nulls.
					if (row.IsNull(column))
					{
						return;
					}
				}
			}
			try
			{
				table.PrimaryKey = columns;
			}
			catch (ArgumentException)
			{
				// a join repeats the rows of the key table: no key then
			}
		}

		private string[] GetPrimaryKey(string tableName)
		{
			if (!primaryKeys.ContainsKey(tableName))
			{
				// Reads the primary index columns from the PostgreSQL catalog in their declared
				// order. to_regclass folds an unquoted name to lower case, so BARC finds barc, and
				// gives null for an unknown table, which yields no rows and an empty key.
				DataTable keys = Fill(string.Format(
					"SELECT a.attname FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY(i.indkey) " +
					"WHERE i.indrelid = to_regclass('{0}') AND i.indisprimary ORDER BY array_position(i.indkey::int2[], a.attnum)", tableName), string.Empty);
				List<string> names = new List<string>();
				foreach (DataRow key in keys.Rows)
				{
					names.Add(((string)key[0]).ToUpperInvariant());
				}
				primaryKeys[tableName] = names.ToArray();
			}
			return primaryKeys[tableName];
		}

		public object GetScalar(string sql)
		{
			Log.Write(string.Format("GetScalar({0})", sql), Log.MessageType.Debug, this);
			using (NpgsqlCommand command = CreateCommand(sql))
			{
				// ExecuteScalar returns the first column of the first row, and null when there are
				// no rows.
				return command.ExecuteScalar();
			}
		}

		/// <summary>
		/// Reserves the next key for table.column in one statement. The first call stores
		/// MAX(column) + 1, e.g. 42 when the largest value is 41. Later calls store the greater of
		/// LASTKEY + 1 and MAX + 1, so 43 next, or 51 if rows up to 50 appeared meanwhile. A
		/// reserved key is used up even if no row gets it.
		/// </summary>
		public int GetLatestPrimatyKey(string table, string column)
		{
			Log.Write(string.Format("GetLatestPrimatyKey({0},{1})", table, column), Log.MessageType.Debug, this);
			string sql = string.Format(
				"INSERT INTO DBKEYS (TABLENAME, COLUMNNAME, LASTKEY) SELECT @table, @column, COALESCE(MAX({1}), 0) + 1 FROM {0} " +
				"ON CONFLICT (TABLENAME, COLUMNNAME) DO UPDATE SET LASTKEY = GREATEST(DBKEYS.LASTKEY + 1, EXCLUDED.LASTKEY) RETURNING LASTKEY",
				table, column);
			using (NpgsqlCommand command = CreateCommand(sql))
			{
				// DBKEYS stores the names in upper case; the SQL text uses the names as passed in.
				command.Parameters.AddWithValue("table", table.ToUpperInvariant());
				command.Parameters.AddWithValue("column", column.ToUpperInvariant());
				return (int)command.ExecuteScalar();
			}
		}

		/// <summary>
		/// Sets every LASTKEY back to the current maximum of its column, 0 for an empty table, so
		/// the next reservation is that maximum plus one: LASTKEY 60 with a maximum of 41 becomes
		/// 41, and the next key is 42.
		/// </summary>
		public void SyncKeys()
		{
			Log.Write("SyncKeys()", Log.MessageType.Debug, this);
			DataTable keys = Fill("SELECT TABLENAME, COLUMNNAME FROM DBKEYS", "DBKEYS");
			foreach (DataRow key in keys.Rows)
			{
				string sql = string.Format(
					"UPDATE DBKEYS SET LASTKEY = (SELECT COALESCE(MAX({1}), 0) FROM {0}) WHERE TABLENAME = @table AND COLUMNNAME = @column",
					key["TABLENAME"], key["COLUMNNAME"]);
				using (NpgsqlCommand command = CreateCommand(sql))
				{
					command.Parameters.AddWithValue("table", key["TABLENAME"]);
					command.Parameters.AddWithValue("column", key["COLUMNNAME"]);
					command.ExecuteNonQuery();
				}
			}
		}
		#endregion

		#region Writing
		// Deleted rows are deleted by their original key; added and modified rows are written
		// by their current key: updated where that key exists, inserted where it does not.
		public void UpdateDir(DataTable changes)
		{
			Log.Write(string.Format("UpdateDir({0})", changes.TableName), Log.MessageType.Debug, this);
			string[] keys = GetPrimaryKey(changes);
			// Deletes run before writes, so when one change set deletes a row and adds another
			// with the same key, the database ends with the added row.
			foreach (DataRow row in changes.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
				{
					DeleteRow(changes.TableName, keys, row, DataRowVersion.Original);
				}
			}
			foreach (DataRow row in changes.Rows)
			{
				if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
				{
					WriteRow(changes.TableName, keys, row);
				}
			}
		}

		// Deletes the database rows that the rows of the table were loaded from (added rows: their new key).
		public void ClearDir(DataTable table)
		{
			Log.Write(string.Format("ClearDir({0})", table.TableName), Log.MessageType.Debug, this);
			string[] keys = GetPrimaryKey(table);
			foreach (DataRow row in table.Rows)
			{
				// Added rows have no Original version, so their Current key is used.
				DeleteRow(table.TableName, keys, row, row.RowState == DataRowState.Added ? DataRowVersion.Current : DataRowVersion.Original);
			}
		}

		private string[] GetPrimaryKey(DataTable table)
		{
			if (table.PrimaryKey.Length != 0)
			{
				// The table's own key wins; the catalog is read only when none is set, e.g. when
				// Fill found nulls or duplicates in the key.
				return Array.ConvertAll(table.PrimaryKey, delegate(DataColumn column) { return column.ColumnName.ToUpperInvariant(); });
			}
			return GetPrimaryKey(table.TableName.ToUpperInvariant());
		}

		private void DeleteRow(string table, string[] keys, DataRow row, DataRowVersion version)
		{
			using (NpgsqlCommand command = CreateCommand(string.Empty))
			{
				List<string> where = new List<string>();
				for (int i = 0; i < keys.Length; i++)
				{
					where.Add(string.Format("{0} = @k{1}", keys[i], i));
					command.Parameters.AddWithValue("k" + i, row[keys[i], version]);
				}
				command.CommandText = string.Format("DELETE FROM {0} WHERE {1}", table, string.Join(" AND ", where.ToArray()));
				command.ExecuteNonQuery();
			}
		}

		private void WriteRow(string table, string[] keys, DataRow row)
		{
			using (NpgsqlCommand command = CreateCommand(string.Empty))
			{
				List<string> names = new List<string>();
				List<string> values = new List<string>();
				List<string> sets = new List<string>();
				List<string> where = new List<string>();
				foreach (DataColumn column in row.Table.Columns)
				{
					string name = column.ColumnName.ToUpperInvariant();
					string value = "@p" + names.Count;
					command.Parameters.AddWithValue(value.Substring(1), row[column]);
					names.Add(name);
					values.Add(value);
					if (Array.IndexOf(keys, name) >= 0)
					{
						where.Add(name + " = " + value);
					}
					else
					{
						sets.Add(name + " = " + value);
					}
				}
				int affected;
				if (sets.Count != 0)
				{
					command.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2}", table, string.Join(", ", sets.ToArray()), string.Join(" AND ", where.ToArray()));
					affected = command.ExecuteNonQuery();
				}
				else
				{
					// With only key columns there is nothing to SET, so a count of matching rows
					// decides whether to insert.
					command.CommandText = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}", table, string.Join(" AND ", where.ToArray()));
					affected = Convert.ToInt32(command.ExecuteScalar());
				}
				if (affected == 0)
				{
					command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table, string.Join(", ", names.ToArray()), string.Join(", ", values.ToArray()));
					command.ExecuteNonQuery();
				}
			}
		}

		public int ExecuteNonQuery(string sql)
		{
			Log.Write(string.Format("ExecuteNonQuery({0})", sql), Log.MessageType.Debug, this);
			using (NpgsqlCommand command = CreateCommand(sql))
			{
				return command.ExecuteNonQuery();
			}
		}

		// The parameter values are sent as untyped text: the server reads them as its columns' types.
		public int ExecuteNonQuery(PrepQuery prepQuery)
		{
			Log.Write(string.Format("ExecuteNonQuery({0})", prepQuery.Query), Log.MessageType.Debug, this);
			using (NpgsqlCommand command = CreateCommand(prepQuery.Query))
			{
				foreach (QueryParam param in prepQuery.Params)
				{
					NpgsqlParameter parameter = new NpgsqlParameter(param.ParamName, NpgsqlDbType.Unknown);
					// A null value is sent as SQL NULL.
					parameter.Value = param.Value != null ? (object)param.Value : DBNull.Value;
					command.Parameters.Add(parameter);
				}
				return command.ExecuteNonQuery();
			}
		}

		// The next update number of the loader that writes the table.
		public int UpdateDataPump(string table)
		{
			Log.Write(string.Format("UpdateDataPump({0})", table), Log.MessageType.Debug, this);
			// The first call for a table stores and returns 1, and each later call adds 1: 1, 2,
			// 3.
			using (NpgsqlCommand command = CreateCommand(
				"INSERT INTO DATAPUMP (DIRNAME, UPDATENUM) VALUES (@table, 1) " +
				"ON CONFLICT (DIRNAME) DO UPDATE SET UPDATENUM = DATAPUMP.UPDATENUM + 1 RETURNING UPDATENUM"))
			{
				command.Parameters.AddWithValue("table", table.ToUpperInvariant());
				return (int)command.ExecuteScalar();
			}
		}
		#endregion

		#region Transactions
		public void BeginTransaction()
		{
			Log.Write("BeginTransaction()", Log.MessageType.Debug, this);
			// Goes through Connection, so it opens the connection when needed; commands built
			// after this join the transaction until EndTransaction or RollBackransaction.
			transaction = Connection.BeginTransaction();
		}

		public void EndTransaction()
		{
			Log.Write("EndTransaction()", Log.MessageType.Debug, this);
			if (transaction != null)
			{
				try
				{
					transaction.Commit();
				}
				finally
				{
					// Disposed and cleared even when Commit throws, so later commands run without
					// the finished transaction.
					transaction.Dispose();
					transaction = null;
				}
			}
		}

		public void RollBackransaction()
		{
			Log.Write("RollBackransaction()", Log.MessageType.Debug, this);
			if (transaction != null)
			{
				try
				{
					transaction.Rollback();
				}
				finally
				{
					transaction.Dispose();
					transaction = null;
				}
			}
		}
		#endregion

		#region DataBase version
		private ushort GetHiVersion()
		{
			// An empty DBVERSION gives 0; Convert.ToUInt16 throws OverflowException for a value
			// outside 0 to 65535.
			return Convert.ToUInt16(GetScalar("SELECT COALESCE(MAX(HIVERSION), 0) FROM DBVERSION"));
		}

		public DataBaseInfo GetDataBaseInfo()
		{
			Log.Write("GetDataBaseInfo()", Log.MessageType.Debug, this);
			DataBaseInfo dataBaseInfo = new DataBaseInfo();
			dataBaseInfo.SystemType = SystemType.PostgreSQL;
			dataBaseInfo.BaseVersion = new BaseVersion(GetHiVersion(), 0);
			return dataBaseInfo;
		}

		// Runs every script <N>.sql of scriptPath with the current version < N <= maxHiDbVer, in order,
		// each in its own transaction together with the new version.
		public void UpdateDataBaseVersion(ushort maxHiDbVer, string scriptPath)
		{
			Log.Write(string.Format("UpdateDataBaseVersion({0},{1})", maxHiDbVer, scriptPath), Log.MessageType.Debug, this);
			ushort hiVersion = GetHiVersion();
			SortedDictionary<int, string> scripts = new SortedDictionary<int, string>();
			foreach (string file in Directory.GetFiles(scriptPath, "*.sql"))
			{
				int version;
				// Only names of plain digits count, as NumberStyles.None rejects signs and spaces:
				// with version 10 and maxHiDbVer 13, 11.sql to 13.sql run and 14.sql doesn't. Two
				// names with the same number, such as 12.sql and 012.sql, make Add throw.
				if (int.TryParse(Path.GetFileNameWithoutExtension(file), NumberStyles.None, CultureInfo.InvariantCulture, out version)
					&& version > hiVersion && version <= maxHiDbVer)
				{
					scripts.Add(version, file);
				}
			}
			foreach (KeyValuePair<int, string> script in scripts)
			{
				Log.Write(string.Format("UpdateDataBaseVersion: {0}", script.Value), Log.MessageType.Info, this);
				BeginTransaction();
				try
				{
					using (NpgsqlCommand command = CreateCommand(File.ReadAllText(script.Value)))
					{
						command.CommandTimeout = 0;
						command.ExecuteNonQuery();
					}
					// The version is set inside the script's transaction, so a failing script
					// leaves the version of the last script that succeeded, and the changes of
					// that script stay committed.
					ExecuteNonQuery(string.Format("DELETE FROM DBVERSION; INSERT INTO DBVERSION (HIVERSION) VALUES ({0})", script.Key));
					EndTransaction();
				}
				catch
				{
					RollBackransaction();
					throw;
				}
			}
			primaryKeys.Clear();
		}
		#endregion
	}
}
