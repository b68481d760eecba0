using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	public class FirmTests
	{
		[Fact]
		public void FirmWithCurrencyAndWarehousesIsAddedModifiedDeletedAndRestored()
		{
			DomainsManager manager = DataBase.LoggedIn();
			DBManager db = DBManager.GetInstance();
			int currencyId = db.GetLatestPrimatyKey("CURRENCY", "CURRENCYID");
			db.ExecuteNonQuery("INSERT INTO CURRENCY (CURRENCYID, CURRENCYNAME, CURRENCYRATE, DELFLAG, UPDATENUM) VALUES (" + currencyId + ", 'org currency', 1, 0, 0)");
			int store1 = db.GetLatestPrimatyKey("WAREHOUSE", "WAREHOUSEID");
			int store2 = db.GetLatestPrimatyKey("WAREHOUSE", "WAREHOUSEID");
			db.ExecuteNonQuery("INSERT INTO WAREHOUSE (WAREHOUSEID, WAREHOUSENAME, DELFLAG, UPDATENUM) VALUES (" + store1 + ", 'org store 1', 0, 0), (" + store2 + ", 'org store 2', 0, 0)");

			IUpdateFirmFormDomain updateForm = manager.FirmFormDomain.IUpdateFirmFormDomain;
			IUpdateFirmFormFirmDomain firm = updateForm.IFirmDomain;
			firm.IShow.AddNew();
			Currency currency = firm.IShow.CurrencySource.Find(c => c.Id == currencyId);
			List<Warehouse> stores = firm.IShow.WarehouseSource.FindAll(w => w.Id == store1 || w.Id == store2);
			Assert.Equal(2, stores.Count);
			firm.IAdd.Add("org firm", "org street", "OF", "123", null, null, null, null, currency, null, true, stores);
			updateForm.Save();
			FirmInfo info = firm.GetFirmInfo("org firm");
			Assert.True(info.RecordWasFound);
			Assert.Equal(currencyId, info.Currency.Id);
			Assert.True(info.AskPinCode.Value);
			Assert.Equal(2, DataBase.Read("SELECT * FROM FIRMWAREHOUSE WHERE DELFLAG = 0 AND FIRMID = " + info.FirmId).Rows.Count);

			firm.IShow.LoadRecordIntoDataSet(info.FirmId);
			Assert.Equal(2, firm.IShow.Source.Warehouses.Count);
			Assert.DoesNotContain(firm.IShow.WarehouseSource, w => w.Id == store1 || w.Id == store2);
			firm.IModify.Modify(info.FirmId, "org firm 2", "org street", "OF", "123", null, null, null, null, null, null, false, firm.IShow.Source.Warehouses.FindAll(w => w.Id == store2));
			updateForm.Save();
			DataTable row = DataBase.Read("SELECT FIRMNAME, CURRENCYID, ASKPINCODE FROM FIRM WHERE FIRMID = " + info.FirmId);
			Assert.Equal("org firm 2", row.Rows[0]["FIRMNAME"]);
			Assert.True(row.Rows[0].IsNull("CURRENCYID"));
			Assert.Equal((short)0, row.Rows[0]["ASKPINCODE"]);
			Assert.Equal(store2, DataBase.Read("SELECT WAREHOUSEID FROM FIRMWAREHOUSE WHERE DELFLAG = 0 AND FIRMID = " + info.FirmId).Rows[0][0]);

			IFirmFormFirmDomain list = manager.FirmFormDomain.IFirmDomain;
			list.IDelete.Delete(info.FirmId);
			manager.FirmFormDomain.Save();
			list.IShow.LoadDeletedData();
			Assert.Single(list.IShow.Source.Select(list.IShow.FirmIdColumnName + " = " + info.FirmId));
			list.IRestore.Restore(info.FirmId);
			manager.FirmFormDomain.Save();
			list.IShow.LoadNotDeletedData();
			Assert.Single(list.IShow.Source.Select(list.IShow.FirmIdColumnName + " = " + info.FirmId));
			Assert.Equal(0, list.GetNumberNotDeletedSareas(info.FirmId));
		}
	}
}
