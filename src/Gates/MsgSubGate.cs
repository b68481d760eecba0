/*
 * Reads and saves message subsystem channels (MSGSUB rows) together with their per-area settings
 * (SAREAMSGSUB rows) through the shared MainDataSetInstance. GetFullMsgSubObjects reads active
 * channels and adds an inactive cached row for each registered client that has none. It then
 * builds each MsgSub with its active conditions and one entry per active SAREA row. Modify loads
 * both tables whole, reconciles each supplied MsgSub against them, and saves once. Fetched tables
 * are renamed to the cached names so Merge lands them there, and removal is done by setting
 * DELFLAG.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public sealed class MsgSubGate: BaseGate
    {
        MsgSubCondGate msgSubCondGate = new MsgSubCondGate();

        /// <summary>
        /// Both tables are loaded without a filter before the loop, so the lookups in the reconcile
        /// methods see stored rows for every channel. For each channel the MSGSUB row is written
        /// before its area rows, and one SaveData covers all channels.
        /// </summary>
        public void Modify(IEnumerable<MsgSub> msgSubs)
        {
            try
            {
                LoadMsgSub();
                LoadSareaMsgSub();

                foreach (MsgSub msgSub in msgSubs)
                {
                    ModifyRestoreMsgSubPart(msgSub);
                    ModifyRestoreSareaMsgSubPart(msgSub);
                }

                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                // очистка кэшированной БД 
                MainDataSetInstance.MSGSUB.Clear();
                MainDataSetInstance.SAREAMSGSUB.Clear();

                throw;
            }

        }

        public List<MsgSub> GetFullMsgSubObjects()
        {
            try
            {

                // Only channels with DELFLAG active are fetched, so a channel whose stored row is
                // flagged deleted counts as missing in the client check below.
                string condition = string.Format(
                    "{0} = {1}",
                    MainDataSetInstance.MSGSUB.DELFLAGColumn.ColumnName,
                    Protocol.DelFlagValue.ActiveField);

                DataTable msgSubTable = GetMsgSubTable(condition);

                List<MsgSub> result = new List<MsgSub>();
                // The area list is read once and reused by every BuildMsgSub call.
                List<SareaInformation> sareas = GetSareaList();

                MainDataSetInstance.Merge(msgSubTable);
                
                // проверка наличия всех каналов в таблице и добавление, если каналов в таблице нет
                foreach (MessageSubsystemInfo client in MessageSubsystems.Clients)
                {
                    MainDataSet.MSGSUBRow row = MainDataSetInstance.MSGSUB.FindByMSGSUBID(
                        client.ClientType.ToString());

                    if (row == null)
                    {
                        MainDataSet.MSGSUBRow newRow = MainDataSetInstance.MSGSUB.NewMSGSUBRow();
                        newRow.MSGSUBID = client.ClientType.ToString();
                        newRow.ISACTIVE = 0; // выключен
                        newRow.DELFLAG = Protocol.DelFlagValue.ActiveField;
                        newRow.UPDATENUM = 0;

                        MainDataSetInstance.MSGSUB.AddMSGSUBRow(newRow);
                    }
                }

                // формирование модели канала
                foreach (MainDataSet.MSGSUBRow musSubRow in MainDataSetInstance.MSGSUB)
                {
                    // Each MsgSub is built from the cached rows, stored and newly added alike.
                    result.Add(BuildMsgSub(musSubRow, sareas));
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
                // This runs on success too, so no MSGSUB rows from this read remain in the shared
                // dataset.
                MainDataSetInstance.MSGSUB.Clear();
            }
        }

        private MsgSub BuildMsgSub(MainDataSet.MSGSUBRow row,
            List<SareaInformation> sareas)
        {
            // Conditionals is filled first so that both the channel's selected condition and each
            // area's condition are resolved against the same list; a MsgSubCondId matching no
            // active condition leaves MsgSubCond unset.
            MsgSub msgSub = Mapper.RowToObject(row);

            // заполняем список задействованных условий
            msgSub.Conditionals = GetMsgSubCondInfoList(msgSub.Id);
            if (msgSub.MsgSubCondId != null)
            {
                foreach (MsgSubCondInfo msgSubCond in msgSub.Conditionals)
                {
                    if (msgSubCond.Id == msgSub.MsgSubCondId)
                    {
                        msgSub.MsgSubCond = msgSubCond;
                        break;
                    }
                }
            }

            // Only this channel's area rows are fetched, matched on MSGSUBID as a quoted string.
            string condition = string.Format(
                    "{0} = '{1}'",
                    MainDataSetInstance.SAREAMSGSUB.MSGSUBIDColumn.ColumnName,
                    msgSub.Id.ToString());

            DataTable sareaMsgSubTable = GetSareaMsgSubTable(condition);

            try
            {
                MainDataSetInstance.Merge(sareaMsgSubTable);

                // Every active area gets an entry, even with no stored row; it starts from the
                // values passed to the constructor here. Only an existing row with an active
                // DELFLAG sets IsActive (ISACTIVE 1 gives true, any other value false) and the
                // condition. Example: with areas A and B and an active row only for A, B keeps its
                // initial values.
                foreach (SareaInformation area in sareas)
                {
                    MsgSubSareaInformation subArea = new MsgSubSareaInformation(area.SareaId, area.SareaName, null, false);
                    MainDataSet.SAREAMSGSUBRow areaRow = MainDataSetInstance.SAREAMSGSUB.FindBySAREAIDMSGSUBID(area.SareaId, msgSub.Id.ToString());

                    if ((areaRow != null) && (areaRow.DELFLAG == Protocol.DelFlagValue.ActiveField))
                    {
                        subArea.IsActive = areaRow.ISACTIVE == 1;
                        
                        // проверка условия на канал
                        if ((areaRow.IsMSGSUBCONDIDNull() == false))
                        {

                            foreach (MsgSubCondInfo cond in msgSub.Conditionals)
                            {
                                if (cond.Id == areaRow.MSGSUBCONDID)
                                {
                                    subArea.MsgSubCond = cond;
                                    break;
                                }
                            }
                        }
                    }

                    msgSub.Sareas.Add(subArea);
                }


            }
            finally
            {
                // The cache is cleared after each channel, so the next channel's merge does not
                // see this channel's area rows.
                MainDataSetInstance.SAREAMSGSUB.Clear();
            }

            return msgSub;
        }

        /// <summary>
        /// Active conditions whose MSGSUBTYPE equals the channel id string are read straight from
        /// the fetched table, without a merge, so the shared dataset is not changed.
        /// </summary>
        private List<MsgSubCondInfo> GetMsgSubCondInfoList(Guid guid)
        {
            List<MsgSubCondInfo> msgSubConds = new List<MsgSubCondInfo>();

            string condition = string.Format(
                    "{0} = {1} and {2}='{3}'",
                    MainDataSetInstance.MSGSUBCOND.DELFLAGColumn.ColumnName,
                    Protocol.DelFlagValue.ActiveField,
                    MainDataSetInstance.MSGSUBCOND.MSGSUBTYPEColumn.ColumnName,
                    guid.ToString());

            string query = string.Format("SELECT * FROM {0} WHERE {1}",
                MainDataSetInstance.MSGSUBCOND.TableName, condition);

            DataTable table = DBManagerInstance.GetDir(query);

            foreach (DataRow row in table.Rows)
            {
                msgSubConds.Add(new MsgSubCondInfo(
                    Convert.ToInt32(row[MainDataSetInstance.MSGSUBCOND.MSGSUBCONDIDColumn.ColumnName]),
                    (string)row[MainDataSetInstance.MSGSUBCOND.MSGSUBCONDNAMEColumn.ColumnName]));
            }

            return msgSubConds;

        }

        private void ModifyRestoreMsgSubPart(MsgSub msgSub)
        {
            // The MSGSUB row is found or added: a missing key gets a new row mapped from the
            // object, and an existing row is overwritten in place.
            MainDataSet.MSGSUBRow row = MainDataSetInstance.MSGSUB.FindByMSGSUBID(msgSub.Id.ToString());

            if (row == null)
            {
                MainDataSetInstance.MSGSUB.AddMSGSUBRow(
                    Mapper.ObjectToRow(msgSub, MainDataSetInstance.MSGSUB.NewMSGSUBRow()));
            }
            else
            {
                Mapper.ObjectToRow(msgSub, row);
            }
        }

        /// <summary>
        /// Area rows of this channel are reconciled in two passes. Example: stored rows for areas A
        /// and B, with entries for A and C marked IsUsed: A's row is overwritten, B's gets DELFLAG
        /// 1, and a row for C is added.
        /// </summary>
        private void ModifyRestoreSareaMsgSubPart(MsgSub msgSub)
        {
            List<MsgSubSareaInformation> msgSubSareaInfos = msgSub.Sareas;

            // проходим по метаданным
            foreach (MainDataSet.SAREAMSGSUBRow itemRow in MainDataSetInstance.SAREAMSGSUB)
            {
                // Only rows of this channel are examined, because the whole table was loaded by
                // Modify.
                if (itemRow.MSGSUBID == msgSub.Id.ToString())
                {
                    // ищем элемент в метаданных
                    MsgSubSareaInformation msgSubSareaInfoObject = 
                        msgSubSareaInfos.Find(
                        new Predicate<MsgSubSareaInformation>(
                        delegate(MsgSubSareaInformation sreaInformationItem)
                        {
                            return sreaInformationItem.IsUsed && 
                            (sreaInformationItem.SareaId == itemRow.SAREAID) &&
                            ((msgSub.Id.ToString() == itemRow.MSGSUBID));
                        })
                        );

                    // Rows whose area entry is missing or not marked IsUsed are kept and flagged
                    // with DELFLAG 1 rather than removed.
                    if (msgSubSareaInfoObject == null)
                    {
                        itemRow.DELFLAG = 1;
                    }
                    else
                    {
                        Mapper.ObjectsToRow(msgSub, msgSubSareaInfoObject, itemRow);
                    }
                }
            }

            // вторым обходом найдем все не обработанные метаданные модели
            foreach (MsgSubSareaInformation item in msgSubSareaInfos)
            {
                // Only entries marked IsUsed can create rows; unused entries with no row are
                // ignored.
                if (item.IsUsed )
                {
                    MainDataSet.SAREAMSGSUBRow itemRow = MainDataSetInstance.SAREAMSGSUB.
                        FindBySAREAIDMSGSUBID(item.SareaId, msgSub.Id.ToString());
                    if (itemRow == null)
                    {
                        MainDataSetInstance.SAREAMSGSUB.AddSAREAMSGSUBRow(
                            Mapper.ObjectsToRow(msgSub, item, MainDataSetInstance.SAREAMSGSUB.NewSAREAMSGSUBRow()));
                    }
                }
            }
            
        }

        /// <summary>
        /// Loads only one channel's MSGSUB row, merging it only when found.
        /// </summary>
        private void LoadMsgSub(MsgSub msgSub)
        {
            string condition = string.Format(
                    "{0} = '{1}'",
                    MainDataSetInstance.MSGSUB.MSGSUBIDColumn.ColumnName,
                    msgSub.Id.ToString());

            DataTable table = GetMsgSubTable(condition);

            if (table.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(table);
            }
        }

        /// <summary>
        /// Loads only one channel's area rows, merging them only when any exist.
        /// </summary>
        private void LoadSareaMsgSub(Guid msgSubId)
        {
            string condition = string.Format(
                    "{0} = '{1}'",
                    MainDataSetInstance.SAREAMSGSUB.MSGSUBIDColumn.ColumnName,
                    msgSubId.ToString());

            DataTable table = GetSareaMsgSubTable(condition);

            if (table.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(table);
            }
        }

        private void LoadMsgSub()
        {
            // A null condition makes GetMsgSubTable build a query with no WHERE clause, so every
            // MSGSUB row is loaded.
            DataTable table = GetMsgSubTable(null);

            if (table.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(table);
            }
        }

        private void LoadSareaMsgSub()
        {
            DataTable table = GetSareaMsgSubTable(null);

            if (table.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(table);
            }
        }

        private DataTable GetMsgSubTableByQuery(string query)
        {
            DataTable table = DBManagerInstance.GetDir(query);
            // The rename makes Merge place these rows in the cached MSGSUB table.
            table.TableName = MainDataSetInstance.MSGSUB.TableName;

            return table;
        }

        private DataTable GetMsgSubTable(string condition)
        {            
            string query;

            // A null or empty condition selects the whole table, which LoadMsgSub relies on.
            if (string.IsNullOrEmpty(condition))
            {
                query = string.Format("SELECT * FROM {0}", MainDataSetInstance.MSGSUB.TableName);
            }
            else
            {
                query = string.Format(
                    "SELECT * FROM {0} WHERE {1}",
                    MainDataSetInstance.MSGSUB.TableName,
                    condition);
            }

            return GetMsgSubTableByQuery(query);
        }

        private DataTable GetSareaMsgSubTable(string condition)
        {

            string query;

            // A null or empty condition selects the whole table, which LoadSareaMsgSub relies on.
            if (string.IsNullOrEmpty(condition))
            {
                query = string.Format(
                    "SELECT * FROM {0}",
                    MainDataSetInstance.SAREAMSGSUB.TableName);
            }
            else
            {
                query = string.Format(
                    "SELECT * FROM {0} WHERE {1}",
                    MainDataSetInstance.SAREAMSGSUB.TableName,
                    condition);
            }

            DataTable table = DBManagerInstance.GetDir(query);
            // The rename makes Merge place these rows in the cached SAREAMSGSUB table.
            table.TableName = MainDataSetInstance.SAREAMSGSUB.TableName;

            return table;
        }

		/// <summary>
		/// Active SAREA rows are read directly from the fetched table into SareaInformation items,
		/// with no merge into the shared dataset.
		/// </summary>
		public List<SareaInformation> GetSareaList()
		{
			List<SareaInformation> sareaInformations = new List<SareaInformation>(); 

            string condition = string.Format(
                "{0} = {1}",
                MainDataSetInstance.SAREA.DELFLAGColumn.ColumnName,
                QuaneRen.MP2003.Globals.CashDesk.Protocol.DelFlagValue.ActiveField
                );

            string query = string.Format(
                "SELECT * FROM {0} WHERE {1}",
                MainDataSetInstance.SAREA.TableName,
                condition
                );

            DataTable table = DBManagerInstance.GetDir(query);
            table.TableName = MainDataSetInstance.SAREA.TableName;

            foreach (DataRow row in table.Rows)
            {
                sareaInformations.Add(new SareaInformation(
                    Convert.ToInt32(row[MainDataSetInstance.SAREA.SAREAIDColumn.ColumnName]),
                    (string)row[MainDataSetInstance.SAREA.SAREANAMEColumn.ColumnName]
                ));
            }

			return sareaInformations;
		}

    }
}
