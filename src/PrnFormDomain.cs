/*
 * Backs a printer list form. The parent hands out a printer child domain and an update domain, and
 * passes clearing requests to the child. The child is one object reached through its show, update
 * and permission interfaces, so they all share its printer table. Loading fills that table from
 * the database with either live or deleted printers, and UpdateSource then folds pending PRN edits
 * from the modification manager into it. Delete marks a printer and its group links as deleted
 * inside the shared main data set; it writes nothing to the database.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class PrnFormParentDomain:ParentBaseDamain,IPrnFormDomain
	{
		/// <summary>
		/// All clearing requests from the base class go only to this child; the update domain is
		/// exposed but never cleared here.
		/// </summary>
		private PrnFormPrnChildDomain prnChildDomain;
		private UpdatePrnFormParentDomain updatePrnFormDomain;

		public PrnFormParentDomain(PrnFormPrnChildDomain prnChildDomain, UpdatePrnFormParentDomain updatePrnFormDomain)
		{
			this.prnChildDomain = prnChildDomain;
			this.updatePrnFormDomain = updatePrnFormDomain;
		}

		#region IPrnFormDomain Members

		IPrnFormPrnDomain QuaneRen.MP2003.SAManager.Domain.IPrnFormDomain.IPrnDomain
		{
			get
			{
				return prnChildDomain;
			}
		}

		IUpdatePrnFormDomain QuaneRen.MP2003.SAManager.Domain.IPrnFormDomain.IUpdatePrnFormDomain
		{
			get
			{
				return updatePrnFormDomain;
			}
		}

		#endregion

		protected override void ClearDomainSources()
		{
			prnChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			prnChildDomain.ClearUsedMainDataSetTables();
		}
	}

	internal class PrnFormPrnChildDomain:ChildBaseDamain,IPrnFormPrnDomain,IPrnFormShowPrnDomain,IPrnFormUpdatePrnDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Holds the id, name and server name columns from the last LoadNotDeletedData or
		/// LoadDeletedData. It is null until a load runs and again after ClearSource, so
		/// UpdateSource and Source need a prior load.
		/// </summary>
		private DataTable prnTable;
		private Permissions permissions;

		public PrnFormPrnChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions):base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Rights are bound to the printer maintenance object for the current user and handed
			// out unchanged through IPermissions.
			this.permissions = new Permissions(userPermissions, 
				QuaneRen.MP2003.Globals.UserPermission.PermissionObject.MaintenanceOfPrinters);
			this.prnTable = null;
		}

		#region IPrnFormPrnDomain Members

		IPermissions IPrnFormPrnDomain.IPermissions
		{
			get
			{
				return permissions;
			}
		}

		IPrnFormShowPrnDomain IPrnFormPrnDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IPrnFormUpdatePrnDomain IPrnFormPrnDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IPrnFormShowPrnDomain Members

		void IPrnFormShowPrnDomain.LoadNotDeletedData()
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.DeepDebug, this);
			try
			{
				// Started is sent before the query and Finished from finally, so the interface
				// always gets a matching pair, even when the query throws. The exception is logged
				// and rethrown.
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);

				SendInfoEventToInterface(DomainResourceManager.GetString(9100));

				string columns = string.Format("{0},{1},{2}",PrnPrnIdColumnName,PrnPrnNameColumnName,PrnPrnSrvNameColumnName);
				// Only rows with DELFLAG 0 are selected; LoadDeletedData runs the same query with
				// 1. Each call replaces prnTable rather than adding to it.
				string whereCriteriaForPrn = string.Format("{0} = 0",PrnDelflagColumnName);

				//SELECT PRNID,PRNNAME,PRNSRVNAME 
				//FROM PRN
				//WHERE DELFLAG = 0
				string prnSql = string.Format("SELECT {0} FROM {1} WHERE {2}",columns,PrnTableName,whereCriteriaForPrn);

				prnTable = dbManager.GetDir(prnSql);
				prnTable.TableName = PrnTableName;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		void IPrnFormShowPrnDomain.LoadDeletedData()
		{
			Log.Write("LoadDeletedData()", Log.MessageType.DeepDebug, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);

				SendInfoEventToInterface(DomainResourceManager.GetString(9100));

				string columns = string.Format("{0},{1},{2}",PrnPrnIdColumnName,PrnPrnNameColumnName,PrnPrnSrvNameColumnName);
				string whereCriteriaForPrn = string.Format("{0} = 1",PrnDelflagColumnName);

				//SELECT PRNID,PRNNAME,PRNSRVNAME 
				//FROM PRN
				//WHERE DELFLAG = 1
				string prnSql = string.Format("SELECT {0} FROM {1} WHERE {2}",columns,PrnTableName,whereCriteriaForPrn);

				prnTable = dbManager.GetDir(prnSql);

				prnTable.TableName = PrnTableName;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);

			}
		}

		/// <summary>
		/// Applies pending changes from the PRN table of the modification manager's data set to the
		/// loaded table. Returns true only if that table changed; with no pending changes it
		/// returns false at once.
		/// </summary>
		bool IPrnFormShowPrnDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.DeepDebug, this);

			try
			{
				bool refreshFlag = false;

				ModificationManager mm =  ModificationManager.GetInstance();
				MainDataSet.PRNDataTable changes = (MainDataSet.PRNDataTable) mm.DataSet.PRN.GetChanges();

				if(changes == null || changes.Rows.Count == 0)
				{
					return refreshFlag;
				}

				// Rows in states other than Added or Modified, such as Deleted, match no case and
				// are skipped.
				foreach(MainDataSet.PRNRow prnRow in changes.Rows)
				{
					DataRow prnSource;

					DataRowState dataRowState = prnRow.RowState;
					switch(dataRowState)
					{
						case DataRowState.Added:
						{
							prnSource = prnTable.NewRow();
							prnSource[PrnPrnIdColumnName] =  prnRow.PRNID;
							prnSource[PrnPrnNameColumnName] =  prnRow.PRNNAME;
							prnSource[PrnPrnSrvNameColumnName] =  prnRow.PRNSRVNAME;

							prnTable.Rows.Add(prnSource);

							refreshFlag = true;
							break;
						}
						case DataRowState.Modified:
						{
							// Original and current DELFLAG decide the case. If both are
							// DelFlagNotDeleted, as in a rename, the shown row takes the new name
							// and server. Any other pair, such as not deleted to deleted, removes
							// the shown row. Rows that Find cannot locate are left alone.
							short originalDeletedFlag = (short) prnRow[PrnDelflagColumnName, DataRowVersion.Original];
							short newDeletedFlag = prnRow.DELFLAG;

							DataRow dataRow = prnTable.Rows.Find(prnRow.PRNID);

							if((originalDeletedFlag == DelFlagNotDeleted) && (newDeletedFlag == DelFlagNotDeleted))
							{
								if(dataRow != null)
								{
									dataRow[PrnPrnNameColumnName] =  prnRow.PRNNAME;
									dataRow[PrnPrnSrvNameColumnName] =  prnRow.PRNSRVNAME;

									refreshFlag = true;
								}
							}
							else
							{
								if(dataRow != null)
								{
									dataRow.Delete();
									refreshFlag = true;
								}
							}

							break;
						}
					}
				}

				if(refreshFlag)
				{
					// Commits the local edits, so rows marked by Delete() leave the table and it
					// holds no pending changes of its own.
					prnTable.AcceptChanges();
				}

				return refreshFlag;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		System.Data.DataTable IPrnFormShowPrnDomain.Source
		{
			get
			{
				return prnTable;
			}
		}

		string IPrnFormShowPrnDomain.PrnIdColumnName
		{
			get
			{
				return PrnPrnIdColumnName;
			}
		}
		string IPrnFormShowPrnDomain.PrnNameColumnName
		{
			get
			{
				return PrnPrnNameColumnName;
			}
		}

		string IPrnFormShowPrnDomain.PrnServerNameColumnName
		{
			get
			{
				return PrnPrnSrvNameColumnName;
			}
		}

		#endregion

		#region IPrnFormUpdatePrnDomain Members

		/// <summary>
		/// If no printer with this id and DELFLAG 0 exists in the database, nothing changes.
		/// </summary>
		void IPrnFormUpdatePrnDomain.Delete(int prnId)
		{
			string loggerMessage = string.Format("Delete({0})",prnId.ToString());
			Log.Write(loggerMessage, Log.MessageType.DeepDebug, this);

			try
			{
				System.Data.DataTable prnRows;

				SendInfoEventToInterface(DomainResourceManager.GetString(9101));
				//SELECT * 
				//FROM PRN 
				//WHERE PRNID = prnId AND DELFLAG = 0
				prnRows = LoadPrnTableRecord(prnId);

				if(prnRows.Rows.Count != 0)
				{
					// Merging puts the fetched row into mainDataSet.PRN, so FindByPRNID can find
					// it there and the flag edit lands on a data set row.
					mainDataSet.Merge(prnRows);
					prnRows = null;

					SendInfoEventToInterface(DomainResourceManager.GetString(9102));

					MainDataSet.PRNRow prnRow = mainDataSet.PRN.FindByPRNID(prnId);

					if(prnRow != null)
					{
						prnRow.DELFLAG = DelFlagDeleted;
					}

					//SELECT * FROM PRNPRNGRP
					//WHERE PRNID = prnId AND DELFLAG = 0
					DataTable prnPrnGrpTable = LoadPrnPrnGrpTableRecords(prnId);

					if(prnPrnGrpTable.Rows.Count != 0)
					{
						mainDataSet.Merge(prnPrnGrpTable);
						prnPrnGrpTable = null;

						//WE SHOULD MARK ALL RECORDS IN PRNPRNGRP TABLE WHICH CORRESOPND TO THE PRINTER BEING DELETED.

						foreach (MainDataSet.PRNPRNGRPRow prnPrnGrpRow in mainDataSet.PRNPRNGRP)
						{
							if (prnPrnGrpRow.PRNID == prnId)
							{
								prnPrnGrpRow.DELFLAG = DelFlagDeleted;
							}
						}
					}
				}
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
			this.prnTable = null;
		}

		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.PRN.Clear();
		}

		private System.Data.DataTable LoadPrnTableRecord(int prnId)
		{
			// For prnId 7 this builds "<id column> = 7 AND <delflag column> = 0", so only a
			// printer not yet deleted comes back.
			string criteria = string.Format("{0} = {1} AND {2} = 0",
				PrnPrnIdColumnName, prnId.ToString(),
				PrnDelflagColumnName);
			return dbManager.GetDir(PrnTableName, criteria,"","",false);
		}


		private DataTable LoadPrnPrnGrpTableRecords(int prnId)
		{
			string criteria = string.Format("{0} = {1} AND {2} = 0",
				PrnPrnGrpPrnIdColumnName, prnId.ToString(),
				PrnPrnGrpDelflagColumnName);
			return dbManager.GetDir(PrnPrnGrpTableName, criteria,"","",false);
		}

	}
}
