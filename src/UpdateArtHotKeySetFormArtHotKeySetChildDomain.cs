/*
 * Backs the form that adds or edits one art hot key set. LoadRecordIntoDataSet reads a set by id
 * into the shared mainDataSet and keeps its fields in an ArtHotKeySetInfo exposed as Source.
 * Modify then renames that row in mainDataSet, and Add creates a new row there with a key from
 * dbManager. GetArtHotKeySetInfo looks a set up by name and returns a separate info object,
 * leaving Source alone. None of these methods writes to the database.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    internal class UpdateArtHotKeySetFormArtHotKeySetChildDomain : ChildBaseDamain,
        IUpdateArtHotKeySetFormModifyArtHotKeySetDomain,
        IUpdateArtHotKeySetFormAddArtHotKeySetDomain,
        IUpdateArtHotKeySetFormShowArtHotKeySetDomain,
        IUpdateArtHotKeySetFormArtHotKeySetDomain
    {
        private DBManager dbManager;
        private string message;

        /// <summary>
        /// Holds the data of the set loaded by LoadRecordIntoDataSet. RecordWasFound tells whether
        /// the other fields are meaningful; the constructor and ClearSource set it to false.
        /// </summary>
        private ArtHotKeySetInfo artHotKeySetInfo;

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public UpdateArtHotKeySetFormArtHotKeySetChildDomain(
            DBManager dbManager,
            MainDataSet mainDataSet
            )
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
            this.artHotKeySetInfo = new ArtHotKeySetInfo();
            this.artHotKeySetInfo.RecordWasFound = false;
        }

        #region IUpdateArtHotKeySetFormArtHotKeySetDomain Members

        /// <summary>
        /// Finds a set by exact name, deleted or not, and returns a new ArtHotKeySetInfo. With
        /// several matches only the first returned row is used, and with none RecordWasFound is
        /// false.
        /// </summary>
        ArtHotKeySetInfo IUpdateArtHotKeySetFormArtHotKeySetDomain.GetArtHotKeySetInfo(string artHotKeySetName)
        {
            message = String.Format("GetArtHotKeySetInfo({0})", artHotKeySetName);
            Log.Write(message, Log.MessageType.Debug, this);

            DataTable artHotKeySetTable = null;

            // Doubles single quotes so the name fits inside the quoted SQL literal, for example
            // A'B becomes A''B. A null name throws here, before the try, so it is not logged.
            artHotKeySetName = artHotKeySetName.Replace("'", "''");

            try
            {
                string condition = String.Format("{0} = '{1}'",
                    ArtHotKeySetArtHotKeySetNameColumnName,
                    artHotKeySetName);

                artHotKeySetTable = dbManager.GetDir(
                    ArtHotKeySetTableName,
                    condition,
                    "",
                    "",
                    false);

                ArtHotKeySetInfo artHotKeySetInfo;
                artHotKeySetInfo = new ArtHotKeySetInfo();

                if (artHotKeySetTable != null && artHotKeySetTable.Rows.Count != 0)
                {
                    System.Data.DataRow artHotKeySetRow = artHotKeySetTable.Rows[0];

                    artHotKeySetInfo.RecordWasFound = true;
                    artHotKeySetInfo.ArtHotKeySetId = (int)artHotKeySetRow[
                        ArtHotKeySetArtHotKeySetIdColumnName];
                    artHotKeySetInfo.ArtHotKeySetName = (string)artHotKeySetRow[
                        ArtHotKeySetArtHotKeySetNameColumnName];
                    // Delflag is true only when the column holds exactly 1.
                    artHotKeySetInfo.Delflag = (short)artHotKeySetRow[
                        ArtHotKeySetDelflagColumnName] == 1;
                }
                else
                {
                    artHotKeySetInfo.RecordWasFound = false;
                }

                return artHotKeySetInfo;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                if (artHotKeySetTable != null)
                {
                    artHotKeySetTable.Clear();
                }
            }
        }

        IUpdateArtHotKeySetFormShowArtHotKeySetDomain IUpdateArtHotKeySetFormArtHotKeySetDomain.IShow
        {
            get { return this; }
        }

        IUpdateArtHotKeySetFormAddArtHotKeySetDomain IUpdateArtHotKeySetFormArtHotKeySetDomain.IAdd
        {
            get { return this; }
        }

        IUpdateArtHotKeySetFormModifyArtHotKeySetDomain IUpdateArtHotKeySetFormArtHotKeySetDomain.IModify
        {
            get { return this; }
        }

        #endregion

        #region IUpdateArtHotKeySetFormShowArtHotKeySetDomain Members

        /// <summary>
        /// Loads the set with this id whatever its delflag, merges it into mainDataSet and fills
        /// Source from the merged row. If no row comes back, Source is left as it was,
        /// RecordWasFound included.
        /// </summary>
        void IUpdateArtHotKeySetFormShowArtHotKeySetDomain.LoadRecordIntoDataSet(int artHotKeySetId)
        {
            message = String.Format("LoadRecordIntoDataSet({0})", artHotKeySetId.ToString());
            Log.Write(message, Log.MessageType.Debug, this);

            DataTable artHotKeySetTable = null;

            try
            {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);

                SendInfoEventToInterface(DomainResourceManager.GetString(2452));

                string condition = String.Format(
                    "{0} = {1}",
                    ArtHotKeySetArtHotKeySetIdColumnName,
                    artHotKeySetId.ToString()
                    );

                artHotKeySetTable = dbManager.GetDir(
                    ArtHotKeySetTableName,
                    condition,
                    "",
                    "",
                    false);

                if (artHotKeySetTable != null && artHotKeySetTable.Rows.Count != 0)
                {
                    // Перезаписываем в mainDataSet
                    mainDataSet.Merge(artHotKeySetTable);

                    // Заполняем данные о текущем варианте активной клавиатуры
                    MainDataSet.ARTHOTKEYSETRow artHotKeySetRow =
                        mainDataSet.ARTHOTKEYSET.FindByARTHOTKEYSETID(artHotKeySetId);

                    artHotKeySetInfo.RecordWasFound = true;

                    artHotKeySetInfo.ArtHotKeySetId = artHotKeySetRow.ARTHOTKEYSETID;
                    artHotKeySetInfo.ArtHotKeySetName = artHotKeySetRow.ARTHOTKEYSETNAME;
                    artHotKeySetInfo.Delflag = artHotKeySetRow.DELFLAG == 1;
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                // The finished event is always sent, even on failure. Clearing the fetched table
                // leaves the merged copy in mainDataSet untouched.
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);

                if (artHotKeySetTable != null)
                {
                    artHotKeySetTable.Clear();
                }
            }
        }

        ArtHotKeySetInfo IUpdateArtHotKeySetFormShowArtHotKeySetDomain.Source
        {
            get { return artHotKeySetInfo; }
        }

        #endregion

        #region IUpdateArtHotKeySetFormModifyArtHotKeySetDomain Members

        /// <summary>
        /// Renames a set that is already in mainDataSet, so LoadRecordIntoDataSet or Add must have
        /// put it there. For a missing id the row is null and the assignment throws, which is
        /// logged and rethrown.
        /// </summary>
        void IUpdateArtHotKeySetFormModifyArtHotKeySetDomain.Modify(int artHotKeySetId, string artHotKeySetName)
        {
            message = String.Format("Modify({0},{1})",
                artHotKeySetId.ToString(),
                artHotKeySetName);
            Log.Write(message, Log.MessageType.Debug, this);

            try
            {
                SendInfoEventToInterface(DomainResourceManager.GetString(2450));

                MainDataSet.ARTHOTKEYSETRow artHotKeySetRow =
                    mainDataSet.ARTHOTKEYSET.FindByARTHOTKEYSETID(artHotKeySetId);

                artHotKeySetRow.ARTHOTKEYSETNAME = artHotKeySetName;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        #endregion

        #region IUpdateArtHotKeySetFormAddArtHotKeySetDomain Members

        /// <summary>
        /// Creates a set row only in mainDataSet, with its id from GetLatestPrimatyKey, the given
        /// name, and DELFLAG and UPDATENUM at 0. As an Added row, it is the kind of change the list
        /// domain's UpdateSource appends.
        /// </summary>
        void IUpdateArtHotKeySetFormAddArtHotKeySetDomain.Add(string artHotKeySetName)
        {
            message = String.Format("Add({0})", artHotKeySetName);
            Log.Write(message, Log.MessageType.Debug, this);

            try
            {
                SendInfoEventToInterface(DomainResourceManager.GetString(2451));

                int newArtHotKeySetId =
                    dbManager.GetLatestPrimatyKey(ArtHotKeySetTableName,
                    ArtHotKeySetArtHotKeySetIdColumnName);

                MainDataSet.ARTHOTKEYSETRow artHotKeySetRow =
                    mainDataSet.ARTHOTKEYSET.NewARTHOTKEYSETRow();
                artHotKeySetRow.ARTHOTKEYSETID = newArtHotKeySetId;
                artHotKeySetRow.ARTHOTKEYSETNAME = artHotKeySetName;
                artHotKeySetRow.DELFLAG = 0;
                artHotKeySetRow.UPDATENUM = 0;

                mainDataSet.ARTHOTKEYSET.AddARTHOTKEYSETRow(artHotKeySetRow);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        #endregion

        public override void ClearSource()
        {
            // Only the found flag is reset; id, name and delflag keep their last values.
            artHotKeySetInfo.RecordWasFound = false;
        }

        public override void ClearUsedMainDataSetTables()
        {
            // Clears the shared ARTHOTKEYSET table, discarding an unsaved Add or Modify.
            mainDataSet.ARTHOTKEYSET.Clear();
        }
    }
}
