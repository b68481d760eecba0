/*
 * Backs a pack-editing form: it reads lookup names and counts straight from the database through
 * dbManager, and it reads and edits pack and pack-price rows held in the shared in-memory
 * mainDataSet. The IShow, IModify and IAdd properties all return this same instance, so every view
 * of the form works on one object and one set of fields. Add and Modify change only dataset rows.
 * The EXBARC table can be saved with BackUpExBarcTable and put back with RestoreExBarcTable. The
 * isThereBackUp flag records whether a saved copy is waiting, and ClearSource also resets it.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Summary description for UpdatePackFormPackChildDomain.
    /// </summary>
    internal class UpdatePackFormPackChildDomain: ChildBaseDamain,
        IUpdatePackFormPackDomain, IUpdatePackFormShowPackDomain,
        IUpdatePackFormModifyPackDomain, IUpdatePackFormAddPackDomain
    {
        /// <summary>
        /// Used for queries that go directly to the database (GetDir, GetScalar,
        /// GetLatestPrimatyKey). The rows that get edited live in mainDataSet, which the base class
        /// provides.
        /// </summary>
        private DBManager dbManager;
        /// <summary>
        /// Scratch text for trace logging. Each traced method overwrites it, so it only has meaning
        /// during the current call.
        /// </summary>
        private string message;
        /// <summary>
        /// True from BackUpExBarcTable until RestoreExBarcTable or ClearSource runs.
        /// </summary>
        private bool isThereBackUp;

        public UpdatePackFormPackChildDomain(DBManager dbManager, 
            MainDataSet mainDataSet): base(mainDataSet)
        {
            this.dbManager = dbManager;
            this.isThereBackUp = false;
        }

        #region Order of content IUpdatePackFormPackDomain
		/// <summary>
		/// Builds an equality filter, so unitId 5 gives "&lt;unit id column&gt; = 5", and fetches
		/// the matching unit rows from the database. Any exception is logged and then rethrown
		/// unchanged.
		/// </summary>
		string IUpdatePackFormPackDomain.GetUnitName(int unitId)
		{
			message = string.Format("GetUnitName({0})", unitId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);							

			DataTable dt = null;
			try
			{
				string filter = string.Format("{0} = {1}", 
					UnitUnitIdColumnName, unitId.ToString());
				dt = dbManager.GetDir(UnitTableName, filter);

				// A missing unit gives an empty string, not null, so callers cannot tell a missing
				// unit from an empty name.
				if(dt.Rows.Count == 0) return "";

				DataRow unitRow = dt.Rows[0];
				return (string)unitRow[UnitUnitNameColumnName];
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				if(dt != null)
				{
					// The finally block runs after the name has been read for the return, so
					// clearing the fetched rows does not affect the result.
					dt.Clear();
				}
			}
		}

		/// <summary>
		/// Same lookup pattern as GetUnitName, applied to the offer table.
		/// </summary>
		string IUpdatePackFormPackDomain.GetOfferName(int offerId)
		{
			message = string.Format("GetOfferName({0})", offerId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);							

			DataTable dt = null;
			try
			{
				string filter = string.Format("{0} = {1}", 
					OfferOfferIdColumnName, offerId.ToString());
				dt = dbManager.GetDir(OfferTableName, filter);

				if(dt.Rows.Count == 0) return "";

				DataRow unitRow = dt.Rows[0];
				return (string)unitRow[OfferOfferNameColumnName];
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				if(dt != null)
				{
					dt.Clear();
				}
			}
		}

		/// <summary>
		/// Same lookup pattern as GetUnitName, applied to the property-group table.
		/// </summary>
		string IUpdatePackFormPackDomain.GetPropertyGrpName(int paropertyGrpId)
		{
			message = string.Format("GetPropertyGrpName({0})", paropertyGrpId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);							

			DataTable dt = null;
			try
			{
				string filter = string.Format("{0} = {1}", 
					PropertyGrpPropertyGrpIdColumnName, paropertyGrpId.ToString());
				dt = dbManager.GetDir(PropertyGrpTableName, filter);

				if(dt.Rows.Count == 0) return "";

				DataRow propertyGrpRow = dt.Rows[0];
				return (string)propertyGrpRow[PropertyGrpPropertyGrpNameColumnName];
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				if(dt != null)
				{
					dt.Clear();
				}
			}
		}

		/// <summary>
		/// Counts units whose delete flag is 0 by running SELECT COUNT(*) in the database, not by
		/// looking at the in-memory UNIT table.
		/// </summary>
		int IUpdatePackFormPackDomain.GetNumberOfNotDeletedUnitRecords()
		{
			Log.Write("GetNumberOfNotDeletedUnitRecords()", Log.MessageType.Trace, this);							

			string conditionStr = string.Format("{0} = 0", UnitDelflagColumnName);
			string sql = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}",
				UnitTableName, conditionStr);
			// Convert.ToInt32 accepts whatever numeric type the scalar comes back as.
			return Convert.ToInt32(dbManager.GetScalar(sql));
		}

        /// <summary>
        /// Saves a snapshot of the current EXBARC rows into the backup table that lives in the same
        /// dataset.
        /// </summary>
        void IUpdatePackFormPackDomain.BackUpExBarcTable()
        {
            Log.Write("BackUpExBarcTable()", Log.MessageType.Trace, this);							

            //зроюити резервну копію таблиці
            DataTable dataTable = this.mainDataSet.EXBARC.Copy();
            // DataSet.Merge matches tables by TableName. Without this rename, the copy would merge
            // back into EXBARC instead of into the backup table.
            dataTable.TableName = this.mainDataSet.UPDATEPACKFORM_EXBARCBACKUP.TableName;

            //очистити резервну таблицю
            this.mainDataSet.UPDATEPACKFORM_EXBARCBACKUP.Clear();

            //помістити копію в таблицю
            this.mainDataSet.Merge(dataTable);

            // Set only after the merge succeeds, so an exception during the copy leaves the flag
            // false.
            this.isThereBackUp = true;
        }

        /// <summary>
        /// Undoes EXBARC edits by emptying EXBARC and merging the renamed backup copy into it, then
        /// empties the backup. If no backup was taken first, EXBARC ends up empty.
        /// </summary>
        void IUpdatePackFormPackDomain.RestoreExBarcTable()
        {
            Log.Write("RestoreExBarcTable()", Log.MessageType.Trace, this);							

            //очистити основну таблицю
            this.mainDataSet.EXBARC.Clear();

            //зробити копію резервної таблиці
            DataTable dataTable = this.mainDataSet.UPDATEPACKFORM_EXBARCBACKUP.Copy();
            // Renamed so that Merge targets EXBARC and not the backup table.
            dataTable.TableName = this.mainDataSet.EXBARC.TableName;

            //поміст.ти копію в основну таблицю
            this.mainDataSet.Merge(dataTable);

            //очистити резервну таблицю
            this.mainDataSet.UPDATEPACKFORM_EXBARCBACKUP.Clear();

            // Clearing the flag tells the form there is nothing left to restore.
            this.isThereBackUp = false;
        }
        #endregion

		/// <summary>
		/// Looks the pack up by key in the in-memory PACK table. If there is no row, only
		/// RecordWasNotFound is set, and every other field keeps its default value.
		/// </summary>
		PackInfo IUpdatePackFormPackDomain.GetPackInfo(int packId)
		{
			message = string.Format("GetPackInfo({0})", packId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);							

			MainDataSet.PACKRow packRow = this.mainDataSet.PACK.FindByPACKID(packId);
			PackInfo packInfo = new PackInfo();
			if(packRow == null)
			{
				packInfo.RecordWasNotFound = true;
			}
			else
			{
				packInfo.RecordWasNotFound = false;
				packInfo.PackId = packRow.PACKID;
				packInfo.ArtId = packRow.ARTID;
				// Each nullable column is copied as null when it is DBNull, because reading a
				// typed null column directly would throw.
				if(packRow.IsBARCIDNull())
				{
					packInfo.BarcId = null;
				}
				else
				{
					packInfo.BarcId = packRow.BARCID;
				}
				if(packRow.IsTAREIDNull())
				{
					packInfo.TareId = null;
				}
				else
				{
					packInfo.TareId = packRow.TAREID;
				}

				if(packRow.IsOFFERIDNull())
				{
					packInfo.OfferId = null;
				}
				else
				{
					packInfo.OfferId = packRow.OFFERID;
				}

				packInfo.UnitId = packRow.UNITID;
				if(packRow.IsPROPERTYGRPIDNull())
				{
					packInfo.PropertyGrpId = null;
				}
				else
				{
					packInfo.PropertyGrpId = packRow.PROPERTYGRPID;
				}

				if(packRow.IsPACKNAMENull())
				{
					packInfo.PackName = null;
				}
				else
				{
					packInfo.PackName = packRow.PACKNAME;
				}

				packInfo.PackQuantity = packRow.PACKQUANT;
				packInfo.QuanMask	  = packRow.QUANTMASK;
				packInfo.PackDType	  = packRow.PACKDTYPE;
				packInfo.PackShelfLife= packRow.PACKSHELFLIFE;
				// Only the stored value 1 counts as true. Both 0 and, for example, 2 give false.
				packInfo.IsDefault	  = (packRow.ISDEFAULT == 1);
                packInfo.Delflag	  = (packRow.DELFLAG == 1);
			}
			return packInfo;
		}

		/// <summary>
		/// Looks up the price row by the composite key of pack and price level. RecordWasFound
		/// stays false, and the price fields keep their defaults, when no such row exists.
		/// </summary>
		PackPrcInfo IUpdatePackFormPackDomain.GetPackPrcInfo(int packId, int prcLevelId)
		{
			message = string.Format("GetPackPrcInfo({0},{1})", 
				packId.ToString(), prcLevelId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);							

			MainDataSet.PACKPRCRow packPrcRow = 
				this.mainDataSet.PACKPRC.FindByPACKIDPRCLEVELID(packId, prcLevelId);
			PackPrcInfo packPrcInfo = new PackPrcInfo();
			packPrcInfo.RecordWasFound = false;
			if(packPrcRow != null)
			{
				packPrcInfo.RecordWasFound = true;
				packPrcInfo.PackId = packId;
				packPrcInfo.PackMinPrice = packPrcRow.PACKMINPRICE;
				packPrcInfo.PackBonusMinPrice = packPrcRow.PACKBONUSMINPRICE;
				packPrcInfo.PackPrice = packPrcRow.PACKPRICE;
                //Delta 1.09
				if(packPrcRow.IsPACKEXTMINPRICENull()) 
                    packPrcInfo.PackExtMinPrice = null;
				else
                    packPrcInfo.PackExtMinPrice = packPrcRow.PACKEXTMINPRICE;				
                if(packPrcRow.IsTRFSCHEMEIDNull()) 
                    packPrcInfo.TrfSchemeId = null;
				else 
                    packPrcInfo.TrfSchemeId = packPrcRow.TRFSCHEMEID;
				//Delta 1.09
				packPrcInfo.Delflag = (packPrcRow.DELFLAG == 1);
			}			
			return packPrcInfo;
		}

		/// <summary>
		/// Counts non-deleted EXBARC rows for a pack in memory. For example, packId 7 gives the
		/// filter "&lt;pack column&gt; = 7 AND &lt;delflag column&gt; = 0".
		/// </summary>
		int IUpdatePackFormPackDomain.GetNumberOfNotDeletedExbarcs(int packId)
		{
			message = string.Format("GetNumberOfNotDeletedExbarcs({0})", packId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);							

			string filter = string.Format("{0} = {1} AND {2} = 0", 
				ExbarcPackIdColumnName, packId.ToString(), ExbarcDelflagColumnName);
			System.Data.DataRow[] rows = this.mainDataSet.EXBARC.Select(filter);
			// Select returns an empty array when nothing matches, so in that case the 0 comes from
			// Length.
			if(rows != null)
			{
				return rows.Length;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Same lookup pattern as GetUnitName, except that a DBNull tare name also becomes an empty
		/// string.
		/// </summary>
		string IUpdatePackFormPackDomain.GetTareName(int tareId)
		{
			message = string.Format("GetTareName({0})", tareId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);							

			DataTable dt = null;
			try
			{
				string filter = string.Format("{0} = {1}", 
					TareTareIdColumnName, tareId.ToString());
				dt = dbManager.GetDir(TareTableName, filter);

				if(dt.Rows.Count == 0) return "";

				DataRow unitRow = dt.Rows[0];
                return (unitRow.IsNull(TareTareNameColumnName)) ? "" : (string)unitRow[TareTareNameColumnName];
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				if(dt != null)
				{
					dt.Clear();
				}
			}
		}

        #region Properties implementation
        /// <summary>
        /// Lets the form decide whether RestoreExBarcTable has a snapshot to put back.
        /// </summary>
        bool IUpdatePackFormPackDomain.IsThereBackUp
        {
            get
            {
                return this.isThereBackUp;
            }
        }

		/// <summary>
		/// IShow, IModify and IAdd each return this, so state such as the backup flag is shared
		/// across all views.
		/// </summary>
		IUpdatePackFormShowPackDomain IUpdatePackFormPackDomain.IShow
		{
			get
			{
				return this;
			}
		}

		IUpdatePackFormModifyPackDomain IUpdatePackFormPackDomain.IModify
		{
			get
			{
				return this;
			}
		}

		IUpdatePackFormAddPackDomain IUpdatePackFormPackDomain.IAdd
		{
			get
			{
				return this;
			}
		}
        #endregion

		/// <summary>
		/// Returns the non-deleted barcode rows freshly fetched from the database. Unlike the name
		/// lookups, this table is not cleared, and the caller keeps it.
		/// </summary>
		DataTable IUpdatePackFormShowPackDomain.GetBarcTable()
		{
			Log.Write("GetBarcTable()", Log.MessageType.Trace, this);							

			string conditionStr = string.Format("{0} = 0", BarcDelflagColumnName);
			return dbManager.GetDir(BarcTableName, conditionStr);
		}

		/// <summary>
		/// Lets the form bind barcode lists by column name without knowing the schema constants.
		/// </summary>
		string IUpdatePackFormShowPackDomain.BarcIdColumnName
		{
			get 
			{
				return BarcBarcIdColumnName;
			}
		}

		string IUpdatePackFormShowPackDomain.BarcNameColumnName
		{
			get 
			{
				return BarcBarcNameColumnName;
			}
		}

		/// <summary>
		/// Updates the existing PACK row, if one is found, from packInfo. ARTID, ISDEFAULT and
		/// DELFLAG are left as they were. It then updates the pack's price row for prcLevelId, or
		/// creates that row when it is missing.
		/// </summary>
		void IUpdatePackFormModifyPackDomain.Modify(PackInfo packInfo, 
			int prcLevelId, decimal packMinPrice, 
			decimal packBonusMinPrice, decimal packPrice, int? trfSchemeId, decimal? packExtMinPrice)
		{
			message = string.Format("Modify({0},{1})", prcLevelId.ToString(), 
				packMinPrice.ToString(), packPrice.ToString());
			Log.Write(message, Log.MessageType.Trace, this);							

			MainDataSet.PACKRow packRow = this.mainDataSet.PACK.FindByPACKID(packInfo.PackId);
			if(packRow != null)
			{
				// BeginEdit and EndEdit group the field assignments, so the row is validated and
				// change events fire once, at EndEdit.
				packRow.BeginEdit();
				if(packInfo.BarcId == null) 
					packRow.SetBARCIDNull();
				else
					packRow.BARCID = Convert.ToInt32(packInfo.BarcId);
				if(packInfo.TareId == null) 
					packRow.SetTAREIDNull();
				else
                    packRow.TAREID = Convert.ToInt32(packInfo.TareId);
				if(packInfo.OfferId == null) 
					packRow.SetOFFERIDNull();
				else
					packRow.OFFERID = Convert.ToInt32(packInfo.OfferId);
				packRow.UNITID = packInfo.UnitId;
				if(packInfo.PropertyGrpId == null) 
					packRow.SetPROPERTYGRPIDNull();
				else
					packRow.PROPERTYGRPID = Convert.ToInt32(packInfo.PropertyGrpId);
				if(packInfo.PackName == null) 
					packRow.SetPACKNAMENull();
				else
					packRow.PACKNAME = packInfo.PackName;
				packRow.PACKQUANT = packInfo.PackQuantity;
				packRow.QUANTMASK = packInfo.QuanMask;
				packRow.PACKDTYPE = packInfo.PackDType;
				packRow.PACKSHELFLIFE = packInfo.PackShelfLife;
				packRow.EndEdit();
			}

			MainDataSet.PACKPRCRow packPrcRow = this.mainDataSet.PACKPRC.FindByPACKIDPRCLEVELID(
				packInfo.PackId, prcLevelId);
			if(packPrcRow != null)
			{
				packPrcRow.BeginEdit();
				packPrcRow.PACKPRICE = packPrice;
				packPrcRow.PACKMINPRICE = packMinPrice;
				packPrcRow.PACKBONUSMINPRICE = packBonusMinPrice;
                // Null arguments are stored as DBNull through the typed setters, because assigning
                // null to the typed property is not possible.
                if(packExtMinPrice == null)
                    packPrcRow.SetPACKEXTMINPRICENull();
                else 
                    packPrcRow.PACKEXTMINPRICE = (decimal)packExtMinPrice;
                if(trfSchemeId == null)
                    packPrcRow.SetTRFSCHEMEIDNull();
                else
                    packPrcRow.TRFSCHEMEID = (int)trfSchemeId;
				packPrcRow.EndEdit();

			}
			else
			{
				// This is the first price for this pack at this level. The new row starts with
				// delete flag 0 and update counter 0.
				MainDataSet.PACKPRCRow newPackPrcRow = 
                    this.mainDataSet.PACKPRC.NewPACKPRCRow();
				newPackPrcRow.PACKID		= packInfo.PackId;
				newPackPrcRow.PRCLEVELID	= prcLevelId;
				newPackPrcRow.PACKPRICE		= packPrice;
				newPackPrcRow.PACKMINPRICE	= packMinPrice;
				newPackPrcRow.PACKBONUSMINPRICE	= packBonusMinPrice;
                if(packExtMinPrice == null)
                    newPackPrcRow.SetPACKEXTMINPRICENull();
                else
				    newPackPrcRow.PACKEXTMINPRICE = (decimal)packExtMinPrice;
                if(trfSchemeId == null)
                    newPackPrcRow.SetTRFSCHEMEIDNull();
                else
                    newPackPrcRow.TRFSCHEMEID = (int)trfSchemeId;
				//Delta 1.09
                newPackPrcRow.DELFLAG = 0;
                newPackPrcRow.UPDATENUM = 0;
				this.mainDataSet.PACKPRC.AddPACKPRCRow(newPackPrcRow);
			}
		}

		/// <summary>
		/// Asks dbManager for the latest key in the PACK id column of the PACK table.
		/// </summary>
		int IUpdatePackFormAddPackDomain.GetLatestPrimaryKey()
		{
			Log.Write("GetLatestPrimaryKey()", Log.MessageType.Trace, this);							
			
			return dbManager.GetLatestPrimatyKey(PackTableName, PackPackIdColumnName);
		}

		/// <summary>
		/// Creates a new PACK row from packInfo and then one PACKPRC row for prcLevelId. Because
		/// FindByPACKID shows that PACKID is the primary key, a duplicate PackId makes AddPACKRow
		/// throw, and in that case no price row is added.
		/// </summary>
		void IUpdatePackFormAddPackDomain.Add(PackInfo packInfo, int prcLevelId, 
			decimal packMinPrice, decimal packBonusMinPrice, decimal packPrice, int? trfSchemeId, decimal? packExtMinPrice)
		{
			message = string.Format("Add({0},{1})", prcLevelId.ToString(), 
				packMinPrice.ToString(), packPrice.ToString());
			Log.Write(message, Log.MessageType.Trace, this);							

			MainDataSet.PACKRow packRow = this.mainDataSet.PACK.NewPACKRow();
			packRow.PACKID = packInfo.PackId;
			packRow.ARTID =  packInfo.ArtId;
			if(packInfo.BarcId == null) 
				packRow.SetBARCIDNull();
			else
				packRow.BARCID = Convert.ToInt32(packInfo.BarcId);
			if(packInfo.TareId == null) 
				packRow.SetTAREIDNull();
			else
                packRow.TAREID = Convert.ToInt32(packInfo.TareId);
			if(packInfo.OfferId == null) 
				packRow.SetOFFERIDNull();
			else
				packRow.OFFERID = Convert.ToInt32(packInfo.OfferId);
			packRow.UNITID = packInfo.UnitId;
			if(packInfo.PropertyGrpId == null) 
				packRow.SetPROPERTYGRPIDNull();
			else
				packRow.PROPERTYGRPID = Convert.ToInt32(packInfo.PropertyGrpId);
			if(packInfo.PackName == null) 
				packRow.SetPACKNAMENull();
			else
				packRow.PACKNAME = packInfo.PackName;
			packRow.PACKQUANT = packInfo.PackQuantity;
			packRow.QUANTMASK = packInfo.QuanMask;
			packRow.PACKDTYPE = packInfo.PackDType;
			packRow.PACKSHELFLIFE = packInfo.PackShelfLife;
			// Booleans are stored as 1 or 0 in short columns, which matches GetPackInfo, where
			// only 1 means true.
			packRow.ISDEFAULT = (short)(packInfo.IsDefault ? 1 : 0);
            packRow.DELFLAG = (short)(packInfo.Delflag ? 1 : 0);
            packRow.UPDATENUM = 0;
			this.mainDataSet.PACK.AddPACKRow(packRow);

			MainDataSet.PACKPRCRow newPackPrcRow =
                this.mainDataSet.PACKPRC.NewPACKPRCRow();
			newPackPrcRow.PACKID			= packInfo.PackId;
			newPackPrcRow.PRCLEVELID		= prcLevelId;
			newPackPrcRow.PACKPRICE			= packPrice;
			newPackPrcRow.PACKMINPRICE		= packMinPrice;
            newPackPrcRow.PACKBONUSMINPRICE = packBonusMinPrice;
            if (packExtMinPrice == null)
                newPackPrcRow.SetPACKEXTMINPRICENull();
            else
                newPackPrcRow.PACKEXTMINPRICE = (decimal)packExtMinPrice;
            if (trfSchemeId == null)
                newPackPrcRow.SetTRFSCHEMEIDNull();
            else
                newPackPrcRow.TRFSCHEMEID = (int)trfSchemeId;
			//Delta 1.09
            newPackPrcRow.DELFLAG = 0;
            newPackPrcRow.UPDATENUM = 0;
			this.mainDataSet.PACKPRC.AddPACKPRCRow(newPackPrcRow);
		}

		#region Допоміжні неоп.методи.
		/// <summary>
		/// Builds a SELECT statement: blank fields become "*", and a blank condition means no WHERE
		/// clause. For example, ("PACK", "", "") gives "SELECT * FROM PACK". The returned table is
		/// named after tableName.
		/// </summary>
		private DataTable GetTableFromDb(string tableName, string fields, string condition)
		{
			message = string.Format("GetTableFromDb({0},{1},{2})", 
				tableName, fields, condition);
			Log.Write(message, Log.MessageType.Trace, this);	

			if(fields.Trim().Length == 0) fields = "*";
			string sql;
			if(condition.Trim().Length == 0)
			{
				sql = string.Format("SELECT {0} FROM {1}", 
					fields, tableName);
			}
			else
			{
				sql = string.Format("SELECT {0} FROM {1} WHERE {2}",
					fields, tableName, condition);
			}
			DataTable dataTable = dbManager.GetDir(sql);
			dataTable.TableName = tableName;
			return dataTable;
		}
		#endregion

        #region Clear() method implementation
        /// <summary>
        /// Resets only the backup flag. Rows already in the backup table remain until the next
        /// backup or restore clears them.
        /// </summary>
        public override void ClearSource()
        {
            this.isThereBackUp = false;
        }

        /// <summary>
        /// Empties UNIT, PACK and PACKPRC. EXBARC and its backup table are left untouched.
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
            this.mainDataSet.UNIT.Clear();
            this.mainDataSet.PACK.Clear();
            this.mainDataSet.PACKPRC.Clear();
        }

        #endregion

	}
}
