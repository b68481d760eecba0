using System;
using System.Data;
using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	public class UnitTests
	{
		[Fact]
		public void AddModifyDeleteRestoreUnit()
		{
			IUnitFormDomain form = DataBase.LoggedIn().UnitFormDomain;
			IUpdateUnitFormUnitDomain update = form.IUpdateUnitFormDomain.IUnitDomain;
			update.IAddDomain.Add("articles kg", "articles kilogram");
			form.IUpdateUnitFormDomain.Save();
			int unitId = Convert.ToInt32(DataBase.Read("SELECT UNITID FROM UNIT WHERE UNITNAME = 'articles kg' AND DELFLAG = 0").Rows[0][0]);

			update.IShowDomain.LoadRecordIntoDataSet(unitId);
			Assert.Equal("articles kilogram", update.IShowDomain.Source.UnitFullName);
			update.IModifyDomain.Modify(unitId, "articles kg2", "articles kilogram 2");
			form.IUpdateUnitFormDomain.Save();
			DataRow row = DataBase.Read("SELECT * FROM UNIT WHERE UNITID = " + unitId).Rows[0];
			Assert.Equal("articles kg2", row["UNITNAME"]);
			Assert.Equal("articles kilogram 2", row["UNITFULLNAME"]);
			UnitInfo info = update.GetUnitInfo("articles kg2");
			Assert.True(info.RecordWasFound);
			Assert.Equal(unitId, info.UnitId);
			Assert.Equal("articles kilogram 2", info.UnitFullName);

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

		[Fact]
		public void ListFollowsSavedChangesAndCountsPacks()
		{
			IUnitFormDomain form = DataBase.LoggedIn().UnitFormDomain;
			IUnitFormShowUnitDomain show = form.IUnitDomain.IShowDomain;
			show.LoadNotDeletedData(1000);
			int updates = 0;
			form.IUnitDomain.InterfaceNeedToUpdateSource += delegate { updates++; show.UpdateSource(); };
			form.IUpdateUnitFormDomain.IUnitDomain.IAddDomain.Add("articles piece", null);
			form.IUpdateUnitFormDomain.Save();
			Assert.Equal(1, updates);
			DataRow[] rows = show.Source.Select(show.UnitNameColumnName + " = 'articles piece'");
			Assert.Single(rows);
			int unitId = (int)rows[0][show.UnitIdColumnName];

			Assert.Equal(0, form.IUnitDomain.GetNumberNotDeletedPackRecords(unitId));
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO PACK (PACKID, UNITID, DELFLAG) VALUES (-9101, " + unitId + ", 0)");
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO PACK (PACKID, UNITID, DELFLAG) VALUES (-9102, " + unitId + ", 1)");
			Assert.Equal(1, form.IUnitDomain.GetNumberNotDeletedPackRecords(unitId));

			form.IUnitDomain.IDeleteDomain.Delete(unitId);
			form.Save();
			Assert.Empty(show.Source.Select(show.UnitNameColumnName + " = 'articles piece'"));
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
			Assert.Equal(1, list.GetQuantityTareRecords(false, "articles cr"));
			Assert.Equal(1, list.IShowDomain.LoadData(1000, false, "articles cr"));
			list.IDeleteDomain.Delete(found.TareId);
			form.Save();
			Assert.Equal(0, list.GetQuantityTareRecords(false, "articles cr"));
			Assert.Equal(1, list.IShowDomain.LoadData(1000, true, "articles cr"));
			list.IRestoreDoamin.Restore(found.TareId);
			form.Save();
			Assert.Equal(1, list.IShowDomain.LoadData(1000, false, "articles cr"));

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
			list.InterfaceNeedToUpdateSource += delegate { updates++; list.IShow.UpdateSource(); };
			list.IDelete.Delete(info.BarcId);
			form.Save();
			Assert.Equal(1, updates);
			Assert.Null(list.IShow.Source.Rows.Find(info.BarcId));
			list.IShow.LoadDeletedData();
			Assert.NotNull(list.IShow.Source.Rows.Find(info.BarcId));
			list.IRestore.Restore(info.BarcId);
			form.Save();
			Assert.Equal((short)0, DataBase.Read("SELECT DELFLAG FROM BARC WHERE BARCID = " + info.BarcId).Rows[0][0]);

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
			manager.ParentFormDomain.IFirmDomain.InterfaceNeedToUpdateSource += delegate { updates++; firms.UpdateSource(); };
			manager.FirmFormDomain.IFirmDomain.IDelete.Delete(-9401);
			manager.FirmFormDomain.Save();
			Assert.Equal(1, updates);
			Assert.Null(firms.Source.Rows.Find(-9401));
		}
	}
	public class NomenclatureTests
	{
		static int AddGroup(INomenclatureFormDomain form, string name, int? parentId)
		{
			GroupInfo group = new GroupInfo();
			group.GroupName = name;
			group.ParentGroupId = parentId;
			form.IUpdateGroupFormDomain.IGroupDomain.IAddDomain.Add(group);
			form.IUpdateGroupFormDomain.Save();
			return form.IUpdateGroupFormDomain.IGroupDomain.GetGroupInfo(name).GroupId;
		}

		static int AddArt(INomenclatureFormDomain form, int code, string name, int grpId)
		{
			IUpdateNomenclatureFormNomenclatureDomain nomenclature = form.IUpdateNomenclatureFormDomain.INomenclatureDomain;
			ArtInfo art = new ArtInfo(nomenclature.IAddDomain.GetNewArtId(), code, name);
			art.GrpId = grpId;
			art.TaxGrpId = 1;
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
			Assert.Equal(1, arts.GetNumberNotDeletedArtRecords(juices));
			Assert.Equal(1, arts.GetNumberNotDeletedGrpRecords(drinks));

			IUpdateNomenclatureFormNomenclatureDomain nomenclature = form.IUpdateNomenclatureFormDomain.INomenclatureDomain;
			nomenclature.IShowDomain.LoadRecordsIntoDataSet(orange, 0);
			ArtInfo art = nomenclature.IShowDomain.ArtSource;
			Assert.Equal(910001, art.ArtCode);
			art.ArtName = "articles orange juice 1l";
			art.ArtSName = "articles oj";
			nomenclature.IModifyDomain.ModifyArt(art);
			form.IUpdateNomenclatureFormDomain.Save();
			Assert.Equal("articles oj", nomenclature.GetArtInfo(910001).ArtSName);
			Assert.Equal(orange, nomenclature.GetArtInfo("articles orange juice 1l").ArtId);

			arts.IModifyDomain.SetGroup(orange, drinks);
			form.Save();
			Assert.Equal(drinks, form.IGroupDomain.GetGrpIdByArtId(orange));

			arts.IDeleteDomain.Delete(orange);
			form.Save();
			arts.IShowDomain.LoadData(drinks, true);
			Assert.NotNull(arts.IShowDomain.Source.Rows.Find(orange));
			nomenclature.IShowDomain.LoadRecordsIntoDataSet(orange, 1);
			art = nomenclature.IShowDomain.ArtSource;
			art.ArtSName = null;
			nomenclature.IRestoreDomain.RestoreArt(art);
			form.IUpdateNomenclatureFormDomain.Save();
			DataRow row = DataBase.Read("SELECT * FROM ART WHERE ARTID = " + orange).Rows[0];
			Assert.Equal((short)0, row["DELFLAG"]);
			Assert.Equal(DBNull.Value, row["ARTSNAME"]);
		}

		[Fact]
		public void DeletingAnArticleDeletesItsPacksPricesBarcodesAndLinks()
		{
			INomenclatureFormDomain form = DataBase.LoggedIn().NomenclatureFormDomain;
			int grp = AddGroup(form, "articles bakery", null);
			int bread = AddArt(form, 910101, "articles bread", grp);
			DBManager db = DBManager.GetInstance();
			db.ExecuteNonQuery("INSERT INTO PACK (PACKID, ARTID, ISDEFAULT, DELFLAG) VALUES (-9501, " + bread + ", 1, 0), (-9502, " + bread + ", 0, 0)");
			db.ExecuteNonQuery("INSERT INTO PACKPRC (PACKID, PRCLEVELID, PACKPRICE, DELFLAG) VALUES (-9501, 1, 10, 0), (-9502, 1, 20, 0)");
			db.ExecuteNonQuery("INSERT INTO EXBARC (EXBARCID, EXBARCBODY, PACKID, DELFLAG) VALUES (-9501, '4600000009501', -9502, 0)");
			db.ExecuteNonQuery("INSERT INTO ARTHOTKEY (ARTHOTKEYID, PACKID, DELFLAG) VALUES (-9501, -9501, 0)");
			db.ExecuteNonQuery("INSERT INTO ARTSDEPT (ARTID, SDEPTID, DELFLAG) VALUES (" + bread + ", -9501, 0)");
			db.ExecuteNonQuery("INSERT INTO ARTMODGRP (ARTID, MODGRPID, DELFLAG) VALUES (" + bread + ", -9501, 0)");
			db.ExecuteNonQuery("INSERT INTO ARTPRNGRP (ARTID, PRNGRPID, DELFLAG) VALUES (" + bread + ", -9501, 0)");
			Assert.Equal(bread, form.IArtDomain.GetArtIdByExBarcCode("4600000009501"));

			form.IArtDomain.IDeleteDomain.Delete(bread);
			form.Save();
			Assert.Equal(-1, form.IArtDomain.GetArtIdByExBarcCode("4600000009501"));
			Assert.Equal(1L, DataBase.Read("SELECT COUNT(*) FROM ART WHERE DELFLAG = 1 AND ARTID = " + bread).Rows[0][0]);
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
			Assert.Equal(3L, DataBase.Read("SELECT COUNT(*) FROM GRP WHERE DELFLAG = 1 AND GRPID IN (" + food + "," + fruit + "," + apples + "," + other + ")").Rows[0][0]);

			IUpdateGroupFormGroupDomain updateGroup = form.IUpdateGroupFormDomain.IGroupDomain;
			updateGroup.IShowDomain.LoadRecordIntoDataSet(fruit);
			GroupInfo group = updateGroup.IShowDomain.Source;
			group.GroupName = "articles fruit and berries";
			updateGroup.IRestoreDomain.Restore(group);
			form.IUpdateGroupFormDomain.Save();
			DataTable rows = DataBase.Read("SELECT GRPID, GRPNAME, DELFLAG FROM GRP WHERE DELFLAG = 0 AND GRPID IN (" + food + "," + fruit + "," + apples + ")");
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
			Assert.Equal(1, search.CountArts(ArtSearchFields.ArtName, "articles ?efi*", false));
			Assert.Equal(2, search.LookForArt(ArtSearchFields.ArtCode, "91020*", false, 100));
			Assert.Equal(1, search.LookForArt(ArtSearchFields.ExBarcCode, "46000000096*", false, 100));
			Assert.Equal(kefir, search.Source.Rows[0][search.ArtIdColumnName]);
			Assert.Equal(2, search.CountArts(ArtSearchFields.AllAbove, "*09601*", false) + search.CountArts(ArtSearchFields.AllAbove, "articles milk*", false));
			Assert.Equal(0, search.CountArts(ArtSearchFields.ArtName, "articles kefir", true));
		}
	}
}
