/*
 * Backs the syslog part of the cash profile edit form. It reads a not-deleted syslog profile and
 * its event flags into the shared mainDataSet and keeps them in a SysLogProfileInfo exposed as
 * Source. The event list always starts from every CashDeskEvents value, described from the EVENTS
 * table or a resource string, and stored SYSLOGEVENT values are laid over it. Add and Modify write
 * the profile and one event row per list entry into mainDataSet, and roll the whole DataSet back
 * on failure. Nothing here writes to the database.
 */
using System;
using System.Data;
using System.Collections.Generic;

using QuaneRen.Globals;

using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.SAManager.Domain
{
    internal class UpdateCashProfileFormSysLogProfileChildDomain : ChildBaseDamain,
        IUpdateCashProfileFormAddSysLogProfileDomain,
        IUpdateCashProfileFormModifySysLogProfileDomain,
        IUpdateCashProfileFormShowSysLogProfileDomain,
        IUpdateCashProfileFormSysLogProfileDomain
    {
        private DBManager dbManager;
        /// <summary>
        /// Holds the current profile. SysLogEvents starts null so the Source getter builds the
        /// default list on first use, and RecordWasFound marks whether a profile was loaded.
        /// </summary>
        private SysLogProfileInfo sysLogProfileInfo;

        public UpdateCashProfileFormSysLogProfileChildDomain(
            DBManager dbManager,
            MainDataSet mainDataSet
            )
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
            sysLogProfileInfo = new SysLogProfileInfo();
            sysLogProfileInfo.SysLogEvents = null;
            sysLogProfileInfo.RecordWasFound = false;
        }

        #region IUpdateCashProfileFormSysLogProfileDomain Members

        /// <summary>
        /// Returns the key that dbManager.GetLatestPrimatyKey gives for the syslog profile table.
        /// Add does not fetch a key itself but takes SysLogProfileId from its argument, so the id
        /// has to come from the caller, for example from this method.
        /// </summary>
        int IUpdateCashProfileFormSysLogProfileDomain.GetLatesttSysLogProfileId()
        {
            Log.Write(
                "GetLatesttSysLogProfileId()",
                Log.MessageType.Debug,
                this);

            try
            {
                return dbManager.GetLatestPrimatyKey(
                    SysLogProfileTableName,
                    SysLogProfileSysLogProfileIdColumnName);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        IUpdateCashProfileFormShowSysLogProfileDomain IUpdateCashProfileFormSysLogProfileDomain.IShowDomain
        {
            get { return this; }
        }

        IUpdateCashProfileFormAddSysLogProfileDomain IUpdateCashProfileFormSysLogProfileDomain.IAddDomain
        {
            get { return this; }
        }

        IUpdateCashProfileFormModifySysLogProfileDomain IUpdateCashProfileFormSysLogProfileDomain.IModifyDomain
        {
            get { return this; }
        }

        #endregion

        #region IUpdateCashProfileFormAddSysLogProfileDomain Members

        /// <summary>
        /// Adds the profile row with DELFLAG and UPDATENUM at 0, plus one SYSLOGEVENT row per entry
        /// in SysLogEvents, with value 1 for true and 0 for false. SysLogEvents must not be null; a
        /// null list or an already existing key throws inside the try.
        /// </summary>
        void IUpdateCashProfileFormAddSysLogProfileDomain.Add(SysLogProfileInfo sysLogProfileInfo)
        {
            Log.Write("Add(SysLogProfileInfo)", Log.MessageType.Debug, this);

            try
            {
                SendInfoEventToInterface(
                    DomainResourceManager.GetString(7901));
                MainDataSet.SYSLOGPROFILERow sysLogProfileRow =
                    mainDataSet.SYSLOGPROFILE.NewSYSLOGPROFILERow();

                sysLogProfileRow.SYSLOGPROFILEID = sysLogProfileInfo.SysLogProfileId;

                sysLogProfileRow.SYSLOGPROFILENAME = sysLogProfileInfo.SysLogProfileName;

                sysLogProfileRow.SYSLOGPROFILETYPE = (int)sysLogProfileInfo.SysLogProfileType;

                sysLogProfileRow.DELFLAG = 0;
                sysLogProfileRow.UPDATENUM = 0;

                mainDataSet.SYSLOGPROFILE.AddSYSLOGPROFILERow(sysLogProfileRow);

                // добавление записей в SYSLOGEVENT

                foreach (SysLogEventInfo info in sysLogProfileInfo.SysLogEvents)
                {
                    mainDataSet.SYSLOGEVENT.AddSYSLOGEVENTRow(
                        sysLogProfileInfo.SysLogProfileId,
                        info.Code,
                        (short)(info.Value ? 1 : 0),
                        0,
                        0 // Role id
                        );
                }
            }
            catch (Exception ex)
            {
                // RejectChanges rolls back every pending change in mainDataSet, not only the rows
                // added by this call.
                mainDataSet.RejectChanges();
                Log.Write(ex, this);
                throw;
            }
        }

        #endregion

        #region IUpdateCashProfileFormModifySysLogProfileDomain Members

        /// <summary>
        /// Updates the name and type of a profile already in mainDataSet, then sets each listed
        /// event. For example, code 3 stored as 0 and listed as true becomes 1, while a code with
        /// no row gets a new row. If the profile was not loaded first, the row is null and the name
        /// assignment throws.
        /// </summary>
        void IUpdateCashProfileFormModifySysLogProfileDomain.Modify(SysLogProfileInfo sysLogProfileInfo)
        {
            Log.Write("Update(SysLogProfileInfo)", Log.MessageType.Debug, this);

            try
            {
                MainDataSet.SYSLOGPROFILERow sysLogProfileRow =
                    mainDataSet.SYSLOGPROFILE.FindBySYSLOGPROFILEID(sysLogProfileInfo.SysLogProfileId);

                SendInfoEventToInterface(
                    DomainResourceManager.GetString(7900));

                sysLogProfileRow.SYSLOGPROFILENAME = sysLogProfileInfo.SysLogProfileName;

                sysLogProfileRow.SYSLOGPROFILETYPE = (int)sysLogProfileInfo.SysLogProfileType;

                // изменение записей в SYSLOGEVENT

                foreach (SysLogEventInfo info in sysLogProfileInfo.SysLogEvents)
                {
                    MainDataSet.SYSLOGEVENTRow row =
                        mainDataSet.SYSLOGEVENT.FindBySYSLOGPROFILEIDSYSLOGEVENTCODE(
                        sysLogProfileInfo.SysLogProfileId,
                        info.Code);
                    if (row != null)
                    {
                        row.SYSLOGEVENTVALUE = (short)(info.Value ? 1 : 0);
                    }
                    else
                    {
                        mainDataSet.SYSLOGEVENT.
                            AddSYSLOGEVENTRow(
                                sysLogProfileInfo.SysLogProfileId,
                                info.Code,
                                (short)(info.Value ? 1 : 0),
                                0,
                                0 // Role id
                                );
                    }
                }
            }
            catch (Exception ex)
            {
                mainDataSet.RejectChanges();
                Log.Write(ex, this);
                throw;
            }
        }

        #endregion

        #region IUpdateCashProfileFormShowSysLogProfileDomain Members

        /// <summary>
        /// Loads only a not-deleted profile. If one is found, it is merged into mainDataSet, Source
        /// is filled from it and its events are rebuilt by LoadSysLogEvents. If none is found,
        /// Source keeps its earlier content.
        /// </summary>
        void IUpdateCashProfileFormShowSysLogProfileDomain.LoadDataIntoDataSet(int sysLogProfileId)
        {
            string message = string.Format("LoadDataIntoDataSet({0})",
                sysLogProfileId.ToString());
            Log.Write(
                message,
                Log.MessageType.Debug,
                this);

            DataTable sysLogProfileTable = null;

            try
            {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);

                SendInfoEventToInterface(
                    DomainResourceManager.GetString(7902));

                // Считываем запись в sysLogProfileTable
                string condition = String.Format(
                    "{0} = {1} AND {2} = 0",
                    SysLogProfileSysLogProfileIdColumnName,
                    sysLogProfileId.ToString(),
                    SysLogProfileDelflagColumnName
                    );

                sysLogProfileTable = dbManager.GetDir(
                    SysLogProfileTableName,
                    condition,
                    "",
                    "",
                    false);

                if (sysLogProfileTable != null
                    && sysLogProfileTable.Rows.Count != 0)
                {
                    // Перезаписываем в mainDataSet
                    mainDataSet.Merge(sysLogProfileTable);

                    // Заполняем данные о log profile
                    MainDataSet.SYSLOGPROFILERow sysLogProfileRow =
                        mainDataSet.SYSLOGPROFILE
                        .FindBySYSLOGPROFILEID(sysLogProfileId);

                    sysLogProfileInfo.RecordWasFound = true;

                    sysLogProfileInfo.SysLogProfileId =
                        sysLogProfileRow.SYSLOGPROFILEID;
                    sysLogProfileInfo.SysLogProfileName =
                        sysLogProfileRow.SYSLOGPROFILENAME;
                    sysLogProfileInfo.SysLogProfileType =
                        (SysLogProfileType)sysLogProfileRow.SYSLOGPROFILETYPE;
                    sysLogProfileInfo.Delflag = sysLogProfileRow.DELFLAG == 1;

                    sysLogProfileInfo.SysLogEvents =
                        LoadSysLogEvents(sysLogProfileId);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                // The finished event is always sent. Clearing the fetched table leaves the merged
                // rows in mainDataSet.
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);

                if (sysLogProfileTable != null)
                {
                    sysLogProfileTable.Clear();
                }
            }
        }

        /// <summary>
        /// Builds one entry per CashDeskEvents value, each with Value false. Descriptions come from
        /// EVENTS rows with language code 1, which are merged into mainDataSet first so
        /// FindByEVENTCODEEVENTLENG can find them. A code with no such row gets the text of
        /// resource 7903 instead.
        /// </summary>
        private List<SysLogEventInfo> GetDefaultSysLogEvents()
        {
            List<SysLogEventInfo> events = new List<SysLogEventInfo>();

            DataTable eventsTable = null;
            int languageCode = 1;
            string eventsCondition = string.Format(
                "{0} = {1}",
                EventsEventLengColumnName,
                languageCode);

            eventsTable = dbManager.GetDir(
                EventsTableName,
                eventsCondition,
                "",
                "",
                false);

            // A null result skips the merge, and lookups then use whatever EVENTS rows mainDataSet
            // already holds.
            if (eventsTable != null)
            {
                mainDataSet.Merge(eventsTable);
            }

            foreach (CashDeskEvents cashDeskEvent in
                Enum.GetValues(typeof(CashDeskEvents)))
            {
                string description;
                MainDataSet.EVENTSRow eventRow =
                    mainDataSet.EVENTS.FindByEVENTCODEEVENTLENG(
                    (int)cashDeskEvent,
                    languageCode);
                if (eventRow != null)
                {
                    description = eventRow.EVENTCONTENT;
                }
                else
                {
                    description = DomainResourceManager.GetString(7903);
                }

                SysLogEventInfo eventInfo =
                    new SysLogEventInfo((int)cashDeskEvent, description, false);

                events.Add(eventInfo);
            }

            return events;
        }


        /// <summary>
        /// Starts from the full default list and copies stored values over it. An entry becomes
        /// true only if a SYSLOGEVENT row for this profile and code holds 1. Stored codes that are
        /// not in CashDeskEvents are not returned.
        /// </summary>
        private List<SysLogEventInfo> LoadSysLogEvents(int sysLogProfileId)
        {
            // получение списка всех возможных записей по протоколированию
            List<SysLogEventInfo> result = GetDefaultSysLogEvents();

            // загрузка из БД записей SYSLOGEVENTS
            DataTable eventsTable = null;
            string condition = String.Format(
                "{0} = {1} AND {2} = 0",
                SysLogEventSysLogProfileIdColumnName,
                sysLogProfileId,
                SysLogEventDelflagColumnName);

            eventsTable = dbManager.GetDir(
                SysLogEventTableName,
                condition,
                "",
                "",
                false);

            if (eventsTable != null)
            {
                mainDataSet.Merge(eventsTable);
            }

            // апдейт старых значений в result
            foreach (SysLogEventInfo res in result)
            {
                // The lookup runs against mainDataSet, so rows merged or added earlier count as
                // well as the ones just fetched.
                MainDataSet.SYSLOGEVENTRow row =
                    mainDataSet.SYSLOGEVENT.
                    FindBySYSLOGPROFILEIDSYSLOGEVENTCODE(sysLogProfileId, res.Code);
                if (row != null)
                {
                    res.Value = row.SYSLOGEVENTVALUE == 1;
                }
            }

            return result;
        }

        SysLogProfileInfo IUpdateCashProfileFormShowSysLogProfileDomain.Source
        {
            get
            {
                // Before any load, for example for a new profile, the list is filled with defaults
                // so the form gets every event. Since the list is then kept, EVENTS is queried
                // only once here.
                if(sysLogProfileInfo.SysLogEvents == null)
                {
                    sysLogProfileInfo.SysLogEvents = GetDefaultSysLogEvents();
                }
                return sysLogProfileInfo;
            }
        }

        #endregion

        public override void ClearSource()
        {
            // Only the found flag is reset. SysLogEvents and the other fields keep their last
            // loaded values, so Source does not rebuild the defaults afterwards.
            sysLogProfileInfo.RecordWasFound = false;
        }

        public override void ClearUsedMainDataSetTables()
        {
            // Clears all three tables this domain fills, dropping any unsaved Add or Modify rows.
            mainDataSet.SYSLOGPROFILE.Clear();
            mainDataSet.EVENTS.Clear();
            mainDataSet.SYSLOGEVENT.Clear();
        }
    }
}
