/*
 * Backs the form that edits a user profile and its privilege set. The parent groups a profile
 * child and a privilege child and forwards both clear requests to each of them. Each child loads
 * its rows from the database and merges them into the shared MainDataSet. Add, Modify and Update
 * then stage changes in the SAUSERPROFILE and SAUSERPVG tables; nothing here writes back to the
 * database. Update and Modify look rows up only in MainDataSet, so the matching
 * LoadDataIntoDataSet call should come first. A failure in any of the three staging methods calls
 * RejectChanges on the whole MainDataSet.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    using System;
    using System.Collections.Generic;

    using QuaneRen.Globals;

    using Globals = QuaneRen.Globals;

    /// <summary>
    /// Exposes both children through its interface and clears the privilege child before the
    /// profile child.
    /// </summary>
    internal class UpdateSaUserProfileFormParentDomain : ParentBaseDamain,
        IUpdateSaUserProfileFormDomain
    {
        private UpdateSaUserProfileFormSaUserPvgChildDomain saUserPvgChildDomain;
        private UpdateSaUserProfileFormSaUserProfileChildDomain saUserProfileChildDomain;

        public UpdateSaUserProfileFormParentDomain(
            UpdateSaUserProfileFormSaUserPvgChildDomain saUserPvgChildDomain,
            UpdateSaUserProfileFormSaUserProfileChildDomain saUserProfileChildDomain)
        {
            this.saUserPvgChildDomain = saUserPvgChildDomain;
            this.saUserProfileChildDomain = saUserProfileChildDomain;
        }

        #region IUpdateSaUserProfileFormDomain Members

        IUpdateSaUserProfileFormSaUserProfileDomain IUpdateSaUserProfileFormDomain.ISaUserProfile
        {
            get { return saUserProfileChildDomain; }
        }

        IUpdateSaUserProfileFormSaUserPvgDomain IUpdateSaUserProfileFormDomain.ISaUserPvg
        {
            get { return saUserPvgChildDomain; }
        }
        #endregion

        #region ParentBaseDamain Members

        protected override void ClearDomainSources()
        {
            saUserPvgChildDomain.ClearSource();
            saUserProfileChildDomain.ClearSource();
        }

        protected override void ClearDomainsUsedMainDataSetTables()
        {
            saUserPvgChildDomain.ClearUsedMainDataSetTables();
            saUserProfileChildDomain.ClearUsedMainDataSetTables();
        }
        #endregion
    }

    /// <summary>
    /// Handles the privilege rows of one profile. The show and update views are this same object,
    /// so Update edits the rows that LoadDataIntoDataSet merged.
    /// </summary>
    internal class UpdateSaUserProfileFormSaUserPvgChildDomain : ChildBaseDamain,
        IUpdateSaUserProfileFormUpdateSaUserPvgDomain, IUpdateSaUserProfileFormShowSaUserPvgDomain,
        IUpdateSaUserProfileFormSaUserPvgDomain
    {
        private DBManager dbManager;
        /// <summary>
        /// Last query result for the profile's privileges, returned by Source; each load replaces
        /// it rather than refilling it.
        /// </summary>
        private System.Data.DataTable saUserPvgTable;

        private string message;

        public UpdateSaUserProfileFormSaUserPvgChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
            this.saUserPvgTable = new System.Data.DataTable(SaUserPvgTableName);
        }

        #region IUpdateSaUserProfileFormSaUserPvgDomain Members

        IUpdateSaUserProfileFormShowSaUserPvgDomain IUpdateSaUserProfileFormSaUserPvgDomain.IShow
        {
            get { return this; }
        }

        IUpdateSaUserProfileFormUpdateSaUserPvgDomain IUpdateSaUserProfileFormSaUserPvgDomain.IUpdate
        {
            get { return this; }
        }
        #endregion

        #region IUpdateSaUserProfileFormUpdateSaUserPvgDomain Members

        // Метод нужен для сохранения изменений, вносимых пользователем на форме.
        void IUpdateSaUserProfileFormUpdateSaUserPvgDomain.Update(int profileId, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<QuaneRen.MP2003.Globals.UserPermission.PermissionObject, QuaneRen.MP2003.Globals.UserPermission.Permission>> permissionsOfpermissionsGroups)
        {
            // Writes each permission pair into SAUSERPVG for profileId. The row key is the
            // PermissionObject cast to int plus the profile id, and the value is the Permission
            // cast to int. Existing rows get the new value, and missing ones are added live with
            // UPDATENUM 0. For example, profileId 7 with an object of 3 and a permission of 2 sets
            // row (3, 7) to 2, or adds it. An empty list changes nothing.
            message = string.Format("Update({0})", profileId.ToString());
            Globals.Log.Write(message, Log.MessageType.Debug, this);
            try
            {
                /*
                 1. Заходим в MainDataSet, если там уже есть привилегия SAUSERPVG с
                    первичным ключом SAUSERPROFILEID == profileId, то работаем только с ней;
                 2. Иначе создаем новую и работаем с ней.
                 */
                for (int i = 0; i < permissionsOfpermissionsGroups.Count; i++)
                {
                    KeyValuePair<QuaneRen.MP2003.Globals.UserPermission.PermissionObject,
                        QuaneRen.MP2003.Globals.UserPermission.Permission> kvp =
                        permissionsOfpermissionsGroups[i];
                    QuaneRen.MP2003.Globals.UserPermission.PermissionObject permObj = kvp.Key;
                    QuaneRen.MP2003.Globals.UserPermission.Permission perm = kvp.Value;

                    // The lookup covers MainDataSet only, so a row that exists in the database but
                    // was never loaded is added here as a new one.
                    MainDataSet.SAUSERPVGRow row =
                        this.mainDataSet.SAUSERPVG.FindBySAUSERPVGKEYSAUSERPROFILEID(
                        (int)permObj, profileId);
                    if (row != null)
                    {
                        // Separate resource strings report an update versus an insert for each
                        // pair.
                        SendInfoEventToInterface(DomainResourceManager.GetString(1751));
                        row.SAUSERPVGVALUE = (int)perm;
                    }
                    else
                    {
                        SendInfoEventToInterface(DomainResourceManager.GetString(1750));
                        MainDataSet.SAUSERPVGRow newRow =
                            this.mainDataSet.SAUSERPVG.NewSAUSERPVGRow();
                        newRow.SAUSERPVGKEY = (int)permObj;
                        newRow.SAUSERPROFILEID = profileId;
                        newRow.SAUSERPVGVALUE = (int)perm;
                        newRow.UPDATENUM = 0;
                        newRow.DELFLAG = 0;
                        this.mainDataSet.SAUSERPVG.AddSAUSERPVGRow(newRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // RejectChanges undoes every pending change in the whole MainDataSet, including
                // pairs applied earlier in this loop and edits to other tables.
                this.mainDataSet.RejectChanges();
                Globals.Log.Write(ex, this);
                throw;
            }
        }
        #endregion

        #region IUpdateSaUserProfileFormShowSaUserPvgDomain Members

        // Метод нужен для заполнения источника данных.
        void IUpdateSaUserProfileFormShowSaUserPvgDomain.LoadDataIntoDataSet(int profileId)
        {
            // Queries the privileges of profileId, keeps the result as Source and merges it into
            // MainDataSet so Update can find those rows. Unlike the profile load, a failure here
            // leaves pending MainDataSet changes in place.
            message = String.Format("LoadDataIntoDataSet({0})", profileId.ToString());
            Globals.Log.Write(message, Log.MessageType.Debug, this);
            try
            {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(1752));

                // Заполняем таблицу привилегий профиля:
                string where = String.Format("{0} = {1}",
                    SaUserPvgSaUserProfileIdColumnName, profileId.ToString());
                // Because a new table is assigned, callers still holding the previous Source keep
                // the old rows, and ClearSource clears only this latest table.
                this.saUserPvgTable = dbManager.GetDir(SaUserPvgTableName,
                    where, "", "", false);
                this.mainDataSet.Merge(this.saUserPvgTable);
            }
            catch (Exception ex)
            {
                Globals.Log.Write(ex, this);
                throw;
            }
            finally
            {
                // Finished is sent whether or not the load failed, matching the Started event
                // above.
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }

        System.Data.DataTable IUpdateSaUserProfileFormShowSaUserPvgDomain.Source
        {
            get { return this.saUserPvgTable; }
        }

        string IUpdateSaUserProfileFormShowSaUserPvgDomain.SaUserPvgKeyColumnName
        {
            get { return SaUserPvgSaUserPvgKeyColumnName; }
        }

        string IUpdateSaUserProfileFormShowSaUserPvgDomain.SaUserPvgValueColumnName
        {
            get { return SaUserPvgSaUserPvgValueColumnName; }
        }
        #endregion

        #region ChildBaseDamain Members

        public override void ClearSource()
        {
            this.saUserPvgTable.Clear();
        }

        /// <summary>
        /// Drops every SAUSERPVG row in MainDataSet, pending edits included, not only this
        /// profile's rows.
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
            this.mainDataSet.SAUSERPVG.Clear();
        }
        #endregion
    }

    /// <summary>
    /// Handles the single profile row. Its show, add and modify views are this same object, so
    /// Modify edits the row that LoadDataIntoDataSet merged or that Add created.
    /// </summary>
    internal class UpdateSaUserProfileFormSaUserProfileChildDomain : ChildBaseDamain,
        IUpdateSaUserProfileFormModifySaUserProfileDomain, IUpdateSaUserProfileFormAddSaUserProfileDomain,
        IUpdateSaUserProfileFormShowSaUserProfileDomain, IUpdateSaUserProfileFormSaUserProfileDomain
    {
        private DBManager dbManager;
        private System.Data.DataTable saUserProfileTable;
        /// <summary>
        /// Snapshot of the loaded profile; RecordWasFound says whether the other fields come from a
        /// successful load.
        /// </summary>
        private SaUserProfileInfo saUserProfileInfo;

        private string message;

        public UpdateSaUserProfileFormSaUserProfileChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
            this.saUserProfileTable = new System.Data.DataTable(SaUserProfileTableName);
            this.saUserProfileInfo = default(SaUserProfileInfo);
            this.saUserProfileInfo.RecordWasFound = false;
        }

        #region IUpdateSaUserProfileFormModifySaUserProfileDomain Members

        /// <summary>
        /// Renames a profile already in MainDataSet; an id that was never loaded or added is
        /// ignored without error.
        /// </summary>
        void IUpdateSaUserProfileFormModifySaUserProfileDomain.Modify(int profileId, string profileName)
        {
            message = string.Format("Modify({0},{1})", profileId.ToString(), profileName);
            Globals.Log.Write(message, Log.MessageType.Debug, this);
            try
            {
                SendInfoEventToInterface(DomainResourceManager.GetString(1800));

                MainDataSet.SAUSERPROFILERow existedRow =
                    this.mainDataSet.SAUSERPROFILE.FindBySAUSERPROFILEID(profileId);

                if (existedRow != null)
                    existedRow.SAUSERPROFILENAME = profileName;
            }
            catch (Exception ex)
            {
                this.mainDataSet.RejectChanges();
                Globals.Log.Write(ex, this);
                throw;
            }
        }
        #endregion

        #region IUpdateSaUserProfileFormAddSaUserProfileDomain Members

        /// <summary>
        /// Stages a new live profile row with the caller's id and name. A duplicate id throws, and
        /// the catch then rejects all pending changes in MainDataSet.
        /// </summary>
        void IUpdateSaUserProfileFormAddSaUserProfileDomain.Add(int profileId, string name)
        {
            message = String.Format("Add({0},{1})", profileId.ToString(), name);
            Globals.Log.Write(message, Log.MessageType.Debug, this);
            try
            {
                SendInfoEventToInterface(DomainResourceManager.GetString(1801));

                MainDataSet.SAUSERPROFILERow newValue =
                    this.mainDataSet.SAUSERPROFILE.NewSAUSERPROFILERow();

                newValue.SAUSERPROFILEID = profileId;
                newValue.SAUSERPROFILENAME = name;
                newValue.UPDATENUM = 0;
                newValue.DELFLAG = 0;
                this.mainDataSet.SAUSERPROFILE.AddSAUSERPROFILERow(newValue);
            }
            catch (Exception ex)
            {
                this.mainDataSet.RejectChanges();
                Globals.Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Returns DBManager's answer for the profile table and its id column; what counts as
        /// latest is decided there.
        /// </summary>
        int IUpdateSaUserProfileFormAddSaUserProfileDomain.GetLatestPrimaryKey()
        {
            Globals.Log.Write("GetLatestPrimaryKey()", Log.MessageType.Debug, this);
            try
            {
                return dbManager.GetLatestPrimatyKey(SaUserProfileTableName,
                    SaUserProfileSaUserProfileIdColumnName);
            }
            catch (Exception ex)
            {
                Globals.Log.Write(ex, this);
                throw;
            }
        }
        #endregion

        #region IUpdateSaUserProfileFormShowSaUserProfileDomain Members

        /// <summary>
        /// Loads profileId from the database. On a hit, it merges the row into MainDataSet and
        /// fills saUserProfileInfo from the merged row. On a miss nothing changes, so
        /// RecordWasFound keeps whatever the last load or ClearSource left.
        /// </summary>
        void IUpdateSaUserProfileFormShowSaUserProfileDomain.LoadDataIntoDataSet(int profileId)
        {
            message = String.Format("LoadDataIntoDataSet({0})", profileId.ToString());
            Globals.Log.Write(message, Log.MessageType.Debug, this);
            System.Data.DataTable tmp = null;
            try
            {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(1802));

                // 1. Заполняем данные для профиля:
                string where = String.Format("{0} = {1}",
                    SaUserProfileSaUserProfileIdColumnName, profileId.ToString());
                tmp = dbManager.GetDir(SaUserProfileTableName,
                    where, "", "", false);

                // A null or empty result skips both the merge and the snapshot update.
                if (tmp != null && tmp.Rows.Count > 0)
                {
                    this.mainDataSet.Merge(tmp);
                    MainDataSet.SAUSERPROFILERow row =
                        this.mainDataSet.SAUSERPROFILE.FindBySAUSERPROFILEID(profileId);
                    this.saUserProfileInfo.RecordWasFound = true;
                    this.saUserProfileInfo.SaUserProfileId = row.SAUSERPROFILEID;
                    this.saUserProfileInfo.SaUserProfileName = row.SAUSERPROFILENAME;
                    // Delflag is true only when DELFLAG is exactly 1.
                    this.saUserProfileInfo.Delflag = (row.DELFLAG == 1 ? true : false);
                }
            }
            catch (Exception ex)
            {
                // Rejects every pending change in MainDataSet, not just the rows merged by this
                // call.
                this.mainDataSet.RejectChanges();
                Globals.Log.Write(ex, this);
                throw;
            }
            finally
            {
                // tmp stays null if GetDir threw; the guard keeps finally from throwing a second
                // exception.
                if (tmp != null)
                    tmp.Clear();
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }

        SaUserProfileInfo IUpdateSaUserProfileFormShowSaUserProfileDomain.Source
        {
            get { return this.saUserProfileInfo; }
        }
        #endregion

        #region IUpdateSaUserProfileFormSaUserProfileDomain Members

        /// <summary>
        /// Finds a profile by name directly in the database, without using MainDataSet or the
        /// stored snapshot. It returns RecordWasFound false when no row matches, and uses only the
        /// first row when several share the name.
        /// </summary>
        SaUserProfileInfo IUpdateSaUserProfileFormSaUserProfileDomain.GetSaUserProfileInfo(string saUserProfileName)
        {
            message = string.Format("GetSaUserProfileInfo({0})", saUserProfileName);
            Globals.Log.Write(message, Log.MessageType.Debug, this);

            System.Data.DataTable tmp = null;
            SaUserProfileInfo result;
            result = default(SaUserProfileInfo);
            result.RecordWasFound = false;
            try
            {
                // Doubling apostrophes keeps the name inside the quoted literal; for example, a'b
                // is sent as 'a''b'.
                saUserProfileName = saUserProfileName.Replace("'", "''");
                string where = String.Format("{0} = '{1}'",
                    SaUserProfileSaUserProfileNameColumnName, saUserProfileName);
                tmp = dbManager.GetDir(
                    SaUserProfileTableName, where, "", "", false);

                if (tmp != null && tmp.Rows.Count > 0)
                {
                    System.Data.DataRow row = tmp.Rows[0];
                    result.RecordWasFound = true;
                    // The direct casts need a non-null int id, a string name and a short DELFLAG;
                    // a null or any other stored type throws InvalidCastException.
                    result.SaUserProfileId = (int)row[SaUserProfileSaUserProfileIdColumnName];
                    result.SaUserProfileName = (string)row[SaUserProfileSaUserProfileNameColumnName];
                    result.Delflag = ((short)row[SaUserProfileDelflagColumnName] == 1 ? true : false);
                }

                return result;
            }
            catch (Exception ex)
            {
                Globals.Log.Write(ex, this);
                throw;
            }
            finally
            {
                if (tmp != null)
                    tmp.Clear();
            }
        }

        IUpdateSaUserProfileFormShowSaUserProfileDomain IUpdateSaUserProfileFormSaUserProfileDomain.IShow
        {
            get { return this; }
        }

        IUpdateSaUserProfileFormAddSaUserProfileDomain IUpdateSaUserProfileFormSaUserProfileDomain.IAdd
        {
            get { return this; }
        }

        IUpdateSaUserProfileFormModifySaUserProfileDomain IUpdateSaUserProfileFormSaUserProfileDomain.IModify
        {
            get { return this; }
        }
        #endregion

        #region ChildBaseDamain Members

        /// <summary>
        /// Only lowers the flag; the id, name and delete values stay until the next successful
        /// load.
        /// </summary>
        public override void ClearSource()
        {
            this.saUserProfileInfo.RecordWasFound = false;
        }

        /// <summary>
        /// Drops every SAUSERPROFILE row in MainDataSet, including staged adds and renames.
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
            this.mainDataSet.SAUSERPROFILE.Clear();
        }
        #endregion
    }
}
