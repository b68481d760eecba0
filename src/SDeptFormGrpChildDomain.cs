using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;


namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// The SDeptForm child domain class.
	/// </summary>
	internal class SDeptFormGrpChildDomain : ChildBaseDamain, ISDeptFormGrpDomain, ISDeptFormShowGrpDomain
	{
		/// <summary>
		/// Holds the grps source table.
		/// </summary>
		private DataTable					showGrpTable;
		
		/// <summary>
		/// Holds the database manager.
		/// </summary>
		private DBManager					dbManager;
		
		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="dbManager">The interface to the database.</param>
		/// <param name="mainDataSet">The reference to the main data set.</param>
		public SDeptFormGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager	= dbManager;

			// Empty until LoadData; Source is never null before the first load.
			showGrpTable		= new DataTable();
		}
		
		#region ISDeptFormGrpDomain Member
		
		/// <summary>
		/// An interface to the showDomain.
		/// </summary>
		ISDeptFormShowGrpDomain ISDeptFormGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		#endregion
		
		#region ISDeptFormShowGrpDomain Member
		
		/// <summary>
		/// Loads all records of TABLE GRP not marked as deleted into a DataTable.
		/// </summary>
		void ISDeptFormShowGrpDomain.LoadData()
		{
			QuaneRen.Globals.Log.Write("LoadData()", QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				
				SendInfoEventToInterface(DomainResourceManager.GetString(450) );
				
				string txtSql = string.Format("{0},{1},{2},{3}",	GrpGrpIdColumnName,
																	GrpGrpNameColumnName,
																	GrpParentGrpIdColumnName,
																	GrpDelflagColumnName);
				
				// The flag column is selected too, so UpdateSource can update it in place.
				string selectCondition = string.Format("{0} = 0", GrpDelflagColumnName);
				
				string txtQuery = string.Format("SELECT {0} FROM {1} WHERE {2}",	txtSql,
																					GrpTableName,
																					selectCondition);
				
				showGrpTable	    = dbManager.GetDir(txtQuery) as DataTable;
			}
			catch(Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
			finally
			{
				// Runs on failure too, so the started event is always matched by a finished one.
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}
		
		/// <summary>
		/// Updates the source DataTable.
		/// </summary>
		/// <returns>True if changes where made.</returns>
		bool ISDeptFormShowGrpDomain.UpdateSource()
		{
			QuaneRen.Globals.Log.Write("UpdateSource()", QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				bool result = false;
				
				MainDataSet.GRPDataTable table = (MainDataSet.GRPDataTable)ModificationManager.GetInstance().DataSet.GRP.GetChanges();
				// GetChanges returns null when nothing is pending.
				if (table == null || table.Rows.Count == 0)
				{
					return result;
				}
				
				DataRow showDataRow;
				foreach (MainDataSet.GRPRow grpRow in table.Rows)
				{
					DataRowState state = grpRow.RowState;
					switch(state)
					{
						// Added rows are appended without a Find check, so one already present
						// would cause a duplicate key.
						case DataRowState.Added:
							showDataRow = showGrpTable.NewRow();
							showDataRow[GrpGrpIdColumnName] = grpRow.GRPID;
							showDataRow[GrpGrpNameColumnName] = grpRow.GRPNAME;
							if (grpRow.IsPARENTGRPIDNull())
							{
								showDataRow[GrpParentGrpIdColumnName] = DBNull.Value;
							}
							else
							{
								showDataRow[GrpParentGrpIdColumnName] = grpRow.PARENTGRPID;
							}
							showDataRow[GrpDelflagColumnName] = grpRow.DELFLAG;
							showGrpTable.Rows.Add(showDataRow);
							result = true;
							break;
						case DataRowState.Modified:
							// Find requires a primary key on the group id in the loaded table.
							DataRow grpDataRow = showGrpTable.Rows.Find(new object[]{grpRow.GRPID});
							if (grpDataRow != null)
							{
								grpDataRow.BeginEdit();
								grpDataRow[GrpGrpNameColumnName] = grpRow.GRPNAME;
								if (grpRow.IsPARENTGRPIDNull())
								{
									grpDataRow[GrpParentGrpIdColumnName] = DBNull.Value;
								}
								else
								{
									grpDataRow[GrpParentGrpIdColumnName] = grpRow.PARENTGRPID;
								}
								// A group flagged deleted stays in the table with its new flag,
								// unlike LoadData, which excludes it. Consumers must filter on
								// this column.
								grpDataRow[GrpDelflagColumnName] = grpRow.DELFLAG;
								grpDataRow.EndEdit();

							}
							else
							{
								// A modified group not yet shown is appended with its current
								// values.
								showDataRow = showGrpTable.NewRow();
								showDataRow[GrpGrpIdColumnName] = grpRow.GRPID;
								showDataRow[GrpGrpNameColumnName] = grpRow.GRPNAME;
								if (grpRow.IsPARENTGRPIDNull())
								{
									showDataRow[GrpParentGrpIdColumnName] = DBNull.Value;
								}
								else
								{
									showDataRow[GrpParentGrpIdColumnName] = grpRow.PARENTGRPID;
								}
								showDataRow[GrpDelflagColumnName] = grpRow.DELFLAG;
								showGrpTable.Rows.Add(showDataRow);
							}
							result = true;
							break;
					}
				}

				if (result)
				{
					showGrpTable.AcceptChanges();
				}
				
				return result;
			}
			catch (Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
		}
		
		/// <summary>
		/// Gets the source grp DataTable.
		/// </summary>
		DataTable ISDeptFormShowGrpDomain.Source
		{
			get
			{
				return showGrpTable;
			}
		}

		/// <summary>
		/// Gets the name of the parentGrpId column in the group table.
		/// </summary>
		string ISDeptFormShowGrpDomain.ParentGrpIdColumnName
		{
			get
			{
				return GrpParentGrpIdColumnName;
			}
		}
		
		/// <summary>
		/// Gets the name of the grpId column in the group table.
		/// </summary>
		string ISDeptFormShowGrpDomain.GrpIdColumnName
		{
			get
			{
				return GrpGrpIdColumnName;
			}
		}
		
		/// <summary>
		/// Gets the name of the grpName column in the group table.
		/// </summary>
		string ISDeptFormShowGrpDomain.GrpNameColumnName
		{
			get
			{
				return GrpGrpNameColumnName;
			}
		}
		
		/// <summary>
		/// Gets the name of the delflag column in the group table.
		/// </summary>
		string ISDeptFormShowGrpDomain.GrpDelflagColumnName
		{
			get
			{
				return GrpDelflagColumnName;
			}
		}

		#endregion
		#region ChildBaseDamain Members

		/// <summary>
		/// Clears the source DataViews and the source DataTables.
		/// </summary>
		public override void ClearSource()
		{
			// Source returns null until LoadData runs again.
			showGrpTable = null;
		}

		/// <summary>
		/// Clears DataSet tables used by the domain and his child domains.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			
		}

		#endregion
	}
}
