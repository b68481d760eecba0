/*
 * Backs the string-property part of the property-group edit form, returning itself as the show,
 * add and modify sub-domains. LoadRecordsIntoDataSet fetches every string-property row of a group,
 * keeps the result as strPropertyTable for Source, and merges it into the shared STRPROPERTY
 * table. Add and Modify then change only mainDataSet. GetStringsInfo reads one row of the strings
 * table into a new StringsInfo, independent of the cached table.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;
	using System.Data;

	/// <summary>
	/// Summary description for UpdatePropertyGrpFormStrPropertyChildDomain
	/// </summary>
	internal class UpdatePropertyGrpFormStrPropertyChildDomain : ChildBaseDamain,
		IUpdatePropertyGrpFormStrPropertyDomain, IUpdatePropertyGrpFormModifyStrPropertyDomain,
		IUpdatePropertyGrpFormAddStrPropertyDomain, IUpdatePropertyGrpFormShowStrPropertyDomain
	{
		private DBManager dbManager;
		private System.Data.DataTable strPropertyTable;

		public UpdatePropertyGrpFormStrPropertyChildDomain(DBManager dbManager,
			MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Clone copies the STRPROPERTY schema without rows, so Source has the right columns
			// before any load.
			this.strPropertyTable = mainDataSet.STRPROPERTY.Clone();
		}

		#region IUpdatePropertyGrpFormStrPropertyDomain

		StringsInfo IUpdatePropertyGrpFormStrPropertyDomain.GetStringsInfo(int stringId)
		{
			string methodName = string.Format("GetStringsInfo({0})", 
				stringId.ToString());

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			System.Data.DataTable dataTable = null;
			try
			{
				// Looks up the strings row by id with no delete-flag filter, so a deleted string
				// is returned too, with Delflag true.
				string whereCondition = string.Format("{0} = {1}",
					StringsStringIdColumnName, stringId.ToString());

				dataTable = this.dbManager.GetDir(StringsTableName, whereCondition,
					"", "", false);

				StringsInfo locStringsInfo = new StringsInfo();
				if ((dataTable == null) || (dataTable.Rows.Count == 0) ||
					(dataTable.Rows[0] == null))
				{
					locStringsInfo.RecordWasFound = false;
				}
				else
				{
					System.Data.DataRow locStringsRow = dataTable.Rows[0];

					locStringsInfo.RecordWasFound = true;
					locStringsInfo.StringId = (int)locStringsRow[StringsStringIdColumnName];
					// A database null in the value column is recorded through SetStringValueNull
					// instead of a cast, since casting DBNull to string would throw.
					if (locStringsRow.IsNull(StringsStringValueColumnName) == true)
					{
						locStringsInfo.SetStringValueNull();
					}
					else
					{
						locStringsInfo.StringValue = (string)
							locStringsRow[StringsStringValueColumnName];
					}

					locStringsInfo.StringName = (string)
						locStringsRow[StringsStringNameColumnName];
					// Only a stored 1 maps to true; any other value gives false.
					locStringsInfo.Delflag = 
						((short)locStringsRow[StringsDelflagColumnName]) == 1 ? true : false;
				}

				return locStringsInfo;
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
			finally
			{
				if (dataTable != null)
				{
					dataTable.Clear();
				}
			}
		}

		IUpdatePropertyGrpFormShowStrPropertyDomain IUpdatePropertyGrpFormStrPropertyDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdatePropertyGrpFormAddStrPropertyDomain IUpdatePropertyGrpFormStrPropertyDomain.IAddDomain
		{
			get
			{
				return this;
			}
		}

		IUpdatePropertyGrpFormModifyStrPropertyDomain IUpdatePropertyGrpFormStrPropertyDomain.IModifyDomain
		{
			get
			{
				return this;
			}
		}

		#endregion IUpdatePropertyGrpFormStrPropertyDomain

		#region IUpdatePropertyGrpFormShowStrPropertyDomain

		void IUpdatePropertyGrpFormShowStrPropertyDomain.LoadRecordsIntoDataSet(int propertyGrpId)
		{
			string methodName = string.Format("LoadRecordsIntoDataSet({0})",
				propertyGrpId.ToString());

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				base.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				base.SendInfoEventToInterface(base.DomainResourceManager.GetString(
					MessageDomainIdClass._7650));

				string whereCondition = string.Format("{0} = {1}", 
					StrPropertyPropertyGrpIdColumnName, propertyGrpId.ToString());

				// The fetched table replaces strPropertyTable. Source therefore shows the rows as
				// read from the database, deleted ones included, while later Add and Modify edits
				// go to mainDataSet.STRPROPERTY, not to this table.
				this.strPropertyTable = this.dbManager.GetDir(StrPropertyTableName,
					whereCondition, "", "", false);

				// Merging happens only when rows came back; an empty result leaves mainDataSet
				// unchanged.
				if ((this.strPropertyTable != null) && (this.strPropertyTable.Rows.Count != 0))
				{
					this.mainDataSet.Merge(strPropertyTable);
				}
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

		System.Data.DataTable IUpdatePropertyGrpFormShowStrPropertyDomain.Source
		{
			get
			{
				return this.strPropertyTable;
			}
		}

		string IUpdatePropertyGrpFormShowStrPropertyDomain.PropertyGrpIdColumnName
		{
			get
			{
				return StrPropertyPropertyGrpIdColumnName;
			}
		}

		string IUpdatePropertyGrpFormShowStrPropertyDomain.StrPropertyKeyColumnName
		{
			get
			{
				return StrPropertyStrPropertyKeyColumnName;
			}
		}

		string IUpdatePropertyGrpFormShowStrPropertyDomain.StringIdColumnName
		{
			get
			{
				return StrPropertyStringIdColumnName;
			}
		}

		string IUpdatePropertyGrpFormShowStrPropertyDomain.DelflagColumnName
		{
			get
			{
				return StrPropertyDelflagColumnName;
			}
		}

		#endregion IUpdatePropertyGrpFormShowStrPropertyDomain

		#region IUpdatePropertyGrpFormModifyStrPropertyDomain

		void IUpdatePropertyGrpFormModifyStrPropertyDomain.Modify(int propertyGrpId, 
			int strPropertyKey, int stringId, bool recordIsActive)
		{
			string methodName = string.Format("Modify({0},{1},{2},{3})",
				propertyGrpId.ToString(), strPropertyKey.ToString(), stringId.ToString(),
				recordIsActive.ToString());

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				base.SendInfoEventToInterface(base.DomainResourceManager.GetString(
					MessageDomainIdClass._7651));

				// Rows are keyed by property key together with group id. A pair not in mainDataSet
				// is skipped without error, unlike the property-group Modify, which throws.
				MainDataSet.STRPROPERTYRow locStrPropertyRow =
					this.mainDataSet.STRPROPERTY.FindBySTRPROPERTYKEYPROPERTYGRPID(
					strPropertyKey, propertyGrpId);

				if (locStrPropertyRow != null)
				{
					locStrPropertyRow.STRINGID = stringId;
					// recordIsActive false gives DELFLAG 1 and true gives 0. For example,
					// Modify(3, 2, 40, false) points key 2 of group 3 at string 40 and flags it
					// deleted.
					locStrPropertyRow.DELFLAG = (short)((recordIsActive == false) ?
						1 : 0);
				}
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
		}

		#endregion IUpdatePropertyGrpFormModifyStrPropertyDomain

		#region IUpdatePropertyGrpFormAddStrPropertyDomain

		void IUpdatePropertyGrpFormAddStrPropertyDomain.Add(int propertyGrpId, 
			int strPropertyKey, int stringId)
		{
			string methodName = string.Format("Add({0},{1},{2})",
				propertyGrpId.ToString(), strPropertyKey.ToString(), stringId.ToString());

			QuaneRen.Globals.Log.Write(methodName, 
				QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				base.SendInfoEventToInterface(base.DomainResourceManager.GetString(
					MessageDomainIdClass._7652));

				// The added row starts undeleted with UPDATENUM 0; a key and group pair already
				// present makes AddSTRPROPERTYRow throw.
				MainDataSet.STRPROPERTYRow locStrPropertyRow =
					this.mainDataSet.STRPROPERTY.NewSTRPROPERTYRow();
				locStrPropertyRow.STRPROPERTYKEY = strPropertyKey;
				locStrPropertyRow.PROPERTYGRPID = propertyGrpId;
				locStrPropertyRow.STRINGID = stringId;
				locStrPropertyRow.DELFLAG = 0;
				locStrPropertyRow.UPDATENUM = 0;
				this.mainDataSet.STRPROPERTY.AddSTRPROPERTYRow(locStrPropertyRow);
			}
			catch (System.Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);

				throw;
			}
		}

		#endregion IUpdatePropertyGrpFormAddStrPropertyDomain

		#region IBaseDamain

		/// <summary>
		/// Empties the display table only; ClearUsedMainDataSetTables empties the shared
		/// STRPROPERTY table.
		/// </summary>
		public override void ClearSource()
		{
			this.strPropertyTable.Clear();
		}

		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.STRPROPERTY.Clear();
		}

		#endregion IBaseDamain
	}
}
