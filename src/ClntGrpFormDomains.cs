/*
 * Server-side domain classes for the client-group forms and their related forms. Child domains
 * query the database through DBManager and return a DataTable or a list; parent domains hold child
 * domains and expose them to callers through explicit interface properties. The loading methods
 * bracket their work with UpdatingWasStarted and UpdatingWasFinished events, and log and rethrow
 * any failure. The client-group child keeps its loaded table in step with pending edits from
 * ModificationManager. Its delete path merges a group with its area links, clients and cards into
 * mainDataSet and sets their DELFLAG there. Parents pass ClearDomainSources and
 * ClearDomainsUsedMainDataSetTables on to the children they own.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using QuaneRen.Globals;



namespace QuaneRen.MP2003.SAManager.Domain
{


    // Клас-сервер для форми "Update Nomenclature"
    // ----------------------------------------------------------------
    internal class UpdateNomenclatureFormModGrpChildDomain : ChildBaseDamain, IUpdateNomenclatureFormShowModGrpDomain, IUpdateNomenclatureFormModGrpDomain
    {
        // ----------------------------------------------------------------

        private DataTable modGrpTable;
        private DBManager dbManager;

        // ----------------------------------------------------------------

        public UpdateNomenclatureFormModGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
            // modGrpTable stays null until LoadNotDeletedData runs, so Source returns null before
            // the first load and again after ClearSource.
            modGrpTable = null;
        }

        /// <summary>
        /// The object implements both interfaces, so it returns itself; callers reach the loading
        /// members only through this explicit property.
        /// </summary>
        IUpdateNomenclatureFormShowModGrpDomain IUpdateNomenclatureFormModGrpDomain.IShowDomain { get { return this; } }

        #region IUpdateNomenclatureFormShowModGrpDomain realization
        void IUpdateNomenclatureFormShowModGrpDomain.LoadNotDeletedData() 
        {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);
            try
            {
                // Started is sent before any work and Finished is sent in the finally block, so
                // the interface always gets the closing event, even when the query throws.
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString("LoadingModGrps"));
                string columns = string.Format("{0},{1}",
                    ModGrpModGrpIdColumnName,
                    ModGrpModGrpNameColumnName);
                // Only rows whose delete-flag column equals 0 are selected; the text has the form
                // "SELECT idCol,nameCol FROM table WHERE delflagCol = 0", built from the name
                // constants of the base class.
                string where = string.Format("{0} = 0",
                    ModGrpDelflagColumnName);
                string sql = string.Format("SELECT {0} FROM {1} WHERE {2}",
                    columns,
                    ModGrpTableName,
                    where);
                // GetDir returns a new table that replaces the previous object rather than
                // refilling it; the name is set on it afterwards so the table carries
                // ModGrpTableName.
                modGrpTable = dbManager.GetDir(sql);
                modGrpTable.TableName = ModGrpTableName;
            }
            catch (Exception error)
            {
                // The error is logged here, and the bare throw passes the same exception up with
                // its original stack trace.
                Log.Write(error, this);
                throw;
            }
            finally
            {
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }

        DataTable IUpdateNomenclatureFormShowModGrpDomain.Source { get { return modGrpTable; } }
        string IUpdateNomenclatureFormShowModGrpDomain.ModGrpIdColumnName { get { return ModGrpModGrpIdColumnName; } }
        string IUpdateNomenclatureFormShowModGrpDomain.ModGrpNameColumnName { get { return ModGrpModGrpNameColumnName; } }
        #endregion

        #region ChildBaseDamain realization
        /// <summary>
        /// Dropping the reference makes Source return null until the next load.
        /// </summary>
        public override void ClearSource()
        {
            modGrpTable = null;
        }


        public override void ClearUsedMainDataSetTables()
        {
            // не использует mainDataSet.
        }
        #endregion

    }



    // Клас-сервер для форми "Update discount value and conditions"
    // ----------------------------------------------------------------
    internal class UpdateDiscValAndCondFormParentDomain : ParentBaseDamain, IUpdateDiscValAndCondFormDomain
    {
        // ----------------------------------------------------------------

        private UpdateDiscValAndCondFormPrcLevelChildDomain updateDiscValAndCondFormPrcLevelChildDomain;
        private UpdateDiscValAndCondFormClntGrpChildDomain updateDiscValAndCondFormClntGrpChildDomain;
        private ChooseClntGrpParentDomain chooseClntGrpParentDomain;
        private ChooseDiscountArtParentDomain chooseDiscountArtParentDomain;
        private ChooseDiscountClientParentDomain chooseDiscountClientParentDomain;

        // ----------------------------------------------------------------

        public UpdateDiscValAndCondFormParentDomain(UpdateDiscValAndCondFormPrcLevelChildDomain updateDiscValAndCondFormPrcLevelChildDomain,
                                            UpdateDiscValAndCondFormClntGrpChildDomain updateDiscValAndCondFormClntGrpChildDomain,
                                            ChooseClntGrpParentDomain chooseClntGrpParentDomain,
                                            ChooseDiscountArtParentDomain chooseDiscountArtParentDomain,
                                            ChooseDiscountClientParentDomain chooseDiscountClientParentDomain) 
        {
            // The children are received ready-made and stored as given; this parent does not
            // create them.
            this.updateDiscValAndCondFormPrcLevelChildDomain = updateDiscValAndCondFormPrcLevelChildDomain;
            this.updateDiscValAndCondFormClntGrpChildDomain = updateDiscValAndCondFormClntGrpChildDomain;
            this.chooseClntGrpParentDomain = chooseClntGrpParentDomain;
            this.chooseDiscountArtParentDomain = chooseDiscountArtParentDomain;
            this.chooseDiscountClientParentDomain = chooseDiscountClientParentDomain;
        }


        #region IUpdateDiscValAndCondFormDomain realization
        /// <summary>
        /// Each explicit property returns the stored child typed as its interface, so a form sees
        /// only the members of that interface.
        /// </summary>
        IUpdateDiscValAndCondFormPrcLevelDomain IUpdateDiscValAndCondFormDomain.IPrcLevelDomain
        {
            get { return updateDiscValAndCondFormPrcLevelChildDomain; }
        }

        IUpdateDiscValAndCondFormClntGrpDomain IUpdateDiscValAndCondFormDomain.IClntGrpDomain
        {
            get { return updateDiscValAndCondFormClntGrpChildDomain; }
        }

        IChooseClntGrpFormDomain IUpdateDiscValAndCondFormDomain.IChooseClntGrpDomain
        {
            get { return chooseClntGrpParentDomain; }
        }

        IChooseDiscountArtFormDomain IUpdateDiscValAndCondFormDomain.IChooseDiscountArtDomain
        {
            get { return chooseDiscountArtParentDomain; }
        }

        IChooseDiscountClientFormDomain IUpdateDiscValAndCondFormDomain.IChooseDiscountClientDomain
        {
            get { return chooseDiscountClientParentDomain; }
        }
        #endregion


        #region ParentBaseDamain realization
        /// <summary>
        /// Only the price-level and client-group children are cleared; the three choose-domains
        /// passed in are exposed but not cleared by this parent.
        /// </summary>
        protected override void ClearDomainSources()
        {
            updateDiscValAndCondFormPrcLevelChildDomain.ClearSource();
            updateDiscValAndCondFormClntGrpChildDomain.ClearSource();

        }


        protected override void ClearDomainsUsedMainDataSetTables()
        {
            updateDiscValAndCondFormPrcLevelChildDomain.ClearUsedMainDataSetTables();
            updateDiscValAndCondFormClntGrpChildDomain.ClearUsedMainDataSetTables();
        }
        #endregion
    }



    // Клас-сервер для форми "Update discount value and conditions (price level)"
    // ----------------------------------------------------------------
    internal class UpdateDiscValAndCondFormPrcLevelChildDomain : ChildBaseDamain, 
                                                                 IUpdateDiscValAndCondFormPrcLevelDomain, 
                                                                 IUpdateDiscValAndCondFormShowPrcLevelDomain
    {
        // ----------------------------------------------------------------

        private DBManager dbManager;
        private DataTable prcLevelTable;

        // ----------------------------------------------------------------

        public UpdateDiscValAndCondFormPrcLevelChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
        {
            this.dbManager = dbManager;
            // The table is created empty with the price-level table name, so Source is never null,
            // even before the first load.
            prcLevelTable = new System.Data.DataTable(PrcLevelTableName);
        }

        #region IUpdateDiscValAndCondFormPrcLevelDomain realization
        IUpdateDiscValAndCondFormShowPrcLevelDomain IUpdateDiscValAndCondFormPrcLevelDomain.IShowDomain { get { return this; } }
        #endregion

        #region IUpdateDiscValAndCondFormShowPrcLevelDomain realization
        void IUpdateDiscValAndCondFormShowPrcLevelDomain.LoadNotDeletedData() 
        {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);
            try
            {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString("LoadingPriceLevels"));
                // Unlike the mod-group query, this one also selects the delete-flag column, which
                // will always hold 0 because of the filter below.
                string columns = string.Format("{0},{1},{2}",
                    PrcLevelPrcLevelIdColumnName,
                    PrcLevelPrcLevelNameColumnName,
                    PrcLevelDelflagColumnName);
                string where = string.Format("{0} = 0", PrcLevelDelflagColumnName);
                string sql = string.Format("SELECT {0} FROM {1} WHERE {2}",
                    columns,
                    PrcLevelTableName,
                    where);
                // Clear empties the old table object before it is replaced. A caller that kept the
                // earlier Source reference sees it empty, while Source now returns the new table
                // from GetDir.
                prcLevelTable.Clear();
                prcLevelTable = dbManager.GetDir(sql);
                prcLevelTable.TableName = PrcLevelTableName;
            }
            catch (Exception error)
            {
                Log.Write(error, this);
                throw;
            }
            finally
            {
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }

        DataTable IUpdateDiscValAndCondFormShowPrcLevelDomain.Source { get { return prcLevelTable; } }
        string IUpdateDiscValAndCondFormShowPrcLevelDomain.PrcLevelIdColumnName { get { return PrcLevelPrcLevelIdColumnName; } }
        string IUpdateDiscValAndCondFormShowPrcLevelDomain.PrcLevelNameColumnName { get { return PrcLevelPrcLevelNameColumnName; } }
        #endregion

        #region ChildBaseDamain realization
        public override void ClearSource()
        {
            // Only the rows are removed; the table object and its columns stay, so Source remains
            // non-null.
            prcLevelTable.Clear();
        }

        public override void ClearUsedMainDataSetTables()
        {
            // не использует mainDataSet.
        }
        #endregion
    }


    // Клас-сервер для форми "Update discount value and conditions (clnt grp)"
    // ----------------------------------------------------------------
    internal class UpdateDiscValAndCondFormClntGrpChildDomain : ChildBaseDamain, IUpdateDiscValAndCondFormClntGrpDomain
    {
        // ----------------------------------------------------------------

        private DBManager dbManager;

        // ----------------------------------------------------------------

        public UpdateDiscValAndCondFormClntGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
        }

        #region IUpdateDiscValAndCondFormClntGrpDomain realization
        /// <summary>
        /// Resolves a list of group ids to their names with a single query that uses an IN list,
        /// and returns them in a SortedList ordered by id.
        /// </summary>
        SortedList<int, string> IUpdateDiscValAndCondFormClntGrpDomain.GetClntGrpInfo(List<int> clntGrpsId)
        {
            Log.Write("GetClntGrpInfo()", Log.MessageType.Debug, this);
            // A null or empty list returns an empty SortedList at once, without a database call.
            if ((clntGrpsId == null) || (clntGrpsId.Count == 0))
            {
                return new SortedList<int, string>();
            }

            DataTable dataTable = null;
            try
            {
                string wherePart = string.Empty;
                const char comma = ',';
                // For ids [3, 7, 9] the loop builds "3,7,9,", the trailing comma is then removed,
                // and the clause becomes "idCol IN (3,7,9)".
                for (int i = 0; i < clntGrpsId.Count; i++)
                {
                    int clntGrp = clntGrpsId[i];
                    wherePart = wherePart + clntGrp.ToString() + comma.ToString();
                }
                // The list is non-empty at this point, so a comma is always found; the ternary
                // keeps the string unchanged if none were.
                int removeFrom = wherePart.LastIndexOf(comma);
                wherePart = (removeFrom < 0) ? wherePart : wherePart.Remove(removeFrom, 1);
                wherePart = string.Format("{0} IN ({1})", ClntGrpClntGrpIdColumnName, wherePart);

                dataTable = dbManager.GetDir(ClntGrpTableName, wherePart, "", "", false);

                int numberRows = dataTable.Rows.Count;
                SortedList<int, string> result = new SortedList<int, string>();
                if (numberRows != 0)
                {
                    for (int row = 0; row < numberRows; row++)
                    {
                        DataRow dataRow = dataTable.Rows[row];
                        // These casts throw InvalidCastException on a DBNull value. SortedList.Add
                        // throws ArgumentException if the query returns the same id twice.
                        // Repeated ids in the input only repeat inside the IN list.
                        int clntGrpId = (int)dataRow[ClntGrpClntGrpIdColumnName];
                        string clntGrpName = (string)dataRow[ClntGrpClntGrpNameColumnName];

                        result.Add(clntGrpId, clntGrpName);
                    }
                }
                return result;
            }
            catch (Exception err)
            {
                Log.Write(err, this);
                throw;
            }
            finally
            {
                // The temporary table is emptied whether the method succeeds or fails; result
                // already holds its own int and string values.
                if (dataTable != null) dataTable.Clear();
            }
        }
        #endregion

        #region ChildBaseDamain realization
        /// <summary>
        /// The class keeps no loaded data between calls, so there is nothing to clear.
        /// </summary>
        public override void ClearSource()
        {
            // не хранит данные
        }

        public override void ClearUsedMainDataSetTables()
        {
            // не использует mainDataSet.
        }
        #endregion

    }



    // Клас-сервер для форми "Client group"
    // ----------------------------------------------------------------
    internal class ClntGrpFormParentDomain : ParentBaseDamain, IClntGrpFormDomain
    {
        // ----------------------------------------------------------------

        private ClntGrpFormClntGrpChildDomain clntGrpChildDomain;
        private UpdateClntGrpFormParentDomain updateClntGrpFormParentDomain;

        // ----------------------------------------------------------------

        public ClntGrpFormParentDomain(ClntGrpFormClntGrpChildDomain clntGrpChildDomain, UpdateClntGrpFormParentDomain updateClntGrpFormParentDomain)
        {
            // Both references are stored as given; only clntGrpChildDomain takes part in the clear
            // methods below.
            this.clntGrpChildDomain = clntGrpChildDomain;
            this.updateClntGrpFormParentDomain = updateClntGrpFormParentDomain;
        }

        #region IClntGrpFormDomain realization
        IClntGrpFormClntGrpDomain IClntGrpFormDomain.IClntGrpDomain
        {
            get { return clntGrpChildDomain; }
        }

        IUpdateClntGrpFormDomain IClntGrpFormDomain.IUpdateClntGrpFormDomain
        {
            get { return updateClntGrpFormParentDomain; }
        }
        #endregion

        #region ParentBaseDamain realization
        /// <summary>
        /// updateClntGrpFormParentDomain is exposed but not cleared from here.
        /// </summary>
        protected override void ClearDomainSources()
        {
            clntGrpChildDomain.ClearSource();
        }

        protected override void ClearDomainsUsedMainDataSetTables()
        {
            clntGrpChildDomain.ClearUsedMainDataSetTables();
        }
        #endregion
    }


    // Клас-дочірній сервер для форми "Client group"
    // ----------------------------------------------------------------
    internal class ClntGrpFormClntGrpChildDomain : ChildBaseDamain,
                                                   IClntGrpFormDeleteClntGrpDomain,
                                                   IClntGrpFormShowClntGrpDomain,
                                                   IClntGrpFormClntGrpDomain
    {
        // ----------------------------------------------------------------

        private DBManager dbManager;
        /// <summary>
        /// Holds the last loaded group rows; it is replaced by each Load call and patched in place
        /// by UpdateSource.
        /// </summary>
        private DataTable clntGrpTable;
        /// <summary>
        /// Scratch text for the debug log line; each method that logs its arguments overwrites it.
        /// </summary>
        private string message;
        private Permissions permissions;

        // ----------------------------------------------------------------

        public ClntGrpFormClntGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions) : base(mainDataSet)
        {
            this.dbManager = dbManager;
            // Permissions are scoped to the ClntGrp permission object for the supplied user and
            // are exposed through IPermissions.
            permissions = new Permissions(userPermissions, QuaneRen.MP2003.Globals.UserPermission.PermissionObject.ClntGrp);
            // The table starts empty with the group table name, so Source is non-null before any
            // load.
            clntGrpTable = new System.Data.DataTable(ClntGrpTableName);
        }

        IPermissions IClntGrpFormClntGrpDomain.IPermissions { get { return permissions; } }

        /// <summary>
        /// Counts the clients in a group that are not deleted, for example so the caller can decide
        /// whether the group can be deleted.
        /// </summary>
        int IClntGrpFormClntGrpDomain.GetNumberNotDeletedClntRecords(int clntGrpId)
        {
            message = string.Format("GetNumberNotDeletedClntRecords({0})", clntGrpId.ToString());
            Log.Write(message, Log.MessageType.Debug, this);
            try
            {
                // For clntGrpId 5 this gives "SELECT COUNT(*) FROM clntTable WHERE grpCol = 5 AND
                // delflagCol = 0".
                string sql = string.Format("SELECT COUNT(*) FROM {0} WHERE {1} = {2} AND {3} = 0",
                    ClntTableName, ClntClntGrpIdColumnName, clntGrpId.ToString(), ClntDelflagColumnName);
                // Convert.ToInt32 handles whatever numeric type the provider returns for COUNT(*).
                return Convert.ToInt32(dbManager.GetScalar(sql));
            }
            catch (Exception error)
            {
                Log.Write(error, this);
                throw;
            }
        }

        /// <summary>
        /// Both views return this same object, so show and delete work on the same clntGrpTable and
        /// mainDataSet.
        /// </summary>
        IClntGrpFormShowClntGrpDomain IClntGrpFormClntGrpDomain.IShowDomain { get { return this; } }
        IClntGrpFormDeleteClntGrpDomain IClntGrpFormClntGrpDomain.IDeleteDomain { get { return this; } }

        #region IClntGrpFormShowClntGrpDomain realization
        /// <summary>
        /// Вибирає, із бази, <paramref name="quantity"/> записів групи клієнтів, починаючи 
        /// із тих що ще не видалено (delflag == 0).
        /// </summary>
        void IClntGrpFormShowClntGrpDomain.LoadNotDeletedData(int quantity, bool showOnlyManual)
        {
            // The arguments go into the debug message only; they shape the query below.
            message = string.Format("LoadNotDeletedData({0},{1})", quantity.ToString(), showOnlyManual.ToString());
            Log.Write(message, Log.MessageType.Debug, this);
            try
            {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString("LoadingProductGrps"));
                string columns = string.Format("{0},{1}",
                    ClntGrpClntGrpIdColumnName,
                    ClntGrpClntGrpNameColumnName);
                string where;
                // With showOnlyManual the filter also requires the manual column to equal 1;
                // otherwise every group that is not deleted qualifies.
                if (showOnlyManual)
                {
                    where = string.Format("{0} = 0 AND {1} = 1",
                        ClntGrpDelflagColumnName, ClntGrpClntGrpManualColumnName);
                }
                else
                {
                    where = string.Format("{0} = 0",
                        ClntGrpDelflagColumnName);
                }
                // quantity sits at argument index 0, which the pattern does not reference; the row
                // limit is passed to GetDir separately, not written into the SQL.
                string sql = string.Format("SELECT {1} FROM {2} WHERE {3}",
                    quantity.ToString(),
                    columns,
                    ClntGrpTableName,
                    where);
                // The new table replaces the previous one; its name is reset so it matches
                // ClntGrpTableName.
                clntGrpTable = dbManager.GetDir(sql, quantity);
                clntGrpTable.TableName = ClntGrpTableName;
            }
            catch (Exception error)
            {
                Log.Write(error, this);
                throw;
            }
            finally
            {
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }

        /// <summary>
        /// Вибирає, із бази, <paramref name="quantity"/> записів групи клієнтів, починаючи 
        /// із тих що вже видалені (delflag == 1).
        /// </summary>
        void IClntGrpFormShowClntGrpDomain.LoadDeletedData(int quantity, bool showOnlyManual)
        {
            message = string.Format("LoadDeletedData({0},{1})", quantity.ToString(), showOnlyManual.ToString());
            Log.Write(message, Log.MessageType.Debug, this);
            try
            {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString("LoadingProductGrps"));
                string columns = string.Format("{0},{1}",
                    ClntGrpClntGrpIdColumnName,
                    ClntGrpClntGrpNameColumnName);
                string where;
                // This mirrors LoadNotDeletedData but selects rows whose delete-flag equals 1,
                // again optionally limited to manual groups.
                if (showOnlyManual)
                {
                    where = string.Format("{0} = 1 AND {1} = 1",
                        ClntGrpDelflagColumnName, ClntGrpClntGrpManualColumnName);
                }
                else
                {
                    where = string.Format("{0} = 1",
                        ClntGrpDelflagColumnName);
                }
                // As in LoadNotDeletedData, quantity is not part of the SQL text and only reaches
                // GetDir.
                string sql = string.Format("SELECT {1} FROM {2} WHERE {3}", 
                    quantity.ToString(), 
                    columns,
                    ClntGrpTableName, 
                    where);
                clntGrpTable = dbManager.GetDir(sql, quantity);
                clntGrpTable.TableName = ClntGrpTableName;
            }
            catch (Exception error)
            {
                Log.Write(error, this);
                throw;
            }
            finally
            {
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }

        /// <summary>
        /// Переносить нові та змінені записи групи клієнтів у завантажену таблицю.
        /// </summary>
        bool IClntGrpFormShowClntGrpDomain.UpdateSource()
        {
            // Applies pending CLNTGRP edits from ModificationManager to the displayed table and
            // returns true only if that table was changed.
            Log.Write("UpdateSource()", Log.MessageType.Debug, this);
            try
            {
                bool result = false;

                // отримуємо нові, змінені записи
                MainDataSet.CLNTGRPDataTable changeTable =
                    (MainDataSet.CLNTGRPDataTable)ModificationManager.GetInstance().DataSet.CLNTGRP.GetChanges();

                // якщо нових, модифікованих запісів нема - ВИХІД
                if ((changeTable == null) || (changeTable.Rows.Count == 0)) return result;

                // GetChanges works on the shared ModificationManager DataSet, not on this object's
                // mainDataSet; it yields null when there are no pending changes, and that case
                // returns false above.
                foreach (MainDataSet.CLNTGRPRow dataRow in changeTable.Rows)
                {
                    DataRowState state = dataRow.RowState;
                    switch (state)
                    {
                        // A newly added group is copied into the displayed table with its id and
                        // name only; rows in Deleted state are not handled by the switch.
                        case DataRowState.Added:
                            DataRow newRow = clntGrpTable.NewRow();
                            newRow[ClntGrpClntGrpIdColumnName] = dataRow.CLNTGRPID;
                            newRow[ClntGrpClntGrpNameColumnName] = dataRow.CLNTGRPNAME;

                            clntGrpTable.Rows.Add(newRow);
                            result = true;
                            break;

                        case DataRowState.Modified:
                            // The original delete flag is read from the Original row version and
                            // cast to short, the same type as the typed DELFLAG property.
                            short ogDelflag = (short)dataRow[ClntGrpDelflagColumnName, DataRowVersion.Original];
                            short cDelflag = dataRow.DELFLAG;

                            // Rows.Find works only if clntGrpTable has a primary key;
                            // DataRowCollection.Find throws MissingPrimaryKeyException otherwise.
                            DataRow foundedProductGrpRow = clntGrpTable.Rows.Find(dataRow.CLNTGRPID);
                            // Flag 0 before and after means a rename, so the name is updated. Any
                            // other pair (0 to 1, 1 to 0, or 1 to 1) removes the row from the
                            // display if it is present.
                            if ((ogDelflag == 0) && (cDelflag == 0))
                            {
                                if (foundedProductGrpRow != null)
                                {
                                    foundedProductGrpRow[ClntGrpClntGrpNameColumnName] = dataRow.CLNTGRPNAME;
                                    result = true;
                                }
                            }
                            else
                            {
                                if (foundedProductGrpRow != null)
                                {
                                    // Delete only marks the row; it is physically removed by the
                                    // AcceptChanges call below.
                                    foundedProductGrpRow.Delete();
                                    result = true;
                                }
                            }

                            break;
                    }
                }

                // AcceptChanges turns added rows into Unchanged and drops rows marked deleted; it
                // runs only when something was changed, so an untouched table keeps its row
                // states.
                if (result == true) clntGrpTable.AcceptChanges(); // зберігаємо нові, модифіковані записи

                return result;
            }
            catch (Exception error)
            {
                Log.Write(error, this);
                throw;
            }
        }

        /// <summary>
        /// Returns whatever the last Load produced; it may include rows appended or removed by
        /// UpdateSource.
        /// </summary>
        System.Data.DataTable IClntGrpFormShowClntGrpDomain.Source { get { return clntGrpTable; } }
        string IClntGrpFormShowClntGrpDomain.ClntGrpIdColumnName { get { return ClntGrpClntGrpIdColumnName; } }
        string IClntGrpFormShowClntGrpDomain.ClntGrpNameColumnName { get { return ClntGrpClntGrpNameColumnName; } }
        #endregion

        #region IClntGrpFormDeleteClntGrpDomain realization
        /// <summary>
        /// <para>
        /// Видаляє CLNTGRP запис з ID = <paramref name="clntGrpId"/>,
        /// та всі рядки в таблицях, що зв'язані з цим запісом.
        /// </para>
        /// </summary>
        void IClntGrpFormDeleteClntGrpDomain.Delete(int clntGrpId)
        {
            // Marks a group and its dependants as deleted inside mainDataSet; the database itself
            // is not written here.
            message = string.Format("Delete({0})", clntGrpId.ToString());
            Log.Write(message, Log.MessageType.Debug, this);

            DataTable dataTable = null;
            try
            {
                // The message is sent without the started/finished DB events used by the load
                // methods.
                SendInfoEventToInterface(DomainResourceManager.GetString("DeletingProductGrp"));

                #region load CLNTGRP row (delflag == 0)
                // Only a group row that is not yet deleted is loaded, for example "idCol = 5 AND
                // delflagCol = 0".
                string where = string.Format("{0} = {1} AND {2} = 0",
                    ClntGrpClntGrpIdColumnName, clntGrpId.ToString(),
                    ClntGrpDelflagColumnName);

                dataTable = dbManager.GetDir(ClntGrpTableName, where, "", "", false);
                // A missing or already deleted group returns at once; nothing is merged and no
                // flag is set.
                if (dataTable.Rows.Count == 0)
                {
                    // вже видалено - ВИХІД
                    return;
                }
                // Merge copies the rows into mainDataSet, so clearing the temporary table
                // afterwards leaves the merged copy intact.
                mainDataSet.Merge(dataTable);
                dataTable.Clear();
                #endregion

                #region load SAREACLNTGRP rows (clntgrpid == clntGrpId)
                where = string.Format("{0} = {1} AND {2} = 0",
                    SareaClntGrpClntGrpIdColumnName, clntGrpId.ToString(),
                    SareaClntGrpDelflagColumnName);

                // Loads the not-deleted area links of the group into mainDataSet.SAREACLNTGRP.
                dataTable = dbManager.GetDir(SareaClntGrpTableName, where, "", "", false);
                mainDataSet.Merge(dataTable);
                dataTable.Clear();
                #endregion

                #region load CLNT rows (clntgrpid == clntGrpId)
                where = string.Format("{0} = {1} AND {2} = 0",
                    ClntClntGrpIdColumnName, clntGrpId.ToString(),
                    ClntDelflagColumnName);

                // Loads the not-deleted clients of the group into mainDataSet.CLNT; their ids
                // drive the card queries below.
                dataTable = dbManager.GetDir(ClntTableName, where, "", "", false);
                mainDataSet.Merge(dataTable);
                dataTable.Clear();
                #endregion

                #region load DCARD rows (clientid == CLNT.ClientId)
                int iterationNumber = 0; // показник ітерації
                // The count covers every row in mainDataSet.CLNT, including any that were there
                // before this call, so their cards are queried too.
                int length = mainDataSet.CLNT.Rows.Count; // кітькість рядків в CLNT
                where = "";
                for (int index = 0; index < length; index++)
                {
                    MainDataSet.CLNTRow clntRow = mainDataSet.CLNT[index];
                    where += string.Format("{0},", clntRow.CLNTID.ToString());

                    // A batch is sent when iterationNumber reaches 10 or at the last client, so
                    // batches hold 11 ids. With 25 clients, queries run at index 10 (ids 0–10), 21
                    // (ids 11–21) and 24 (ids 22–24). With no clients, no card query runs.
                    if ((iterationNumber == 10) || (index == length - 1))
                    {
                        where = where.Remove(where.LastIndexOf(","), 1);
                        where = string.Format("{0} IN({1})", DCardClntIdColumnName, where);

                        // Each batch becomes "clntIdCol IN(a,b,...)" against the card table, with
                        // no delete-flag filter.
                        dataTable = dbManager.GetDir(DCardTableName, where, "", "", false);
                        mainDataSet.Merge(dataTable);
                        dataTable.Clear();

                        where = "";
                        iterationNumber = 0;
                    }
                    else
                    {
                        iterationNumber++;
                    }
                }
                #endregion

                // From here on only in-memory rows change; the caller is left to save mainDataSet.
                SendInfoEventToInterface(DomainResourceManager.GetString("ChangingDataBasesTables"));

                #region проставляємо DELFLAG = 1 в рядках пов'язаних з CLNTGRP.ID = clntGrpId
                // CLNTGRP.DELFLAG = 1
                MainDataSet.CLNTGRPRow clntGrpRow = mainDataSet.CLNTGRP.FindByCLNTGRPID(clntGrpId);
                // The group row is found by key among the merged rows. The loops that follow set
                // DELFLAG = 1 on every row in mainDataSet.SAREACLNTGRP, CLNT and DCARD, not only
                // on the rows loaded by this call.
                if (clntGrpRow != null) clntGrpRow.DELFLAG = 1;

                // SAREACLNTGRP.DELFLAG = 1
                foreach (MainDataSet.SAREACLNTGRPRow sareaClntGrpRow in mainDataSet.SAREACLNTGRP)
                    sareaClntGrpRow.DELFLAG = 1;

                // CLNT.DELFLAG = 1
                foreach (MainDataSet.CLNTRow clntRow in mainDataSet.CLNT)
                    clntRow.DELFLAG = 1;

                // DCARD.DELFLAG = 1
                foreach (MainDataSet.DCARDRow dcardRow in mainDataSet.DCARD)
                    dcardRow.DELFLAG = 1;
                #endregion
            }
            catch (Exception error)
            {
                // The error is logged and rethrown; rows merged before the failure stay in
                // mainDataSet.
                Log.Write(error, this);
                throw;
            }
            finally
            {
                // The last temporary table is emptied on every exit path, including the early
                // return.
                if (dataTable != null) dataTable.Clear();
            }
        }
        #endregion

        #region ChildBaseDamain realization
        public override void ClearSource()
        {
            // Empties the rows but keeps the table object, so Source stays non-null.
            clntGrpTable.Clear();
        }

        public override void ClearUsedMainDataSetTables()
        {
            // Only CLNTGRP and SAREACLNTGRP are emptied; the CLNT and DCARD rows merged by Delete
            // stay in mainDataSet.
            mainDataSet.CLNTGRP.Clear();
            mainDataSet.SAREACLNTGRP.Clear();
        }
        #endregion
    }


    // Клас-сервер для форми "Update Client Group"
    // ----------------------------------------------------------------
    internal class UpdateClntGrpFormParentDomain : ParentBaseDamain, IUpdateClntGrpFormDomain
    {
        // ----------------------------------------------------------------

        private UpdateClntGrpFormClntGrpChildDomain clntGrpChildDomain;
        private UpdateClntGrpFormDiscChildDomain discChildDomain;
        private UpdateClntGrpFormBonusChildDomain bonusChildDomain;
        private UpdateClntGrpFormSareaClntGrpChildDomain sareaClntGrpChildDamain;
        private UpdateClntGrpFormSareaChildDomain sareaChildDomain;

        // ----------------------------------------------------------------

        public UpdateClntGrpFormParentDomain(
            UpdateClntGrpFormClntGrpChildDomain clntGrpChildDomain,
            UpdateClntGrpFormDiscChildDomain discChildDomain,
            UpdateClntGrpFormBonusChildDomain bonusChildDomain,
            UpdateClntGrpFormSareaClntGrpChildDomain sareaClntGrpChildDamain,
            UpdateClntGrpFormSareaChildDomain sareaChildDomain)
        {
            // The five children are stored as given and are both exposed and cleared by this
            // parent.
            this.clntGrpChildDomain = clntGrpChildDomain;
            this.discChildDomain = discChildDomain;
            this.bonusChildDomain = bonusChildDomain;
            this.sareaClntGrpChildDamain = sareaClntGrpChildDamain;
            this.sareaChildDomain = sareaChildDomain;
        }


        #region IUpdateClntGrpFormDomain realization
        /// <summary>
        /// Each explicit property returns the matching child typed as its interface, so forms reach
        /// only the members of that interface.
        /// </summary>
        IUpdateClntGrpFormClntGrpDomain IUpdateClntGrpFormDomain.IClntGrpDomain
        {
            get { return clntGrpChildDomain; }
        }


        IUpdateClntGrpFormDiscDomain IUpdateClntGrpFormDomain.IDiscDomain
        {
            get { return discChildDomain; }
        }


        IUpdateClntGrpFormBonusDomain IUpdateClntGrpFormDomain.IBonusDomain
        {
            get { return bonusChildDomain; }
        }


        IUpdateClntGrpFormSareaClntGrpDomain IUpdateClntGrpFormDomain.ISareaClntGrpDomain
        {
            get { return sareaClntGrpChildDamain; }
        }


        IUpdateClntGrpFormSareaDomain IUpdateClntGrpFormDomain.ISareaDomain
        {
            get { return sareaChildDomain; }
        }
        #endregion


        #region IParentBaseDamain realization
        /// <summary>
        /// Clears all five children in constructor order; if one of them throws, the children after
        /// it are not cleared.
        /// </summary>
        protected override void ClearDomainSources()
        {
            clntGrpChildDomain.ClearSource();
            discChildDomain.ClearSource();
            bonusChildDomain.ClearSource();
            sareaClntGrpChildDamain.ClearSource();
            sareaChildDomain.ClearSource();
        }

        /// <summary>
        /// Passes the mainDataSet cleanup on to each child, in the same order as
        /// ClearDomainSources.
        /// </summary>
        protected override void ClearDomainsUsedMainDataSetTables()
        {
            clntGrpChildDomain.ClearUsedMainDataSetTables();
            discChildDomain.ClearUsedMainDataSetTables();
            bonusChildDomain.ClearUsedMainDataSetTables();
            sareaClntGrpChildDamain.ClearUsedMainDataSetTables();
            sareaChildDomain.ClearUsedMainDataSetTables();
        }
        #endregion
    }

}
