/*
 * Three child domains serve a form that manages a price group together with its article groups and
 * articles. Each one reads a display table from the database through DBManager and exposes it
 * through an explicit interface Source property. Later, UpdateSource copies pending Added and
 * Modified rows from a typed MainDataSet table into that display copy. The price-group domain can
 * also soft-delete a group by setting DELFLAG to 1 on the group and on its ART_PRN_GRP and
 * PRN_PRN_GRP rows in the shared main data set, and it answers permission questions from a bit
 * mask. LoadData must run before UpdateSource or SetSignOfPrnGrp, because both work on the table
 * that LoadData fills. ClearSource drops that table again.
 */
using System;
using System.Text;
using System.Data;
using System.Resources;
using System.Xml.Serialization;

using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.UserPermission;
using UserPermission = QuaneRen.MP2003.Globals.UserPermission;



namespace QuaneRen.MP2003.SAManager.Domain
{
	// PrnGrpChild
	// --------------------------------------------------------
	/// <summary>
	/// Domänelogik der Kindmaske Warengruppenzuordnung für Aktionspreise.
	/// </summary>
	/// <remarks>
	/// Mit dieser Domänelogik kann eine Aktionspreiswarengruppe mit ihren
	/// Warengruppen verwaltet werden.
	/// </remarks>
	/// <history>
	/// 	03.02.05	Erstellt
	/// </history>
	internal class PrnGrpFormPrnGrpChildDomain : ChildBaseDamain,	// Basisklasse
		IPrnGrpFormPrnGrpDomain, IPrnGrpFormShowPrnGrpDomain,
		IPrnGrpFormUpdatePrnGrpDomain, IPermissions
	{
		// members
		// ------------------------
		private ICurrentSAUserPermissionsDomain userPermissions;
		/// <summary>
		/// All database access in this class goes through GetDir reads. Deletion only changes rows
		/// in mainDataSet and does not write anything back here.
		/// </summary>
		private DBManager dbManager;
		/// <summary>
		/// Display copy of the price groups. It is null until LoadData runs and again after
		/// ClearSource. UpdateSource and Source both work on it.
		/// </summary>
		private System.Data.DataTable showPrnGrpTable;

		// constructor
		// ------------------------
		public PrnGrpFormPrnGrpChildDomain(
			DBManager dbManager, MainDataSet mainDataSet,
			ICurrentSAUserPermissionsDomain userPermissions)
			: base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.userPermissions = userPermissions;
			showPrnGrpTable = null;
		}

