/*
 * Backs an update form for sarea records with six ChildBaseDamain classes that share the
 * MainDataSet and DBManager passed to their constructors. UpdateSareaFormSareaChildDomain reads
 * one SAREA record in one of two ways: straight from the database into a new SareaInfo, or merged
 * into mainDataSet's SAREA table and copied into a SareaInfo it keeps as Source. Its Add, Modify
 * and Restore copy a caller's SareaInfo back into rows of that in-memory table. The firm,
 * warehouse, article hot key set, cash profile and price level classes each load the rows whose
 * delete column is 0 into a private DataTable, and expose that table with the names of its key and
 * name columns. Each class returns itself from its IShowDomain-style properties, so one instance
 * serves all of its task interfaces and they share its fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.MP2003.SAManager.Domain.Gates;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain {
    #region public class UpdateSareaFormSareaChildDomain : ChildBaseDamain, IUpdateSareaFormSareaDomain,
    ///////////////////////////////////////////////////////////////////////////////////////////////
    // public class UpdateSareaFormSareaChildDomain : ChildBaseDamain, IUpdateSareaFormSareaDomain,
    //  IUpdateSareaFormShowSareaDomain,
    //  IUpdateSareaFormAddSareaDomain,
    //  IUpdateSareaFormModifySareaDomain,
    //  IUpdateSareaFormRestoreSareaDomain
    ///////////////////////////////////////////////////////////////////////////////////////////////
    internal class UpdateSareaFormSareaChildDomain : ChildBaseDamain, IUpdateSareaFormSareaDomain,
        IUpdateSareaFormShowSareaDomain,
        IUpdateSareaFormAddSareaDomain,
        IUpdateSareaFormModifySareaDomain,
        IUpdateSareaFormRestoreSareaDomain {
        /// <summary>
        /// Data access object from the constructor; every query in this class goes through it, and
        /// it is not reassigned after construction.
        /// </summary>
        private DBManager dbManager;
        /// <summary>
        /// Record filled by LoadRecordIntoDataSet and handed out by Source. It starts as the fresh
        /// SareaInfo made in the constructor and keeps its last values when a later load finds no
        /// row. Add, Modify and Restore take their own parameter of the same name, so they read
        /// that parameter and not this field.
        /// </summary>
        private SareaInfo sareaInfo;
        /// <summary>
        /// Scratch text for debug logging; it is built right before the Log.Write call that uses it
        /// and is read nowhere else.
        /// </summary>
        private string message;

        #region public UpdateSareaFormSareaChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
        /*---------------------------------------------------------------------*/
        /* public UpdateSareaFormSareaChildDomain(DBManager dbManager,
         *  MainDataSet mainDataSet) : base(mainDataSet)                       */
        /*---------------------------------------------------------------------*/
        public UpdateSareaFormSareaChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet) {
            // The DataSet goes to the base class, and the methods below reach it as mainDataSet;
            // this class only reads and writes its SAREA table.
            this.dbManager = dbManager;
            // Gives Source a non-null value before any load, so a caller that reads it first gets
            // an empty SareaInfo instead of null.
            sareaInfo = new SareaInfo();
        }
        #endregion

        #region SareaInfo IUpdateSareaFormSareaDomain.GetSareaInfo(string sareaName)
        /*--------------------------------------------------------------------------------------*/
        /* SareaInfo IUpdateSareaFormSareaDomain.GetSareaInfo(string sareaName)                 */
        /*--------------------------------------------------------------------------------------*/
        SareaInfo IUpdateSareaFormSareaDomain.GetSareaInfo(string sareaName) {
            // Builds the trace text, for example GetSareaInfo(Main hall) for the name Main hall.
            message = String.Format("GetSareaInfo({0})", sareaName);
            Log.Write(message, Log.MessageType.Debug, this);

            // Declared outside the try so the finally block can clear whatever table the query
            // returned, on the early return and on exceptions alike.
            System.Data.DataTable t = null;
            // to execute request correctly
            sareaName = sareaName.Replace("'", "''");

            // The line above doubles each single quote so the name fits inside the quoted literal
            // of the condition: Cafe 'A' becomes Cafe ''A''. The name must not be null, because
            // Replace runs before the try and a NullReferenceException there is not logged.
            try {
                string condition = String.Format("{0} = '{1}'", SareaSareaNameColumnName, sareaName);
                // Reads the matching rows straight from the database into a standalone table;
                // unlike LoadRecordIntoDataSet, nothing is merged into mainDataSet. The trailing
                // arguments match the other GetDir calls in this file.
                t = dbManager.GetDir(SareaTableName, condition, "", "", false);
                // Both a null table and no match give null, so callers must test the result before
                // use; the finally block still runs on this return.
                if(t == null || t.Rows.Count == 0) {
                    return null;
                }

                // Only the first row is used. If several records share the name, the rest are
                // ignored, and which one comes first depends on the order GetDir returns.
                System.Data.DataRow row = t.Rows[0];
                SareaInfo resultSareaInfo = new SareaInfo();
                // The direct casts unbox the cell values, so the id columns must hold Int32 and
                // the name and address columns must hold strings. Any other stored type throws
                // InvalidCastException, which is logged and rethrown below.
                resultSareaInfo.SareaId = (int)row[SareaSareaIdColumnName];
                // Nullable columns are tested with IsNull first, because casting a DBNull cell
                // would throw; a null column becomes a null property on the result.
                if(row.IsNull(SareaArtHotKeySetIdColumnName)) {
                    resultSareaInfo.ArtHotKeySetId = null;
                }
                else {
                    resultSareaInfo.ArtHotKeySetId = (int)row[SareaArtHotKeySetIdColumnName];
                }
                resultSareaInfo.PrcLevelId = (int)row[SareaPrcLevelIdColumnName];
                resultSareaInfo.SareaName = (string)row[SareaSareaNameColumnName];
                if(row.IsNull(SareaSareaAddrColumnName)) {
                    resultSareaInfo.SareaAddr = null;
                }
                else {
                    resultSareaInfo.SareaAddr = (string)row[SareaSareaAddrColumnName];
                }
                resultSareaInfo.CashierProfileId = (int)row[SareaCashProfileIdColumnName];
                if(row.IsNull(SareaWarehouseIdColumnName)) {
                    resultSareaInfo.WarehouseId = null;
                }
                else {
                    resultSareaInfo.WarehouseId = (int)row[SareaWarehouseIdColumnName];
                }
                if(row.IsNull(SareaPrnSchemeIdColumnName)) {
                    resultSareaInfo.PrnSchemeId = null;
                }
                else {
                    resultSareaInfo.PrnSchemeId = (int)row[SareaPrnSchemeIdColumnName];
                }
                resultSareaInfo.FirmId = (int)row[SareaFirmIdColumnName];
                // The delete flag is unboxed as a 16-bit short, and only the value 1 counts as
                // deleted: 0 gives false, and so does any other value such as 2.
                resultSareaInfo.Delflag = ((short)row[SareaDelflagColumnName] == 1);

                // Only the columns read above are set; Currency, AskPinCode and the receipt header
                // and footer fields of the result stay as a new SareaInfo leaves them.
                return resultSareaInfo;
            }
            catch (Exception ex) {
                Log.Write(ex, this);
                // A bare throw keeps the exception's stack trace intact after it has been written
                // to the log.
                throw;
            }
            finally {
                if(t != null) {
                    // The values were already copied into the result object, so emptying the
                    // temporary table does not affect what is returned.
                    t.Clear();
                }
            }
        }
        #endregion

        #region IUpdateSareaFormShowSareaDomain IUpdateSareaFormSareaDomain.IShowDomain { get;}
        // For Show Task
        IUpdateSareaFormShowSareaDomain IUpdateSareaFormSareaDomain.IShowDomain {
            get {
                // Show, Add, Modify and Restore all resolve to this same object, so the rows
                // merged by the show load are the ones Modify and Restore later find by id.
                return this;
            }
        }
        #endregion

        #region IUpdateSareaFormAddSareaDomain IUpdateSareaFormSareaDomain.IAddDomain { get;}
        // For Add Task
        IUpdateSareaFormAddSareaDomain IUpdateSareaFormSareaDomain.IAddDomain {
            get {
                return this;
            }
        }
        #endregion

        #region IUpdateSareaFormModifySareaDomain IUpdateSareaFormSareaDomain.IModifyDomain { get;}
        // For Modify Task
        IUpdateSareaFormModifySareaDomain IUpdateSareaFormSareaDomain.IModifyDomain {
            get {
                return this;
            }
        }
        #endregion

        #region IUpdateSareaFormRestoreSareaDomain IUpdateSareaFormSareaDomain.IRestoreDomain { get;}
        // For Restore Task
        IUpdateSareaFormRestoreSareaDomain IUpdateSareaFormSareaDomain.IRestoreDomain {
            get {
                return this;
            }
        }
        #endregion


        #region void IUpdateSareaFormShowSareaDomain.LoadRecordIntoDataSet(int sareaId)
        /*--------------------------------------------------------------------------------------*/
        /* void IUpdateSareaFormShowSareaDomain.LoadRecordIntoDataSet(int sareaId)              */
        /*--------------------------------------------------------------------------------------*/
        void IUpdateSareaFormShowSareaDomain.LoadRecordIntoDataSet(int sareaId) {
            // Trace text such as LoadRecordIntoDataSet(42) for id 42.
            message = String.Format("LoadRecordIntoDataSet({0})", sareaId.ToString());
            Log.Write(message, Log.MessageType.Debug, this);

            System.Data.DataTable t = null;

            try {
                // Starts the database event pair; the matching UpdatingWasFinished is sent in
                // finally, so listeners get it even when the query throws or finds no row.
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                // Sends the status text with resource id 1300 to the interface before the query
                // runs.
                SendInfoEventToInterface(DomainResourceManager.GetString(1300));

                // The id is numeric, so the filter has no quotes: for sareaId 42 it reads ID = 42,
                // where ID is the sarea id column name.
                string condition = String.Format("{0} = {1}", SareaSareaIdColumnName, sareaId.ToString());
                t = dbManager.GetDir(SareaTableName, condition, "", "", false);
                // Copies the fetched rows into the SAREA table of the shared mainDataSet, where a
                // row with the same primary key is updated instead of added twice. The lookup
                // below and the Modify and Restore methods work on these merged rows.
                mainDataSet.Merge(t);

                // With no match the method leaves sareaInfo untouched, so Source keeps whatever
                // the previous load or the constructor put there.
                if(t == null || t.Rows.Count == 0) {
                    return;
                }

                // The typed finder needs SAREAID as the primary key of the SAREA table; since the
                // rows were just merged, the row with this id is expected to be present.
                MainDataSet.SAREARow row = mainDataSet.SAREA.FindBySAREAID(sareaId);
                sareaInfo.SareaId = row.SAREAID;
                if(row.IsARTHOTKEYSETIDNull()) {
                    sareaInfo.ArtHotKeySetId = null;
                }
                else {
                    sareaInfo.ArtHotKeySetId = row.ARTHOTKEYSETID;
                }
                sareaInfo.SareaName = row.SAREANAME;
                if(row.IsSAREAADDRNull()) {
                    sareaInfo.SareaAddr = null;
                }
                else {
                    sareaInfo.SareaAddr = row.SAREAADDR;
                }
                sareaInfo.CashierProfileId = row.CASHPROFILEID;
                sareaInfo.PrcLevelId = row.PRCLEVELID;
                sareaInfo.FirmId = row.FIRMID;
                if(row.IsWAREHOUSEIDNull()) {
                    sareaInfo.WarehouseId = null;
                }
                else {
                    sareaInfo.WarehouseId = row.WAREHOUSEID;
                }
                if(row.IsPRNSCHEMEIDNull()) {
                    sareaInfo.PrnSchemeId = null;
                }
                else {
                    sareaInfo.PrnSchemeId = row.PRNSCHEMEID;
                }

                // begin - 11.08.2004 - for currency logic
                if(row.IsCURRENCYIDNull()) {
                    sareaInfo.Currency = null;
                } else {
                    // A non-null currency id is resolved to a full Currency object through a new
                    // CurrencyGate, so Source carries the object and not just the id; a null id
                    // leaves Currency null.
                    CurrencyGate curGate = new CurrencyGate();
                    sareaInfo.Currency = curGate.GetCurrency(row.CURRENCYID);
                }

                if(row.IsASKPINCODENull()) {
                    sareaInfo.AskPinCode = null;
                } else {
                    // The stored short becomes a bool where any non-zero value means true, so 1
                    // and 2 both give true. A null column gives null, not false.
                    sareaInfo.AskPinCode = row.ASKPINCODE != 0;
                }
                // end - 11.08.2004 - for currency logic

                // begin - 20.09.2004 - for receipt copies
                if(row.IsRECEIPTHEADERNull()) {
                    // Each receipt text column is copied as is, and a database null stays a null
                    // string. This matches how Add and Modify write a null string back as a
                    // database null.
                    sareaInfo.ReceiptHeader = null;
                } else {
                    sareaInfo.ReceiptHeader = row.RECEIPTHEADER;
                }

                if(row.IsRECEIPTFOOTERNull()) {
                    sareaInfo.ReceiptFooter = null;
                } else {
                    sareaInfo.ReceiptFooter = row.RECEIPTFOOTER;
                }

                if(row.IsRECEIPTENDFOOTERNull()) {
                    sareaInfo.ReceiptEndFooter = null;
                } else {
                    sareaInfo.ReceiptEndFooter = row.RECEIPTENDFOOTER;
                }
                
                if(row.IsRECEIPTFIRSTHEADERNull()) {
                	sareaInfo.ReceiptFirstHeader = null;
                }
                else {
                	sareaInfo.ReceiptFirstHeader = row.RECEIPTFIRSTHEADER;
                }
                
                // end - 20.09.2004 - for receipt copies

                sareaInfo.Delflag = (row.DELFLAG == 1);
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
            finally {
                // Runs on success, on the empty-result return and on exceptions, which closes the
                // event pair opened at the start.
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
                if(t != null) {
                    // The merged rows now live in mainDataSet's SAREA table, so clearing the
                    // fetched table leaves both them and sareaInfo intact.
                    t.Clear();
                }
            }
        }
        #endregion

        SareaInfo IUpdateSareaFormShowSareaDomain.Source { 
            get {
                // Returns the same object on every call, because the field is filled in place and
                // never reassigned; a caller holding it sees later loads change it.
                return sareaInfo;
            }
        }

        // begin - 11.08.2004 - for currency logic
        List<Currency> IUpdateSareaFormShowSareaDomain.CurrencySource {
            get {
                // Creates a gate and queries on each read of the property, so every access returns
                // a separate, freshly built list.
                CurrencyGate currencyGate = new CurrencyGate();
                return currencyGate.GetCurrencyObjects(false);
            }
        }
        // end - 11.08.2004 - for currency logic


        #region public int GetLatestSareaId()
        /*----------------------------------------------*/
        /* public int GetLatestSareaId()                */
        /*----------------------------------------------*/
        int IUpdateSareaFormAddSareaDomain.GetLatestSareaId() {
            Log.Write("GetLatestSareaId()", Log.MessageType.Debug, this);

            try {
                // Delegates to the data manager with the SAREA table and its id column, and
                // returns whatever that call computes; any exception is logged and rethrown
                // unchanged.
                return dbManager.GetLatestPrimatyKey(SareaTableName, SareaSareaIdColumnName);
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
        }
        #endregion

        #region public void Add(SareaInfo sareaInfo)
        /*--------------------------------------*/
        /* public void Add(SareaInfo sareaInfo) */
        /*--------------------------------------*/
        void IUpdateSareaFormAddSareaDomain.Add(SareaInfo sareaInfo) {
            Log.Write("Add(SareaInfo sareaInfo)", Log.MessageType.Debug, this);
            try {
                SendInfoEventToInterface(DomainResourceManager.GetString(1301));

                // Creates a detached typed row with the SAREA schema. It joins the table only at
                // AddSAREARow below, so a failure while filling it leaves mainDataSet unchanged.
                MainDataSet.SAREARow row = mainDataSet.SAREA.NewSAREARow();
                // The id comes from the caller, since no key is generated here; an id already
                // present in SAREA makes AddSAREARow throw a ConstraintException when the table
                // enforces its key.
                row.SAREAID = sareaInfo.SareaId;
                // A nullable int without a value becomes a database null through the typed setter;
                // otherwise the cast unwraps the value. The warehouse and print scheme ids below
                // follow the same pattern.
                if(!sareaInfo.ArtHotKeySetId.HasValue) {
                    row.SetARTHOTKEYSETIDNull();
                }
                else {
                    row.ARTHOTKEYSETID = (int)sareaInfo.ArtHotKeySetId;
                }
                row.PRCLEVELID = sareaInfo.PrcLevelId;
                row.SAREANAME = sareaInfo.SareaName;
                // Reference fields are tested against null instead of HasValue, and a null string
                // becomes a database null.
                if(sareaInfo.SareaAddr == null) {
                    row.SetSAREAADDRNull();
                }
                else {
                    row.SAREAADDR = sareaInfo.SareaAddr;
                }
                row.CASHPROFILEID = sareaInfo.CashierProfileId;
                row.FIRMID = sareaInfo.FirmId;
                if(!sareaInfo.WarehouseId.HasValue) {
                    row.SetWAREHOUSEIDNull();
                }
                else {
                    row.WAREHOUSEID = (int)sareaInfo.WarehouseId;
                }
                if(!sareaInfo.PrnSchemeId.HasValue) {
                    row.SetPRNSCHEMEIDNull();
                }
                else {
                    row.PRNSCHEMEID = (int)sareaInfo.PrnSchemeId;
                }

                // begin - 11.08.2004 - for currency logic
                if(sareaInfo.Currency == null) {
                    row.SetCURRENCYIDNull();
                } else {
                    // Only the currency's Id is stored in the row; no other part of the Currency
                    // object is written.
                    row.CURRENCYID = sareaInfo.Currency.Id;
                }

                if(sareaInfo.AskPinCode == null) {
                    row.SetASKPINCODENull();
                } else {
                    // The nullable bool is stored as a short: true gives 1 and false gives 0. Null
                    // was already turned into a database null above.
                    row.ASKPINCODE = (short)(sareaInfo.AskPinCode == true ? 1 : 0);
                }
                // end - 11.08.2004 - for currency logic

                // begin - 20.09.2004 - for receipt copies
                if(sareaInfo.ReceiptHeader == null) {
                    row.SetRECEIPTHEADERNull();
                } else {
                    row.RECEIPTHEADER = sareaInfo.ReceiptHeader;
                }

                if(sareaInfo.ReceiptFooter == null) {
                    row.SetRECEIPTFOOTERNull();
                } else {
                    row.RECEIPTFOOTER = sareaInfo.ReceiptFooter;
                }

                if(sareaInfo.ReceiptEndFooter == null) {
                    row.SetRECEIPTENDFOOTERNull();
                } else {
                    row.RECEIPTENDFOOTER = sareaInfo.ReceiptEndFooter;
                }
                
                if(sareaInfo.ReceiptFirstHeader == null) {
                	row.SetRECEIPTFIRSTHEADERNull();
                }
                else {
                	row.RECEIPTFIRSTHEADER = sareaInfo.ReceiptFirstHeader;
                }
                // end - 20.09.2004 - for receipt copies

                row.DELFLAG = 0;
                // Together with the line above, a new record always starts with delete flag 0 and
                // update number 0; SareaInfo.Delflag is not consulted.
                row.UPDATENUM = 0;

                // The row is only added to the in-memory table, where it is marked as added; this
                // method makes no database call.
                mainDataSet.SAREA.AddSAREARow(row);
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
        }
        #endregion

        #region void IUpdateSareaFormModifySareaDomain.Modify(SareaInfo sareaInfo)
        /*-----------------------------------------------------------*/
        /* void IUpdateSareaFormModifySareaDomain.Modify(SareaInfo sareaInfo) */
        /*-----------------------------------------------------------*/
        void IUpdateSareaFormModifySareaDomain.Modify(SareaInfo sareaInfo) {
            Log.Write("Modify(SareaInfo sareaInfo)", Log.MessageType.Debug, this);

            try {
                SendInfoEventToInterface(DomainResourceManager.GetString(1302));

                // The record is found by SareaId among the rows mainDataSet already holds,
                // normally those merged by LoadRecordIntoDataSet; the id itself is never changed.
                MainDataSet.SAREARow row = mainDataSet.SAREA.FindBySAREAID(sareaInfo.SareaId);
                // When no row with that id is in the table, the method returns without changing
                // anything and without raising an error.
                if(row != null) {
                    if(!sareaInfo.ArtHotKeySetId.HasValue) {
                        row.SetARTHOTKEYSETIDNull();
                    }
                    else {
                        row.ARTHOTKEYSETID = (int)sareaInfo.ArtHotKeySetId;
                    }
                    // Fields are overwritten in place, which marks the row as modified; the delete
                    // flag and update number keep their current values.
                    row.PRCLEVELID = sareaInfo.PrcLevelId;
                    row.SAREANAME = sareaInfo.SareaName;
                    if(sareaInfo.SareaAddr == null) {
                        row.SetSAREAADDRNull();
                    }
                    else {
                        row.SAREAADDR = sareaInfo.SareaAddr;
                    }
                    row.CASHPROFILEID = sareaInfo.CashierProfileId;
                    row.FIRMID = sareaInfo.FirmId;
                    if(!sareaInfo.WarehouseId.HasValue) {
                        row.SetWAREHOUSEIDNull();
                    }
                    else {
                        row.WAREHOUSEID = (int)sareaInfo.WarehouseId;
                    }
                    if(!sareaInfo.PrnSchemeId.HasValue) {
                        row.SetPRNSCHEMEIDNull();
                    }
                    else {
                        row.PRNSCHEMEID = (int)sareaInfo.PrnSchemeId;
                    }

                        // begin - 11.08.2004 - for currency logic
                    if(sareaInfo.Currency == null) {
                        row.SetCURRENCYIDNull();
                    } else {
                        row.CURRENCYID = sareaInfo.Currency.Id;
                    }

                    if(sareaInfo.AskPinCode == null) {
                        row.SetASKPINCODENull();
                    } else {
                        // Same mapping as Add: true to 1, false to 0.
                        row.ASKPINCODE = (short)(sareaInfo.AskPinCode == true ? 1 : 0);
                    }
                        // end - 11.08.2004 - for currency logic

                        // begin - 20.09.2004 - for receipt copies
                    if(sareaInfo.ReceiptHeader == null) {
                        row.SetRECEIPTHEADERNull();
                    } else {
                        row.RECEIPTHEADER = sareaInfo.ReceiptHeader;
                    }

                    if(sareaInfo.ReceiptFooter == null) {
                        row.SetRECEIPTFOOTERNull();
                    } else {
                        row.RECEIPTFOOTER = sareaInfo.ReceiptFooter;
                    }

                    if(sareaInfo.ReceiptEndFooter == null) {
                        row.SetRECEIPTENDFOOTERNull();
                    } else {
                        row.RECEIPTENDFOOTER = sareaInfo.ReceiptEndFooter;
                    }
                    
                    if(sareaInfo.ReceiptFirstHeader == null) {
                    	row.SetRECEIPTFIRSTHEADERNull();
                    }
                    else {
                    	row.RECEIPTFIRSTHEADER = sareaInfo.ReceiptFirstHeader;
                    }
                    // end - 20.09.2004 - for receipt copies
                }
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
        }
        #endregion

        #region void IUpdateSareaFormRestoreSareaDomain.Restore(SareaInfo sareaInfo)
        /*-----------------------------------------------------------*/
        /* void IUpdateSareaFormRestoreSareaDomain.Restore(SareaInfo sareaInfo) */
        /*-----------------------------------------------------------*/
        void IUpdateSareaFormRestoreSareaDomain.Restore(SareaInfo sareaInfo) {
            Log.Write("Restore(SareaInfo sareaInfo)", Log.MessageType.Debug, this);

            try {
                SendInfoEventToInterface(DomainResourceManager.GetString(1303));

                // Looks up the row the same way as Modify, and skips silently when it is missing.
                MainDataSet.SAREARow row = mainDataSet.SAREA.FindBySAREAID(sareaInfo.SareaId);
                if(row != null) {
                    if(!sareaInfo.ArtHotKeySetId.HasValue) {
                        row.SetARTHOTKEYSETIDNull();
                    }
                    else {
                        row.ARTHOTKEYSETID = (int)sareaInfo.ArtHotKeySetId;
                    }
                    // Copies the same fields as Modify, but afterwards also sets DELFLAG back to
                    // 0. GetSareaInfo then reads the record as not deleted, because only a flag of
                    // 1 counts as deleted there.
                    row.PRCLEVELID = sareaInfo.PrcLevelId;
                    row.SAREANAME = sareaInfo.SareaName;
                    if(sareaInfo.SareaAddr == null) {
                        row.SetSAREAADDRNull();
                    }
                    else {
                        row.SAREAADDR = sareaInfo.SareaAddr;
                    }
                    row.CASHPROFILEID = sareaInfo.CashierProfileId;
                    row.FIRMID = sareaInfo.FirmId;
                    if(!sareaInfo.WarehouseId.HasValue) {
                        row.SetWAREHOUSEIDNull();
                    }
                    else {
                        row.WAREHOUSEID = (int)sareaInfo.WarehouseId;
                    }
                    if(!sareaInfo.PrnSchemeId.HasValue) {
                        row.SetPRNSCHEMEIDNull();
                    }
                    else {
                        row.PRNSCHEMEID = (int)sareaInfo.PrnSchemeId;
                    }

                    // begin - 11.08.2004 - for currency logic
                    if(sareaInfo.Currency == null) {
                        row.SetCURRENCYIDNull();
                    } else {
                        row.CURRENCYID = sareaInfo.Currency.Id;
                    }

                    if(sareaInfo.AskPinCode == null) {
                        row.SetASKPINCODENull();
                    } else {
                        row.ASKPINCODE = (short)(sareaInfo.AskPinCode == true ? 1 : 0);
                    }
                    // end - 11.08.2004 - for currency logic

                    // begin - 20.09.2004 - for receipt copies
                    if(sareaInfo.ReceiptHeader == null) {
                        row.SetRECEIPTHEADERNull();
                    } else {
                        row.RECEIPTHEADER = sareaInfo.ReceiptHeader;
                    }

                    if(sareaInfo.ReceiptFooter == null) {
                        row.SetRECEIPTFOOTERNull();
                    } else {
                        row.RECEIPTFOOTER = sareaInfo.ReceiptFooter;
                    }

                    if(sareaInfo.ReceiptEndFooter == null) {
                        row.SetRECEIPTENDFOOTERNull();
                    } else {
                        row.RECEIPTENDFOOTER = sareaInfo.ReceiptEndFooter;
                    }
                    
                    if(sareaInfo.ReceiptFirstHeader == null) {
                    	row.SetRECEIPTFIRSTHEADERNull();
                    }
                    else {
                    	row.RECEIPTFIRSTHEADER = sareaInfo.ReceiptFirstHeader;
                    }
                    // end - 20.09.2004 - for receipt copies

                    row.DELFLAG = 0;
                }
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
        }
        #endregion


        #region public override void ClearSource()
        /*----------------------------------------------*/
        /* public override void ClearSource()           */
        /*----------------------------------------------*/
        public override void ClearSource() {
        }
        #endregion
 
        #region public override void ClearUsedMainDataSetTables()
        /*-------------------------------------------------------------------*/
        /* public override void ClearUsedMainDataSetTables()                 */
        /*-------------------------------------------------------------------*/
        public override void ClearUsedMainDataSetTables() {
            // Empties the SAREA table of the shared dataset, including rows merged by
            // LoadRecordIntoDataSet and rows added or changed by Add, Modify and Restore.
            mainDataSet.SAREA.Clear();
        }
        #endregion
    }
    #endregion

    #region internal class UpdateSareaFormFirmChildDomain : ChildBaseDamain,
    ////////////////////////////////////////////////////////////////////////
    // internal class UpdateSareaFormFirmChildDomain : ChildBaseDamain,
    //  IUpdateSareaFormFirmDomain, IUpdateSareaFormShowFirmDomain
    ////////////////////////////////////////////////////////////////////////
    internal class UpdateSareaFormFirmChildDomain : ChildBaseDamain,
        IUpdateSareaFormFirmDomain, IUpdateSareaFormShowFirmDomain {
        /// <summary>
        /// Data access object used only by LoadNotDeletedData.
        /// </summary>
        private DBManager dbManager;
        /// <summary>
        /// Table returned by Source. It starts empty under the firm table name, and each load
        /// replaces it with the fetched table.
        /// </summary>
        private System.Data.DataTable firmTable;

        #region public UpdateSareaFormFirmChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
        /*---------------------------------------------------------------------*/
        /* public UpdateSareaFormFirmChildDomain(DBManager dbManager,
         *  MainDataSet mainDataSet) : base(mainDataSet)                       */
        /*---------------------------------------------------------------------*/
        public UpdateSareaFormFirmChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet) {
            this.dbManager = dbManager;
            // Gives Source and ClearSource a table to work on before the first load.
            firmTable = new System.Data.DataTable(FirmTableName);
        }
        #endregion


        #region UpdateSareaFormSareaChildDomain

        #region IUpdateSareaFormShowFirmDomain IUpdateSareaFormFirmDomain.IShowDomain { get;}
        // For Show Task
        IUpdateSareaFormShowFirmDomain IUpdateSareaFormFirmDomain.IShowDomain {
            get {
                // Returns this object, so the show interface shares firmTable with the rest of the
                // class.
                return this;
            }
        }
        #endregion

        #endregion

        #region UpdateSareaFormFirmChildDomain

        #region void IUpdateSareaFormShowFirmDomain.LoadNotDeletedData()
        /*-------------------------------------------------*/
        /* void IUpdateSareaFormShowFirmDomain.LoadNotDeletedData()           */
        /*-------------------------------------------------*/
        void IUpdateSareaFormShowFirmDomain.LoadNotDeletedData() {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);

            try {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(1250));

                // Selects only records whose delete column equals 0, so rows with any other flag
                // value are left out.
                string condition = String.Format("{0} = 0", FirmDelflagColumnName);
                // Empties the current table before the reference is replaced, so a caller still
                // holding the old table from Source sees it empty rather than stale.
                firmTable.Clear();
                // Source now returns the newly fetched table, so callers must read Source again
                // after each load to see the new rows.
                firmTable = dbManager.GetDir(FirmTableName, condition, "", "", false);
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
            finally {
                // Sends the closing event on success and on failure.
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }
        #endregion

        /// <summary>
        /// Returns whichever table the last load stored, or the empty starting table if nothing has
        /// been loaded yet.
        /// </summary>
        System.Data.DataTable IUpdateSareaFormShowFirmDomain.Source {
            get {
                return firmTable;
            }
        }

        /// <summary>
        /// This name and FirmNameColumnName let a caller read the key and the name of each row in
        /// Source without knowing the schema.
        /// </summary>
        string IUpdateSareaFormShowFirmDomain.FirmIdColumnName {
            get {
                return FirmFirmIdColumnName;
            }
        }

        string IUpdateSareaFormShowFirmDomain.FirmNameColumnName {
            get {
                return FirmFirmNameColumnName;
            }
        }

        #region public override void ClearSource()
        /*----------------------------------------------*/
        /* public override void ClearSource()           */
        /*----------------------------------------------*/
        public override void ClearSource() {
            // Empties the table Source currently returns, without replacing it.
            firmTable.Clear();
        }
        #endregion

        #region public override void ClearUsedMainDataSetTables()
        /*-------------------------------------------------------------------*/
        /* public override void ClearUsedMainDataSetTables()                 */
        /*-------------------------------------------------------------------*/
        public override void ClearUsedMainDataSetTables() {
        }
        #endregion

        #endregion
    }
    #endregion

    #region internal class UpdateSareaFormWarehouseChildDomain : ChildBaseDamain,
    ////////////////////////////////////////////////////////////////////////////
    // internal class UpdateSareaFormWarehouseChildDomain : ChildBaseDamain,
    //  IUpdateSareaFormWarehouseDomain, IUpdateSareaFormShowWarehouseDomain
    ////////////////////////////////////////////////////////////////////////////
    internal class UpdateSareaFormWarehouseChildDomain : ChildBaseDamain,
        IUpdateSareaFormWarehouseDomain, IUpdateSareaFormShowWarehouseDomain {
        private DBManager dbManager;
        private System.Data.DataTable warehouseTable;

        #region public UpdateSareaFormWarehouseChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
        /*---------------------------------------------------------------------*/
        /* public UpdateSareaFormWarehouseChildDomain(DBManager dbManager,
         *  MainDataSet mainDataSet) : base(mainDataSet)                       */
        /*---------------------------------------------------------------------*/
        public UpdateSareaFormWarehouseChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet) {
            this.dbManager = dbManager;
            // Same setup as the firm class, with an empty table named after the warehouse table.
            warehouseTable = new System.Data.DataTable(WarehouseTableName);
        }
        #endregion


        #region UpdateSareaFormSareaChildDomain

        #region IUpdateSareaFormShowWarehouseDomain IUpdateSareaFormWarehouseDomain.IShowDomain { get;}
        // For Show Task
        IUpdateSareaFormShowWarehouseDomain IUpdateSareaFormWarehouseDomain.IShowDomain {
            get {
                return this;
            }
        }
        #endregion

        #endregion

        #region UpdateSareaFormWarehouseChildDomain

        #region void IUpdateSareaFormShowWarehouseDomain.LoadNotDeletedData()
        /*-------------------------------------------------*/
        /* void IUpdateSareaFormShowWarehouseDomain.LoadNotDeletedData()           */
        /*-------------------------------------------------*/
        void IUpdateSareaFormShowWarehouseDomain.LoadNotDeletedData() {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);

            try {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(1225));

                string condition = String.Format("{0} = 0", WarehouseDelflagColumnName);
                warehouseTable.Clear();
                // Same clear-then-replace load as the firm class, against the warehouse table with
                // its own delete column.
                warehouseTable = dbManager.GetDir(WarehouseTableName, condition, "", "", false);
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
            finally {
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }
        #endregion

        /// <summary>
        /// Returns the table stored by the last load, or the empty starting one.
        /// </summary>
        System.Data.DataTable IUpdateSareaFormShowWarehouseDomain.Source {
            get {
                return warehouseTable;
            }
        }

        string IUpdateSareaFormShowWarehouseDomain.WarehouseIdColumnName {
            get {
                return WarehouseWarehouseIdColumnName;
            }
        }


        string IUpdateSareaFormShowWarehouseDomain.WarehouseNameColumnName {
            get {
                return WarehouseWarehouseNameColumnName;
            }
        }

        #region public override void ClearSource()
        /*----------------------------------------------*/
        /* public override void ClearSource()           */
        /*----------------------------------------------*/
        public override void ClearSource() {
            // Clears the rows of the current warehouse table but keeps the reference.
            warehouseTable.Clear();
        }
        #endregion

        #region public override void ClearUsedMainDataSetTables()
        /*-------------------------------------------------------------------*/
        /* public override void ClearUsedMainDataSetTables()                 */
        /*-------------------------------------------------------------------*/
        public override void ClearUsedMainDataSetTables() {
        }
        #endregion

        #endregion
    }
    #endregion


    #region internal class UpdateSareaFormArtHotKeySetChildDomain : ChildBaseDamain,
    ////////////////////////////////////////////////////////////////////////////
    // internal class UpdateSareaFormArtHotKeySetChildDomain : ChildBaseDamain,
    //  IUpdateSareaFormArtHotKeySetDomain, IUpdateSareaFormShowArtHotKeySetDomain
    ////////////////////////////////////////////////////////////////////////////
    internal class UpdateSareaFormArtHotKeySetChildDomain : ChildBaseDamain,
        IUpdateSareaFormArtHotKeySetDomain, IUpdateSareaFormShowArtHotKeySetDomain {
        private DBManager dbManager;
        private System.Data.DataTable artHotKeySetTable;

        #region public UpdateSareaFormArtHotKeySetChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
        /*---------------------------------------------------------------------*/
        /* public UpdateSareaFormArtHotKeySetChildDomain(DBManager dbManager,
         *  MainDataSet mainDataSet) : base(mainDataSet)                       */
        /*---------------------------------------------------------------------*/
        public UpdateSareaFormArtHotKeySetChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet) {
            this.dbManager = dbManager;
            // Empty starting table under the article hot key set table name.
            artHotKeySetTable = new System.Data.DataTable(ArtHotKeySetTableName);
        }
        #endregion


        #region UpdateSareaFormSareaChildDomain

        #region IUpdateSareaFormShowArtHotKeySetDomain IUpdateSareaFormArtHotKeySetDomain.IShowDomain { get;}
        // For Show Task
        IUpdateSareaFormShowArtHotKeySetDomain IUpdateSareaFormArtHotKeySetDomain.IShowDomain {
            get {
                return this;
            }
        }
        #endregion

        #endregion

        #region UpdateSareaFormArtHotKeySetChildDomain

        #region void IUpdateSareaFormShowArtHotKeySetDomain.LoadNotDeletedData()
        /*-------------------------------------------------*/
        /* void IUpdateSareaFormShowArtHotKeySetDomain.LoadNotDeletedData()           */
        /*-------------------------------------------------*/
        void IUpdateSareaFormShowArtHotKeySetDomain.LoadNotDeletedData() {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);

            try {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(1200));

                string condition = String.Format("{0} = 0", ArtHotKeySetDelflagColumnName);
                artHotKeySetTable.Clear();
                // Replaces the table with the not-deleted hot key sets; the old table was cleared
                // first on the line above.
                artHotKeySetTable = dbManager.GetDir(ArtHotKeySetTableName, condition, "", "", false);
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
            finally {
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }
        #endregion

        System.Data.DataTable IUpdateSareaFormShowArtHotKeySetDomain.Source {
            get {
                return artHotKeySetTable;
            }
        }

        string IUpdateSareaFormShowArtHotKeySetDomain.ArtHotKeySetIdColumnName {
            get {
                return ArtHotKeySetArtHotKeySetIdColumnName;
            }
        }


        string IUpdateSareaFormShowArtHotKeySetDomain.ArtHotKeySetNameColumnName {
            get {
                return ArtHotKeySetArtHotKeySetNameColumnName;
            }
        }

        #region public override void ClearSource()
        /*----------------------------------------------*/
        /* public override void ClearSource()           */
        /*----------------------------------------------*/
        public override void ClearSource() {
            // Clears the current hot key set table in place.
            artHotKeySetTable.Clear();
        }
        #endregion

        #region public override void ClearUsedMainDataSetTables()
        /*-------------------------------------------------------------------*/
        /* public override void ClearUsedMainDataSetTables()                 */
        /*-------------------------------------------------------------------*/
        public override void ClearUsedMainDataSetTables() {
        }
        #endregion

        #endregion
    }
    #endregion

    #region internal class UpdateSareaFormCashProfileChildDomain : ChildBaseDamain,
    ////////////////////////////////////////////////////////////////////////////
    // internal class UpdateSareaFormCashProfileChildDomain : ChildBaseDamain,
    //  IUpdateSareaFormCashProfileDomain, IUpdateSareaFormShowCashProfileDomain
    ////////////////////////////////////////////////////////////////////////////
    internal class UpdateSareaFormCashProfileChildDomain : ChildBaseDamain,
        IUpdateSareaFormCashProfileDomain, IUpdateSareaFormShowCashProfileDomain {
        private DBManager dbManager;
        private System.Data.DataTable cashProfileTable;

        #region public UpdateSareaFormCashProfileChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
        /*---------------------------------------------------------------------*/
        /* public UpdateSareaFormCashProfileChildDomain(DBManager dbManager,
         *  MainDataSet mainDataSet) : base(mainDataSet)                       */
        /*---------------------------------------------------------------------*/
        public UpdateSareaFormCashProfileChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet) {
            this.dbManager = dbManager;
            // Empty starting table under the cash profile table name.
            cashProfileTable = new System.Data.DataTable(CashProfileTableName);
        }
        #endregion


        #region UpdateSareaFormSareaChildDomain

        #region IUpdateSareaFormShowCashProfileDomain IUpdateSareaFormCashProfileDomain.IShowDomain { get;}
        // For Show Task
        IUpdateSareaFormShowCashProfileDomain IUpdateSareaFormCashProfileDomain.IShowDomain {
            get {
                return this;
            }
        }
        #endregion

        #endregion

        #region UpdateSareaFormCashProfileChildDomain

        #region void IUpdateSareaFormShowCashProfileDomain.LoadNotDeletedData()
        /*-------------------------------------------------*/
        /* void IUpdateSareaFormShowCashProfileDomain.LoadNotDeletedData()           */
        /*-------------------------------------------------*/
        void IUpdateSareaFormShowCashProfileDomain.LoadNotDeletedData() {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);

            try {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(3450));

                string condition = String.Format("{0} = 0", CashProfileDelflagColumnName);
                cashProfileTable.Clear();
                // Replaces the table with the cash profiles whose delete column is 0.
                cashProfileTable = dbManager.GetDir(CashProfileTableName, condition, "", "", false);
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
            finally {
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }
        #endregion

        System.Data.DataTable IUpdateSareaFormShowCashProfileDomain.Source {
            get {
                return cashProfileTable;
            }
        }

        string IUpdateSareaFormShowCashProfileDomain.CashProfileIdColumnName {
            get {
                return CashProfileCashProfileIdColumnName;
            }
        }


        string IUpdateSareaFormShowCashProfileDomain.CashProfileNameColumnName {
            get {
                return CashProfileCashProfileNameColumnName;
            }
        }

        #region public override void ClearSource()
        /*----------------------------------------------*/
        /* public override void ClearSource()           */
        /*----------------------------------------------*/
        public override void ClearSource() {
            // Clears the current cash profile table in place.
            cashProfileTable.Clear();
        }
        #endregion

        #region public override void ClearUsedMainDataSetTables()
        /*-------------------------------------------------------------------*/
        /* public override void ClearUsedMainDataSetTables()                 */
        /*-------------------------------------------------------------------*/
        public override void ClearUsedMainDataSetTables() {
        }
        #endregion

        #endregion
    }
    #endregion
    #region internal class UpdateSareaFormPrclevelChildDomain : ChildBaseDamain,
    ////////////////////////////////////////////////////////////////////////////
    // internal class UpdateSareaFormPrclevelChildDomain : ChildBaseDamain,
    //  IUpdateSareaFormPrclevelDomain, IUpdateSareaFormShowPrclevelDomain
    ////////////////////////////////////////////////////////////////////////////
    internal class UpdateSareaFormPrclevelChildDomain : ChildBaseDamain,
        IUpdateSareaFormPrclevelDomain, IUpdateSareaFormShowPrclevelDomain {
        private DBManager dbManager;
        private System.Data.DataTable prclevelTable;
        /// <summary>
        /// Names of three extra columns added to the loaded table on every load; they are set once
        /// in the constructor and exposed through the show interface.
        /// </summary>
        private string defaultColumnName;
        private string wasInSareaPrcColumnName;
        private string isInSareaPrcColumnName;

        #region public UpdateSareaFormPrclevelChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
        /*---------------------------------------------------------------------*/
        /* public UpdateSareaFormPrclevelChildDomain(DBManager dbManager,
         *  MainDataSet mainDataSet) : base(mainDataSet)                       */
        /*---------------------------------------------------------------------*/
        public UpdateSareaFormPrclevelChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet) {
            this.dbManager = dbManager;
            prclevelTable = new System.Data.DataTable(PrcLevelTableName);
            // These are not database columns. They exist only in the loaded table, next to the
            // columns the query returns.
            defaultColumnName = "Default";
            wasInSareaPrcColumnName = "WasInSareaPrc";
            isInSareaPrcColumnName = "IsInSareaPrc";
        }
        #endregion


        #region UpdateSareaFormSareaChildDomain

        #region IUpdateSareaFormShowPrclevelDomain IUpdateSareaFormPrclevelDomain.IShowDomain { get;}
        // For Show Task
        IUpdateSareaFormShowPrclevelDomain IUpdateSareaFormPrclevelDomain.IShowDomain {
            get {
                return this;
            }
        }
        #endregion

        #endregion

        #region UpdateSareaFormPrclevelChildDomain

        #region void IUpdateSareaFormShowPrclevelDomain.LoadNotDeletedData()
        /*-------------------------------------------------*/
        /* void IUpdateSareaFormShowPrclevelDomain.LoadNotDeletedData()           */
        /*-------------------------------------------------*/
        void IUpdateSareaFormShowPrclevelDomain.LoadNotDeletedData() {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);

            try {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(5850));

                // Clears the old table before it is replaced below, as the other lookup classes
                // do.
                prclevelTable.Clear();

                #region Query string
                // Builds the full SQL text instead of passing a condition, for example SELECT *
                // FROM P WHERE D = 0, where P and D stand for the price level table and delete
                // column names.
                string queryString = String.Format("SELECT * FROM {0} WHERE {1} = 0",
                    PrcLevelTableName, PrcLevelDelflagColumnName);
                #endregion

                // Uses the query overload, which is not told the table name, so the next line
                // names the result after the price level table.
                prclevelTable = dbManager.GetDir(queryString);
                prclevelTable.TableName = PrcLevelTableName;

                // Adds an Int32 column that allows no nulls and defaults to 0; rows already in the
                // table receive 0, and new rows get 0 unless set.
                System.Data.DataColumn columnDefault = new System.Data.DataColumn();
                columnDefault.ReadOnly = false;
                columnDefault.ColumnName = defaultColumnName;
                // Type.GetType with the full name System.Int32 yields the same type as
                // typeof(int).
                columnDefault.DataType = System.Type.GetType("System.Int32");
                columnDefault.Unique = false;
                columnDefault.AllowDBNull = false;
                columnDefault.DefaultValue = 0;
                // Columns.Add throws DuplicateNameException if the table already has a column with
                // this name, so the fetched table must not contain any of the three added names.
                prclevelTable.Columns.Add(columnDefault);

                // Second added column, built the same way: Int32, not null, default 0.
                System.Data.DataColumn columnWasInSareaPrc = new System.Data.DataColumn();
                columnWasInSareaPrc.ReadOnly = false;
                columnWasInSareaPrc.ColumnName = wasInSareaPrcColumnName;
                columnWasInSareaPrc.DataType = System.Type.GetType("System.Int32");
                columnWasInSareaPrc.Unique = false;
                columnWasInSareaPrc.AllowDBNull = false;
                columnWasInSareaPrc.DefaultValue = 0;
                prclevelTable.Columns.Add(columnWasInSareaPrc);

                // Third added column, with the same settings as the two above.
                System.Data.DataColumn columnIsInSareaPrc = new System.Data.DataColumn();
                columnIsInSareaPrc.ReadOnly = false;
                columnIsInSareaPrc.ColumnName = isInSareaPrcColumnName;
                columnIsInSareaPrc.DataType = System.Type.GetType("System.Int32");
                columnIsInSareaPrc.Unique = false;
                columnIsInSareaPrc.AllowDBNull = false;
                columnIsInSareaPrc.DefaultValue = 0;
                prclevelTable.Columns.Add(columnIsInSareaPrc);
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
            finally {
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }
        #endregion

        /// <summary>
        /// Returns the fetched rows together with the three added columns, which stay 0 until
        /// something sets them.
        /// </summary>
        System.Data.DataTable IUpdateSareaFormShowPrclevelDomain.Source {
            get {
                return prclevelTable;
            }
        }

        string IUpdateSareaFormShowPrclevelDomain.PrclevelIdColumnName {
            get {
                return PrcLevelPrcLevelIdColumnName;
            }
        }


        string IUpdateSareaFormShowPrclevelDomain.PrclevelNameColumnName {
            get {
                return PrcLevelPrcLevelNameColumnName;
            }
        }

        /// <summary>
        /// Exposes the added column names so a caller can find those columns in Source.
        /// </summary>
        string IUpdateSareaFormShowPrclevelDomain.DefaultColumnName {
            get {
                return defaultColumnName;
            }
        }
        
        string IUpdateSareaFormShowPrclevelDomain.WasInSareaPrcColumnName {
            get {
                return wasInSareaPrcColumnName;
            }
        }
        
        string IUpdateSareaFormShowPrclevelDomain.IsInSareaPrcColumnName {
            get {
                return isInSareaPrcColumnName;
            }
        }
        #region public override void ClearSource()
        /*----------------------------------------------*/
        /* public override void ClearSource()           */
        /*----------------------------------------------*/
        public override void ClearSource() {
            // Clears the rows but keeps the three added columns on the current table.
            prclevelTable.Clear();
        }
        #endregion

        #region public override void ClearUsedMainDataSetTables()
        /*-------------------------------------------------------------------*/
        /* public override void ClearUsedMainDataSetTables()                 */
        /*-------------------------------------------------------------------*/
        public override void ClearUsedMainDataSetTables() {
        }
        #endregion

        #endregion
    }
    #endregion
}
