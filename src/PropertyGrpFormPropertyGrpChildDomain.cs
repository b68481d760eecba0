/*
 * Backs a property-group list form. It counts and loads deleted or undeleted property groups with
 * SQL built from column-name constants, and keeps the loaded rows in a private DataTable that the
 * form reads through Source. It also soft-deletes a group. The class returns itself as the show
 * and delete sub-domains handed out by IShowDomain and IDeleteDomain, so all of them share
 * propertyGrpTable and the base mainDataSet. LoadData fills the display table, and UpdateSource
 * later copies pending PROPERTYGRP changes from the ModificationManager data set into it. Delete
 * pulls a group and its string, number and binary property rows into mainDataSet and sets DELFLAG
 * to 1 there.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;
	using System.Data;

	/// <summary>
	/// Summary description for PropertyGrpFormPropertyGrpChildDomain
	/// </summary>
	internal class PropertyGrpFormPropertyGrpChildDomain : ChildBaseDamain,
		IPropertyGrpFormPropertyGrpDomain, IPropertyGrpFormDeletePropertyGrpDomain,
		IPropertyGrpFormShowPropertyGrpDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Display table for the form. It starts empty under the property-group table name, and
		/// each LoadData call replaces it with a new table, so a reference taken earlier through
		/// Source still points to the old one.
		/// </summary>
		private System.Data.DataTable propertyGrpTable;
		private Permissions permissions;

		public PropertyGrpFormPropertyGrpChildDomain(DBManager dbManager,
			MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions) : 
			base(mainDataSet)
		{
			this.dbManager = dbManager;

			// Wraps the current user's rights for the PropertyGrp permission object; IPermissions
			// hands it out unchanged.
			this.permissions = new Permissions(userPermissions, 
				QuaneRen.MP2003.Globals.UserPermission.PermissionObject.PropertyGrp);

			this.propertyGrpTable = new System.Data.DataTable(PropertyGrpTableName);
		}

		#region IPropertyGrpFormPropertyGrpDomain

		int IPropertyGrpFormPropertyGrpDomain.GetNumberNotDeletedPackRecords(int propertyGrpId)
		{
			string methodName = string.Format("GetNumberNotDeletedPackRecords({0})",
				propertyGrpId.ToString());

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				// Counts only undeleted pack rows of the group; for id 7 the condition reads
				// "<group column> = 7 AND <delflag column> = 0", and GetScalar's result is
				// converted to int.
				string cmdText = string.Format("SELECT COUNT(*) FROM {0} WHERE {1} = {2} AND {3} = 0",
					PackTableName, PackPropertyGrpIdColumnName, propertyGrpId.ToString(), PackDelflagColumnName);

				return System.Convert.ToInt32(this.dbManager.GetScalar(cmdText));
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
		}

		int IPropertyGrpFormPropertyGrpDomain.GetQuantityOfPropertyGrpRecords(bool loadDeletedRecords, string nameChars)
		{
			string methodName = string.Format("GetQuantityOfPropertyGrpRecords({0},{1})",
				loadDeletedRecords.ToString(), nameChars);

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				// Trimming and doubling single quotes lets the text sit inside the quoted LIKE
				// pattern, so "  O'Br " becomes 'O''Br%' and matches names starting with O'Br.
				// Text that is empty after trimming drops the name filter and counts by delete
				// flag alone.
				nameChars = nameChars.Trim().Replace("'", "''");
				// The flag picks exactly one set: true counts only rows flagged 1, false only rows
				// flagged 0, never both.
				int showDeletedRecords = (loadDeletedRecords == true) ? 1 : 0;
				string whereCondition = "";
				if (nameChars.Length == 0)
				{
					whereCondition = string.Format("{0} = {1}", PropertyGrpDelflagColumnName,
						showDeletedRecords.ToString());
				}
				else
				{
					whereCondition = string.Format("{0} = {1} AND {2} LIKE '{3}%'", 
						PropertyGrpDelflagColumnName, showDeletedRecords.ToString(),
						PropertyGrpPropertyGrpNameColumnName, nameChars);
				}

				string cmdText = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}",
					PropertyGrpTableName, whereCondition);

				return System.Convert.ToInt32(this.dbManager.GetScalar(cmdText));
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
		}


		IPermissions IPropertyGrpFormPropertyGrpDomain.IPermissions
		{
			get
			{
				return permissions;
			}
		}


		IPropertyGrpFormShowPropertyGrpDomain IPropertyGrpFormPropertyGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IPropertyGrpFormDeletePropertyGrpDomain IPropertyGrpFormPropertyGrpDomain.IDeleteDomain
		{
			get
			{
				return this;
			}
		}

		#endregion IPropertyGrpFormPropertyGrpDomain

		#region IPropertyGrpFormShowPropertyGrpDomain

		int IPropertyGrpFormShowPropertyGrpDomain.LoadData(int quantity,
			bool showDeletedRecords, string nameChars)
		{
			string methodName = string.Format("LoadData({0},{1},{2})", 
				quantity.ToString(), showDeletedRecords.ToString(), nameChars);

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				// Started is sent before any work and Finished from the finally block, so
				// listeners get a matching pair even when the query throws.
				base.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				base.SendInfoEventToInterface(base.DomainResourceManager.GetString(
					MessageDomainIdClass._7052));

				nameChars = nameChars.Trim().Replace("'", "''");
				int delflag = (showDeletedRecords == true) ? 1 : 0;
				string whereCondition = "";
				if (nameChars.Length == 0)
				{
					// Besides the delete flag and optional name prefix, this keeps only groups
					// whose type column is 0, a filter that GetQuantityOfPropertyGrpRecords does
					// not apply.
					whereCondition = string.Format("{0} = {1} AND {2} = {3}",
						PropertyGrpDelflagColumnName, delflag.ToString(),
						PropertyGrpPropertyGrpTypeColumnName, 0);
				}
				else
				{
					whereCondition = string.Format("{0} = {1} AND {4} = {5} AND {2} LIKE '{3}%'", 
						PropertyGrpDelflagColumnName, delflag.ToString(),
						PropertyGrpPropertyGrpNameColumnName, nameChars,
						PropertyGrpPropertyGrpTypeColumnName, 0);
				}

				string selectedColumns = string.Format("{0},{1},{2}", 
					PropertyGrpPropertyGrpIdColumnName,
					PropertyGrpPropertyGrpNameColumnName,
					PropertyGrpPropertyGrpTypeColumnName);

				// The row limit is not part of the SQL text; quantity is passed to GetDir
				// alongside the command.
				string cmdText = string.Format("SELECT {1} FROM {2} WHERE {3}", 
					quantity.ToString(), selectedColumns, PropertyGrpTableName, 
					whereCondition);
				this.propertyGrpTable = this.dbManager.GetDir(cmdText, quantity);
				// The returned table is given the same name the constructor used for the initial
				// empty table.
				this.propertyGrpTable.TableName = PropertyGrpTableName;

				return this.propertyGrpTable.Rows.Count;
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
			finally
			{
				base.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Applies edits pending in the ModificationManager's PROPERTYGRP table to the display
		/// table without querying again. It returns true only when a display row was added, changed
		/// or removed. Pending Deleted rows match no case and are skipped.
		/// </summary>
		bool IPropertyGrpFormShowPropertyGrpDomain.UpdateSource()
		{
			QuaneRen.Globals.Log.Write("UpdateSource()", 
				QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				bool updates = false;

				// GetChanges yields null when nothing is pending, hence the null check as well as
				// the zero-count check.
				MainDataSet.PROPERTYGRPDataTable modifiedTable =
					(MainDataSet.PROPERTYGRPDataTable)
					ModificationManager.GetInstance().DataSet.PROPERTYGRP.GetChanges();

				if ((modifiedTable == null) || (modifiedTable.Rows.Count == 0))
				{
					return updates;
				}

				foreach (MainDataSet.PROPERTYGRPRow locRow in modifiedTable.Rows)
				{
					DataRow locDataRow;

					switch (locRow.RowState)
					{
						case DataRowState.Added: 

							locDataRow = this.propertyGrpTable.NewRow();
							locDataRow[PropertyGrpPropertyGrpIdColumnName] = locRow.PROPERTYGRPID;
							locDataRow[PropertyGrpPropertyGrpNameColumnName] = locRow.PROPERTYGRPNAME;
							locDataRow[PropertyGrpPropertyGrpTypeColumnName] = locRow.PROPERTYGRPTYPE;
							this.propertyGrpTable.Rows.Add(locDataRow);
							updates = true;

							break;

						case DataRowState.Modified:

							// Only a row undeleted both before and after the edit keeps its
							// display row, with name and type refreshed. Any flag change, e.g.
							// original 0 and current 1, removes it from the display.
							short originalDelFlag = (short)locRow[PropertyGrpDelflagColumnName,
								DataRowVersion.Original];
							short currentDelFlag = locRow.DELFLAG;
							// Rows.Find searches by the display table's primary key and throws if
							// the table has none; a group not currently displayed gives null and
							// is skipped.
							DataRow findedRow = this.propertyGrpTable.Rows.Find(locRow.PROPERTYGRPID);
							if ((originalDelFlag == 0) && (currentDelFlag == 0))
							{
								if (findedRow != null)
								{
									findedRow[PropertyGrpPropertyGrpNameColumnName] = locRow.PROPERTYGRPNAME;
									findedRow[PropertyGrpPropertyGrpTypeColumnName] = locRow.PROPERTYGRPTYPE;
									updates = true;
								}
							}
							else
							{
								if (findedRow != null)
								{
									findedRow.Delete();
									updates = true;
								}
							}

							break;
					}
				}

				if (updates == true)
				{
					// AcceptChanges makes the Delete calls physically drop rows and leaves the
					// display table with no pending changes.
					this.propertyGrpTable.AcceptChanges();
				}

				return updates;
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
		}

		System.Data.DataTable IPropertyGrpFormShowPropertyGrpDomain.Source
		{
			get
			{
				return this.propertyGrpTable;
			}
		}


		string IPropertyGrpFormShowPropertyGrpDomain.PropertyGrpIdColumnName
		{
			get
			{
				return PropertyGrpPropertyGrpIdColumnName;
			}
		}

		string IPropertyGrpFormShowPropertyGrpDomain.PropertyGrpNameColumnName
		{
			get
			{
				return PropertyGrpPropertyGrpNameColumnName;
			}
		}

		#endregion IPropertyGrpFormShowPropertyGrpDomain

		#region IPropertyGrpFormDeletePropertyGrpDomain

		/// <summary>
		/// Loads the undeleted group and its undeleted string, number and binary property rows into
		/// the shared mainDataSet and sets DELFLAG to 1 there. This method writes nothing to the
		/// database itself. A missing or already deleted group ends the method after the first
		/// query, with mainDataSet untouched.
		/// </summary>
		void IPropertyGrpFormDeletePropertyGrpDomain.Delete(int propertyGrpId)
		{
			string methodName = string.Format("Delete({0})", propertyGrpId.ToString());

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			System.Data.DataTable existentRecordTable = null;
			try
			{
				base.SendInfoEventToInterface(base.DomainResourceManager.GetString(
					MessageDomainIdClass._7050));

				string whereCondition = string.Format("{0} = {1} AND {2} = 0",
					PropertyGrpPropertyGrpIdColumnName, propertyGrpId.ToString(),
					PropertyGrpDelflagColumnName);

				existentRecordTable = this.dbManager.GetDir(PropertyGrpTableName,
					whereCondition, "", "", false);

				if (existentRecordTable.Rows.Count == 0)
				{
					return;
				}

				// Merge copies the fetched rows into mainDataSet, so the temporary table can be
				// emptied and reused for the next query.
				this.mainDataSet.Merge(existentRecordTable);
				existentRecordTable.Clear();

				base.SendInfoEventToInterface(base.DomainResourceManager.GetString(
					MessageDomainIdClass._7053));

				whereCondition = string.Format("{0} = {1} AND {2} = 0", 
					StrPropertyPropertyGrpIdColumnName, propertyGrpId.ToString(),
					StrPropertyDelflagColumnName);

				existentRecordTable = this.dbManager.GetDir(StrPropertyTableName,
					whereCondition, "", "", false);

				if (existentRecordTable.Rows.Count != 0)
				{
					this.mainDataSet.Merge(existentRecordTable);
					existentRecordTable.Clear();
				}

				base.SendInfoEventToInterface(base.DomainResourceManager.GetString(
					MessageDomainIdClass._7054));

				whereCondition = string.Format("{0} = {1} AND {2} = 0", 
					NumPropertyPropertyGrpIdColumnName, propertyGrpId.ToString(),
					NumPropertyDelflagColumnName);

				existentRecordTable = this.dbManager.GetDir(NumPropertyTableName,
					whereCondition, "", "", false);

				if (existentRecordTable.Rows.Count != 0)
				{
					this.mainDataSet.Merge(existentRecordTable);
					existentRecordTable.Clear();
				}

				whereCondition = string.Format("{0} = {1} AND {2} = 0", 
					BinPropertyPropertyGrpIdColumnName, propertyGrpId.ToString(),
					BinPropertyDelflagColumnName);

				existentRecordTable = this.dbManager.GetDir(BinPropertyTableName,
					whereCondition, "", "", false);

				if (existentRecordTable.Rows.Count != 0)
				{
					this.mainDataSet.Merge(existentRecordTable);
					existentRecordTable.Clear();
				}

				base.SendInfoEventToInterface(base.DomainResourceManager.GetString(
					MessageDomainIdClass._7051));

				// Every row held in the shared NUMPROPERTY, STRPROPERTY and BINPROPERTY tables is
				// flagged; ClearUsedMainDataSetTables is what empties these tables.
				foreach (MainDataSet.NUMPROPERTYRow numPropertyRow in 
					this.mainDataSet.NUMPROPERTY)
				{
					numPropertyRow.DELFLAG = 1;
				}

				foreach (MainDataSet.STRPROPERTYRow strPropertyRow in
					this.mainDataSet.STRPROPERTY)
				{
					strPropertyRow.DELFLAG = 1;
				}

				foreach (MainDataSet.BINPROPERTYRow binPropertyRow in
					this.mainDataSet.BINPROPERTY)
				{
					binPropertyRow.DELFLAG = 1;
				}

				// The group row was merged above, so the lookup by id finds it here.
				MainDataSet.PROPERTYGRPRow locPropertyGrpRow =
					this.mainDataSet.PROPERTYGRP.FindByPROPERTYGRPID(propertyGrpId);
				locPropertyGrpRow.DELFLAG = 1;
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
			finally
			{
				// Empties whichever temporary table was fetched last, also when a query threw.
				if (existentRecordTable != null)
				{
					existentRecordTable.Clear();
				}
			}
		}

		#endregion IPropertyGrpFormDeletePropertyGrpDomain

		#region IBaseDamain

		/// <summary>
		/// Empties only the display table; the four shared tables that Delete fills are cleared by
		/// ClearUsedMainDataSetTables.
		/// </summary>
		public override void ClearSource()
		{
			this.propertyGrpTable.Clear();
		}

		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.PROPERTYGRP.Clear();
			this.mainDataSet.STRPROPERTY.Clear();
			this.mainDataSet.NUMPROPERTY.Clear();
			this.mainDataSet.BINPROPERTY.Clear();
		}
		#endregion IBaseDamain
	}
}
