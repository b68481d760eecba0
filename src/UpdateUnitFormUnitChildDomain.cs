/*
 * Supports a form that adds or edits one unit. GetUnitInfo looks a unit up by name straight from
 * the database and returns a new UnitInfo without touching shared state. LoadRecordIntoDataSet
 * merges a unit, found by id, into the main data set and copies it into the unitInfo field that
 * Source returns. Add and Modify change only the main data set's UNIT table, so Modify affects a
 * unit only if it is already there, such as one loaded by LoadRecordIntoDataSet or added by Add.
 * The object returns itself from its show, add and modify properties.
 */
using System;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateUnitFormUnitChildDomain : ChildBaseDamain
													, IUpdateUnitFormShowUnitDomain
													, IUpdateUnitFormAddUnitDomain
													, IUpdateUnitFormModifyUnitDomain
													, IUpdateUnitFormUnitDomain
	{
		#region fields
		private DBManager dbManager;
		private string message;
		/// <summary>
		/// The state shown by the form. RecordWasFound stays false until LoadRecordIntoDataSet
		/// finds a unit, and ClearSource sets it back to false without clearing the other fields.
		/// </summary>
		private UnitInfo unitInfo;
		#endregion fields

		#region constructors
		public UpdateUnitFormUnitChildDomain(DBManager dbManager, MainDataSet mainDataSet):base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.unitInfo = new UnitInfo();
			this.unitInfo.RecordWasFound = false;
		}
		#endregion constructors

		#region IPackFormPackDomain methods
		UnitInfo IUpdateUnitFormUnitDomain.GetUnitInfo(string unitName)
		{
			this.message = string.Format("GetPackDInfo({0})", unitName);
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			DataTable unitTable = null;
			// Single quotes are doubled so the name can sit inside the quoted SQL literal; for
			// example, it's becomes it''s.
			unitName = unitName.Replace("'", "''");
			try
			{
				string whereClause = string.Format("{0} = '{1}'"
					, this.UnitUnitNameColumnName
					, unitName
					);
				unitTable = this.dbManager.GetDir(UnitTableName, whereClause, "", "", false);
				UnitInfo unitInfo = new UnitInfo();
				// If several units share the name, only the first row is used. A null or empty
				// result gives RecordWasFound false, and the other fields stay at their defaults.
				if (unitTable != null && unitTable.Rows.Count !=0)
				{
					DataRow unitDataRow = unitTable.Rows[0];
					unitInfo.RecordWasFound = true;
					unitInfo.UnitId = (int)unitDataRow[this.UnitUnitIdColumnName];
					unitInfo.UnitName = (string)unitDataRow[this.UnitUnitNameColumnName];
					// DELFLAG is read as a short and maps to true only when it equals 1. A null
					// full name becomes a null string.
					unitInfo.Delflag = (short)unitDataRow[this.UnitDelflagColumnName] == 1;
					unitInfo.UnitFullName = unitDataRow.IsNull(this.mainDataSet.UNIT.UNITFULLNAMEColumn.ColumnName)?null:(string)unitDataRow[this.mainDataSet.UNIT.UNITFULLNAMEColumn.ColumnName];
				}
				else
				{
					unitInfo.RecordWasFound = false;
				}
				return unitInfo;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
			finally
			{
				if (unitTable != null)
				{
					// Emptied once its values have been copied into the returned UnitInfo.
					unitTable.Clear();
				}
			}
		}

		#region IUpdateGoodFormUnitDomain properties
		IUpdateUnitFormShowUnitDomain IUpdateUnitFormUnitDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateUnitFormAddUnitDomain IUpdateUnitFormUnitDomain.IAddDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateUnitFormModifyUnitDomain IUpdateUnitFormUnitDomain.IModifyDomain
		{
			get
			{
				return this;
			}
		}
		#endregion IUpdateGoodFormUnitDomain properties

		#endregion IPackFormPackDomain methods

		#region IUpdateGoodFormShowDomain methods
		void IUpdateUnitFormShowUnitDomain.LoadRecordIntoDataSet(int unitId)
		{
			this.message = string.Format("LoadRecordIntoDataSet({0})", unitId.ToString());
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			DataTable unitTable = null;
			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.loadingUnitForm"));
				string whereClause = string.Format("{0} = {1}"
					, UnitUnitIdColumnName
					, unitId.ToString()
					);
				unitTable = this.dbManager.GetDir(
					UnitTableName
					, whereClause
					, "" //order
					, "" //distinct
					, false //withDirty
					);
				// When no row matches, the unitInfo field keeps its earlier values. Source then
				// still reflects the last unit found, unless ClearSource has reset the flag.
				if (unitTable != null && unitTable.Rows.Count != 0)
				{
					this.mainDataSet.Merge(unitTable);
					// Read back from the main data set after the merge rather than from the
					// fetched table, so later Modify calls act on this same row.
					MainDataSet.UNITRow unitRow = 
                        this.mainDataSet.UNIT.FindByUNITID(unitId);
					this.unitInfo.RecordWasFound = true;
					this.unitInfo.UnitId = unitRow.UNITID;
					this.unitInfo.UnitName = unitRow.UNITNAME;
					this.unitInfo.Delflag = unitRow.DELFLAG == 1;
					this.unitInfo.UnitFullName = unitRow.IsUNITFULLNAMENull()?null:unitRow.UNITFULLNAME;
				}                
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
				if (unitTable != null)
				{
					unitTable.Clear();
				}
			}
		}

		UnitInfo IUpdateUnitFormShowUnitDomain.Source
		{
			get
			{
				return this.unitInfo;
			}
		}
		#endregion IUpdateGoodFormShowDomain methods

		#region IUpdateGoodFormAddUnitDomain methods
		void IUpdateUnitFormAddUnitDomain.Add(string unitName, string unitFullName)
		{
			this.message = string.Format("Add({0})", unitName);
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.addingUnitRecord"));
				// The new id comes from GetLatestPrimatyKey for the unit id column, and the row is
				// added only in memory.
				int unitId = this.dbManager.GetLatestPrimatyKey(UnitTableName, UnitUnitIdColumnName);
				MainDataSet.UNITRow unitRow = this.mainDataSet.UNIT.NewUNITRow();
				unitRow.UNITID = unitId;
				unitRow.UNITNAME = unitName;
				// A null or empty full name is stored as a database null rather than an empty
				// string; Modify applies the same rule.
				if (string.IsNullOrEmpty(unitFullName))
				{
					unitRow.SetUNITFULLNAMENull();
				}
				else
				{
					unitRow.UNITFULLNAME = unitFullName;
				}
				// New units start with DELFLAG 0 and UPDATENUM 0.
				unitRow.DELFLAG = 0;
				unitRow.UPDATENUM = 0;
				this.mainDataSet.UNIT.AddUNITRow(unitRow);
			}
			catch(Exception exc)
			{
				// RejectChanges rolls back every pending change in the whole main data set, not
				// just this new row.
				this.mainDataSet.RejectChanges();
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
		}
		#endregion IUpdateGoodFormAddUnitDomain methods

		#region IUpdateGoodFormEditUnitDomain methods
		void IUpdateUnitFormModifyUnitDomain.Modify(int unitId, string unitName, string unitFullName)
		{
			this.message = string.Format("Modify({0},{1})", unitId.ToString(), unitName);
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.modifyingUnitRecord"));
				MainDataSet.UNITRow unitRow 
                    = this.mainDataSet.UNIT.FindByUNITID(unitId);
				// A unit not already in the main data set is skipped without an error.
				if (unitRow != null)
				{
					unitRow.UNITNAME = unitName;
					if (string.IsNullOrEmpty(unitFullName))
					{
						unitRow.SetUNITFULLNAMENull();
					}
					else
					{
						unitRow.UNITFULLNAME = unitFullName;
					}
				}
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
		}
		#endregion IUpdateGoodFormEditUnitDomain methods

		#region override methods
		public override void ClearSource()
		{
			// Resets only the found flag; the other fields keep their last values.
			this.unitInfo.RecordWasFound = false;
		}

		public override void ClearUsedMainDataSetTables()
		{
			// Drops the UNIT rows that LoadRecordIntoDataSet, Add and Modify placed in the main
			// data set, along with any unsaved edits.
			this.mainDataSet.UNIT.Clear();
		}
		#endregion override methods

	} // QuaneRen.MP2003.SAManager.Domain.UpdateUnitFormUnitChildDomain
} //end of namespace QuaneRen.MP2003.SAManager.Domain
