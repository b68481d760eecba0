/*
 * Integration tests that drive the form domains through the DomainsManager from
 * DataBase.LoggedIn() against a live database. Each test makes changes through a domain and calls
 * the matching Save. It then checks the result by reading the tables back with DataBase.Read or
 * through the domains' own lookups. Most tests walk the soft-delete cycle, in which deleting sets
 * DELFLAG to 1 and hides the record and restoring sets it back to 0. Rows the domains do not
 * create themselves are inserted with DBManager.ExecuteNonQuery under fixed negative ids.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	public class UnitTests
	{
		/// <summary>
		/// Walks one unit through add, edit, soft delete and restore. Each step is saved before it
		/// is checked, because the checks read the database or reload lists from it.
		/// </summary>
		[Fact]
		public void AddModifyDeleteRestoreUnit()
		{
			IUnitFormDomain form = DataBase.LoggedIn().UnitFormDomain;
			IUpdateUnitFormUnitDomain update = form.IUpdateUnitFormDomain.IUnitDomain;
			update.IAddDomain.Add("articles kg", "articles kilogram");
			form.IUpdateUnitFormDomain.Save();
			// Add returns no id, so the new unit's id is read back by name among live rows.
			// Rows[0] takes the first match if that name is already in use.
			int unitId = Convert.ToInt32(DataBase.Read("SELECT UNITID FROM UNIT WHERE UNITNAME = 'articles kg' AND DELFLAG = 0").Rows[0][0]);

			update.IShowDomain.LoadRecordIntoDataSet(unitId);
			Assert.Equal("articles kilogram", update.IShowDomain.Source.UnitFullName);
			update.IModifyDomain.Modify(unitId, "articles kg2", "articles kilogram 2");
			form.IUpdateUnitFormDomain.Save();
			DataRow row = DataBase.Read("SELECT * FROM UNIT WHERE UNITID = " + unitId).Rows[0];
			Assert.Equal("articles kg2", row["UNITNAME"]);
			Assert.Equal("articles kilogram 2", row["UNITFULLNAME"]);
			// GetUnitInfo finds the unit under its new name, so the rename reached the lookup as
			// well as the UNIT row.
			UnitInfo info = update.GetUnitInfo("articles kg2");
			Assert.True(info.RecordWasFound);
			Assert.Equal(unitId, info.UnitId);
			Assert.Equal("articles kilogram 2", info.UnitFullName);

			// After Delete and Save the row stays in UNIT with DELFLAG 1 and appears in the
			// deleted list. Restore and Save then bring it back into the live list.
			form.IUnitDomain.IDeleteDomain.Delete(unitId);
			form.Save();
			Assert.Equal((short)1, DataBase.Read("SELECT DELFLAG FROM UNIT WHERE UNITID = " + unitId).Rows[0][0]);
			form.IUnitDomain.IShowDomain.LoadDeletedData(1000);
			Assert.NotNull(form.IUnitDomain.IShowDomain.Source.Rows.Find(unitId));

			form.IUnitDomain.IRestoreDoamin.Restore(unitId);
			form.Save();
			form.IUnitDomain.IShowDomain.LoadNotDeletedData(1000);
			Assert.NotNull(form.IUnitDomain.IShowDomain.Source.Rows.Find(unitId));
		}

		/// <summary>
		/// Checks that saving raises InterfaceNeedToUpdateSource once, and that UpdateSource called
		/// from the handler patches the loaded list without another LoadNotDeletedData call.
		/// </summary>
		[Fact]
		public void ListFollowsSavedChangesAndCountsPacks()
		{
			IUnitFormDomain form = DataBase.LoggedIn().UnitFormDomain;
			IUnitFormShowUnitDomain show = form.IUnitDomain.IShowDomain;
			show.LoadNotDeletedData(1000);
			int updates = 0;
			// The handler counts its calls and runs UpdateSource. It is removed once the delete
			// has been saved, so it is not subscribed past the point this test needs it.
			System.Windows.Forms.MethodInvoker reload = delegate { updates++; show.UpdateSource(); };
			form.IUnitDomain.InterfaceNeedToUpdateSource += reload;
			form.IUpdateUnitFormDomain.IUnitDomain.IAddDomain.Add("articles piece", null);
			form.IUpdateUnitFormDomain.Save();
			Assert.Equal(1, updates);
			DataRow[] rows = show.Source.Select(show.UnitNameColumnName + " = 'articles piece'");
			Assert.Single(rows);
			int unitId = (int)rows[0][show.UnitIdColumnName];

			// other tests' packs may use the same unit id: count what these two add
			int packs = form.IUnitDomain.GetNumberNotDeletedPackRecords(unitId);
			// One live and one deleted pack are inserted, and the count must rise by exactly one,
			// so deleted packs are not counted.
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO PACK (PACKID, UNITID, DELFLAG) VALUES (-9101, " + unitId + ", 0)");
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO PACK (PACKID, UNITID, DELFLAG) VALUES (-9102, " + unitId + ", 1)");
			Assert.Equal(packs + 1, form.IUnitDomain.GetNumberNotDeletedPackRecords(unitId));

			// Deleting and saving raises the event again, and UpdateSource drops the unit from the
			// list, so the select by name comes back empty.
			form.IUnitDomain.IDeleteDomain.Delete(unitId);
			form.Save();
			form.IUnitDomain.InterfaceNeedToUpdateSource -= reload;
			Assert.Empty(show.Source.Select(show.UnitNameColumnName + " = 'articles piece'"));
			// Also requires the logged-in user to hold delete permission on the unit form.
			Assert.True(form.IUnitDomain.IPermissions.MayDelete);
		}
	}

	public class TareTests
	{
		[Fact]
		public void AddModifyDeleteRestoreTare()
		{
			ITareFormDomain form = DataBase.LoggedIn().TareFormDomain;
			IUpdateTareFormTareDomain update = form.IUpdateTareFormDomain.ITareDomain;
			TareInfo tare = new TareInfo();
			tare.TareName = "articles box";
			tare.TareWeight = 150;
			update.IAddDomain.Add(tare);
			form.IUpdateTareFormDomain.Save();
			TareInfo found = update.GetTareInfo("articles box");
			Assert.True(found.RecordWasFound);
			Assert.Equal(150, found.TareWeight);

			update.IShowDomain.LoadRecordIntoDataSet(found.TareId);
			tare = update.IShowDomain.Source;
			tare.TareName = "articles crate";
			tare.TareWeight = 200;
			update.IModifyDomain.Modify(tare);
			form.IUpdateTareFormDomain.Save();
			DataRow row = DataBase.Read("SELECT * FROM TARE WHERE TAREID = " + found.TareId).Rows[0];
			Assert.Equal("articles crate", row["TARENAME"]);
			Assert.Equal(200, row["TAREWEIGHT"]);

			ITareFormTareDomain list = form.ITareDomain;
			// The flag selects deleted (true) or live (false) tares, and "articles cr" matches
			// "articles crate", so the text need not be the full name. LoadData returns how many
			// rows it loaded.
			Assert.Equal(1, list.GetQuantityTareRecords(false, "articles cr"));
			Assert.Equal(1, list.IShowDomain.LoadData(1000, false, "articles cr"));
			list.IDeleteDomain.Delete(found.TareId);
			form.Save();
			// After Delete and Save the live count drops to 0 and the deleted list finds the tare.
			// Restore and Save put it back into the live list.
			Assert.Equal(0, list.GetQuantityTareRecords(false, "articles cr"));
			Assert.Equal(1, list.IShowDomain.LoadData(1000, true, "articles cr"));
			list.IRestoreDoamin.Restore(found.TareId);
			form.Save();
			Assert.Equal(1, list.IShowDomain.LoadData(1000, false, "articles cr"));

			// A new tare has no packs, and one live PACK row pointing at it makes the count 1.
			Assert.Equal(0, list.GetQuantityNotDeletedPackRecords(found.TareId));
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO PACK (PACKID, TAREID, DELFLAG) VALUES (-9201, " + found.TareId + ", 0)");
			Assert.Equal(1, list.GetQuantityNotDeletedPackRecords(found.TareId));
		}
	}

	public class BarcTests
	{
		[Fact]
		public void AddModifyDeleteRestoreBarcodeMask()
		{
			IBarcFormDomain form = DataBase.LoggedIn().BarcFormDomain;
			IUpdateBarcFormBarcDomain update = form.IUpdateBarcFormDomain.IBarc;
			update.IAddDomain.Add("articles ean", "22XXXXXWWWWWC", 2);
			form.IUpdateBarcFormDomain.Save();
			BarcInfo info = update.GetBarcMaskInfo("22XXXXXWWWWWC");
			Assert.True(info.RecordWasFound);
			Assert.Equal("articles ean", info.BarcName);
			Assert.Equal(2, info.PrefixLen);

			update.IShowDomain.LoadRecordIntoDataSet(info.BarcId);
			Assert.Equal("22XXXXXWWWWWC", update.IShowDomain.Source.BarcMasc);
			// Modify changes name, mask and prefix length in one call, and the BARC row read back
			// shows all three.
			update.IModifyDomain.Modify(info.BarcId, "articles ean2", "23XXXXXWWWWWC", 3);
			form.IUpdateBarcFormDomain.Save();
			DataRow row = DataBase.Read("SELECT * FROM BARC WHERE BARCID = " + info.BarcId).Rows[0];
			Assert.Equal("articles ean2", row["BARCNAME"]);
			Assert.Equal("23XXXXXWWWWWC", row["BARCMASK"]);
			Assert.Equal(3, row["PREFIXLEN"]);
			Assert.False(update.GetBarcInfo("articles ean").RecordWasFound);

			IBarcFormBarcDomain list = form.IBarc;
			list.IShow.LoadNotDeletedData();
			Assert.NotNull(list.IShow.Source.Rows.Find(info.BarcId));
			int updates = 0;
			// UpdateSource run by the handler removes the deleted mask, so Find returns null until
			// LoadDeletedData reloads the list with deleted masks.
			System.Windows.Forms.MethodInvoker reload = delegate { updates++; list.IShow.UpdateSource(); };
			list.InterfaceNeedToUpdateSource += reload;
			list.IDelete.Delete(info.BarcId);
			form.Save();
			list.InterfaceNeedToUpdateSource -= reload;
			Assert.Equal(1, updates);
			Assert.Null(list.IShow.Source.Rows.Find(info.BarcId));
			list.IShow.LoadDeletedData();
			Assert.NotNull(list.IShow.Source.Rows.Find(info.BarcId));
			list.IRestore.Restore(info.BarcId);
			form.Save();
			// Restore and Save set DELFLAG back to 0 in BARC.
			Assert.Equal((short)0, DataBase.Read("SELECT DELFLAG FROM BARC WHERE BARCID = " + info.BarcId).Rows[0][0]);

			// The count of live packs using the mask starts at 0 and becomes 1 after one live PACK
			// row is inserted.
			Assert.Equal(0, list.GetNumberNotDeletedPackRecords(info.BarcId));
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO PACK (PACKID, BARCID, DELFLAG) VALUES (-9301, " + info.BarcId + ", 0)");
			Assert.Equal(1, list.GetNumberNotDeletedPackRecords(info.BarcId));
		}
	}

	public class ParentFormTests
	{
		[Fact]
		public void FirmsAndTheirSalesAreas()
		{
			DomainsManager manager = DataBase.LoggedIn();
			DBManager db = DBManager.GetInstance();
			db.ExecuteNonQuery("INSERT INTO FIRM (FIRMID, FIRMNAME, DELFLAG) VALUES (-9401, 'articles firm', 0), (-9402, 'articles old firm', 1)");
			db.ExecuteNonQuery("INSERT INTO SAREA (SAREAID, FIRMID, SAREANAME, DELFLAG) VALUES (-9401, -9401, 'articles shop', 0), (-9402, -9401, 'articles closed shop', 1), (-9403, -9402, 'articles other shop', 0)");
			IParentFormShowFirmDomain firms = manager.ParentFormDomain.IFirmDomain.IShowDomain;
			IParentFormShowSareaDomain sareas = manager.ParentFormDomain.ISareaDomain.IShowDomain;
			firms.LoadData();
			Assert.Equal("articles firm", firms.Source.Rows.Find(-9401)[firms.FirmNameColumnName]);
			Assert.Null(firms.Source.Rows.Find(-9402));
			sareas.LoadData(-9401);
			Assert.Single(sareas.Source.Rows);
			Assert.Equal("articles shop", sareas.Source.Rows[0][sareas.SareaNameColumnName]);
			Assert.Equal(-9401, sareas.Source.Rows[0][sareas.SareaIdColumnName]);

			int updates = 0;
			// The handler sits on the parent form's firm list, but the delete goes through the
			// firm form. Saving there must still raise the parent list's event once, and its
			// UpdateSource removes firm -9401.
			System.Windows.Forms.MethodInvoker reload = delegate { updates++; firms.UpdateSource(); };
			manager.ParentFormDomain.IFirmDomain.InterfaceNeedToUpdateSource += reload;
			manager.FirmFormDomain.IFirmDomain.IDelete.Delete(-9401);
			manager.FirmFormDomain.Save();
			manager.ParentFormDomain.IFirmDomain.InterfaceNeedToUpdateSource -= reload;
			Assert.Equal(1, updates);
			Assert.Null(firms.Source.Rows.Find(-9401));
		}
	}

	public class NomenclatureTests
	{
		/// <summary>
		/// Adds and saves a group, then finds its id by name because Add returns nothing, so each
		/// name passed here must identify one group.
		/// </summary>
		static int AddGroup(INomenclatureFormDomain form, string name, int? parentId)
		{
			GroupInfo group = new GroupInfo();
			group.GroupName = name;
			group.ParentGroupId = parentId;
			form.IUpdateGroupFormDomain.IGroupDomain.IAddDomain.Add(group);
			form.IUpdateGroupFormDomain.Save();
			return form.IUpdateGroupFormDomain.IGroupDomain.GetGroupInfo(name).GroupId;
		}

		/// <summary>
		/// GetNewArtId reserves the id before the ArtInfo is built, so the helper returns it
		/// without a lookup. Every article made here gets tax group -9001.
		/// </summary>
		static int AddArt(INomenclatureFormDomain form, int code, string name, int grpId)
		{
			IUpdateNomenclatureFormNomenclatureDomain nomenclature = form.IUpdateNomenclatureFormDomain.INomenclatureDomain;
			ArtInfo art = new ArtInfo(nomenclature.IAddDomain.GetNewArtId(), code, name);
			art.GrpId = grpId;
			art.TaxGrpId = -9001;
			nomenclature.IAddDomain.AddArt(art);
			form.IUpdateNomenclatureFormDomain.Save();
			return art.ArtId;
		}

		[Fact]
		public void GroupTreeAndArticles()
		{
			INomenclatureFormDomain form = DataBase.LoggedIn().NomenclatureFormDomain;
			int drinks = AddGroup(form, "articles drinks", null);
			int juices = AddGroup(form, "articles juices", drinks);
			INomenclatureFormShowGroupDomain groups = form.IGroupDomain.IShowDomain;
			groups.LoadData();
			// The group list carries each group's parent id, so juices must point at drinks.
			Assert.Equal(drinks, groups.Source.Rows.Find(juices)[groups.ParentGrpIdColumnName]);

			IUpdateGroupFormGroupDomain updateGroup = form.IUpdateGroupFormDomain.IGroupDomain;
			updateGroup.IShowDomain.LoadRecordIntoDataSet(juices);
			GroupInfo group = updateGroup.IShowDomain.Source;
			group.GroupName = "articles fresh juices";
			updateGroup.IModifyDomain.Modify(group);
			form.IUpdateGroupFormDomain.Save();
			Assert.Equal(juices, updateGroup.GetGroupInfo("articles fresh juices").GroupId);

			int orange = AddArt(form, 910001, "articles orange juice", juices);
			INomenclatureFormArtDomain arts = form.IArtDomain;
			arts.IShowDomain.LoadData(juices, false);
			Assert.Equal("articles orange juice", arts.IShowDomain.Source.Rows.Find(orange)[arts.IShowDomain.ArtNameColumnName]);
			// One live article sits in juices, and drinks has one live subgroup, juices.
			Assert.Equal(1, arts.GetNumberNotDeletedArtRecords(juices));
			Assert.Equal(1, arts.GetNumberNotDeletedGrpRecords(drinks));

			IUpdateNomenclatureFormNomenclatureDomain nomenclature = form.IUpdateNomenclatureFormDomain.INomenclatureDomain;
			// The second argument is 0 here while the article is live and 1 further down after it
			// is deleted.
			nomenclature.IShowDomain.LoadRecordsIntoDataSet(orange, 0);
			ArtInfo art = nomenclature.IShowDomain.ArtSource;
			Assert.Equal(910001, art.ArtCode);
			art.ArtName = "articles orange juice 1l";
			art.ArtSName = "articles oj";
			nomenclature.IModifyDomain.ModifyArt(art);
			form.IUpdateNomenclatureFormDomain.Save();
			// GetArtInfo is called by code (int) and by name (string), and both must reflect the
			// saved edit.
			Assert.Equal("articles oj", nomenclature.GetArtInfo(910001).ArtSName);
			Assert.Equal(orange, nomenclature.GetArtInfo("articles orange juice 1l").ArtId);

			// SetGroup moves the article to drinks, and it is saved through form.Save rather than
			// the update form's Save.
			arts.IModifyDomain.SetGroup(orange, drinks);
			form.Save();
			Assert.Equal(drinks, form.IGroupDomain.GetGrpIdByArtId(orange));

			arts.IDeleteDomain.Delete(orange);
			form.Save();
			// After Delete the article shows up in the deleted list of drinks, the group it was
			// moved to.
			arts.IShowDomain.LoadData(drinks, true);
			Assert.NotNull(arts.IShowDomain.Source.Rows.Find(orange));
			nomenclature.IShowDomain.LoadRecordsIntoDataSet(orange, 1);
			art = nomenclature.IShowDomain.ArtSource;
			// Restoring with ArtSName set to null must store DBNull, and DELFLAG must return to 0.
			art.ArtSName = null;
			nomenclature.IRestoreDomain.RestoreArt(art);
			form.IUpdateNomenclatureFormDomain.Save();
			DataRow row = DataBase.Read("SELECT * FROM ART WHERE ARTID = " + orange).Rows[0];
			Assert.Equal((short)0, row["DELFLAG"]);
			Assert.Equal(DBNull.Value, row["ARTSNAME"]);
		}

		[Fact]
		public void PriceLevelsPacksAndPickLists()
		{
			INomenclatureFormDomain form = DataBase.LoggedIn().NomenclatureFormDomain;
			DBManager db = DBManager.GetInstance();
			db.ExecuteNonQuery("INSERT INTO PRCLEVEL (PRCLEVELID, PRCLEVELKEY, PRCLEVELNAME, DELFLAG) VALUES (-9511, 1, 'articles retail', 0), (-9512, 2, 'articles wholesale', 0)");
			db.ExecuteNonQuery("INSERT INTO SAREAPRC (SAREAID, PRCLEVELID, DELFLAG) VALUES (-9511, -9511, 0), (-9511, -9512, 1)");
			db.ExecuteNonQuery("INSERT INTO TAXGRP (TAXGRPID, TAXGRPNAME, TAXGRPRATE, TAXGRPTYPE, DELFLAG) VALUES (-9511, 'articles vat', 20, 1, 0)");
			db.ExecuteNonQuery("INSERT INTO MODGRP (MODGRPID, MODGRPNAME, DELFLAG) VALUES (-9511, 'articles sauces', 0)");
			db.ExecuteNonQuery("INSERT INTO OFFER (OFFERID, OFFERNAME, OFFERAUTOASSIGN, OFFERMANUAL, DELFLAG) VALUES (-9511, 'articles offer', 1, 0, 0)");
			int grp = AddGroup(form, "articles priced", null);
			int priced = AddArt(form, 910151, "articles priced art", grp);
			int unpriced = AddArt(form, 910152, "articles unpriced art", grp);
			db.ExecuteNonQuery("INSERT INTO PACK (PACKID, ARTID, PACKNAME, ISDEFAULT, UNITID, DELFLAG) VALUES (-9511, " + priced + ", 'articles box', 1, -1, 0), (-9512, " + unpriced + ", 'articles bag', 1, -1, 0)");
			db.ExecuteNonQuery("INSERT INTO PACKPRC (PACKID, PRCLEVELID, PACKPRICE, DELFLAG) VALUES (-9511, -9511, 99.90, 0), (-9512, -9511, 0, 0)");

			INomenclatureFormShowPrclevelDomain levels = form.IPrcLevelDomain.IShowDomain;
			// Only the retail level comes back for area -9511, because its link to the wholesale
			// level is deleted.
			levels.LoadData(-9511);
			Assert.Equal("articles retail", Assert.Single(levels.Source.Rows.Cast<DataRow>())[levels.PrclevelNameColumnName]);
			INomenclatureFormShowPackDomain packs = form.IPackDomain.IShowDomain;
			packs.LoadData(priced, -9511);
			Assert.Equal(99.90m, Assert.Single(packs.Source.Rows.Cast<DataRow>())[packs.PackPrcPackPriceColumnName]);
			Assert.Equal(-9511, form.IPackDomain.GetPackIdByArtId(priced));
			// Given a price level, the article list keeps only the article whose pack price at
			// that level is 0, and leaves out the one priced 99.90.
			form.IArtDomain.IShowDomain.LoadData(-9511, grp, false);
			Assert.Equal(unpriced, Assert.Single(form.IArtDomain.IShowDomain.Source.Rows.Cast<DataRow>())[form.IArtDomain.IShowDomain.ArtIdColumnName]);

			IUpdateNomenclatureFormDomain update = form.IUpdateNomenclatureFormDomain;
			update.ITaxGrpDomain.IShowDomain.LoadNotDeletedData();
			Assert.NotNull(update.ITaxGrpDomain.IShowDomain.Source.Rows.Find(-9511));
			Assert.Equal(20, update.ITaxGrpDomain.GetTaxGrpInfo(-9511).TaxGrpRate);
			update.IPrcLevelDomain.IShowDomain.LoadNotDeletedData();
			// The wholesale level is still listed here, since its own PRCLEVEL row is live and
			// only the area's link to it is deleted.
			Assert.NotNull(update.IPrcLevelDomain.IShowDomain.Source.Rows.Find(-9512));
			update.IModGrpDomain.IShowDomain.LoadNotDeletedData();
			Assert.NotNull(update.IModGrpDomain.IShowDomain.Source.Rows.Find(-9511));
			OfferInfo offer = update.IOfferDomain.GetOfferInfo(-9511);
			Assert.Equal("articles offer", offer.OfferName);
			Assert.True(offer.OfferAutoAssign);
			// The same offer is also reachable through the group update domain.
			Assert.Equal("articles offer", form.IUpdateGroupFormDomain.IGroupDomain.GetOfferInfo(-9511).OfferName);

			// A second, non-default pack is added. After SetDefaultPack and Save, Single requires
			// exactly one pack of the article with ISDEFAULT 1, and it must be the new one.
			db.ExecuteNonQuery("INSERT INTO PACK (PACKID, ARTID, PACKNAME, ISDEFAULT, UNITID, DELFLAG) VALUES (-9513, " + priced + ", 'articles crate', 0, -1, 0)");
			update.INomenclatureDomain.IShowDomain.LoadRecordsIntoDataSet(priced, 0);
			Assert.Equal(2, update.INomenclatureDomain.IShowDomain.PackSource.Count);
			Assert.Equal("articles crate", update.INomenclatureDomain.GetPackName(-9513));
			update.INomenclatureDomain.SetDefaultPack(-9513);
			update.Save();
			Assert.Equal(-9513, DataBase.Read("SELECT PACKID FROM PACK WHERE ISDEFAULT = 1 AND ARTID = " + priced).Rows.Cast<DataRow>().Single()[0]);
		}

		[Fact]
		public void DeletingAnArticleDeletesItsPacksPricesBarcodesAndLinks()
		{
			INomenclatureFormDomain form = DataBase.LoggedIn().NomenclatureFormDomain;
			int grp = AddGroup(form, "articles bakery", null);
			int bread = AddArt(form, 910101, "articles bread", grp);
			DBManager db = DBManager.GetInstance();
			db.ExecuteNonQuery("INSERT INTO PACK (PACKID, ARTID, ISDEFAULT, DELFLAG) VALUES (-9501, " + bread + ", 1, 0), (-9502, " + bread + ", 0, 0)");
			db.ExecuteNonQuery("INSERT INTO PACKPRC (PACKID, PRCLEVELID, PACKPRICE, DELFLAG) VALUES (-9501, -9501, 10, 0), (-9502, -9501, 20, 0)");
			db.ExecuteNonQuery("INSERT INTO EXBARC (EXBARCID, EXBARCBODY, PACKID, DELFLAG) VALUES (-9501, '4600000009501', -9502, 0)");
			db.ExecuteNonQuery("INSERT INTO ARTHOTKEY (ARTHOTKEYID, PACKID, DELFLAG) VALUES (-9501, -9501, 0)");
			db.ExecuteNonQuery("INSERT INTO ARTSDEPT (ARTID, SDEPTID, DELFLAG) VALUES (" + bread + ", -9501, 0)");
			db.ExecuteNonQuery("INSERT INTO ARTMODGRP (ARTID, MODGRPID, DELFLAG) VALUES (" + bread + ", -9501, 0)");
			db.ExecuteNonQuery("INSERT INTO ARTPRNGRP (ARTID, PRNGRPID, DELFLAG) VALUES (" + bread + ", -9501, 0)");
			Assert.Equal(bread, form.IArtDomain.GetArtIdByExBarcCode("4600000009501"));

			form.IArtDomain.IDeleteDomain.Delete(bread);
			form.Save();
			// Once the barcode is deleted, GetArtIdByExBarcCode returns -1 instead of the article
			// id.
			Assert.Equal(-1, form.IArtDomain.GetArtIdByExBarcCode("4600000009501"));
			Assert.Equal(1L, DataBase.Read("SELECT COUNT(*) FROM ART WHERE DELFLAG = 1 AND ARTID = " + bread).Rows[0][0]);
			// Each UNION ALL branch counts the live rows of one table, and Compute sums the COUNT
			// column. The long literal 0L is compared with that sum, so no row may be left live.
			Assert.Equal(0L, DataBase.Read(
				"SELECT COUNT(*) FROM PACK WHERE DELFLAG = 0 AND PACKID IN (-9501, -9502) UNION ALL " +
				"SELECT COUNT(*) FROM PACKPRC WHERE DELFLAG = 0 AND PACKID IN (-9501, -9502) UNION ALL " +
				"SELECT COUNT(*) FROM EXBARC WHERE DELFLAG = 0 AND EXBARCID = -9501 UNION ALL " +
				"SELECT COUNT(*) FROM ARTHOTKEY WHERE DELFLAG = 0 AND ARTHOTKEYID = -9501 UNION ALL " +
				"SELECT COUNT(*) FROM ARTSDEPT WHERE DELFLAG = 0 AND ARTID = " + bread + " UNION ALL " +
				"SELECT COUNT(*) FROM ARTMODGRP WHERE DELFLAG = 0 AND ARTID = " + bread + " UNION ALL " +
				"SELECT COUNT(*) FROM ARTPRNGRP WHERE DELFLAG = 0 AND ARTID = " + bread).Compute("SUM(COUNT)", null));
		}

		[Fact]
		public void DeletingAGroupDeletesItsSubgroupsAndRestoringAGroupRestoresItsParents()
		{
			INomenclatureFormDomain form = DataBase.LoggedIn().NomenclatureFormDomain;
			int food = AddGroup(form, "articles food", null);
			int fruit = AddGroup(form, "articles fruit", food);
			int apples = AddGroup(form, "articles apples", fruit);
			int other = AddGroup(form, "articles other", null);

			form.IGroupDomain.IDeleteDomain.Delete(food);
			form.Save();
			// Three of the four ids are deleted: food and its two descendants.
			Assert.Equal(3L, DataBase.Read("SELECT COUNT(*) FROM GRP WHERE DELFLAG = 1 AND GRPID IN (" + food + "," + fruit + "," + apples + "," + other + ")").Rows[0][0]);

			IUpdateGroupFormGroupDomain updateGroup = form.IUpdateGroupFormDomain.IGroupDomain;
			updateGroup.IShowDomain.LoadRecordIntoDataSet(fruit);
			GroupInfo group = updateGroup.IShowDomain.Source;
			group.GroupName = "articles fruit and berries";
			updateGroup.IRestoreDomain.Restore(group);
			form.IUpdateGroupFormDomain.Save();
			DataTable rows = DataBase.Read("SELECT GRPID, GRPNAME, DELFLAG FROM GRP WHERE DELFLAG = 0 AND GRPID IN (" + food + "," + fruit + "," + apples + ")");
			// Two live rows remain: fruit, saved under its new name, and its parent food. Apples
			// stays deleted.
			Assert.Equal(2, rows.Rows.Count);
			Assert.Equal("articles fruit and berries", rows.Rows.Find(fruit)["GRPNAME"]);
			Assert.NotNull(rows.Rows.Find(food));
		}

		[Fact]
		public void SearchArticlesByNameCodeAndBarcode()
		{
			INomenclatureFormDomain form = DataBase.LoggedIn().NomenclatureFormDomain;
			int grp = AddGroup(form, "articles dairy", null);
			int milk = AddArt(form, 910201, "articles milk 3.2%", grp);
			int kefir = AddArt(form, 910202, "articles kefir", grp);
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO PACK (PACKID, ARTID, DELFLAG) VALUES (-9601, " + kefir + ", 0)");
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO EXBARC (EXBARCID, EXBARCBODY, PACKID, DELFLAG) VALUES (-9601, '4600000009601', -9601, 0)");
			IArtSearchingFormDomain search = form.IArtSearchingFormDomain;

			Assert.Equal(1, search.LookForArt(ArtSearchFields.ArtName, "articles milk 3.2%", false, 100));
			Assert.Equal(milk, search.Source.Rows[0][search.ArtIdColumnName]);
			// "articles ?efi*" matches kefir, and "91020*" matches both codes.
			Assert.Equal(1, search.CountArts(ArtSearchFields.ArtName, "articles ?efi*", false));
			Assert.Equal(2, search.LookForArt(ArtSearchFields.ArtCode, "91020*", false, 100));
			Assert.Equal(1, search.LookForArt(ArtSearchFields.ExBarcCode, "46000000096*", false, 100));
			Assert.Equal(kefir, search.Source.Rows[0][search.ArtIdColumnName]);
			// AllAbove searches name, code and external barcode together. "*09601*" reaches kefir
			// through its barcode, and the full name reaches milk.
			Assert.Equal(1, search.CountArts(ArtSearchFields.AllAbove, "*09601*", false));
			Assert.Equal(1, search.CountArts(ArtSearchFields.AllAbove, "articles milk 3.2%", false));
			Assert.Equal(2, search.LookForArt(ArtSearchFields.AllAbove, "91020*", false, 3));
			// With the flag set to true, the live kefir is not counted.
			Assert.Equal(0, search.CountArts(ArtSearchFields.ArtName, "articles kefir", true));
		}
	}

	public class PackTests
	{
		[Fact]
		public void AddAndModifyPackPricesAndBarcodes()
		{
			DomainsManager manager = DataBase.LoggedIn();
			manager.UnitFormDomain.IUpdateUnitFormDomain.IUnitDomain.IAddDomain.Add("articles pack unit", null);
			manager.UnitFormDomain.IUpdateUnitFormDomain.Save();
			int unitId = manager.UnitFormDomain.IUpdateUnitFormDomain.IUnitDomain.GetUnitInfo("articles pack unit").UnitId;
			TareInfo tare = new TareInfo();
			tare.TareName = "articles pack tare";
			manager.TareFormDomain.IUpdateTareFormDomain.ITareDomain.IAddDomain.Add(tare);
			manager.TareFormDomain.IUpdateTareFormDomain.Save();
			int tareId = manager.TareFormDomain.IUpdateTareFormDomain.ITareDomain.GetTareInfo("articles pack tare").TareId;
			manager.BarcFormDomain.IUpdateBarcFormDomain.IBarc.IAddDomain.Add("articles pack barc", "29XXXXXWWWWWC", 2);
			manager.BarcFormDomain.IUpdateBarcFormDomain.Save();
			int barcId = manager.BarcFormDomain.IUpdateBarcFormDomain.IBarc.GetBarcInfo("articles pack barc").BarcId;
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO OFFER (OFFERID, OFFERNAME, OFFERMANUAL, OFFERAUTOASSIGN, DELFLAG) VALUES (-9701, 'articles pack offer', 0, 0, 0)");
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO PROPERTYGRP (PROPERTYGRPID, PROPERTYGRPNAME, DELFLAG) VALUES (-9701, 'articles pack properties', 0)");

			INomenclatureFormDomain form = manager.NomenclatureFormDomain;
			GroupInfo group = new GroupInfo();
			group.GroupName = "articles pack group";
			form.IUpdateGroupFormDomain.IGroupDomain.IAddDomain.Add(group);
			form.IUpdateGroupFormDomain.Save();
			IUpdateNomenclatureFormDomain update = form.IUpdateNomenclatureFormDomain;
			ArtInfo art = new ArtInfo(update.INomenclatureDomain.IAddDomain.GetNewArtId(), 910301, "articles sugar");
			art.GrpId = form.IUpdateGroupFormDomain.IGroupDomain.GetGroupInfo("articles pack group").GroupId;
			update.INomenclatureDomain.IAddDomain.AddArt(art);

			IUpdatePackFormDomain packForm = update.IUpdatePackFormDomain;
			packForm.IChooseUnitDomain.IUnitDomain.IShowDomain.LoadNotDeletedData(1000);
			Assert.Single(packForm.IChooseUnitDomain.IUnitDomain.IShowDomain.Source.Select("UNITID = " + unitId));
			Assert.Equal(1, packForm.IChooseTareDomain.ITareDomain.IShowDomain.LoadData(1000, false, "articles pack"));
			Assert.Single(packForm.IPackDomain.IShow.GetBarcTable().Select("BARCID = " + barcId));
			packForm.IChooseOfferFormDomain.IOffer.IShow.LoadData(1000, "");
			Assert.Single(packForm.IChooseOfferFormDomain.IOffer.IShow.Source.Select("OFFERID = -9701"));
			// With an empty filter, the offer count must equal the row count of the whole OFFER
			// table.
			Assert.Equal(Convert.ToInt32(DataBase.Read("SELECT COUNT(*) FROM OFFER").Rows[0][0]), packForm.IChooseOfferFormDomain.IOffer.GetNumberOfOfferRecords(""));
			Assert.Equal(1, packForm.IChoosePropertyGrpFormDomain.IPropertyGrpDomain.IShowDomain.LoadData(1000, false, "articles pack"));

			PackInfo pack = new PackInfo();
			// GetLatestPrimaryKey supplies the pack id before anything is saved, so the barcode
			// below can point at the pack while both are still pending.
			pack.PackId = packForm.IPackDomain.IAdd.GetLatestPrimaryKey();
			pack.ArtId = art.ArtId;
			pack.UnitId = unitId;
			pack.TareId = tareId;
			pack.BarcId = barcId;
			pack.OfferId = -9701;
			pack.PropertyGrpId = -9701;
			pack.PackName = "articles sugar 1kg";
			pack.PackQuantity = 1000;
			pack.IsDefault = true;
			// The second argument is the price level and the fifth the price, so level 1 gets
			// 10.50 in PACKPRC. The last value comes back later as PackExtMinPrice.
			packForm.IPackDomain.IAdd.Add(pack, 1, 5m, 4m, 10.50m, null, 3m);
			IUpdateExBarcFormExBarcDomain exBarc = packForm.IExBarcDomain.IUpdateExBarcFormDomain.IExBarcDomain;
			ExBarcInfo barcode = new ExBarcInfo();
			barcode.ExBarcId = exBarc.IAdd.GetLatestPrimaryKey();
			barcode.PackId = pack.PackId;
			barcode.ExBarcType = "EAN13";
			barcode.ExBarcBody = "4600000009701";
			exBarc.IAdd.AddExBarc(barcode);
			// The barcode is counted before Save, so GetNumberOfNotDeletedExbarcs also sees
			// pending rows.
			Assert.Equal(1, packForm.IPackDomain.GetNumberOfNotDeletedExbarcs(pack.PackId));
			update.Save();

			DataRow row = DataBase.Read("SELECT * FROM PACK WHERE PACKID = " + pack.PackId).Rows[0];
			Assert.Equal(art.ArtId, row["ARTID"]);
			Assert.Equal(tareId, row["TAREID"]);
			Assert.Equal((short)1, row["ISDEFAULT"]);
			Assert.Equal(10.50m, DataBase.Read("SELECT PACKPRICE FROM PACKPRC WHERE PRCLEVELID = 1 AND PACKID = " + pack.PackId).Rows[0][0]);
			Assert.Equal(pack.PackId, DataBase.Read("SELECT PACKID FROM EXBARC WHERE EXBARCBODY = '4600000009701'").Rows[0][0]);

			update.INomenclatureDomain.IShowDomain.LoadRecordsIntoDataSet(art.ArtId, 0);
			Assert.Equal(10.50m, update.INomenclatureDomain.GetPackPrice(pack.PackId, 1));
			pack = packForm.IPackDomain.GetPackInfo(pack.PackId);
			Assert.False(pack.RecordWasNotFound);
			// GetPackInfo reports a missing pack, here id -1, through RecordWasNotFound.
			Assert.True(packForm.IPackDomain.GetPackInfo(-1).RecordWasNotFound);
			Assert.Equal("articles sugar 1kg", pack.PackName);
			Assert.Equal(3m, packForm.IPackDomain.GetPackPrcInfo(pack.PackId, 1).PackExtMinPrice);
			Assert.Equal("articles pack unit", packForm.IPackDomain.GetUnitName(pack.UnitId));
			Assert.Equal("articles pack tare", packForm.IPackDomain.GetTareName(tareId));
			Assert.Equal("articles pack offer", packForm.IPackDomain.GetOfferName(-9701));
			Assert.Equal("articles pack properties", packForm.IPackDomain.GetPropertyGrpName(-9701));
			pack.PackName = "articles sugar 1 kg";
			pack.TareId = null;
			// Modifying with levels 1 and 2 leaves two PACKPRC rows, priced 11 and 12. The null
			// TareId is stored as DBNull.
			packForm.IPackDomain.IModify.Modify(pack, 1, 6m, 5m, 11m, null, null);
			packForm.IPackDomain.IModify.Modify(pack, 2, 7m, 6m, 12m, null, null);
			barcode = exBarc.GetExBarcInfo("4600000009701");
			barcode.ExBarcBody = "4600000009702";
			exBarc.IModify.ModifyExBarc(barcode);
			update.Save();

			row = DataBase.Read("SELECT * FROM PACK WHERE PACKID = " + pack.PackId).Rows[0];
			Assert.Equal("articles sugar 1 kg", row["PACKNAME"]);
			Assert.Equal(DBNull.Value, row["TAREID"]);
			DataTable prices = DataBase.Read("SELECT PRCLEVELID, PACKPRICE FROM PACKPRC WHERE PACKID = " + pack.PackId + " ORDER BY PRCLEVELID");
			Assert.Equal(11m, prices.Rows[0]["PACKPRICE"]);
			Assert.Equal(12m, prices.Rows[1]["PACKPRICE"]);
			Assert.Equal("4600000009702", DataBase.Read("SELECT EXBARCBODY FROM EXBARC WHERE EXBARCID = " + barcode.ExBarcId).Rows[0][0]);
			// The unit now has exactly one live pack, the one added here.
			Assert.Equal(1, manager.UnitFormDomain.IUnitDomain.GetNumberNotDeletedPackRecords(unitId));

			update.INomenclatureDomain.IShowDomain.LoadRecordsIntoDataSet(art.ArtId, 0);
			// DeletePack soft-deletes the pack together with its prices and barcodes, so the
			// summed live count must be 0.
			update.INomenclatureDomain.IDeleteDomain.DeletePack(pack.PackId);
			update.Save();
			Assert.Equal(0L, DataBase.Read(
				"SELECT COUNT(*) FROM PACK WHERE DELFLAG = 0 AND PACKID = " + pack.PackId + " UNION ALL " +
				"SELECT COUNT(*) FROM PACKPRC WHERE DELFLAG = 0 AND PACKID = " + pack.PackId + " UNION ALL " +
				"SELECT COUNT(*) FROM EXBARC WHERE DELFLAG = 0 AND PACKID = " + pack.PackId).Compute("SUM(COUNT)", null));
		}

		[Fact]
		public void CancellingTheBarcodeFormRestoresTheBarcodes()
		{
			IUpdatePackFormDomain packForm = DataBase.LoggedIn().NomenclatureFormDomain.IUpdateNomenclatureFormDomain.IUpdatePackFormDomain;
			IUpdateExBarcFormExBarcDomain exBarc = packForm.IExBarcDomain.IUpdateExBarcFormDomain.IExBarcDomain;
			ExBarcInfo barcode = new ExBarcInfo();
			barcode.ExBarcId = -9801;
			barcode.PackId = -9801;
			barcode.ExBarcBody = "4600000009801";
			exBarc.IAdd.AddExBarc(barcode);
			packForm.IPackDomain.BackUpExBarcTable();
			Assert.True(packForm.IPackDomain.IsThereBackUp);
			barcode.ExBarcId = -9802;
			barcode.ExBarcBody = "4600000009802";
			exBarc.IAdd.AddExBarc(barcode);
			packForm.IExBarcDomain.IExBarcDomain.IDelete.DeleteExbarc(-9801);
			// Both barcodes belong to pack -9801. After adding -9802 and deleting -9801, the view
			// for that pack holds one row, the newer barcode.
			Assert.Equal(1, packForm.IExBarcDomain.IExBarcDomain.IShow.GetExBarcSource(-9801).Count);
			packForm.IPackDomain.RestoreExBarcTable();
			Assert.False(packForm.IPackDomain.IsThereBackUp);
			DataView barcodes = packForm.IExBarcDomain.IExBarcDomain.IShow.GetExBarcSource(-9801);
			Assert.Equal(1, barcodes.Count);
			// After the restore the pack's only barcode is again the first one, body
			// "4600000009801".
			Assert.Equal("4600000009801", barcodes[0][packForm.IExBarcDomain.IExBarcDomain.IShow.ExBarcBodyColumnName]);
			// Clear drops the barcode rows this test left pending in the update form without
			// saving them.
			DataBase.LoggedIn().NomenclatureFormDomain.IUpdateNomenclatureFormDomain.Clear();
		}
	}

	public class SDeptTests
	{
		[Fact]
		public void SalesDepartmentsAndTheirArticles()
		{
			DomainsManager manager = DataBase.LoggedIn();
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO SAREA (SAREAID, SAREANAME, DELFLAG) VALUES (-9901, 'articles sdept shop', 0)");
			INomenclatureFormDomain nomenclature = manager.NomenclatureFormDomain;
			GroupInfo group = new GroupInfo();
			group.GroupName = "articles sdept group";
			nomenclature.IUpdateGroupFormDomain.IGroupDomain.IAddDomain.Add(group);
			nomenclature.IUpdateGroupFormDomain.Save();
			int grpId = nomenclature.IUpdateGroupFormDomain.IGroupDomain.GetGroupInfo("articles sdept group").GroupId;
			int[] arts = new int[2];
			for (int i = 0; i < arts.Length; i++)
			{
				ArtInfo art = new ArtInfo(nomenclature.IUpdateNomenclatureFormDomain.INomenclatureDomain.IAddDomain.GetNewArtId(), 910401 + i, "articles sdept art " + i);
				art.GrpId = grpId;
				nomenclature.IUpdateNomenclatureFormDomain.INomenclatureDomain.IAddDomain.AddArt(art);
				arts[i] = art.ArtId;
			}
			nomenclature.IUpdateNomenclatureFormDomain.Save();

			ISDeptFormDomain form = manager.SDeptFormDomain;
			IUpdateSDeptFormDomain update = form.IUpdateSDeptFormDomain;
			update.ISAreaDomain.IShowDomain.LoadNotDeletedRecords();
			Assert.NotNull(update.ISAreaDomain.IShowDomain.Source.Rows.Find(-9901));
			SDeptInfo sDept = new SDeptInfo();
			sDept.SAreaId = -9901;
			sDept.SDeptName = "articles dept";
			update.ISDeptDomain.IUpdateDomain.Add(sDept);
			update.Save();
			int sDeptId = update.ISDeptDomain.GetSDeptInfo("articles dept").SDeptId;
			update.ISDeptDomain.IShowDomain.LoadRecordIntoDataSet(sDeptId);
			sDept = update.ISDeptDomain.IShowDomain.Source;
			sDept.SDeptName = "articles bakery dept";
			update.ISDeptDomain.IUpdateDomain.Modify(sDept);
			update.Save();
			form.ISDeptDomain.IShowDomain.LoadData();
			Assert.Equal("articles bakery dept", form.ISDeptDomain.IShowDomain.Source.Rows.Find(sDeptId)[form.ISDeptDomain.IShowDomain.SDeptSDeptNameColumnName]);
			Assert.Equal(-9901, form.ISDeptDomain.IShowDomain.Source.Rows.Find(sDeptId)[form.ISDeptDomain.IShowDomain.SDeptSAreaIdColumnName]);

			ISDeptFormShowArtDomain choice = form.IArtDomain.IShowDomain;
			// LoadDataAndSignData lists the group's articles not yet in the department. It shows 2
			// before any are added, 0 after both are, and only arts[1] after that one is removed.
			choice.LoadDataAndSignData(grpId, sDeptId);
			Assert.Equal(2, choice.Source.Count);
			bool callSave;
			// With two ids callSave comes back true, and the form's Save writes the links.
			form.IArtSDeptDomain.IUpdateDomain.Add(sDeptId, arts, out callSave);
			Assert.True(callSave);
			form.Save();
			// The fourth argument, 7, comes back as the KeyIdColumnName value for arts[0].
			form.IArtSDeptDomain.IUpdateDomain.Modify(arts[0], sDeptId, 5, 7, 30);
			form.Save();
			ISDeptFormShowArtSDeptDomain inDept = form.IArtSDeptDomain.IShowDomain;
			inDept.LoadData(sDeptId);
			Assert.Equal(2, inDept.Source.Rows.Count);
			Assert.Equal(7, inDept.Source.Rows.Find(arts[0])[inDept.KeyIdColumnName]);
			choice.LoadDataAndSignData(grpId, sDeptId);
			Assert.Equal(0, choice.Source.Count);

			form.IArtSDeptDomain.IUpdateDomain.Delete(sDeptId, new int[] { arts[1] }, out callSave);
			Assert.True(callSave);
			form.Save();
			inDept.LoadData(sDeptId);
			Assert.Equal(arts[0], Assert.Single(inDept.Source.Rows.Cast<DataRow>())[inDept.ArtIdColumnName]);
			choice.LoadDataAndSignData(grpId, sDeptId);
			Assert.Equal(arts[1], Assert.Single(choice.Source.Cast<DataRowView>())[choice.ArtIdColumnName]);

			// Deleting the department soft-deletes it and its article links. The record loaded
			// afterwards reports Delflag true and is restored through the update domain.
			form.ISDeptDomain.IUpdateDomain.Delete(sDeptId);
			form.Save();
			Assert.Equal((short)1, DataBase.Read("SELECT DELFLAG FROM SDEPT WHERE SDEPTID = " + sDeptId).Rows[0][0]);
			Assert.Equal(0L, DataBase.Read("SELECT COUNT(*) FROM ARTSDEPT WHERE DELFLAG = 0 AND SDEPTID = " + sDeptId).Rows[0][0]);
			update.ISDeptDomain.IShowDomain.LoadRecordIntoDataSet(sDeptId);
			Assert.True(update.ISDeptDomain.IShowDomain.Source.Delflag);
			update.ISDeptDomain.IUpdateDomain.Restore(update.ISDeptDomain.IShowDomain.Source);
			update.Save();
			Assert.Equal((short)0, DataBase.Read("SELECT DELFLAG FROM SDEPT WHERE SDEPTID = " + sDeptId).Rows[0][0]);
			Assert.True(form.ISDeptDomain.IPermissions.MayCreate);
		}

		[Fact]
		public void MoreThan500ArticlesAreWrittenAtOnce()
		{
			ISDeptFormDomain form = DataBase.LoggedIn().SDeptFormDomain;
			int[] arts = new int[501];
			for (int i = 0; i < arts.Length; i++)
			{
				arts[i] = -10000 - i;
			}
			bool callSave;
			form.IArtSDeptDomain.IUpdateDomain.Add(-9902, arts, out callSave);
			Assert.False(callSave);
			Assert.Equal(501L, DataBase.Read("SELECT COUNT(*) FROM ARTSDEPT WHERE DELFLAG = 0 AND SDEPTID = -9902").Rows[0][0]);
			form.IArtSDeptDomain.IUpdateDomain.Delete(-9902, arts, out callSave);
			Assert.False(callSave);
			Assert.Equal(0L, DataBase.Read("SELECT COUNT(*) FROM ARTSDEPT WHERE DELFLAG = 0 AND SDEPTID = -9902").Rows[0][0]);
		}
	}
}