		#region IPrnGrpFormPrnGrpDomain
		// namespaces
		// -----------------------
		IPrnGrpFormShowPrnGrpDomain IPrnGrpFormPrnGrpDomain.IShowDomain
		{
			get
			{
				// Each facet property returns this, so one object fills the show, update and
				// permission roles.
				return this;
			}
		}
		// folgender Namespace ist nur für die Interne Verwendung notwendig
		IPermissions IPrnGrpFormPrnGrpDomain.IPermissions
		{
			get
			{
				return this;
			}
		}
		IPrnGrpFormUpdatePrnGrpDomain IPrnGrpFormPrnGrpDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region IPrnGrpFormShowPrnGrpDomain
		void IPrnGrpFormShowPrnGrpDomain.LoadData()
		{
			Log.Write("LoadData()" ,Log.MessageType.Debug, this);
			try
			{
				// The started event goes out first, and the finally block sends the finished event
				// even when the query throws, so the interface always gets a matching pair.
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(9300));

				// Warengruppe
				String fields = String.Format("{0},{1},{2}",
					PrnGrpPrnGrpIdColumnName, PrnGrpPrnGrpNameColumnName,
					PrnGrpDelflagColumnName);
				String selectCommand = String.Format("SELECT {0} FROM {1}",
					fields, PrnGrpTableName);
				// The field is cleared before the query. If GetDir throws, Source then returns
				// null instead of the table from the previous load.
				showPrnGrpTable = null;
				showPrnGrpTable = dbManager.GetDir(selectCommand);
				showPrnGrpTable.TableName = PrnGrpTableName;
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
		bool IPrnGrpFormShowPrnGrpDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Debug, this);
			try
			{
				bool hasChanges = false;
				// Changes are read from the ModificationManager singleton's data set rather than
				// from the mainDataSet field. GetChanges returns null when nothing is pending.
				MainDataSet.PRNGRPDataTable table =
					(MainDataSet.PRNGRPDataTable)ModificationManager.GetInstance().DataSet.PRNGRP.GetChanges();
				// When there are no pending changes the method returns false and leaves
				// showPrnGrpTable untouched.
				if(table == null || table.Rows.Count == 0) return hasChanges;

				foreach(MainDataSet.PRNGRPRow prnGrpRow in table)
				{
					// Only Added and Modified rows are copied. Rows in any other state fall
					// through the switch and leave the display copy unchanged.
					switch(prnGrpRow.RowState)
					{
						case DataRowState.Added:
							System.Data.DataRow newRow = showPrnGrpTable.NewRow();
							newRow[PrnGrpPrnGrpIdColumnName] = prnGrpRow.PRNGRPID;
							newRow[PrnGrpPrnGrpNameColumnName] = prnGrpRow.PRNGRPNAME;
							newRow[PrnGrpDelflagColumnName] = prnGrpRow.DELFLAG;
							showPrnGrpTable.Rows.Add(newRow);
							hasChanges = true;
							break;

						case DataRowState.Modified:
							int prnGrpId = prnGrpRow.PRNGRPID;
							// Find looks the row up by the display table's primary key and throws
							// if that table has none. A Modified group whose id is not in the copy
							// is skipped and does not count as a change.
							System.Data.DataRow row = showPrnGrpTable.Rows.Find(new object[]{prnGrpId});
							if(row != null)
							{
								row.BeginEdit();
								row[PrnGrpPrnGrpNameColumnName] = prnGrpRow.PRNGRPNAME;
								row[PrnGrpDelflagColumnName] = prnGrpRow.DELFLAG;
								row.EndEdit();
								hasChanges = true;
							}
							break;
					}
				}
				// AcceptChanges marks the copied rows Unchanged, so the display copy carries no
				// pending state of its own. For example, one added group plus one modified group
				// that is not in the copy gives a single copied row and returns true.
				if(hasChanges) showPrnGrpTable.AcceptChanges();
				return hasChanges;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		System.Data.DataTable IPrnGrpFormShowPrnGrpDomain.Source
		{
			get
			{
				return showPrnGrpTable;
			}
		}
		string IPrnGrpFormShowPrnGrpDomain.PrnGrpPrnGrpIdColumnName
		{
			get {return PrnGrpPrnGrpIdColumnName;}
		}
		string IPrnGrpFormShowPrnGrpDomain.PrnGrpPrnGrpNameColumnName
		{
			get {return PrnGrpPrnGrpNameColumnName;}
		}
		string IPrnGrpFormShowPrnGrpDomain.PrnGrpDelflagColumnName
		{
			get {return PrnGrpDelflagColumnName;}
		}
		#endregion

		#region IPrnGrpFormUpdatePrnGrpDomain
		/// <summary>
		/// Soft-deletes the group in memory. It pulls the group's server row into mainDataSet, sets
		/// DELFLAG to 1, then does the same for the group's ART_PRN_GRP and PRN_PRN_GRP rows.
		/// Persisting these changes is left to whoever saves mainDataSet.
		/// </summary>
		void IPrnGrpFormUpdatePrnGrpDomain.Delete(int prnGrpId)
		{
			String message = String.Format("Delete({0})", prnGrpId.ToString());
			Log.Write(message, Log.MessageType.Debug, this);
			try
			{
				// vor dem löschen die auf dem Server gespeicherten DEL_PRNGRP zu
				// ändernden Datensätze in die DataSet mischen
				System.Data.DataTable prnGrpTable = LoadPrnGrpRecord(prnGrpId);
				// The merge runs before FindByPRNGRPID so that the lookup finds the group even
				// when the data set had not loaded it before.
				mainDataSet.Merge(prnGrpTable);
				prnGrpTable.Clear();
				SendInfoEventToInterface(DomainResourceManager.GetString(9301));

				// die veränderte Warengruppe kennzeichnen
				MainDataSet.PRNGRPRow prnGrpRow = mainDataSet.PRNGRP.FindByPRNGRPID(prnGrpId);
				// If the server returned no row for this id, nothing is flagged and no link rows
				// are loaded.
				if(prnGrpRow != null)
				{
					prnGrpRow.BeginEdit();
					prnGrpRow.DELFLAG = 1;
					prnGrpRow.EndEdit();

					// und ihre ART_PRN_GRP- und PRN_PRN_GRP-Informationen löschen
					System.Data.DataTable artPrnGrpTable = LoadArtPrnGrpRecords(prnGrpId);
					mainDataSet.Merge(artPrnGrpTable);
					artPrnGrpTable = null;
					// The loop walks the whole ARTPRNGRP table, not only the rows just merged.
					// Link rows for this group that were already in the data set are flagged as
					// well.
					foreach(MainDataSet.ARTPRNGRPRow artPrnGrpRow in mainDataSet.ARTPRNGRP)
					{
						if(artPrnGrpRow.PRNGRPID != prnGrpId) continue;
						artPrnGrpRow.BeginEdit();
						artPrnGrpRow.DELFLAG = 1;
						artPrnGrpRow.EndEdit();
					}
					// Same merge-and-flag pass as above, this time for the PRNPRNGRP links of the
					// group.
					System.Data.DataTable prnPrnGrpTable = LoadPrnPrnGrpRecords(prnGrpId);
					mainDataSet.Merge(prnPrnGrpTable);
					prnPrnGrpTable = null;
					foreach(MainDataSet.PRNPRNGRPRow prnPrnGrpRow in mainDataSet.PRNPRNGRP)
					{
						if(prnPrnGrpRow.PRNGRPID != prnGrpId) continue;
						prnPrnGrpRow.BeginEdit();
						prnPrnGrpRow.DELFLAG = 1;
						prnPrnGrpRow.EndEdit();
					}
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		#endregion

		#region IPermissions
		/// <summary>
		/// Every May property tests a different bit of the same PrnGrp permission mask through
		/// HasPermission.
		/// </summary>
		bool IPermissions.MayCreate
		{
			get {return this.HasPermission(UserPermission.Permission.Create);}
		}
		bool IPermissions.MayModify
		{
			get {return this.HasPermission(UserPermission.Permission.Modify);}
		}
		bool IPermissions.MayDelete
		{
			get {return this.HasPermission(UserPermission.Permission.Delete);}
		}
		bool IPermissions.MayBrowseDeleted
		{
			get {return this.HasPermission(UserPermission.Permission.BrowseDeleted);}
		}
		bool IPermissions.MayRestore
		{
			get {return this.HasPermission(UserPermission.Permission.Restore);}
		}
		#endregion

		// ClearSource
		// ------------------------
		public override void ClearSource()
		{
			// After this, Source returns null until LoadData runs again.
			showPrnGrpTable = null;
		}

		// ClearUsedMainDataSetTables
		// --------------------------
		public override void ClearUsedMainDataSetTables()
		{
			// These are exactly the three tables that Delete merges server rows into.
			mainDataSet.PRNGRP.Clear();
			mainDataSet.ARTPRNGRP.Clear();
			mainDataSet.PRNPRNGRP.Clear();
		}

		// private
		// ------------------------
		private System.Data.DataTable LoadPrnGrpRecord(int prnGrpId)
		{
			string message = String.Format("LoadPrnGrpRecordIntoDataSet({0})", prnGrpId.ToString());
			Log.Write(message, Log.MessageType.Debug, this);

			SendInfoEventToInterface(DomainResourceManager.GetString(9302));
			// The filter compares the id column with the formatted integer, so it matches at most
			// the group's own row when the id is the key.
			string whereClause = String.Format("{0} = {1}",
				PrnGrpPrnGrpIdColumnName, prnGrpId.ToString());

			System.Data.DataTable table = this.dbManager.GetDir(
				PrnGrpTableName, whereClause, "", "", false);
			return table;
		}
		private System.Data.DataTable LoadArtPrnGrpRecords(int prnGrpId)
		{
			string message = String.Format("LoadArtPrnGrpRecordsIntoDataSet({0})", prnGrpId.ToString());
			Log.Write(message, Log.MessageType.Debug, this);

			// Only links with DELFLAG 0 are fetched, so links that are already soft-deleted are
			// not merged in again.
			string whereClause = String.Format("{0} = {1} AND {2} = {3}",
				ArtPrnGrpPrnGrpIdColumnName, prnGrpId.ToString(),
				ArtPrnGrpDelflagColumnName, "0");
			System.Data.DataTable table = this.dbManager.GetDir(
				ArtPrnGrpTableName, whereClause, "", "", false);
			return table;
		}
		private System.Data.DataTable LoadPrnPrnGrpRecords(int prnGrpId)
		{
			string message = String.Format("LoadPrnPrnGrpRecords({0})", prnGrpId.ToString());
			Log.Write(message, Log.MessageType.Debug, this);

			// Same filter pattern as for the article links: the group's PRN_PRN_GRP rows whose
			// DELFLAG is 0.
			string whereClause = String.Format("{0} = {1} AND {2} = {3}",
				PrnPrnGrpPrnGrpIdColumnName, prnGrpId.ToString(),
				PrnPrnGrpDelflagColumnName, "0");
			System.Data.DataTable table = this.dbManager.GetDir(
				PrnPrnGrpTableName, whereClause, "", "", false);
			return table;
		}
		/// <summary>
		/// Fetches the user's mask for the PrnGrp permission object on every call; nothing is
		/// cached.
		/// </summary>
		private bool HasPermission(UserPermission.Permission permission)
		{
			UserPermission.Permission p
				= this.userPermissions.GetPermissions(UserPermission.PermissionObject.PrnGrp);
			// The check succeeds only when all bits of the requested flag are set. For example, a
			// mask holding Create and Modify passes the Create check but fails the Delete check.
			return ((p & permission) == permission);
		}
	}

	// GrpChild
	// --------------------------------------------------------
	/// <summary>
	/// Domänelogik der Kindmaske Warengruppenzuordnung für Aktionspreise.
	/// </summary>
	/// <remarks>
	/// Mit dieser Domänelogik kann eine Aktionspreiswarengruppe mit ihren
	/// Warengruppen verwaltet werden.
	/// </remarks>
	/// <history>
	/// 	03.02.05	Erstellt
	/// </history>
	internal class PrnGrpFormGrpChildDomain : ChildBaseDamain,	// Basisklasse
		IPrnGrpFormGrpDomain, IPrnGrpFormShowGrpDomain
	{
		// members
		// ------------------------
		private System.Data.DataTable showGrpTable;
		/// <summary>
		/// Used only for the GetDir read in LoadData.
		/// </summary>
		private DBManager dbManager;

		// constructor
		// ------------------------
		public PrnGrpFormGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			:base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Source stays null until LoadData has run.
			showGrpTable = null;
		}

		#region IPrnGrpFormGrpDomain
		// namespaces
		// -----------------------
		IPrnGrpFormShowGrpDomain IPrnGrpFormGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region IPrnGrpFormShowGrpDomain
		void IPrnGrpFormShowGrpDomain.LoadData()
		{
			Log.Write("LoadData()" ,Log.MessageType.Debug, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(9400));

				// Warengruppe
				String fields = String.Format("{0},{1},{2},{3}",
					GrpGrpIdColumnName, GrpGrpNameColumnName,
					GrpParentGrpIdColumnName, GrpDelflagColumnName);
				// Only groups with DELFLAG 0 are read. The parent id is loaded as well and exposed
				// through ParentGrpIdColumnName.
				String whereClause = String.Format("{0} = 0", GrpDelflagColumnName);
				String selectCommand = String.Format("SELECT {0} FROM {1} WHERE {2}",
					fields, GrpTableName, whereClause);
				showGrpTable = null;
				// Clearing the field first means a failed query leaves Source as null. The finally
				// block below still sends the finished event.
				showGrpTable = dbManager.GetDir(selectCommand);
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
		bool IPrnGrpFormShowGrpDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Debug, this);
			try
			{
				bool hasChanges = false;
				// Unlike the price-group domain, pending changes here come from the mainDataSet
				// field.
				MainDataSet.GRPDataTable table =
					(MainDataSet.GRPDataTable)mainDataSet.GRP.GetChanges();
				// Only null is checked. An empty change table runs the loop zero times and returns
				// false.
				if(table == null) return hasChanges;

				foreach(MainDataSet.GRPRow grpRow in table.Rows)
				{
					switch(grpRow.RowState)
					{
						case DataRowState.Added:
							System.Data.DataRow newRow = showGrpTable.NewRow();
							newRow[GrpGrpIdColumnName] = grpRow.GRPID;
							newRow[GrpGrpNameColumnName] = grpRow.GRPNAME;
							// A null parent is copied as DBNull. Reading PARENTGRPID on a null
							// typed column would throw StrongTypingException.
							if(grpRow.IsPARENTGRPIDNull() == true)
								newRow[GrpParentGrpIdColumnName] = DBNull.Value;
							else
								newRow[GrpParentGrpIdColumnName] = grpRow.PARENTGRPID;
							newRow[GrpDelflagColumnName] = grpRow.DELFLAG;
							showGrpTable.Rows.Add(newRow);
							hasChanges = true;
							break;

						case DataRowState.Modified:
							int grpId = grpRow.GRPID;
							System.Data.DataRow row = showGrpTable.Rows.Find(new object[]{grpId});
							// A Modified group that is missing from the copy, such as one that had
							// DELFLAG 1 at load time, is appended as a new row. Its current
							// DELFLAG is copied as is.
							if(row == null)
							{
								System.Data.DataRow rrow = showGrpTable.NewRow();
								rrow[GrpGrpIdColumnName] = grpRow.GRPID;
								rrow[GrpGrpNameColumnName] = grpRow.GRPNAME;
								if(grpRow.IsPARENTGRPIDNull() == true)
									rrow[GrpParentGrpIdColumnName] = DBNull.Value;
								else
									rrow[GrpParentGrpIdColumnName] = grpRow.PARENTGRPID;
								rrow[GrpDelflagColumnName] = grpRow.DELFLAG;
								showGrpTable.Rows.Add(rrow);
							}
							else
							{
								row.BeginEdit();
								row[GrpGrpNameColumnName] = grpRow.GRPNAME;
								if(grpRow.IsPARENTGRPIDNull() == true)
									row[GrpParentGrpIdColumnName] = DBNull.Value;
								else
									row[GrpParentGrpIdColumnName] = grpRow.PARENTGRPID;
								row[GrpDelflagColumnName] = grpRow.DELFLAG;
								row.EndEdit();
							}
							// Both the append and the in-place update count as changes, unlike the
							// price-group domain, which skips unknown ids.
							hasChanges = true;
							break;
					}
				}
				// AcceptChanges runs only after at least one row was copied, leaving every display
				// row Unchanged.
				if(hasChanges == true) showGrpTable.AcceptChanges();
				return hasChanges;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		System.Data.DataTable IPrnGrpFormShowGrpDomain.Source
		{
			get
			{
				return showGrpTable;
			}
		}
		string IPrnGrpFormShowGrpDomain.ParentGrpIdColumnName
		{
			get {return GrpParentGrpIdColumnName;}
		}
		string IPrnGrpFormShowGrpDomain.GrpIdColumnName
		{
			get {return GrpGrpIdColumnName;}
		}
		string IPrnGrpFormShowGrpDomain.GrpNameColumnName
		{
			get {return GrpGrpNameColumnName;}
		}
		string IPrnGrpFormShowGrpDomain.GrpDelflagColumnName
		{
			get {return GrpDelflagColumnName;}
		}
		#endregion

		// ClearSource
		// ------------------------
		public override void ClearSource()
		{
			// After this, Source returns null until LoadData runs again.
			showGrpTable = null;
		}

		// ClearUsedMainDataSetTables
		// --------------------------------------------------------
		public override void ClearUsedMainDataSetTables()
		{
		}
	}

	// ArtChild
	// --------------------------------------------------------
	/// <summary>
	/// Domänelogik der Kindmaske Warengruppenzuordnung für Aktionspreise.
	/// </summary>
	/// <remarks>
	/// Die Klasse ermittelt die Artikel einer bestimmten Warengruppe und setzt
	/// bzw. entfernt diese Artkikel aus den in PreRUN-Laufen für Aktionspreise
	/// zu berücksichtigenden Warengruppen (ART_PRN_GRP).
	/// </remarks>
	/// <history>
	/// 	03.02.05	Erstellt
	/// </history>
	internal class PrnGrpFormArtChildDomain : ChildBaseDamain,	// Basisklasse
		IPrnGrpFormArtDomain, IPrnGrpFormShowArtDomain
	{
		// members
		// ------------------------
		private DBManager dbManager;
		/// <summary>
		/// View over the article table of one group. LoadData sets no filter. LoadDataAndSightData
		/// filters it to articles whose mark column is 0.
		/// </summary>
		private System.Data.DataView artSource;

		/// <summary>
		/// Name of the extra 0/1 column that LoadArtTable adds to every article row. It marks
		/// whether the article belongs to the price group.
		/// </summary>
		private string artIsAssociatedWithPrnGrpColumnName;

		// constructor
		// ------------------------
		public PrnGrpFormArtChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			: base(mainDataSet)
		{
			this.dbManager = dbManager;
			artSource = null;
			artIsAssociatedWithPrnGrpColumnName = "artIsAssociatedWithPrnGrp";
		}

		#region IPrnGrpFormArtDomain
		// namespaces
		// -----------------------
		IPrnGrpFormShowArtDomain IPrnGrpFormArtDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region IPrnGrpFormShowArtDomain
		void IPrnGrpFormShowArtDomain.LoadData(int grpId)
		{
			string message = String.Format("LoadData({0})", grpId.ToString());
			Log.Write(message, Log.MessageType.Debug, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(9500));

				artSource = null;
				artSource = new System.Data.DataView();
				// No RowFilter is set, so the view shows every non-deleted article of the group.
				artSource.Table = LoadArtTable(grpId);
			}
			catch(Exception ex)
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
		/// Loads a group's articles and marks those already linked to the given price group, so
		/// that the view hides them. For example, if the group has articles 1, 2 and 3 and the
		/// price group links article 2, the view shows 1 and 3. With a null prnGrpId nothing is
		/// marked.
		/// </summary>
		void IPrnGrpFormShowArtDomain.LoadDataAndSightData(int grpId, int? prnGrpId)
		{
			string message = String.Format("LoadDataAndSightData({0},{1})",
				grpId.ToString(), (prnGrpId == null ? "null" : prnGrpId.ToString()));
			Log.Write(message, Log.MessageType.Debug, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(9500));

				System.Data.DataTable artTable = LoadArtTable(grpId);
				
				// alle Artikel löschen die bereits dem Aktionspreisprg zugewiesen wurden
				if(prnGrpId != null && artTable.Rows.Count != 0)
				{
					// die Artikel der ausgewählten ART_PRN_GRP laden
					System.Data.DataTable artPrnGrpTable = LoadArtPrnGrpTable(prnGrpId.Value);
					foreach(System.Data.DataRow row in artPrnGrpTable.Rows)
					{
						// The link row's article id is cast to int, so that column must hold an
						// Int32.
						int artId = (int)row[ArtPrnGrpArtIdColumnName];
						string filter = String.Format("{0} = {1}",
							ArtArtIdColumnName, artId.ToString());
						// Select returns every article row with this id. The first match is the
						// one that gets marked.
						System.Data.DataRow[] artRows = artTable.Select(filter, "");
						if(artRows.Length != 0)
						{
							System.Data.DataRow artRow = artRows[0];	// weil findBy gefiltert
							artRow.BeginEdit();
							artRow[artIsAssociatedWithPrnGrpColumnName] = 1;
							artRow.EndEdit();
						}
					}
					artPrnGrpTable = null;
				}
				artSource = null;
				artSource = new System.Data.DataView();
				artSource.Table = artTable;
				// The view re-evaluates this filter whenever a row changes. Rows that
				// SetSignOfPrnGrp sets to 1 drop out of the view, and rows set back to 0 reappear.
				artSource.RowFilter = String.Format("{0} = 0",
					artIsAssociatedWithPrnGrpColumnName);
			}
			catch(Exception ex)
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
		/// Sets or clears the mark on the listed articles of the loaded table. Ids that are not in
		/// the table are ignored. artSource must already be set by one of the load methods.
		/// </summary>
		void IPrnGrpFormShowArtDomain.SetSignOfPrnGrp(
			int[] artIds, bool artIsAssociatedWithPrnGrp)
		{
			string message = String.Format("Int32[] artIds,{0})",
				artIsAssociatedWithPrnGrp.ToString());
			Log.Write(message, Log.MessageType.Debug, this);
			try
			{
				System.Data.DataTable artTable = artSource.Table;
				// With an empty table there is nothing to mark, so the ids are not looked at.
				if(artTable == null || artTable.Rows.Count == 0) return;

				foreach(int artId in artIds)
				{
					// Find uses the article table's primary key, which is the article id.
					System.Data.DataRow artRow = artTable.Rows.Find(artId);
					if(artRow != null)
					{
						artRow.BeginEdit();
						artRow[artIsAssociatedWithPrnGrpColumnName] =
							(artIsAssociatedWithPrnGrp == true ? 1 : 0);
						artRow.EndEdit();
					}
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		bool IPrnGrpFormShowArtDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Debug, this);

			// Änderungen von Artikeln in die Datenquelle übernehmen
			// (relevante Artikeltabelle für die Maske wird -> in der Maske
			// bearbeitet und nicht in dieser Teildomäne)
			try
			{
				bool hasChanges = false;
				MainDataSet.ARTDataTable table =
					(MainDataSet.ARTDataTable)ModificationManager.GetInstance().DataSet.ART.GetChanges();
				// Changes are read from the ModificationManager singleton's data set. No pending
				// changes means false and an untouched table.
				if(table == null || table.Rows.Count == 0) return hasChanges;

				System.Data.DataTable artRecords = artSource.Table;
				System.Data.DataRow newRow;
				foreach(MainDataSet.ARTRow artRow in table.Rows)
				{
					switch(artRow.RowState)
					{
						case DataRowState.Added:
							// New articles are appended with id, code and name only.
							newRow = artRecords.NewRow();
							newRow[ArtArtIdColumnName] = artRow.ARTID;
							newRow[ArtArtCodeColumnName] = artRow.ARTCODE;
							newRow[ArtArtNameColumnName] = artRow.ARTNAME;
							artRecords.Rows.Add(newRow);
							hasChanges = true;
							break;

						// ARTCODE, ARTNAME, DELFLAG
						case DataRowState.Modified:
							// wenn der Artikel gelöscht wurde, dann löschen
							int artId = artRow.ARTID;
							// Modified articles missing from the view's table are skipped and do
							// not count as a change.
							System.Data.DataRow row = artRecords.Rows.Find(new object[]{artId});
							if(row != null)
							{
								row.BeginEdit();
								// A still active article gets its new code and name. A flagged one
								// is deleted from the table, and the AcceptChanges call below then
								// removes it completely.
								if(artRow.DELFLAG == 0)
								{
									row[ArtArtCodeColumnName] = artRow.ARTCODE;
									row[ArtArtNameColumnName] = artRow.ARTNAME;
								}
								else
								{
									row.Delete();
								}
								row.EndEdit();
								hasChanges = true;
							}
							break;
					}
				}
				// After AcceptChanges, added rows count as Unchanged and deleted rows are gone
				// from the table.
				if(hasChanges == true) artRecords.AcceptChanges();

				return hasChanges;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		System.Data.DataView IPrnGrpFormShowArtDomain.Source
		{
			get
			{
				return artSource;
			}
		}
		string IPrnGrpFormShowArtDomain.ArtIdColumnName
		{
			get {return ArtArtIdColumnName;}
		}
		string IPrnGrpFormShowArtDomain.ArtCodeColumnName
		{
			get {return ArtArtCodeColumnName;}
		}
		string IPrnGrpFormShowArtDomain.ArtNameColumnName
		{
			get {return ArtArtNameColumnName;}
		}
		#endregion

		// ClearSource
		// ------------------------
		public override void ClearSource()
		{
			artSource = null;
		}

		// ClearUsedMainDataSetTables
		// --------------------------
		public override void ClearUsedMainDataSetTables()
		{
		}

		// private
		// ------------------------
		private System.Data.DataTable LoadArtTable(int grpId)
		{
			// The constant "0 as" column starts every article unmarked.
			string fields = String.Format("{0},{1},{2},0 as {3}",
				ArtArtIdColumnName, ArtArtCodeColumnName,
				ArtArtNameColumnName, artIsAssociatedWithPrnGrpColumnName);
			// Reads only the articles of the given group that are not soft-deleted.
			string whereClause = String.Format("{0} = {1} AND {2} = 0",
				ArtGrpIdColumnName, grpId.ToString(), ArtDelflagColumnName);
			string selectCommand = String.Format("SELECT {0} FROM {1} WHERE {2}",
				fields, ArtTableName, whereClause);
			System.Data.DataTable artTable = dbManager.GetDir(selectCommand);
			// The read-only flag on the query column is cleared so that LoadDataAndSightData and
			// SetSignOfPrnGrp can write the mark.
			artTable.Columns[artIsAssociatedWithPrnGrpColumnName].ReadOnly = false;
			artTable.TableName = ArtTableName;
			return artTable;
		}
		private System.Data.DataTable LoadArtPrnGrpTable(int prnGrpId)
		{
			// Reads the price group's ART_PRN_GRP links with DELFLAG 0. LoadDataAndSightData uses
			// them to mark articles that are already assigned.
			string whereClause = String.Format("{0} = 0 AND {1} = {2}",
				ArtPrnGrpDelflagColumnName,
				ArtPrnGrpPrnGrpIdColumnName, prnGrpId.ToString());
			System.Data.DataTable records = dbManager.GetDir(
				ArtPrnGrpTableName, whereClause, "", "", false);
			return records;
		}
	}
}
