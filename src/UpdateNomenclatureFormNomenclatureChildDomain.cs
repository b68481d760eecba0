/*
 * Serves one nomenclature editing form. It loads an article row, its undeleted packs, and their
 * barcodes, pack prices and units from the database into the shared MainDataSet, then edits those
 * rows in memory. One object stands behind six interfaces, and the facet properties return this,
 * so show, add, modify, restore and delete all see the same artInfo snapshot and the same PACK
 * view. LoadRecordsIntoDataSet has to run before the barcode, price and unit data exist, because
 * their IN lists are built from whatever rows PACK holds at that moment. Deletes are real only for
 * rows still in the Added state and are flags otherwise. BackUpExBarcTable and RestoreExBarcTable
 * let the form undo barcode edits.
 */
using System;
using System.Data;
using QuaneRen.Globals;


namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateNomenclatureFormNomenclatureChildDomain: ChildBaseDamain,
		IUpdateNomenclatureFormNomenclatureDomain,
		IUpdateNomenclatureFormShowNomenclatureDomain,
		IUpdateNomenclatureFormAddNomenclatureDomain,
		IUpdateNomenclatureFormModifyNomenclatureDomain,
		IUpdateNomenclatureFormRestoreNomenclatureDomain,
		IUpdateNomenclatureFormDeleteNomenclatureDomain
	{
		/// <summary>
		/// Snapshot of the article filled by LoadArtRecordIntoDataSet and handed out as is by
		/// ArtSource; RecordWasFound tells callers whether its other fields mean anything.
		/// </summary>
		private ArtInfo artInfo;
		/// <summary>
		/// View over the PACK table, created once; PackSource reapplies its DELFLAG filter on every
		/// read.
		/// </summary>
		private DataView packDataView;
		private DBManager dbManager;
		/// <summary>
		/// Scratch text for debug log lines, overwritten by each method that logs.
		/// </summary>
		private string message;

		public UpdateNomenclatureFormNomenclatureChildDomain(DBManager dbManager, MainDataSet mainDataSet): base(mainDataSet) 
		{
			this.dbManager = dbManager;
			this.packDataView = new DataView(mainDataSet.PACK);
			this.artInfo = new ArtInfo();
			// Starts as not found so ArtSource reports nothing until a load succeeds.
			this.artInfo.RecordWasFound = false;
		}

		#region IUpdateNomenclatureFormNomenclatureDomain Members
		void IUpdateNomenclatureFormNomenclatureDomain.BackUpExBarcTable()
		{
			Log.Write("BackUpExBarcTable()", Log.MessageType.Debug, this);

			// Copy keeps the rows' states and original values. Merge matches tables by name, so
			// renaming the copy puts its rows into the backup table instead of back into EXBARC.
			DataTable backupTable = this.mainDataSet.EXBARC.Copy();
			backupTable.TableName = this.mainDataSet.UPDATENOMENCLATUREFORM_EXBARCBACKUP.TableName;
			// Emptied first so rows from an earlier backup that no longer exist in EXBARC do not
			// survive the merge.
			this.mainDataSet.UPDATENOMENCLATUREFORM_EXBARCBACKUP.Clear();
			this.mainDataSet.Merge(backupTable);
		}

		void IUpdateNomenclatureFormNomenclatureDomain.RestoreExBarcTable()
		{
			Log.Write("RestoreExBarcTable()", Log.MessageType.Debug, this);

			// EXBARC is emptied first so rows added after the backup vanish instead of lingering
			// beside the restored ones.
			this.mainDataSet.EXBARC.Clear();
			DataTable restoredTable = this.mainDataSet.UPDATENOMENCLATUREFORM_EXBARCBACKUP.Copy();
			restoredTable.TableName = this.mainDataSet.EXBARC.TableName;
			this.mainDataSet.Merge(restoredTable);
			// The backup is consumed: a second restore without a new backup leaves EXBARC empty.
			this.mainDataSet.UPDATENOMENCLATUREFORM_EXBARCBACKUP.Clear();
		}

		/// <summary>
		/// Makes packId the only default among the rows in PACK, and an unknown id changes nothing.
		/// Example: pack 5 has ISDEFAULT 1 and pack 7 has 0; SetDefaultPack(7) sets 5 to 0 and 7 to
		/// 1, and a later SetDefaultPack(5) reverses it.
		/// </summary>
		void IUpdateNomenclatureFormNomenclatureDomain.SetDefaultPack(int packId)
		{
			this.message = string.Format("SetDefaultPack({0})", packId.ToString());
			Log.Write(this.message, Log.MessageType.Debug, this);

			MainDataSet.PACKRow packRow = this.mainDataSet.PACK.FindByPACKID(packId);
			// Checked before any other row is touched, so an unknown id cannot leave PACK with no
			// default at all.
			if (packRow == null)
			{
				return;
			}

			string condition = string.Format("{0} = 1", PackIsDefaultColumnName);
			MainDataSet.PACKRow[] defaultPackRows = (MainDataSet.PACKRow[]) this.mainDataSet.PACK.Select(condition);
			foreach (MainDataSet.PACKRow defaultPackRow in defaultPackRows)
			{
				// The target is skipped here and set below, so calling this for the pack that is
				// already the default leaves it the default.
				if (defaultPackRow.PACKID != packId)
				{
					defaultPackRow.BeginEdit();
					defaultPackRow.ISDEFAULT = 0;
					defaultPackRow.EndEdit();
				}
			}
			packRow.BeginEdit();
			packRow.ISDEFAULT = 1;
			packRow.EndEdit();
		}

		/// <summary>
		/// Looks the article up by code in the database, not in the DataSet, and returns a fresh
		/// ArtInfo; the shared artInfo field is not touched.
		/// </summary>
		ArtInfo IUpdateNomenclatureFormNomenclatureDomain.GetArtInfo(int artCode)
		{
			this.message = string.Format("GetArtInfo({0})", artCode.ToString());
			Log.Write(this.message, Log.MessageType.Debug, this);

			string condition = String.Format("{0} = {1}", ArtArtCodeColumnName, artCode.ToString());
			return GetArtInfo(condition);
		}

		ArtInfo IUpdateNomenclatureFormNomenclatureDomain.GetArtInfo(string artName)
		{
			this.message = string.Format("GetArtInfo({0})", artName);
			Log.Write(this.message, Log.MessageType.Debug, this);

			// Doubling single quotes keeps a name such as Baker's Loaf inside the quoted literal
			// of the condition.
			artName = artName.Replace("'", "''");
			string condition = String.Format("{0} = '{1}'", ArtArtNameColumnName, artName);
			return GetArtInfo(condition);
		}

		/// <summary>
		/// Returns an empty string both for an unknown pack and for a pack whose name is null.
		/// </summary>
		string IUpdateNomenclatureFormNomenclatureDomain.GetPackName(int packId)
		{
			string packName = "";
			MainDataSet.PACKRow packRow = this.mainDataSet.PACK.FindByPACKID(packId);
			if (packRow == null)
			{
				return packName;
			}
			if (packRow.IsPACKNAMENull())
			{
				return packName;
			}
			return packRow.PACKNAME;
		}

		/// <summary>
		/// Returns -1 when the price table is empty or has no row for this pack and price level, so
		/// -1 rather than zero marks a missing price.
		/// </summary>
		decimal IUpdateNomenclatureFormNomenclatureDomain.GetPackPrice(int packId, int prcLevelId)
		{
			int notFoundPrice = -1;
			if (this.mainDataSet.PACKPRC.Count == 0)
			{
				return notFoundPrice;
			}
			MainDataSet.PACKPRCRow packPrcRow = this.mainDataSet.PACKPRC.FindByPACKIDPRCLEVELID(packId, prcLevelId);
			if (packPrcRow == null)
			{
				return notFoundPrice;
			}
			return packPrcRow.PACKPRICE;
		}

		/// <summary>
		/// Every facet property returns this same object, so all facets share its fields and the
		/// DataSet tables.
		/// </summary>
		IUpdateNomenclatureFormShowNomenclatureDomain IUpdateNomenclatureFormNomenclatureDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateNomenclatureFormAddNomenclatureDomain IUpdateNomenclatureFormNomenclatureDomain.IAddDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateNomenclatureFormModifyNomenclatureDomain IUpdateNomenclatureFormNomenclatureDomain.IModifyDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateNomenclatureFormRestoreNomenclatureDomain IUpdateNomenclatureFormNomenclatureDomain.IRestoreDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateNomenclatureFormDeleteNomenclatureDomain IUpdateNomenclatureFormNomenclatureDomain.IDeleteDomain
		{
			get
			{
				return this;
			}
		}

		string IUpdateNomenclatureFormNomenclatureDomain.PackPrcPackIdColumnName
		{
			get
			{
				return PackPrcPackIdColumnName;
			}
		}

		string IUpdateNomenclatureFormNomenclatureDomain.PackPrcPrcLevelIdColumnName
		{
			get
			{
				return PackPrcPrcLevelIdColumnName;
			}
		}
		#endregion

		#region IUpdateNomenclatureFormShowNomenclatureDomain Members
		/// <summary>
		/// Loads in a fixed order: the article first, then its packs, then the barcodes, prices and
		/// units keyed by those packs. A missing article, or an article without undeleted packs,
		/// stops the load early. The finally block sends UpdatingWasFinished on every exit path,
		/// including after an exception, which is logged and rethrown.
		/// </summary>
		void IUpdateNomenclatureFormShowNomenclatureDomain.LoadRecordsIntoDataSet(int artId, int delflag)
		{
			this.message = string.Format("LoadRecordsIntoDataSet({0},{1})", artId.ToString(), delflag.ToString());
			Log.Write(this.message, Log.MessageType.Debug, this);

			try
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString("strLoadingNomenclature"));

				if (!LoadArtRecordIntoDataSet(artId, delflag))
				{
					return;
				}
				if (!LoadPackRecordsIntoDataSet(artId))
				{
					return;
				}
				// These three build their IN lists from every row currently in PACK, including
				// rows left from earlier loads unless ClearUsedMainDataSetTables ran in between.
				LoadExBarcRecordsIntoDataSet(this.mainDataSet.PACK);
				LoadPackPrcRecordsIntoDataSet(this.mainDataSet.PACK);
				LoadUnitRecordsIntoDataSet(this.mainDataSet.PACK);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this); 
				throw;
			}
			finally
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Returns the shared snapshot itself, so a later load or ClearSource changes what a caller
		/// already holds.
		/// </summary>
		ArtInfo IUpdateNomenclatureFormShowNomenclatureDomain.ArtSource
		{
			get
			{
				return this.artInfo;
			}
		}

		DataView IUpdateNomenclatureFormShowNomenclatureDomain.PackSource
		{
			get
			{
				// Reset on every read so that rows flagged by DeletePack drop out of the view;
				// rows removed with Delete are already hidden by the DataView's default
				// current-rows state filter.
				this.packDataView.RowFilter = string.Format("{0} = 0", PackDelflagColumnName);
				return this.packDataView;
			}
		}

		string IUpdateNomenclatureFormShowNomenclatureDomain.PackArtIdColumName
		{
			get
			{
				return PackArtIdColumnName;
			}
		}

		string IUpdateNomenclatureFormShowNomenclatureDomain.PackPackIdColumnName
		{
			get
			{
				return PackPackIdColumnName;
			}
		}

		string IUpdateNomenclatureFormShowNomenclatureDomain.PackIsDefasultColumName
		{
			get
			{
				return PackIsDefaultColumnName;
			}
		}

		string IUpdateNomenclatureFormShowNomenclatureDomain.PackPackNameColumName
		{
			get
			{
				return PackPackNameColumnName;
			}
		}

		string IUpdateNomenclatureFormShowNomenclatureDomain.PackUnitIdColumName
		{
			get
			{
				return PackUnitIdColumnName;
			}
		}
		#endregion

		#region IUpdateNomenclatureFormAddNomenclatureDomain Members
		/// <summary>
		/// AddArt does not call this; it uses whatever ArtId the caller puts into the ArtInfo.
		/// </summary>
		int IUpdateNomenclatureFormAddNomenclatureDomain.GetNewArtId()
		{
			return this.dbManager.GetLatestPrimatyKey(ArtTableName, ArtArtIdColumnName);
		}

		/// <summary>
		/// Builds a new ART row from artInfo and adds it to the DataSet only. Nullable OfferId and
		/// ModGrpId and a null ArtSName become database nulls, Delflag becomes 1 or 0, and
		/// UPDATENUM starts at 0. ARTID is the table's key, so a duplicate ArtId makes AddARTRow
		/// throw; the exception is logged and rethrown.
		/// </summary>
		void IUpdateNomenclatureFormAddNomenclatureDomain.AddArt(ArtInfo artInfo)
		{
			Log.Write("AddArt(ArtInfo)", Log.MessageType.Debug, this);

			try
			{
				MainDataSet.ARTRow artRow = this.mainDataSet.ART.NewARTRow();
				artRow.ARTID = artInfo.ArtId;
				artRow.GRPID = artInfo.GrpId;
				if (!artInfo.OfferId.HasValue)
				{
					artRow.SetOFFERIDNull();
				}
				else
				{
					artRow.OFFERID = artInfo.OfferId.Value;
				}
				artRow.TAXGRPID = artInfo.TaxGrpId;
				if (!artInfo.ModGrpId.HasValue)
				{
					artRow.SetMODGRPIDNull();
				}
				else
				{
					artRow.MODGRPID = artInfo.ModGrpId.Value;
				}
				artRow.ARTCODE = artInfo.ArtCode;
				artRow.ARTNAME = artInfo.ArtName;
				if (artInfo.ArtSName == null)
				{
					artRow.SetARTSNAMENull();
				}
				else
				{
					artRow.ARTSNAME = artInfo.ArtSName;
				}
				artRow.DELFLAG = (short) (artInfo.Delflag ? 1 : 0);
				artRow.UPDATENUM = 0;
				this.mainDataSet.ART.AddARTRow(artRow);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this); 
				throw;
			}
		}
		#endregion

		#region IUpdateNomenclatureFormModifyNomenclatureDomain Members
		/// <summary>
		/// Overwrites every field of the existing row except ARTID and UPDATENUM with the values in
		/// artInfo. An ArtId that is not in ART makes this a silent no-op. BeginEdit and EndEdit
		/// apply the changes as one edit, so the row-changed notification fires once at EndEdit
		/// rather than once per column.
		/// </summary>
		void IUpdateNomenclatureFormModifyNomenclatureDomain.ModifyArt(ArtInfo artInfo)
		{
			Log.Write("ModifyArt(ArtInfo)", Log.MessageType.Debug, this);

			try
			{
				MainDataSet.ARTRow artRow = this.mainDataSet.ART.FindByARTID(artInfo.ArtId);
				if (artRow == null)
				{
					return;
				}
				artRow.BeginEdit();
				artRow.GRPID = artInfo.GrpId;
				if (!artInfo.OfferId.HasValue)
				{
					artRow.SetOFFERIDNull();
				}
				else
				{
					artRow.OFFERID = artInfo.OfferId.Value;
				}
				artRow.TAXGRPID = artInfo.TaxGrpId;
				if (!artInfo.ModGrpId.HasValue)
				{
					artRow.SetMODGRPIDNull();
				}
				else
				{
					artRow.MODGRPID = artInfo.ModGrpId.Value;
				}
				artRow.ARTCODE = artInfo.ArtCode;
				artRow.ARTNAME = artInfo.ArtName;
				if (artInfo.ArtSName == null)
				{
					artRow.SetARTSNAMENull();
				}
				else
				{
					artRow.ARTSNAME = artInfo.ArtSName;
				}
				artRow.DELFLAG = (short) (artInfo.Delflag ? 1 : 0);
				artRow.EndEdit();
			}
			catch (Exception ex)
			{
				Log.Write(ex, this); 
				throw;
			}
		}
		#endregion

		#region IUpdateNomenclatureFormRestoreNomenclatureDomain Members
		/// <summary>
		/// Works like ModifyArt, except that DELFLAG is forced to 0 whatever artInfo.Delflag says,
		/// which undeletes the article in the DataSet.
		/// </summary>
		void IUpdateNomenclatureFormRestoreNomenclatureDomain.RestoreArt(ArtInfo artInfo)
		{
			Log.Write("RestoreArt(ArtInfo)", Log.MessageType.Debug, this);

			try
			{
				MainDataSet.ARTRow artRow = this.mainDataSet.ART.FindByARTID(artInfo.ArtId);
				if (artRow == null)
				{
					return;
				}
				artRow.BeginEdit();
				artRow.GRPID = artInfo.GrpId;
				if (!artInfo.OfferId.HasValue)
				{
					artRow.SetOFFERIDNull();
				}
				else
				{
					artRow.OFFERID = artInfo.OfferId.Value;
				}
				artRow.TAXGRPID = artInfo.TaxGrpId;
				artRow.ARTNAME = artInfo.ArtName;
				if (artInfo.ArtSName == null)
				{
					artRow.SetARTSNAMENull();
				}
				else
				{
					artRow.ARTSNAME = artInfo.ArtSName;
				}
				if (!artInfo.ModGrpId.HasValue)
				{
					artRow.SetMODGRPIDNull();
				}
				else
				{
					artRow.MODGRPID = artInfo.ModGrpId.Value;
				}
				artRow.ARTCODE = artInfo.ArtCode;
				artRow.DELFLAG = 0;
				artRow.EndEdit();
			}
			catch (Exception ex)
			{
				Log.Write(ex, this); 
				throw;
			}
		}
		#endregion

		#region IUpdateNomenclatureFormDeleteNomenclatureDomain Members
		/// <summary>
		/// Removes a pack together with its undeleted barcodes and prices. A row still in the Added
		/// state is deleted outright, which takes it out of its table; any other row is flagged
		/// with DELFLAG = 1. An unknown pack id still runs the barcode and price cleanup.
		/// </summary>
		void IUpdateNomenclatureFormDeleteNomenclatureDomain.DeletePack(int packId)
		{
			string logMessage = string.Format("Delete({0})", packId.ToString());
			Log.Write(logMessage, Log.MessageType.Debug, this);

			string condition = "";
			MainDataSet.PACKRow packRow = this.mainDataSet.PACK.FindByPACKID(packId);
			if (packRow != null)
			{
				packRow.BeginEdit();
				if (packRow.RowState == DataRowState.Added)
				{
					packRow.Delete();
				}
				else
				{
					packRow.DELFLAG = 1;
				}
				packRow.EndEdit();
			}

			condition = string.Format("{0} = {1} AND {2} = 0", ExbarcPackIdColumnName, packId.ToString(), ExbarcDelflagColumnName);
			// Select runs again on each pass because the row just handled no longer matches: a
			// deleted Added row is gone, and a flagged row now has DELFLAG 1. The loop ends when
			// no match remains, so three matching barcodes take four passes.
			while (true)
			{
				MainDataSet.EXBARCRow[] exBarcRows = (MainDataSet.EXBARCRow[]) this.mainDataSet.EXBARC.Select(condition);
				if (exBarcRows.Length == 0)
				{
					break;
				}
				MainDataSet.EXBARCRow exBarcRow = exBarcRows[0];
				exBarcRow.BeginEdit();
				if (exBarcRow.RowState == DataRowState.Added)
				{
					exBarcRow.Delete();
				}
				else
				{
					exBarcRow.DELFLAG = 1;
				}
				exBarcRow.EndEdit();
			}

			condition = string.Format("{0} = {1} AND {2} = 0", PackPrcPackIdColumnName, packId.ToString(), ExbarcDelflagColumnName);
			// The same one-row-per-pass loop, applied to the pack's price rows.
			while (true)
			{
				MainDataSet.PACKPRCRow[] packPrcRows = (MainDataSet.PACKPRCRow[]) this.mainDataSet.PACKPRC.Select(condition);
				if (packPrcRows.Length == 0)
				{
					break;
				}
				MainDataSet.PACKPRCRow packPrcRow = packPrcRows[0];
				packPrcRow.BeginEdit();
				if (packPrcRow.RowState == DataRowState.Added)
				{
					packPrcRow.Delete();
				}
				else
				{
					packPrcRow.DELFLAG = 1;
				}
				packPrcRow.EndEdit();
			}
		}
		#endregion

		/// <summary>
		/// Fetches the article with the given id and delete flag, merges it into ART, then reads it
		/// back from ART to fill the shared artInfo. Returns false when the query finds no row, or
		/// when the row cannot be found in ART after the merge; the second case also marks artInfo
		/// as not found.
		/// </summary>
		private bool LoadArtRecordIntoDataSet(int artId, int delflag)
		{
			string condition = string.Format("{0} = {1} AND {2} = {3}", ArtArtIdColumnName, artId.ToString(), ArtDelflagColumnName, delflag.ToString());
			DataTable tblArt = this.dbManager.GetDir(ArtTableName, condition, "", "", false);
			if (tblArt == null || tblArt.Rows.Count == 0)
			{
				return false;
			}
			this.mainDataSet.Merge(tblArt);

			MainDataSet.ARTRow artRow = this.mainDataSet.ART.FindByARTID(artId);
			if (artRow == null)
			{
				this.artInfo.RecordWasFound = false;
				return false;
			}
			this.artInfo.RecordWasFound = true;
			this.artInfo.ArtId = artRow.ARTID;
			this.artInfo.GrpId = artRow.GRPID;
			if (artRow.IsOFFERIDNull())
			{
				this.artInfo.OfferId = null;
			}
			else
			{
				this.artInfo.OfferId = artRow.OFFERID;
			}
			this.artInfo.TaxGrpId = artRow.TAXGRPID;
			this.artInfo.ArtName = artRow.ARTNAME;
			if (artRow.IsARTSNAMENull())
			{
				this.artInfo.ArtSName = null;
			}
			else
			{
				this.artInfo.ArtSName = artRow.ARTSNAME;
			}
			if (artRow.IsMODGRPIDNull())
			{
				this.artInfo.ModGrpId = null;
			}
			else
			{
				this.artInfo.ModGrpId = artRow.MODGRPID;
			}
			this.artInfo.ArtCode = artRow.ARTCODE;
			// Only a stored value of exactly 1 counts as deleted.
			this.artInfo.Delflag = (artRow.DELFLAG == 1);
			return true;
		}

		/// <summary>
		/// Loads only the article's undeleted packs, and a false result makes
		/// LoadRecordsIntoDataSet stop before the IN-list loaders run. After the merge it reports
		/// whether PACK holds any rows at all, not only rows of this article.
		/// </summary>
		private bool LoadPackRecordsIntoDataSet(int artId)
		{
			string condition = string.Format("{0} = {1} AND {2} = 0 ", PackArtIdColumnName, artId.ToString(), PackDelflagColumnName);
			DataTable tblPack = this.dbManager.GetDir(PackTableName, condition, "", "", false);
			if (tblPack == null || tblPack.Rows.Count == 0)
			{
				return false;
			}
			this.mainDataSet.Merge(tblPack);
			return this.mainDataSet.PACK.Rows.Count != 0;
		}

		/// <summary>
		/// Builds an IN list from every pack id in packTable and fetches the undeleted barcodes for
		/// those packs; an empty result leaves EXBARC unchanged. Example: pack ids 3 and 8 give
		/// "IN(3,8,", and removing the last comma yields "IN(3,8)".
		/// </summary>
		private void LoadExBarcRecordsIntoDataSet(MainDataSet.PACKDataTable packTable)
		{
			string inList = "IN(";
			string separator = ",";
			foreach (MainDataSet.PACKRow packRow in packTable.Rows)
			{
				string packId = packRow.PACKID.ToString();
				inList += string.Format("{0}{1}", packId, separator);
			}
			inList = inList.Remove(inList.LastIndexOf(separator), 1);
			inList += ")";

			string condition = string.Format("{0} = 0 AND {1} {2}", ExbarcDelflagColumnName, ExbarcPackIdColumnName, inList);
			DataTable tblExBarc = this.dbManager.GetDir(ExbarcTableName, condition, "", "", false);
			if (tblExBarc == null || tblExBarc.Rows.Count == 0)
			{
				return;
			}
			this.mainDataSet.Merge(tblExBarc);
		}

		/// <summary>
		/// Uses the same IN-list pattern as the barcode loader to fetch the undeleted price rows of
		/// every pack in packTable.
		/// </summary>
		private void LoadPackPrcRecordsIntoDataSet(MainDataSet.PACKDataTable packTable)
		{
			string inList = "IN(";
			string separator = ",";
			foreach (MainDataSet.PACKRow packRow in packTable.Rows)
			{
				string packId = packRow.PACKID.ToString();
				inList += string.Format("{0}{1}", packId, separator);
			}
			inList = inList.Remove(inList.LastIndexOf(separator), 1);
			inList += ")";

			string condition = string.Format("{0} = 0 AND {1} {2}", PackPrcDelflagColumnName, PackPrcPackIdColumnName, inList);
			DataTable tblPackPrc = this.dbManager.GetDir(PackPrcTableName, condition, "", "", false);
			if (tblPackPrc == null || tblPackPrc.Rows.Count == 0)
			{
				return;
			}
			this.mainDataSet.Merge(tblPackPrc);
		}

		/// <summary>
		/// Builds the IN list from each pack's UNITID, so packs that share a unit repeat its id, as
		/// in IN(2,2,5). A repeated value in IN matches the same unit row and does not duplicate
		/// it.
		/// </summary>
		private void LoadUnitRecordsIntoDataSet(MainDataSet.PACKDataTable packTable)
		{
			string inList = "IN(";
			string separator = ",";
			foreach (MainDataSet.PACKRow packRow in packTable.Rows)
			{
				string unitId = packRow.UNITID.ToString();
				inList += string.Format("{0}{1}", unitId, separator);
			}
			inList = inList.Remove(inList.LastIndexOf(separator), 1);
			inList += ")";

			string condition = string.Format("{0} = 0 AND {1} {2}", UnitDelflagColumnName, UnitUnitIdColumnName, inList);
			DataTable tblUnit = this.dbManager.GetDir(UnitTableName, condition, "", "", false);
			if (tblUnit == null || tblUnit.Rows.Count == 0)
			{
				return;
			}
			this.mainDataSet.Merge(tblUnit);
		}

		/// <summary>
		/// Runs the condition against the article table and copies the first returned row into a
		/// new ArtInfo. With no rows, RecordWasFound is false and the other fields keep their
		/// defaults. The direct casts need the columns to arrive as int and short; otherwise an
		/// InvalidCastException is logged and rethrown. The fetched table is cleared in finally
		/// once its values have been copied out.
		/// </summary>
		private ArtInfo GetArtInfo(string condition)
		{
			this.message = string.Format("GetArtInfo({0})", condition.ToString());
			Log.Write(this.message, Log.MessageType.Debug, this);

			DataTable tblArt = null;
			ArtInfo foundArtInfo = new ArtInfo();

			try
			{
				tblArt = this.dbManager.GetDir(ArtTableName, condition, "", "", false);
				if (tblArt == null || tblArt.Rows.Count == 0)
				{
					foundArtInfo.RecordWasFound = false;
				}
				else
				{
					DataRow artRow = tblArt.Rows[0];
					foundArtInfo.RecordWasFound = true;
					foundArtInfo.ArtId = (int) artRow[ArtArtIdColumnName];
					foundArtInfo.GrpId = (int) artRow[ArtGrpIdColumnName];
					if (artRow.IsNull(ArtOfferIdColumnName))
					{
						foundArtInfo.OfferId = null;
					}
					else
					{
						foundArtInfo.OfferId = (int) artRow[ArtOfferIdColumnName];
					}
					foundArtInfo.TaxGrpId = (int) artRow[ArtTaxGrpIdColumnName];
					foundArtInfo.ArtName = artRow[ArtArtNameColumnName].ToString();
					if (artRow.IsNull(ArtArtSNameColumnName))
					{
						foundArtInfo.ArtSName = null;
					}
					else
					{
						foundArtInfo.ArtSName = (string) artRow[ArtArtSNameColumnName];
					}
					if (artRow.IsNull(ArtModGrpIdColumnName))
					{
						foundArtInfo.ModGrpId = null;
					}
					else
					{
						foundArtInfo.ModGrpId = (int) artRow[ArtModGrpIdColumnName];
					}
					foundArtInfo.ArtCode = (int) artRow[ArtArtCodeColumnName];
					foundArtInfo.Delflag = ((short) artRow[ArtDelflagColumnName] == 1);
				}
				return foundArtInfo;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this); 
				throw;
			}
			finally
			{
				if (tblArt != null)
				{
					tblArt.Clear();
				}
			}
		}

		/// <summary>
		/// Only marks the snapshot as not found; the old values stay in artInfo, and RecordWasFound
		/// is what marks them as stale.
		/// </summary>
		public override void ClearSource()
		{
			this.artInfo.RecordWasFound = false;
		}

		/// <summary>
		/// Empties the six DataSet tables this domain fills, including the barcode backup, so the
		/// next load's IN lists see only new packs.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.UPDATENOMENCLATUREFORM_EXBARCBACKUP.Clear();
			this.mainDataSet.EXBARC.Clear();
			this.mainDataSet.ART.Clear();
			this.mainDataSet.PACK.Clear();
			this.mainDataSet.PACKPRC.Clear();
			this.mainDataSet.UNIT.Clear();
		}

	}
	
}
