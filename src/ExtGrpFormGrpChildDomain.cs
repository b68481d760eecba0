/*
 * Loads every group whose delete flag is 0 into showGrpTable for display and keeps it in step with
 * pending GRP changes held by the ModificationManager data set. UpdateSource copies added groups
 * in. For modified groups, it updates the matching row, or adds a row when none is there. Nothing
 * is placed in mainDataSet, so ClearUsedMainDataSetTables has nothing to clear.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	class ExtGrpFormGrpChildDomain : ChildBaseDamain, IExtGrpFormGrpDomain, IExtGrpFormShowGrpDomain
	{
		/// <summary>
		/// Display table filled by LoadData; null before that and after ClearSource.
		/// </summary>
		DataTable showGrpTable;
		DBManager dbManager;
		
		public ExtGrpFormGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet)
		: base(mainDataSet)
		{
			this.dbManager = dbManager;
			showGrpTable = null;
		}
		
		IExtGrpFormShowGrpDomain IExtGrpFormGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		
#region IExtGrpFormGrpShowDomain members
		
		void IExtGrpFormShowGrpDomain.LoadData()
		{
			Log.Write("LoadData()", Log.MessageType.FuncStart, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(this.DomainResourceManager.GetString("ArtGrp.FormLoadMessage"));

				string columns = 
					GrpGrpIdColumnName + "," +
					GrpGrpNameColumnName + "," +
					GrpParentGrpIdColumnName + "," +
					GrpDelflagColumnName;
				
				
				// Deleted groups are left out at load time.
				string condition = string.Format("{0} = 0", GrpDelflagColumnName);
				string queryString = string.Format("SELECT {0} FROM {1} WHERE {2}", columns, GrpTableName, condition);				
				showGrpTable = null;		    	
				showGrpTable = dbManager.GetDir(queryString);		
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
		
		
		Boolean IExtGrpFormShowGrpDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.FuncStart, this);			
			try
			{				
				Boolean isChanged = false;
				
				MainDataSet.GRPDataTable grpDataTable = (MainDataSet.GRPDataTable) ModificationManager.GetInstance().DataSet.GRP.GetChanges();
				// GetChanges returns null when GRP has no pending changes; an empty result runs no
				// loop and returns false.
				if (grpDataTable == null)
				{
					return isChanged;
				}
				
				foreach (MainDataSet.GRPRow grpRow in grpDataTable.Rows)
				{
					DataRow runtimeGrpRow;
					switch  (grpRow.RowState)
					{
						case DataRowState.Added:
							runtimeGrpRow = showGrpTable.NewRow();
							runtimeGrpRow[GrpGrpIdColumnName] = grpRow.GRPID;
							runtimeGrpRow[GrpGrpNameColumnName] = grpRow.GRPNAME;
							if (grpRow.IsPARENTGRPIDNull())
							{
								runtimeGrpRow[GrpParentGrpIdColumnName] = DBNull.Value;
							}
							else
							{
								runtimeGrpRow[GrpParentGrpIdColumnName] = grpRow.PARENTGRPID;
							}
							runtimeGrpRow[GrpDelflagColumnName] = grpRow.DELFLAG;
							showGrpTable.Rows.Add(runtimeGrpRow);
							isChanged = true;
							break;						
						case DataRowState.Modified :							
							// A modified group missing from the table, such as one excluded at
							// load by its delete flag, is added as a new row; a found row gets its
							// name, parent and delete flag overwritten. Groups flagged deleted
							// stay in the table with that flag value, in the column
							// GrpDelflagColumnName names. Rows in other states are ignored.
							runtimeGrpRow = showGrpTable.Rows.Find(grpRow.GRPID);
							if (runtimeGrpRow == null)
							{
								runtimeGrpRow = showGrpTable.NewRow();
								runtimeGrpRow[GrpGrpIdColumnName] = grpRow.GRPID;
								runtimeGrpRow[GrpGrpNameColumnName] = grpRow.GRPNAME;
								if (grpRow.IsPARENTGRPIDNull())
								{
									runtimeGrpRow[GrpParentGrpIdColumnName] = DBNull.Value;
								}
								else
								{
									runtimeGrpRow[GrpParentGrpIdColumnName] = grpRow.PARENTGRPID;
								}
								runtimeGrpRow[GrpDelflagColumnName] = grpRow.DELFLAG;
								showGrpTable.Rows.Add(runtimeGrpRow);
							}
							else
							{
								runtimeGrpRow.BeginEdit();
								runtimeGrpRow[GrpGrpNameColumnName] = grpRow.GRPNAME;
								if (grpRow.IsPARENTGRPIDNull())
								{
									runtimeGrpRow[GrpParentGrpIdColumnName] = DBNull.Value;
								}
								else
								{
									runtimeGrpRow[GrpParentGrpIdColumnName] = grpRow.PARENTGRPID;
								}
								runtimeGrpRow[GrpDelflagColumnName] = grpRow.DELFLAG;
								runtimeGrpRow.EndEdit();
							}
							isChanged = true;
							break;
					}
				}
				
				if (isChanged)
				{
					// Commits the mirrored rows so the table holds no pending changes of its own.
					showGrpTable.AcceptChanges();
				}
				
				return isChanged;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		
		DataTable IExtGrpFormShowGrpDomain.Source
		{
			get
			{
				return showGrpTable;
			}
		}
		
		String IExtGrpFormShowGrpDomain.ParentGrpIdColumnName
		{
			get
			{
				return GrpParentGrpIdColumnName;
			}
		}
		
		String IExtGrpFormShowGrpDomain.GrpIdColumnName
		{
			get
			{
				return GrpGrpIdColumnName;
			}
		}
		
		String IExtGrpFormShowGrpDomain.GrpNameColumnName
		{
			get
			{
				return GrpGrpNameColumnName;
			}
		}
		
		String IExtGrpFormShowGrpDomain.GrpDelflagColumnName
		{
			get
			{
				return GrpDelflagColumnName;
			}
		}
		
#endregion IExtGrpFormGrpShowDomain members
		
		public override void ClearSource()
		{
			showGrpTable = null;
		}
		
		public override void ClearUsedMainDataSetTables()
		{
		}
	}
}
