/*
 * Backs the form that shows, adds, edits and restores a single DCard record. The parent exposes
 * the card child and a client-choosing domain, and delegates clearing to the card child. The card
 * child loads one card from the database into the shared MainDataSet and keeps a snapshot of its
 * fields in dCardInfo. Add, Modify and Restore then stage changes in the MainDataSet DCARD table
 * without touching the database. Modify and Restore act only on a card already present in
 * MainDataSet, so LoadDataIntoDataSet (or Add) has to come first.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    using System;

    using QuaneRen.Globals;
    using QuaneRen.MP2003.Globals;

    using Globals = QuaneRen.Globals;

    /// <summary>
    /// Holds the card child and the client-choosing domain; clear requests reach only the card
    /// child.
    /// </summary>
    internal class UpdateDCardFormParentDomain : ParentBaseDamain, IUpdateDCardFormDomain
    {
        private UpdateDCardFormDCardChildDomain dCardChildDomain;
        private ChooseClntFormParentDomain chooseClntParentDomain;

        public UpdateDCardFormParentDomain(DBManager dbManager, MainDataSet mainDataSet,
            ChooseClntFormParentDomain chooseClntParentDomain,
            UpdateDCardFormDCardChildDomain dCardChildDomain)
        {
            this.chooseClntParentDomain = chooseClntParentDomain;
            this.dCardChildDomain = dCardChildDomain;
        }

        #region IUpdateDCardFormDomain Members

        IUpdateDCardFormDCardDomain IUpdateDCardFormDomain.IDCardDomain
        {
            get { return dCardChildDomain; }
        }

        IChooseClntFormDomain IUpdateDCardFormDomain.IChooseClntFormDomain
        {
            get { return this.chooseClntParentDomain; }
        }

        #endregion

        #region ParentBaseDamain Members

        protected override void ClearDomainSources()
        {
            dCardChildDomain.ClearSource();
        }

        protected override void ClearDomainsUsedMainDataSetTables()
        {
            dCardChildDomain.ClearUsedMainDataSetTables();
        }

        #endregion
    }

    /// <summary>
    /// Every view of the update form is this same object, so the state loaded by the show view is
    /// what the add, modify and restore views work against: the dCardInfo snapshot and the
    /// MainDataSet rows.
    /// </summary>
    internal class UpdateDCardFormDCardChildDomain : ChildBaseDamain,
        IUpdateDCardFormModifyDCardDomain, IUpdateDCardFormAddDCardDomain,
        IUpdateDCardFormShowDCardDomain, IUpdateDCardFormDCardDomain,
        IUpdateDCardFormRestoreDCardDomain
    {
        private DBManager dbManager;
        /// <summary>
        /// Snapshot of the last loaded card; DCardWasFound tells whether the other fields come from
        /// a successful load.
        /// </summary>
        private DCardInfo dCardInfo;

        private string message;

        public UpdateDCardFormDCardChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet)
        {
            this.dbManager = dbManager;

            // Starts from all-default field values, with the flag set explicitly to mark that no
            // card has been loaded yet.
            this.dCardInfo = default(DCardInfo);
            this.dCardInfo.DCardWasFound = false;
        }

        #region IUpdateDCardFormDCardDomain Members

        /// <summary>
        /// Returns matching DCARD rows straight from GetDir, with condition passed through as the
        /// filter; the result is not merged into MainDataSet.
        /// </summary>
        System.Data.DataTable IUpdateDCardFormDCardDomain.GetData(string condition)
        {
            message = string.Format("GetData({0})", condition);
            Globals.Log.Write(message, Log.MessageType.Debug, this);

            return dbManager.GetDir(DCardTableName, condition, "", "", false);
        }

        /// <summary>
        /// Looks up a client name by integer id. A missing client gives an empty string, and
        /// Convert.ToString also turns a database null name into an empty string.
        /// </summary>
        string IUpdateDCardFormDCardDomain.GetClntName(int clntId)
        {
            message = string.Format("GetClntName({0})", clntId.ToString());
            Globals.Log.Write(message, Log.MessageType.Debug, this);

            string fillWhere = string.Format("{0} = {1}", ClntClntIdColumnName, clntId.ToString());
            System.Data.DataTable table = dbManager.GetDir(ClntTableName, fillWhere, "", "", false);

            if (table == null || table.Rows.Count == 0)
                return "";

            System.Data.DataRow row = table.Rows[0];
            return Convert.ToString(row[ClntClntNameColumnName]);
        }

        IUpdateDCardFormShowDCardDomain IUpdateDCardFormDCardDomain.IShowDomain
        {
            get { return this; }
        }

        IUpdateDCardFormAddDCardDomain IUpdateDCardFormDCardDomain.IAddDomain
        {
            get { return this; }
        }

        IUpdateDCardFormModifyDCardDomain IUpdateDCardFormDCardDomain.IModifyDomain
        {
            get { return this; }
        }

        IUpdateDCardFormRestoreDCardDomain IUpdateDCardFormDCardDomain.IRestoreDomain
        {
            get { return this; }
        }

        #endregion

        #region IUpdateDCardFormShowDCardDomain Members

        /// <summary>
        /// Reloads one card by id and merges it into MainDataSet, so later edits apply to the
        /// database version. It then copies the card's fields into dCardInfo.
        /// </summary>
        void IUpdateDCardFormShowDCardDomain.LoadDataIntoDataSet(string dCardId)
        {
            message = string.Format("LoadDataIntoDataSet({0})", dCardId.ToString());
            Globals.Log.Write(message, Log.MessageType.Debug, this);

            // Apostrophes are doubled so the id fits inside the quoted literal below.
            dCardId = dCardId.Replace("'", "''");
            System.Data.DataTable tmp = null;

            try
            {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(650));

                string where = string.Format("{0} = '{1}'", DCardDCardIdColumnName, dCardId);
                string sql = String.Format("SELECT * FROM {0} WHERE {1}", DCardTableName, where);

                tmp = dbManager.GetDir(sql);
                // DataSet.Merge matches tables by name, so the result must carry DCardTableName to
                // land in the DCARD table.
                tmp.TableName = DCardTableName;

                mainDataSet.Merge(tmp);

                // Извлекаем данные из dataset'а:
                MainDataSet.DCARDRow row = this.mainDataSet.DCARD.FindByDCARDID(dCardId);
                // A miss sets DCardWasFound to false but keeps the other fields from the previous
                // load, so callers must check the flag first.
                if (row != null)
                {
                    this.dCardInfo.DCardWasFound = true;
                    this.dCardInfo.DCardId = row.DCARDID;
                    this.dCardInfo.DCradCode = row.DCARDCODE;
                    this.dCardInfo.DCradName = (row.IsDCARDNAMENull() ? "" : row.DCARDNAME);
                    this.dCardInfo.ClntId = row.CLNTID;
                    // Any nonzero ISPAYMENT or LOCKED counts as true, while Delflag is true only
                    // for exactly 1; for example, DELFLAG 2 maps to false.
                    this.dCardInfo.IsPayment = (row.ISPAYMENT == 0 ? false : true);
                    this.dCardInfo.Locked = (row.LOCKED == 0 ? false : true);
                    // A database null PINCODE stays null, unlike DCARDNAME, which becomes an empty
                    // string.
                    this.dCardInfo.PinCode = (row.IsPINCODENull() ? null : row.PINCODE);
                    this.dCardInfo.Delflag = (row.DELFLAG == 1 ? true : false);
                } // if
                else
                {
                    dCardInfo.DCardWasFound = false;
                } // else
            } // try
            catch (Exception ex)
            {
                Globals.Log.Write(ex, this);
                throw;
            } // catch
            finally
            {
                // tmp is still null if the failure came before GetDir returned; the guard keeps
                // finally from throwing a second exception over the first.
                if (tmp != null)
                    tmp.Clear();
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            } // finally
        }

        /// <summary>
        /// Returns the snapshot left by the last LoadDataIntoDataSet or ClearSource call.
        /// </summary>
        DCardInfo IUpdateDCardFormShowDCardDomain.Source
        {
            get { return dCardInfo; }
        }

        string IUpdateDCardFormShowDCardDomain.DCardIdColumnName
        {
            get { return DCardDCardIdColumnName; }
        }

        string IUpdateDCardFormShowDCardDomain.DCardCodeColumnName
        {
            get { return DCardDCardCodeColumnName; }
        }

        string IUpdateDCardFormShowDCardDomain.DelflagColumnName
        {
            get { return DCardDelflagColumnName; }
        }

        #endregion

        #region IUpdateDCardFormAddDCardDomain Members

        /// <summary>
        /// Stages a new live card (DELFLAG 0) with UPDATENUM 0 in MainDataSet. Booleans become 1 or
        /// 0, and a null pinCode becomes a database null rather than an empty string.
        /// </summary>
        void IUpdateDCardFormAddDCardDomain.Add(string dCardId, string dCardCode, string dCardName, int clntId,
            bool isPayment, bool locked, string pinCode)
        {
            message = string.Format("Add({0},{1},{2},{3})",
                dCardId, dCardCode, dCardName, clntId.ToString());
            Globals.Log.Write(message, Log.MessageType.Debug, this);
            try
            {
                MainDataSet.DCARDRow newValue = mainDataSet.DCARD.NewDCARDRow();

                newValue.DCARDID = dCardId;
                newValue.DCARDCODE = dCardCode;
                newValue.DCARDNAME = dCardName;
                newValue.CLNTID = clntId;
                newValue.ISPAYMENT = (short)(isPayment == true ? 1 : 0);
                newValue.LOCKED = (short)(locked == true ? 1 : 0);
                if (pinCode == null)
                    newValue.SetPINCODENull();
                else
                    newValue.PINCODE = pinCode;
                newValue.DELFLAG = 0;
                newValue.UPDATENUM = 0;

                // DCARDID is the key that FindByDCARDID searches, so adding an id already in the
                // table violates that key; the exception is logged and rethrown.
                mainDataSet.DCARD.AddDCARDRow(newValue);
            }
            catch (Exception ex)
            {
                Globals.Log.Write(ex, this);
                throw;
            }

        }

        #endregion

        #region IUpdateDCardFormModifyDCardDomain Members

        /// <summary>
        /// Overwrites every editable field of a card already in MainDataSet and forces DELFLAG to
        /// 0. If the card was never loaded or added there, the call returns without doing anything.
        /// </summary>
        void IUpdateDCardFormModifyDCardDomain.Modify(string dCardId, string dCardCode, string dCardName, int clntId,
            bool isPayment, bool locked, string pinCode)
        {
            message = string.Format("Modify({0},{1},{2},{3})",
                dCardId, dCardCode, dCardName, clntId.ToString());
            Globals.Log.Write(message, Log.MessageType.Debug, this);
            try
            {
                MainDataSet.DCARDRow existedValue =
                    mainDataSet.DCARD.FindByDCARDID(dCardId);

                if (existedValue == null)
                    return;

                existedValue.DCARDCODE = dCardCode;
                existedValue.DCARDNAME = dCardName;
                existedValue.CLNTID = clntId;
                existedValue.ISPAYMENT = (short)(isPayment == true ? 1 : 0);
                existedValue.LOCKED = (short)(locked == true ? 1 : 0);
                if (pinCode == null)
                    existedValue.SetPINCODENull();
                else
                    existedValue.PINCODE = pinCode;
                existedValue.DELFLAG = 0;
            }
            catch (Exception ex)
            {
                Globals.Log.Write(ex, this);
                throw;
            }
        }

        #endregion

        #region IUpdateDCardFormRestoreDCardDomain Members

        /// <summary>
        /// Writes the same fields as Modify. Its DELFLAG 0 write is what brings a card marked with
        /// 1 back to live, and like Modify it needs the card already in MainDataSet.
        /// </summary>
        void IUpdateDCardFormRestoreDCardDomain.Restore(string dCardId, string dCardCode, string dCardName, int clntId,
            bool isPayment, bool locked, string pinCode)
        {
            message = string.Format("Restore({0},{1},{2},{3})",
                dCardId, dCardCode, dCardName, clntId.ToString());
            Globals.Log.Write(message, Log.MessageType.Debug, this);
            try
            {
                MainDataSet.DCARDRow existedValue =
                    mainDataSet.DCARD.FindByDCARDID(dCardId);

                if (existedValue == null)
                    return;

                existedValue.DCARDCODE = dCardCode;
                existedValue.DCARDNAME = dCardName;
                existedValue.CLNTID = clntId;
                existedValue.ISPAYMENT = (short)(isPayment == true ? 1 : 0);
                existedValue.LOCKED = (short)(locked == true ? 1 : 0);
                if (pinCode == null)
                    existedValue.SetPINCODENull();
                else
                    existedValue.PINCODE = pinCode;
                existedValue.DELFLAG = 0;
            }
            catch (Exception ex)
            {
                Globals.Log.Write(ex, this);
                throw;
            }
        }

        #endregion

        #region ChildBaseDamain Members

        /// <summary>
        /// Only lowers the flag; the old field values stay in dCardInfo until the next load.
        /// </summary>
        public override void ClearSource()
        {
            dCardInfo.DCardWasFound = false;
        }

        /// <summary>
        /// Discards every DCARD row in MainDataSet, including changes staged by Add, Modify or
        /// Restore.
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
            this.mainDataSet.DCARD.Clear();
        }

        #endregion

        /// <summary>
        /// Reads the first card matching condition into a fresh DCardInfo, without touching
        /// MainDataSet or the stored snapshot. The direct casts need non-null values of exactly
        /// these types, so a null name throws InvalidCastException. Payment, lock and pin fields
        /// keep their default values.
        /// </summary>
        private DCardInfo GetDCardInfo(string condition)
        {
            message = String.Format("GetDCardInfo({0})", condition);
            Globals.Log.Write(message, Log.MessageType.Debug, this);

            try
            {
                System.Data.DataTable tmp = dbManager.GetDir(
                    DCardTableName, condition, "", "", false);

                DCardInfo result = default(DCardInfo);

                if (tmp == null || tmp.Rows.Count == 0)
                {
                    result.DCardWasFound = false;
                    return result;
                }

                System.Data.DataRow row = tmp.Rows[0];
                result.DCardWasFound = true;
                result.DCardId = (string)row[DCardDCardIdColumnName];
                result.DCradCode = (string)row[DCardDCardCodeColumnName];
                result.DCradName = (string)row[DCardDCardNameColumnName];
                result.ClntId = (int)row[DCardClntIdColumnName];
                result.Delflag = ((short)row[DCardDelflagColumnName] == 1 ? true : false);
                return result;
            }
            catch (Exception ex)
            {
                Globals.Log.Write(ex, this);
                throw;
            }
        }
    }
}
