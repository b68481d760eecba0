/*
 * Holds the group table rows (id, name, parent id and delete flag) for the modgrp form and keeps
 * them in step with pending edits. LoadData replaces the table with every non-deleted group from
 * the database. UpdateSource replays pending GRP changes from the ModificationManager dataset onto
 * that table. The column-name properties let the caller read the table, including the parent id
 * that links each group to its parent. Nothing here writes to the database, and LoadData must run
 * before UpdateSource is called.
 */
using System;
using System.Data;
using System.Text;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents child domain of the modgrp group form for providing modgrp tree data
    /// </summary>
	internal class ModGrpFormGrpChildDomain
	    :
            ChildBaseDamain,
            IModGrpFormGrpDomain,
            IModGrpFormShowGrpDomain
	{
        /// <summary>
        /// Null until LoadData runs and again after ClearSource.
        /// </summary>
        private DataTable showGrpTable;
        private DBManager dbManager;

        /// <summary>
        /// Object constructor
        /// </summary>
        /// <param name="dbManager">The reference is to DBManager object</param>
        /// <param name="mainDataSet">The reference is to MainDataSet object</param>
        public ModGrpFormGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
        {
            this.dbManager = dbManager;
            this.showGrpTable = null;
        }

        #region IModGrpFormGrpDomain Members

        IModGrpFormShowGrpDomain IModGrpFormGrpDomain.IShowDomain
        {
            get
            {
                return this;
            }
        }
        #endregion

        #region IModGrpFormShowGrpDomain Members

        void IModGrpFormShowGrpDomain.LoadData()
        {
            Log.Write("LoadData()", Log.MessageType.MethodWasCalled, this);

            try
            {
                this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                this.SendInfoEventToInterface(DomainResourceManager.GetString(8400));

                string columns = string.Format(
                    "{0},{1},{2},{3}",
                    GrpGrpIdColumnName,
                    GrpGrpNameColumnName,
                    GrpParentGrpIdColumnName,
                    GrpDelflagColumnName
                );

                // Deleted groups are left out at load time, but UpdateSource later copies DELFLAG
                // as it is, so a group deleted afterwards stays in the table with its flag set;
                // the caller reads it through GrpDelflagColumnName.
                string whereCondition = string.Format( "{0} = 0", GrpDelflagColumnName);

                string sql = string.Format(
                    "SELECT {0} FROM {1} WHERE {2}",
                    columns,
                    GrpTableName,
                    whereCondition
                    );


                this.showGrpTable = null;

                this.showGrpTable = this.dbManager.GetDir(sql);
            }
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }

        Boolean IModGrpFormShowGrpDomain.UpdateSource()
        {
            Log.Write("UpdateSource()", Log.MessageType.MethodWasCalled, this);

            try
            {
                bool updated = false;

                MainDataSet.GRPDataTable table =
                    (MainDataSet.GRPDataTable)ModificationManager.GetInstance().DataSet.GRP.GetChanges();

                // Only null is checked here; an empty change table simply runs the loop zero
                // times.
                if( table == null)
                {
                    return updated;
                }

                foreach( MainDataSet.GRPRow row in table.Rows)
                {
                    DataRowState state = row.RowState;

                    switch( state)
                    {
                        case DataRowState.Added :
                        {
                            // Added groups are copied in full. A null parent is written as DBNull
                            // because the typed PARENTGRPID getter throws when the value is null.
                            DataRow newRow = this.showGrpTable.NewRow();
                            newRow[GrpGrpIdColumnName] = row.GRPID;
                            newRow[GrpGrpNameColumnName] = row.GRPNAME;

                            if ( row.IsPARENTGRPIDNull() )
                            {
                                newRow[GrpParentGrpIdColumnName] = DBNull.Value;
                            }
                            else
                            {
                                newRow[GrpParentGrpIdColumnName] = row.PARENTGRPID;
                            }

                            newRow[GrpDelflagColumnName] = row.DELFLAG;

                            this.showGrpTable.Rows.Add( newRow);   

                            updated = true;
                        }
                            break;
                        case DataRowState.Modified :
                        {
                            // A modified group that is not shown yet, such as one whose delete
                            // flag went back to 0, is added as a new row; an existing one has its
                            // name, parent and flag overwritten.
                            DataRow currentRow = this.showGrpTable.Rows.Find( new object[] {row.GRPID});

                            if ( currentRow == null)
                            {
                                {
                                    DataRow newRow = this.showGrpTable.NewRow();
                                    newRow[GrpGrpIdColumnName] = row.GRPID;
                                    newRow[GrpGrpNameColumnName] = row.GRPNAME;

                                    if ( row.IsPARENTGRPIDNull() )
                                    {
                                        newRow[GrpParentGrpIdColumnName] = DBNull.Value;
                                    }
                                    else
                                    {
                                        newRow[GrpParentGrpIdColumnName] = row.PARENTGRPID;
                                    }

                                    newRow[GrpDelflagColumnName] = row.DELFLAG;

                                    this.showGrpTable.Rows.Add( newRow);   
                                }
                            }
                            else
                            {
                                currentRow.BeginEdit();

                                currentRow[GrpGrpNameColumnName] = row.GRPNAME;

                                if ( row.IsPARENTGRPIDNull() )
                                {
                                    currentRow[GrpParentGrpIdColumnName] = DBNull.Value;
                                }
                                else
                                {
                                    currentRow[GrpParentGrpIdColumnName] = row.PARENTGRPID;
                                }

                                currentRow[GrpDelflagColumnName] = row.DELFLAG;

                                currentRow.EndEdit();
                            }
                            // Set in both branches, so any modified group counts as a change.
                            updated = true;

                        }
                            break;
                    }
                }

                if( updated)
                {
                    // Commits the edits so the table keeps no pending state.
                    this.showGrpTable.AcceptChanges();
                }

                return updated;
            }
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        DataTable IModGrpFormShowGrpDomain.Source
        {
            get
            {
                return this.showGrpTable;
            }
        }

        string IModGrpFormShowGrpDomain.ParentGrpIdColumnName
        {
            get
            {
                return GrpParentGrpIdColumnName;
            }
        }

        string IModGrpFormShowGrpDomain.GrpIdColumnName
        {
            get
            {
                return GrpGrpIdColumnName;
            }
        }

        string IModGrpFormShowGrpDomain.GrpNameColumnName
        {
            get
            {
                return GrpGrpNameColumnName;
            }
        }

        string IModGrpFormShowGrpDomain.GrpDelflagColumnName
        {
            get
            {
                return GrpDelflagColumnName;
            }
        }
        #endregion

        /// <summary>
        /// Clears source table
        /// </summary>
        public override void ClearSource()
        {
            // After this, Source returns null and UpdateSource needs a new LoadData first.
            this.showGrpTable = null;
        }

        /// <summary>
        /// Does nothing since parent's use only source table
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
        }
	}
}
