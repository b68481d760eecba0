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
}
