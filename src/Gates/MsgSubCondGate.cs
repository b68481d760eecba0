/*
 * Stores message subscription conditions (MSGSUBCOND rows) and their parameter rows (MSGSUBPARAM)
 * through the shared MainDataSetInstance. Each operation fetches rows with a SQL query into a
 * DataTable and renames it to the cached table's name. It then merges the rows into the dataset,
 * edits them through Mapper, and calls SaveData once. Read methods clear the cached table in
 * finally blocks, while Modify, Restore and Delete clear both tables only when they fail. Deletion
 * sets DELFLAG instead of removing rows, and reads filter on that flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public sealed class MsgSubCondGate: BaseGate
    {
        /// <summary>
        /// A new key is taken from GetLatestPrimatyKey and set on the object before mapping, so
        /// Mapper sees the new id when it builds the parent row and each parameter row.
        /// </summary>
        public void Add(MsgSubCond msgSubCond)
        {
            try
            {
                msgSubCond.Id = DBManagerInstance.
                    GetLatestPrimatyKey(
                    MainDataSetInstance.MSGSUBCOND.TableName,
                    MainDataSetInstance.MSGSUBCOND.MSGSUBCONDIDColumn.ColumnName);

                MainDataSet.MSGSUBCONDRow row = MainDataSetInstance.MSGSUBCOND.NewMSGSUBCONDRow();
                MainDataSetInstance.MSGSUBCOND.AddMSGSUBCONDRow(Mapper.ObjectToRow(msgSubCond, row));       

                // Each entry in Conditionals adds one MSGSUBPARAM row mapped from both the
                // condition and the parameter; an empty list adds only the condition row, and a
                // null list throws here.
                foreach (MsgSubParam param in msgSubCond.Conditionals)
                {
                    MainDataSet.MSGSUBPARAMRow rowParam = MainDataSetInstance.MSGSUBPARAM.NewMSGSUBPARAMRow();
                    MainDataSetInstance.MSGSUBPARAM.AddMSGSUBPARAMRow(Mapper.ObjectsToRow(msgSubCond, param, rowParam));
                }
                
                // The parent row and all parameter rows are saved in one SaveData call.
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                // The bare throw rethrows the same exception with its stack trace after logging.
                throw;
            }

        }

        public void Delete(MsgSubCond msgSubCond)
        {
            try
            {
                // Only the condition row is loaded and flagged; its parameter rows keep their
                // DELFLAG. If no row has this id, nothing is merged, the [0] indexer throws, and
                // the catch below clears the cache.
                LoadMsgSubCond(msgSubCond);
                MainDataSetInstance.MSGSUBCOND[0].DELFLAG = QuaneRen.MP2003.Globals.CashDesk.Protocol.DelFlagValue.DeleteField;

                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                // очистка кэшированной БД 
                MainDataSetInstance.MSGSUBCOND.Clear();
                MainDataSetInstance.MSGSUBPARAM.Clear();

                throw;
            }
        }

        public void Modify(MsgSubCond msgSubCond)
        {
            try
            {
                // All parameter rows of the condition are loaded, deleted ones included, because
                // LoadMsgSubParams filters only by condition id; the reconcile step needs every
                // stored row to compare against the object's list.
                LoadMsgSubCond(msgSubCond);
                LoadMsgSubParams(msgSubCond.Id);

                ModifyRestoreMsgSubCondPart(msgSubCond);
                ModifyRestoreMsgSubParamsPart(msgSubCond);

                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                // очистка кэшированной БД 
                MainDataSetInstance.MSGSUBCOND.Clear();
                MainDataSetInstance.MSGSUBPARAM.Clear();

                throw;
            }

        }

        /// <summary>
        /// This runs the same steps as Modify: the stored condition row is overwritten from the
        /// object, and parameter rows are reconciled with its Conditionals.
        /// </summary>
        public void Restore(MsgSubCond msgSubCond)
        {
            try
            {
                LoadMsgSubCond(msgSubCond);
                LoadMsgSubParams(msgSubCond.Id);

                ModifyRestoreMsgSubCondPart(msgSubCond);
                ModifyRestoreMsgSubParamsPart(msgSubCond);

                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                // очистка кэшированной БД 
                MainDataSetInstance.MSGSUBCOND.Clear();
                MainDataSetInstance.MSGSUBPARAM.Clear();

                throw;
            }

        }

        /// <param name="loadDeleted">загружать удаленные из списка</param>
        public List<MsgSubCond> GetCutMsgSubCondObjects(bool loadDeleted)
        {
            try
            {

                // Exactly one DELFLAG value is selected, so true returns only deleted conditions
                // and false only active ones, never both.
                string condition = string.Format(
                    "{0} = {1}",
                    MainDataSetInstance.MSGSUBCOND.DELFLAGColumn.ColumnName,
                    (loadDeleted == true)?
                    QuaneRen.MP2003.Globals.CashDesk.Protocol.DelFlagValue.DeleteField:
                    QuaneRen.MP2003.Globals.CashDesk.Protocol.DelFlagValue.ActiveField);

                DataTable MsgSubCondtable = GetMsgSubCondTable(condition);

                List<MsgSubCond> result = new List<MsgSubCond>();

                // Merge lands the rows in the cached MSGSUBCOND table because GetMsgSubCondTable
                // renamed the fetched table to match. The results are then read from the cached
                // table, and parameter rows are not queried, so Conditionals is left as Mapper
                // sets it.
                MainDataSetInstance.Merge(MsgSubCondtable);

                foreach (MainDataSet.MSGSUBCONDRow row in MainDataSetInstance.MSGSUBCOND)
                {
                    result.Add(Mapper.RowToObject(row));
                }

                return result;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                throw;
            }
            finally
            {
                // The cache is cleared whether mapping succeeds or throws; only MSGSUBCOND was
                // touched here.
                MainDataSetInstance.MSGSUBCOND.Clear();
            }
        }

        public MsgSubCond GetFullMsgSubCondObject(int msgSubCondId)
        {
            try
            {
                // A null result means no row has this id, and then no parameter query runs.
                MsgSubCond musSubCond = BuildMsgSubCondPart(msgSubCondId);
                if (musSubCond != null)
                {
                    BuildMsgSubParamsPart(musSubCond);
                }

                return musSubCond;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                throw;
            }
        }

        public MsgSubCond GetCutMsgSubCondObject(string msgSubCondName)
        {

            // The name becomes a SQL string literal with single quotes doubled, e.g. a'b becomes
            // 'a''b'. A null name throws on Replace, and this line and the query below sit outside
            // the try, so their exceptions are not logged here.
            string condition = string.Format(
                "{0} = '{1}'", MainDataSetInstance.MSGSUBCOND.MSGSUBCONDNAMEColumn.ColumnName,
                msgSubCondName.Replace("'", "''")
                );

            DataTable table = GetMsgSubCondTable(condition);

            try
            {
                MainDataSetInstance.Merge(table);

                // When several rows share the name, only the first row of the cached table is
                // returned.
                if (MainDataSetInstance.MSGSUBCOND.Count == 0)
                {
                    return null;
                }
                else
                {
                    return Mapper.RowToObject(MainDataSetInstance.MSGSUBCOND[0]);
                }

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                throw;
            }
            finally
            {
                MainDataSetInstance.MSGSUBCOND.Clear();
            }
        }

        /// <summary>
        /// Rows are merged only when the query found some, so an empty result leaves the cache as
        /// it was and returns null; the finally clears the cache after mapping.
        /// </summary>
        private MsgSubCond BuildMsgSubCondPart(int msgSubCondId)
        {
            MsgSubCond msgSubCond = null;

            string condition = string.Format(
                    "{0} = {1}",
                    MainDataSetInstance.MSGSUBCOND.MSGSUBCONDIDColumn.ColumnName,
                    msgSubCondId);

            DataTable table = GetMsgSubCondTable(condition);

            if (table.Rows.Count != 0)
            {
                try
                {
                    MainDataSetInstance.Merge(table);
                    msgSubCond = Mapper.RowToObject(MainDataSetInstance.MSGSUBCOND[0]);
                }
                finally
                {
                    MainDataSetInstance.MSGSUBCOND.Clear();
                }
            }

            return msgSubCond;
        }

        /// <summary>
        /// Conditionals is replaced with a new list holding only parameter rows whose DELFLAG is
        /// active, although the query fetches all rows for the condition. For example, stored rows
        /// flagged active, deleted and active give a list of two.
        /// </summary>
        private void BuildMsgSubParamsPart(MsgSubCond msgSubCond)
        {
            string condition = string.Format(
                    "{0} = {1}",
                    MainDataSetInstance.MSGSUBPARAM.MSGSUBCONDIDColumn.ColumnName,
                    msgSubCond.Id
                    );

            DataTable table = GetMsgSubParamsTable(condition);

            try
            {
                MainDataSetInstance.Merge(table);

                msgSubCond.Conditionals = new List<MsgSubParam>();
                
                foreach (MainDataSet.MSGSUBPARAMRow row in
                    MainDataSetInstance.MSGSUBPARAM)
                {
                    if (row.DELFLAG == QuaneRen.MP2003.Globals.CashDesk.Protocol.DelFlagValue.ActiveField)
                    {
                        MsgSubParam msgSubParam = Mapper.RowToObject(row);
                        msgSubCond.Conditionals.Add(msgSubParam);
                    }
                }

            }
            finally
            {
                MainDataSetInstance.MSGSUBPARAM.Clear();
            }

        }

        /// <summary>
        /// This writes into the first cached MSGSUBCOND row, which LoadMsgSubCond must have merged
        /// beforehand.
        /// </summary>
        private void ModifyRestoreMsgSubCondPart(MsgSubCond msgSubCond)
        {
            Mapper.ObjectToRow(msgSubCond, MainDataSetInstance.MSGSUBCOND[0]);
        }

        /// <summary>
        /// Stored rows are reconciled with the object's list in two passes. Example: stored
        /// parameters 1 and 2, object list 2 and 3: row 1 gets DELFLAG set to deleted, row 2 is
        /// overwritten, and a row for 3 is added.
        /// </summary>
        private void ModifyRestoreMsgSubParamsPart(MsgSubCond msgSubCond)
        {
            List<MsgSubParam> musSubParams = msgSubCond.Conditionals;

            // проходим по метаданным
            foreach (MainDataSet.MSGSUBPARAMRow itemRow in MainDataSetInstance.MSGSUBPARAM)
            {
                // ищем элемент в метаданных
                MsgSubParam sareaUserObject = musSubParams.Find(
                    new Predicate<MsgSubParam>(
                    delegate(MsgSubParam msgSubParam)
                    {
                        // Both ids are compared, matching the two-column key that
                        // FindByMSGSUBPARAMIDMSGSUBCONDID uses in the second pass.
                        return msgSubParam.Id == itemRow.MSGSUBPARAMID && msgSubCond.Id == itemRow.MSGSUBCONDID;
                    })
                    );

                if (sareaUserObject == null)
                {
                    // A row with no matching object is kept and only flagged, so it still exists
                    // in the table but is skipped by BuildMsgSubParamsPart.
                    itemRow.DELFLAG = QuaneRen.MP2003.Globals.CashDesk.Protocol.DelFlagValue.DeleteField;
                }
                else
                {
                    Mapper.ObjectsToRow(msgSubCond, sareaUserObject, itemRow);
                }
            }

            // вторым обходом найдем все не обработанные метаданные модели
            foreach (MsgSubParam item in musSubParams)
            {
                // Rows updated in the first pass are found here by their composite key and
                // skipped; only objects with no stored row get a new one.
                MainDataSet.MSGSUBPARAMRow itemRow = MainDataSetInstance.MSGSUBPARAM.
                    FindByMSGSUBPARAMIDMSGSUBCONDID(item.Id, msgSubCond.Id);
                if (itemRow == null)
                {
                    MainDataSetInstance.MSGSUBPARAM.AddMSGSUBPARAMRow(
                        Mapper.ObjectsToRow(msgSubCond, item, MainDataSetInstance.MSGSUBPARAM.NewMSGSUBPARAMRow()));
                }
            }
        }

        /// <summary>
        /// The result is merged only when a row exists, so a missing id leaves MSGSUBCOND empty for
        /// the caller's [0] access.
        /// </summary>
        private void LoadMsgSubCond(MsgSubCond msgSubCond)
        {
            string condition = string.Format(
                "{0} = {1}",
                MainDataSetInstance.MSGSUBCOND.MSGSUBCONDIDColumn.ColumnName,
                msgSubCond.Id);

            DataTable musSubCondtable = GetMsgSubCondTable(condition);

            if (musSubCondtable.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(musSubCondtable);
            }
        }

        private void LoadMsgSubParams(int msgSubCondId)
        {
            string condition = string.Format(
                "{0} = {1}",
                MainDataSetInstance.MSGSUBPARAM.MSGSUBCONDIDColumn.ColumnName,
                msgSubCondId
                );

            DataTable MsgSubParamtable = GetMsgSubParamsTable(condition);

            // обновление даынных
            if (MsgSubParamtable.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(MsgSubParamtable);
            }
        }

        /// <summary>
        /// DataSet.Merge matches tables by name, so renaming the fetched table makes its rows go
        /// into the cached MSGSUBCOND table instead of being added as a new table.
        /// </summary>
        private DataTable GetMsgSubCondTableByQuery(string query)
        {
            DataTable table = DBManagerInstance.GetDir(query);
            table.TableName = MainDataSetInstance.MSGSUBCOND.TableName;

            return table;
        }

        /// <summary>
        /// The condition text is placed after WHERE unchanged; callers build it with string.Format.
        /// </summary>
        private DataTable GetMsgSubCondTable(string condition)
        {
            string query = string.Format(
                    "SELECT * FROM {0} WHERE {1}",
                    MainDataSetInstance.MSGSUBCOND.TableName,
                    condition);

            return GetMsgSubCondTableByQuery(query);
        }

        private DataTable GetMsgSubParamsTable(string condition)
        {
            string query = string.Format(
                    "SELECT * FROM {0} WHERE {1}",
                    MainDataSetInstance.MSGSUBPARAM.TableName,
                    condition);

            // The fetched table is renamed inline for the same reason as in
            // GetMsgSubCondTableByQuery, so Merge targets MSGSUBPARAM.
            DataTable table = DBManagerInstance.GetDir(query);
            table.TableName = MainDataSetInstance.MSGSUBPARAM.TableName;

            return table;
        }

    }
}
