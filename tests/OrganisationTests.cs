/*
 * Integration tests that drive the domain layer against a live database through DBManager and the
 * DataBase helper. Each test seeds the rows it depends on with raw SQL, then works through the
 * list domain and the update form domain, checking the results both in the tables and in the
 * list's in-memory DataTable. Most tests follow the same cycle: add, save, modify, save, delete,
 * save, restore, save. Most also subscribe a delegate to InterfaceNeedToUpdateSource and use it to
 * record whether each save reloaded the list. Deletion here is soft, with DELFLAG set to 1, and
 * SareaTests.Insert is the shared seeding helper.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	/// <summary>
	/// Covers a firm together with its currency, loyalty club and warehouse links, and the count of
	/// not-deleted sareas belonging to a firm.
	/// </summary>
	public class FirmTests
	{
		[Fact]
		public void FirmWithCurrencyAndWarehousesIsAddedModifiedDeletedAndRestored()
		{
			// Each domain object used below is reached through this logged-in manager.
			DomainsManager manager = DataBase.LoggedIn();
			DBManager db = DBManager.GetInstance();
			// The key is fetched before the raw INSERT, and DELFLAG 0 makes the row count as not
			// deleted, so the firm form's lookup sources can find it.
			int currencyId = db.GetLatestPrimatyKey("CURRENCY", "CURRENCYID");
			db.ExecuteNonQuery("INSERT INTO CURRENCY (CURRENCYID, CURRENCYNAME, CURRENCYRATE, DELFLAG, UPDATENUM) VALUES (" + currencyId + ", 'org currency', 1, 0, 0)");
			int clubId = db.GetLatestPrimatyKey("LOYALTYCLUB", "LOYALTYCLUBID");
			db.ExecuteNonQuery("INSERT INTO LOYALTYCLUB (LOYALTYCLUBID, LOYALTYCLUBNAME, CURRENCYID, ACCUMACCOUNTTYPEID, BONUSACCOUNTTYPEID, ASKPINCODE, DELFLAG, UPDATENUM) VALUES (" + clubId + ", 'org club', " + currencyId + ", 0, 0, 0, 0, 0)");
			// Both warehouse keys are taken before the single two-row INSERT; the count check
			// after the lookup confirms that both rows are offered by the form.
			int store1 = db.GetLatestPrimatyKey("WAREHOUSE", "WAREHOUSEID");
			int store2 = db.GetLatestPrimatyKey("WAREHOUSE", "WAREHOUSEID");
			db.ExecuteNonQuery("INSERT INTO WAREHOUSE (WAREHOUSEID, WAREHOUSENAME, DELFLAG, UPDATENUM) VALUES (" + store1 + ", 'org store 1', 0, 0), (" + store2 + ", 'org store 2', 0, 0)");

			IFirmFormFirmDomain list = manager.FirmFormDomain.IFirmDomain;
			// Fills the list source so that the Select checks after each save have rows to search.
			list.IShow.LoadNotDeletedData();
			bool updated = false;
			// The anonymous method closes over updated, so every raised
			// InterfaceNeedToUpdateSource stores the latest UpdateSource result in it.
			System.Windows.Forms.MethodInvoker refresh = delegate { updated = list.IShow.UpdateSource(); };
			list.InterfaceNeedToUpdateSource += refresh;
			IUpdateFirmFormDomain updateForm = manager.FirmFormDomain.IUpdateFirmFormDomain;
			IUpdateFirmFormFirmDomain firm = updateForm.IFirmDomain;
			// AddNew is called before the currency, club and warehouse sources are read for the
			// new firm.
			firm.IShow.AddNew();
			Currency currency = firm.IShow.CurrencySource.Find(c => c.Id == currencyId);
			LoyaltyClub club = firm.IShow.LoyaltyClubSource.Find(c => c.Id == clubId);
			List<Warehouse> stores = firm.IShow.WarehouseSource.FindAll(w => w.Id == store1 || w.Id == store2);
			Assert.Equal(2, stores.Count);
			// The true argument is the pin-code flag, as the AskPinCode check after saving shows;
			// both warehouses are linked in the same call.
			firm.IAdd.Add("org firm", "org street", "OF", "123", null, null, null, null, currency, club, true, stores);
			// Nothing is written to the database until Save; GetFirmInfo and the FIRMWAREHOUSE
			// query then read back what was stored.
			updateForm.Save();
			FirmInfo info = firm.GetFirmInfo("org firm");
			Assert.True(info.RecordWasFound);
			Assert.Equal(currencyId, info.Currency.Id);
			Assert.Equal("org club", info.LoyaltyClub.Name);
			Assert.True(info.AskPinCode.Value);
			Assert.Equal(2, DataBase.Read("SELECT * FROM FIRMWAREHOUSE WHERE DELFLAG = 0 AND FIRMID = " + info.FirmId).Rows.Count);
			// True here means the save raised the event and UpdateSource succeeded; the flag is
			// reset so the modify step must raise it again on its own.
			Assert.True(updated);
			updated = false;
			// The filter is built from the column name the domain exposes, so it follows whatever
			// column name the list source uses.
			Assert.Single(list.IShow.Source.Select(list.IShow.FirmNameColumnName + " = 'org firm'"));

			firm.IShow.LoadRecordIntoDataSet(info.FirmId);
			Assert.Equal(2, firm.IShow.Source.Warehouses.Count);
			// Once the firm is loaded, its own warehouses sit in Source.Warehouses and are missing
			// from WarehouseSource, so the assigned and available lists do not overlap.
			Assert.DoesNotContain(firm.IShow.WarehouseSource, w => w.Id == store1 || w.Id == store2);
			// Passing null currency and club, false, and only store2 must clear CURRENCYID, set
			// ASKPINCODE to 0 and leave store2 as the firm's one live warehouse link.
			firm.IModify.Modify(info.FirmId, "org firm 2", "org street", "OF", "123", null, null, null, null, null, null, false, firm.IShow.Source.Warehouses.FindAll(w => w.Id == store2));
			updateForm.Save();
			DataTable row = DataBase.Read("SELECT FIRMNAME, CURRENCYID, ASKPINCODE FROM FIRM WHERE FIRMID = " + info.FirmId);
			Assert.Equal("org firm 2", row.Rows[0]["FIRMNAME"]);
			Assert.True(row.Rows[0].IsNull("CURRENCYID"));
			// ASKPINCODE comes back boxed as a short, so it is compared with (short)0; a plain int
			// 0 would not be equal to it.
			Assert.Equal((short)0, row.Rows[0]["ASKPINCODE"]);
			Assert.Equal(store2, DataBase.Read("SELECT WAREHOUSEID FROM FIRMWAREHOUSE WHERE DELFLAG = 0 AND FIRMID = " + info.FirmId).Rows[0][0]);
			Assert.True(updated);
			updated = false;
			Assert.Single(list.IShow.Source.Select(list.IShow.FirmNameColumnName + " = 'org firm 2'"));

			// Delete goes through the list domain, and the change is written by saving the parent
			// FirmFormDomain rather than the update form.
			list.IDelete.Delete(info.FirmId);
			manager.FirmFormDomain.Save();
			list.IShow.LoadDeletedData();
			Assert.Single(list.IShow.Source.Select(list.IShow.FirmIdColumnName + " = " + info.FirmId));
			list.IRestore.Restore(info.FirmId);
			manager.FirmFormDomain.Save();
			list.IShow.LoadNotDeletedData();
			Assert.Single(list.IShow.Source.Select(list.IShow.FirmIdColumnName + " = " + info.FirmId));
			// Counts only sareas with DELFLAG 0: none at first, then two are inserted and one is
			// flagged deleted, so the expected count is 1.
			Assert.Equal(0, list.GetNumberNotDeletedSareas(info.FirmId));
			SareaTests.Insert("SAREA", "SAREANAME, FIRMID", "'org firm sarea', " + info.FirmId);
			int deletedSarea = SareaTests.Insert("SAREA", "SAREANAME, FIRMID", "'org firm sarea deleted', " + info.FirmId);
			db.ExecuteNonQuery("UPDATE SAREA SET DELFLAG = 1 WHERE SAREAID = " + deletedSarea);
			Assert.Equal(1, list.GetNumberNotDeletedSareas(info.FirmId));
			// Unsubscribing stops later saves from invoking this test's delegate.
			list.InterfaceNeedToUpdateSource -= refresh;
		}
	}

	public class SareaTests
	{
		// A row put straight into the database, as other forms would have made it; returns its new key.
		internal static int Insert(string table, string columns, string values)
		{
			// The key column is the table name plus ID. For example, Insert("FIRM", "FIRMNAME",
			// "'org sarea firm'") builds INSERT INTO FIRM (FIRMID, FIRMNAME, DELFLAG) VALUES (id,
			// 'org sarea firm', 0).
			int id = DBManager.GetInstance().GetLatestPrimatyKey(table, table + "ID");
			// The values must already be SQL literals, quoted where needed and listed in the same
			// order as columns, because they are pasted in unchanged.
			DBManager.GetInstance().ExecuteNonQuery(string.Format("INSERT INTO {0} ({0}ID, {1}, DELFLAG) VALUES ({2}, {3}, 0)", table, columns, id, values));
			return id;
		}

		/// <summary>
		/// Covers a sarea with its lookup references, two price-level links and a print scheme.
		/// </summary>
		[Fact]
		public void SareaWithPickListsPriceLevelsAndPrintSchemeIsAddedModifiedDeletedAndRestored()
		{
			DomainsManager manager = DataBase.LoggedIn();
			// One row is seeded for each lookup the sarea form offers, each with DELFLAG 0 so that
			// it counts as not deleted.
			int firmId = Insert("FIRM", "FIRMNAME", "'org sarea firm'");
			int storeId = Insert("WAREHOUSE", "WAREHOUSENAME", "'org sarea store'");
			int keysId = Insert("ARTHOTKEYSET", "ARTHOTKEYSETNAME", "'org sarea keys'");
			int profileId = Insert("CASHPROFILE", "CASHPROFILENAME", "'org sarea profile'");
			int prc1 = Insert("PRCLEVEL", "PRCLEVELNAME, PRCLEVELKEY", "'org sarea prc 1', 1");
			int prc2 = Insert("PRCLEVEL", "PRCLEVELNAME, PRCLEVELKEY", "'org sarea prc 2', 2");
			int schemeId = Insert("PRNSCHEME", "PRNSCHEMENAME", "'org sarea scheme'");
			int currencyId = Insert("CURRENCY", "CURRENCYNAME, CURRENCYRATE", "'org sarea currency', 1");

			ISareaFormSareaDomain list = manager.SareaFormDomain.ISarea;
			list.IShow.LoadNotDeletedData();
			bool updated = false;
			System.Windows.Forms.MethodInvoker refresh = delegate { updated = list.IShow.UpdateSource(); };
			list.InterfaceNeedToUpdateSource += refresh;
			IUpdateSareaFormDomain form = manager.SareaFormDomain.IUpdateSareaFormDomain;
			// Each lookup domain is loaded and checked to contain its seeded row before the new
			// sarea refers to that row by id.
			form.IFirmDomain.IShowDomain.LoadNotDeletedData();
			Assert.Single(form.IFirmDomain.IShowDomain.Source.Select(form.IFirmDomain.IShowDomain.FirmIdColumnName + " = " + firmId));
			form.IWarehouseDomain.IShowDomain.LoadNotDeletedData();
			Assert.Single(form.IWarehouseDomain.IShowDomain.Source.Select(form.IWarehouseDomain.IShowDomain.WarehouseIdColumnName + " = " + storeId));
			form.IArtHotKeySetDomain.IShowDomain.LoadNotDeletedData();
			Assert.Single(form.IArtHotKeySetDomain.IShowDomain.Source.Select(form.IArtHotKeySetDomain.IShowDomain.ArtHotKeySetIdColumnName + " = " + keysId));
			form.ICashProfileDomain.IShowDomain.LoadNotDeletedData();
			Assert.Single(form.ICashProfileDomain.IShowDomain.Source.Select(form.ICashProfileDomain.IShowDomain.CashProfileIdColumnName + " = " + profileId));
			form.IPrclevelDomain.IShowDomain.LoadNotDeletedData();
			// An IN filter matches both price levels at once, so two rows are expected.
			Assert.Equal(2, form.IPrclevelDomain.IShowDomain.Source.Select(form.IPrclevelDomain.IShowDomain.PrclevelIdColumnName + " IN (" + prc1 + "," + prc2 + ")").Length);
			form.IPrnSchemeDomain.IShowDomain.LoadNotDeletedData();
			Assert.Single(form.IPrnSchemeDomain.IShowDomain.Source.Select(form.IPrnSchemeDomain.IShowDomain.PrnSchemeIdColumnName + " = " + schemeId));

			SareaInfo info = new SareaInfo();
			// The id is taken before Add and reused as the key of the SAREAPRC links added just
			// below.
			info.SareaId = form.ISareaDomain.IAddDomain.GetLatestSareaId();
			info.SareaName = "org sarea";
			info.FirmId = firmId;
			info.CashierProfileId = profileId;
			info.PrcLevelId = prc1;
			info.WarehouseId = storeId;
			info.ArtHotKeySetId = keysId;
			info.PrnSchemeId = schemeId;
			info.ReceiptHeader = "org header";
			info.Currency = form.ISareaDomain.IShowDomain.CurrencySource.Find(c => c.Id == currencyId);
			// The sarea and its two price links are queued in separate domains and written
			// together by the one form.Save.
			form.ISareaDomain.IAddDomain.Add(info);
			form.ISareaPrcDomain.IAddDomain.Add(info.SareaId, prc1);
			form.ISareaPrcDomain.IAddDomain.Add(info.SareaId, prc2);
			form.Save();
			SareaInfo found = form.ISareaDomain.GetSareaInfo("org sarea");
			Assert.Equal(info.SareaId, found.SareaId);
			Assert.Equal(schemeId, found.PrnSchemeId);
			Assert.Equal(2, DataBase.Read("SELECT * FROM SAREAPRC WHERE DELFLAG = 0 AND SAREAID = " + info.SareaId).Rows.Count);
			Assert.True(updated);
			updated = false;
			// The list row shows the firm's name for the stored FirmId, so the list joins to the
			// firm.
			Assert.Equal("org sarea firm", list.IShow.Source.Select(list.IShow.SareaIdColumnName + " = " + info.SareaId)[0][list.IShow.FirmNameColumnName]);

			// The record and its price links are loaded before editing, and the edit works on the
			// loaded SareaInfo.
			form.ISareaDomain.IShowDomain.LoadRecordIntoDataSet(info.SareaId);
			form.ISareaPrcDomain.IShowDomain.LoadDataIntoDataSet(info.SareaId);
			Assert.Equal(2, form.ISareaPrcDomain.IShowDomain.Source.Rows.Count);
			SareaInfo shown = form.ISareaDomain.IShowDomain.Source;
			Assert.Equal("org header", shown.ReceiptHeader);
			Assert.Equal("org sarea currency", shown.Currency.Name);
			shown.SareaName = "org sarea 2";
			// Setting PrnSchemeId to null must store NULL in PRNSCHEMEID, as the read-back checks.
			shown.PrnSchemeId = null;
			form.ISareaDomain.IModifyDomain.Modify(shown);
			// Only the prc2 link is removed, so prc1 must remain the sarea's live price link.
			form.ISareaPrcDomain.IDeleteDomain.Delete(info.SareaId, prc2);
			form.Save();
			DataTable row = DataBase.Read("SELECT SAREANAME, PRNSCHEMEID FROM SAREA WHERE SAREAID = " + info.SareaId);
			Assert.Equal("org sarea 2", row.Rows[0]["SAREANAME"]);
			Assert.True(row.Rows[0].IsNull("PRNSCHEMEID"));
			Assert.Equal(prc1, DataBase.Read("SELECT PRCLEVELID FROM SAREAPRC WHERE DELFLAG = 0 AND SAREAID = " + info.SareaId).Rows[0][0]);
			Assert.True(updated);
			updated = false;
			Assert.Equal("org sarea 2", list.IShow.Source.Select(list.IShow.SareaIdColumnName + " = " + info.SareaId)[0][list.IShow.SareaNameColumnName]);

			// Deleting through the list flags the sarea itself and leaves it with no not-deleted
			// SAREAPRC rows.
			list.IDelete.Delete(info.SareaId);
			manager.SareaFormDomain.Save();
			Assert.Equal((short)1, DataBase.Read("SELECT DELFLAG FROM SAREA WHERE SAREAID = " + info.SareaId).Rows[0][0]);
			Assert.Empty(DataBase.Read("SELECT * FROM SAREAPRC WHERE DELFLAG = 0 AND SAREAID = " + info.SareaId).Rows);
			list.IShow.LoadDeletedData();
			Assert.Single(list.IShow.Source.Select(list.IShow.SareaIdColumnName + " = " + info.SareaId));

			// Restore takes the loaded SareaInfo, which is why the record is loaded again first.
			form.ISareaDomain.IShowDomain.LoadRecordIntoDataSet(info.SareaId);
			form.ISareaDomain.IRestoreDomain.Restore(form.ISareaDomain.IShowDomain.Source);
			form.Save();
			list.IShow.LoadNotDeletedData();
			Assert.Single(list.IShow.Source.Select(list.IShow.SareaIdColumnName + " = " + info.SareaId));
			list.InterfaceNeedToUpdateSource -= refresh;
		}

		/// <summary>
		/// Checks that one delete flags every dependent row: departments, external groups, halls
		/// and their places, article links and five link tables.
		/// </summary>
		[Fact]
		public void DeletingSareaDeletesWhatBelongsToIt()
		{
			DomainsManager manager = DataBase.LoggedIn();
			DBManager db = DBManager.GetInstance();
			int sareaId = Insert("SAREA", "SAREANAME", "'org cascade sarea'");
			int sdeptId = Insert("SDEPT", "SDEPTNAME, SAREAID", "'org cascade dept', " + sareaId);
			int extGrpId = Insert("EXTGRP", "EXTGRPNAME, SAREAID", "'org cascade group', " + sareaId);
			int hallId = Insert("HALL", "HALLNAME, SAREAID", "'org cascade hall', " + sareaId);
			// -1 stands in for the article, cashier, offer, client group, text and price level on
			// the far side of each link, since only the sarea side matters here.
			db.ExecuteNonQuery("INSERT INTO ARTSDEPT (ARTID, SDEPTID, DELFLAG) VALUES (-1, " + sdeptId + ", 0)");
			db.ExecuteNonQuery("INSERT INTO ARTEXTGRP (ARTID, EXTGRPID, DELFLAG) VALUES (-1, " + extGrpId + ", 0)");
			db.ExecuteNonQuery("INSERT INTO PLACE (PLACEID, HALLID, DELFLAG) VALUES (1, " + hallId + ", 0)");
			// Each entry holds a table and its first two columns, and the concatenation closes the
			// list; SAREACASHIER gives INSERT INTO SAREACASHIER (SAREAID, CASHIERID, DELFLAG)
			// VALUES (sareaId, -1, 0).
			foreach (string link in new string[] { "SAREACASHIER (SAREAID, CASHIERID", "SAREAOFFER (SAREAID, OFFERID", "SAREACLNTGRP (SAREAID, CLNTGRPID", "SAREATXTBIN (SAREAID, TXTBINID", "SAREAPRC (SAREAID, PRCLEVELID" })
				db.ExecuteNonQuery("INSERT INTO " + link + ", DELFLAG) VALUES (" + sareaId + ", -1, 0)");
			// Adds twelve COUNT subqueries: the sarea, its department, group and hall, one article
			// link each for the department and group, the hall's place, and five sarea link
			// tables.
			string notDeleted = string.Format("SELECT (SELECT COUNT(*) FROM SAREA WHERE SAREAID = {0} AND DELFLAG = 0)"
				+ " + (SELECT COUNT(*) FROM SDEPT WHERE SAREAID = {0} AND DELFLAG = 0) + (SELECT COUNT(*) FROM EXTGRP WHERE SAREAID = {0} AND DELFLAG = 0)"
				+ " + (SELECT COUNT(*) FROM HALL WHERE SAREAID = {0} AND DELFLAG = 0) + (SELECT COUNT(*) FROM ARTSDEPT WHERE SDEPTID = {1} AND DELFLAG = 0)"
				+ " + (SELECT COUNT(*) FROM ARTEXTGRP WHERE EXTGRPID = {2} AND DELFLAG = 0) + (SELECT COUNT(*) FROM PLACE WHERE HALLID = {3} AND DELFLAG = 0)"
				+ " + (SELECT COUNT(*) FROM SAREACASHIER WHERE SAREAID = {0} AND DELFLAG = 0) + (SELECT COUNT(*) FROM SAREAOFFER WHERE SAREAID = {0} AND DELFLAG = 0)"
				+ " + (SELECT COUNT(*) FROM SAREACLNTGRP WHERE SAREAID = {0} AND DELFLAG = 0) + (SELECT COUNT(*) FROM SAREATXTBIN WHERE SAREAID = {0} AND DELFLAG = 0)"
				+ " + (SELECT COUNT(*) FROM SAREAPRC WHERE SAREAID = {0} AND DELFLAG = 0)", sareaId, sdeptId, extGrpId, hallId);
			// Each of the twelve seeded rows counts once, so the sum is 12, read back as a long,
			// hence 12L.
			Assert.Equal(12L, DataBase.Read(notDeleted).Rows[0][0]);

			manager.SareaFormDomain.ISarea.IDelete.Delete(sareaId);
			manager.SareaFormDomain.Save();
			// A sum of 0 means every seeded row got DELFLAG 1 from the single delete and save.
			Assert.Equal(0L, DataBase.Read(notDeleted).Rows[0][0]);
		}
	}

	/// <summary>
	/// Tax groups are marked deleted by setting Delflag and calling Modify, not through a separate
	/// delete call.
	/// </summary>
	public class TaxGrpTests
	{
		[Fact]
		public void TaxGroupIsAddedModifiedAndMarkedDeleted()
		{
			DomainsManager manager = DataBase.LoggedIn();
			ITaxGrpFormTaxGrpDomain taxGrp = manager.TaxGrpFormDomain.ITaxGrpDomain;
			taxGrp.IShowDomain.LoadRecordsIntoDataSet();
			TaxGrpInfo info = new TaxGrpInfo();
			// The key comes straight from DBManager and is set on the info before Add.
			info.TaxGrpId = DBManager.GetInstance().GetLatestPrimatyKey("TAXGRP", "TAXGRPID");
			info.TaxGrpName = "org tax";
			info.TaxGrpRate = 18;
			info.TaxGrpType = 1;
			taxGrp.IAddDomain.Add(info);
			manager.TaxGrpFormDomain.Save();
			DataTable row = DataBase.Read("SELECT TAXGRPNAME, TAXGRPRATE, DELFLAG FROM TAXGRP WHERE TAXGRPID = " + info.TaxGrpId);
			Assert.Equal("org tax", row.Rows[0]["TAXGRPNAME"]);
			Assert.Equal(18, row.Rows[0]["TAXGRPRATE"]);

			taxGrp.IShowDomain.LoadRecordsIntoDataSet();
			Assert.Single(taxGrp.IShowDomain.Source.Select(taxGrp.IShowDomain.TaxGrpIdColumnName + " = " + info.TaxGrpId));
			info.TaxGrpName = "org tax 2";
			info.TaxGrpRate = 10;
			// Delflag is saved through Modify along with the new name and rate, and shows up as
			// DELFLAG 1.
			info.Delflag = true;
			taxGrp.IModifyDomain.Modify(info);
			manager.TaxGrpFormDomain.Save();
			row = DataBase.Read("SELECT TAXGRPNAME, TAXGRPRATE, DELFLAG FROM TAXGRP WHERE TAXGRPID = " + info.TaxGrpId);
			Assert.Equal("org tax 2", row.Rows[0]["TAXGRPNAME"]);
			Assert.Equal(10, row.Rows[0]["TAXGRPRATE"]);
			Assert.Equal((short)1, row.Rows[0]["DELFLAG"]);
		}
	}

	/// <summary>
	/// Covers a price level and the cascade of its delete to a sarea and its SAREAPRC link.
	/// </summary>
	public class PrcLevelTests
	{
		[Fact]
		public void PriceLevelIsAddedModifiedDeletedWithItsSareasAndRestored()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IPrcLevelFormPrcLevelDomain list = manager.PrcLevelFormDomain.IPrcLevelDomain;
			list.IShowDomain.LoadNotDeletedData();
			bool updated = false;
			System.Windows.Forms.MethodInvoker refresh = delegate { updated = list.IShowDomain.UpdateSource(); };
			list.InterfaceNeedToUpdateSource += refresh;
			IUpdatePrcLevelFormDomain updateForm = manager.PrcLevelFormDomain.IUpdatePrcLevelFormDomain;
			// The arguments are the name and the price-level key; the key 7 is read back after
			// loading the record.
			updateForm.IPrcLevelDomain.IAddDomain.Add("org level", 7);
			updateForm.Save();
			Assert.True(updated);
			updated = false;
			// The new id is not returned by Add, so it is found by name in the refreshed list
			// source and then cast to int.
			DataRow[] rows = list.IShowDomain.Source.Select(list.IShowDomain.PrcLevelNameColumnName + " = 'org level'");
			Assert.Single(rows);
			int prcLevelId = (int)rows[0][list.IShowDomain.PrcLevelIdColumnName];

			updateForm.IPrcLevelDomain.IShowDomain.LoadDataIntoDataSet(prcLevelId);
			Assert.Equal(7, updateForm.IPrcLevelDomain.IShowDomain.Source.PrcLevelKey);
			updateForm.IPrcLevelDomain.IModifyDomain.Modify(prcLevelId, "org level 2", 8);
			updateForm.Save();
			DataTable row = DataBase.Read("SELECT PRCLEVELNAME, PRCLEVELKEY FROM PRCLEVEL WHERE PRCLEVELID = " + prcLevelId);
			Assert.Equal("org level 2", row.Rows[0]["PRCLEVELNAME"]);
			Assert.Equal(8, row.Rows[0]["PRCLEVELKEY"]);
			Assert.True(updated);
			updated = false;
			// Rows.Find only works on a DataTable with a primary key, which the list source must
			// therefore have on the id column.
			Assert.Equal("org level 2", list.IShowDomain.Source.Rows.Find(prcLevelId)[list.IShowDomain.PrcLevelNameColumnName]);

			// The sarea refers to the level directly and through a SAREAPRC row, and together they
			// give a sarea count of 1.
			int sareaId = SareaTests.Insert("SAREA", "SAREANAME, PRCLEVELID", "'org level sarea', " + prcLevelId);
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO SAREAPRC (SAREAID, PRCLEVELID, DELFLAG) VALUES (" + sareaId + ", " + prcLevelId + ", 0)");
			Assert.Equal(1, list.GetNumberNotDeletedSareaRecords(prcLevelId));
			// The PACKPRC count is 0 before the pack price row is inserted and 1 after it.
			Assert.Equal(0, list.GetNumberNotDeletedPackPrcRecords(prcLevelId));
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO PACKPRC (PACKID, PRCLEVELID, PACKPRICE, DELFLAG) VALUES (-1, " + prcLevelId + ", 10, 0)");
			Assert.Equal(1, list.GetNumberNotDeletedPackPrcRecords(prcLevelId));
			// Deleting the level also flags the sarea that uses it and that sarea's SAREAPRC row,
			// as the three DELFLAG reads check.
			list.IDeleteDomain.Delete(prcLevelId);
			manager.PrcLevelFormDomain.Save();
			Assert.Equal((short)1, DataBase.Read("SELECT DELFLAG FROM PRCLEVEL WHERE PRCLEVELID = " + prcLevelId).Rows[0][0]);
			Assert.Equal((short)1, DataBase.Read("SELECT DELFLAG FROM SAREA WHERE SAREAID = " + sareaId).Rows[0][0]);
			Assert.Equal((short)1, DataBase.Read("SELECT DELFLAG FROM SAREAPRC WHERE SAREAID = " + sareaId).Rows[0][0]);
			list.IShowDomain.LoadDeletedData();
			Assert.Single(list.IShowDomain.Source.Select(list.IShowDomain.PrcLevelIdColumnName + " = " + prcLevelId));

			// Only the level itself is checked as not deleted after the restore.
			list.IRestoreDomain.Restore(prcLevelId);
			manager.PrcLevelFormDomain.Save();
			list.IShowDomain.LoadNotDeletedData();
			Assert.Single(list.IShowDomain.Source.Select(list.IShowDomain.PrcLevelIdColumnName + " = " + prcLevelId));
			list.InterfaceNeedToUpdateSource -= refresh;
		}
	}

	/// <summary>
	/// Covers a hall with places, including place ids, tariffs and the restore of places.
	/// </summary>
	public class HallTests
	{
		[Fact]
		public void HallWithPlacesIsAddedModifiedDeletedAndRestored()
		{
			DomainsManager manager = DataBase.LoggedIn();
			int sareaId = SareaTests.Insert("SAREA", "SAREANAME", "'org hall sarea'");
			int schemeId = SareaTests.Insert("PRNSCHEME", "PRNSCHEMENAME", "'org hall scheme'");
			// The article row is what the places use as their tariff.
			int artId = SareaTests.Insert("ART", "ARTNAME, ARTCODE", "'org hall tariff', 970001");
			IHallFormHallDomain list = manager.HallFormDomain.IHallDomain;
			// The hall list is loaded for a single sarea, so the refresh delegate passes that same
			// sarea id to UpdateSource.
			list.IShowDomain.LoadNotDeletedData(sareaId);
			bool updated = false;
			System.Windows.Forms.MethodInvoker refresh = delegate { updated = list.IShowDomain.UpdateSource(sareaId); };
			list.InterfaceNeedToUpdateSource += refresh;
			IUpdateHallFormDomain form = manager.HallFormDomain.IUpdateHallFormDomain;
			form.ISareaDomain.IShowDomain.LoadNotDeletedData();
			Assert.Single(form.ISareaDomain.IShowDomain.Source.Select(form.ISareaDomain.IShowDomain.SareaIdColumnName + " = " + sareaId));
			form.IPrnSchemeDomain.IShowDomain.LoadNotDeletedData();
			Assert.Single(form.IPrnSchemeDomain.IShowDomain.Source.Select(form.IPrnSchemeDomain.IShowDomain.PrnSchemeIdColumnName + " = " + schemeId));

			HallInfo hall = new HallInfo();
			hall.HallId = form.IHallDomain.IUpdateDomain.GetLatestHallId();
			hall.SareaId = sareaId;
			hall.HallName = "org hall";
			hall.PrnSchemeId = schemeId;
			form.IHallDomain.IUpdateDomain.Add(hall);
			// Place data is loaded in Add mode for the new hall id before any place is built.
			form.IPlaceDomain.IShowDomain.LoadRecordsIntoDataSet(hall.HallId, UserActionType.Add);
			IUpdatePlaceFormDomain placeEditor = form.IUpdatePlaceFormDomain;
			placeEditor.IPrnSchemeDomain.IShowDomain.LoadNotDeletedData();
			Assert.Single(placeEditor.IPrnSchemeDomain.IShowDomain.Source.Select(placeEditor.IPrnSchemeDomain.IShowDomain.PrnSchemeIdColumnName + " = " + schemeId));
			// One article must be found by name before it is used as a tariff.
			Assert.Equal(1, placeEditor.IArtSearchingDomain.LookForArt(ArtSearchFields.ArtName, "org hall tariff", false, 10));
			List<PlaceInfo> places = new List<PlaceInfo>();
			for (int i = 0; i < 2; i++)
			{
				PlaceInfo place = new PlaceInfo();
				place.HallId = hall.HallId;
				// GetMaxPlaceId does not change inside the loop because places are only added
				// after it, so i keeps the ids distinct: with a max of 0 the ids are 1 and 2.
				place.PlaceId = placeEditor.IPlaceDomain.GetMaxPlaceId(hall.HallId) + 1 + i;
				place.PlaceName = "org table " + place.PlaceId;
				place.PlaceTariff = artId;
				places.Add(place);
			}
			form.IPlaceDomain.IUpdateDomain.Add(places);
			// These checks run before Save, so the place domain already sees its pending places:
			// place 2 exists and the max is 2.
			Assert.True(placeEditor.IPlaceDomain.IsTherePlace(hall.HallId, 2));
			Assert.Equal(2, placeEditor.IPlaceDomain.GetMaxPlaceId(hall.HallId));
			form.Save();
			Assert.Equal("org hall", DataBase.Read("SELECT HALLNAME FROM HALL WHERE HALLID = " + hall.HallId).Rows[0][0]);
			Assert.Equal(2, DataBase.Read("SELECT * FROM PLACE WHERE DELFLAG = 0 AND HALLID = " + hall.HallId).Rows.Count);
			Assert.True(updated);
			updated = false;
			Assert.Single(list.IShowDomain.Source.Select(list.IShowDomain.HallIdColumnName + " = " + hall.HallId));
			form.IHallDomain.IShowDomain.LoadRecordIntoDataSet(hall.HallId);
			HallInfo shown = form.IHallDomain.IShowDomain.Source;
			shown.HallName = "org hall 2";
			form.IHallDomain.IUpdateDomain.Modify(shown);
			// Places are reloaded in Modify mode, giving the two saved places in order.
			form.IPlaceDomain.IShowDomain.LoadRecordsIntoDataSet(hall.HallId, UserActionType.Modify);
			Assert.Equal(2, form.IPlaceDomain.IShowDomain.Source.Count);
			PlaceInfo first = form.IPlaceDomain.IShowDomain.Source[0];
			first.PlaceName = "org table renamed";
			form.IPlaceDomain.IUpdateDomain.Modify(first);
			// Deleting a place removes it from the in-memory Source at once, leaving one entry
			// before Save.
			form.IPlaceDomain.IUpdateDomain.Delete(form.IPlaceDomain.IShowDomain.Source[1]);
			Assert.Single(form.IPlaceDomain.IShowDomain.Source);
			form.Save();
			Assert.Equal("org hall 2", DataBase.Read("SELECT HALLNAME FROM HALL WHERE HALLID = " + hall.HallId).Rows[0][0]);
			DataTable place0 = DataBase.Read("SELECT PLACENAME FROM PLACE WHERE DELFLAG = 0 AND HALLID = " + hall.HallId);
			Assert.Equal("org table renamed", place0.Rows[0][0]);
			Assert.Single(place0.Rows);
			Assert.True(updated);
			updated = false;
			Assert.Equal("org hall 2", list.IShowDomain.Source.Rows.Find(hall.HallId)[list.IShowDomain.HallNameColumnName]);

			// Deleting the hall through the list also leaves it with no not-deleted places.
			list.IUpdateDomain.Delete(hall.HallId);
			manager.HallFormDomain.Save();
			Assert.Empty(DataBase.Read("SELECT * FROM PLACE WHERE DELFLAG = 0 AND HALLID = " + hall.HallId).Rows);
			list.IShowDomain.LoadDeletedData(sareaId);
			Assert.Single(list.IShowDomain.Source.Select(list.IShowDomain.HallIdColumnName + " = " + hall.HallId));

			// After the hall is restored, places are loaded in Restore mode; the checks below
			// expect both places, including the one removed in the modify step, to be live again.
			form.IHallDomain.IShowDomain.LoadRecordIntoDataSet(hall.HallId);
			form.IHallDomain.IUpdateDomain.Restore(form.IHallDomain.IShowDomain.Source);
			form.IPlaceDomain.IShowDomain.LoadRecordsIntoDataSet(hall.HallId, UserActionType.Restore);
			form.Save();
			Assert.Equal((short)0, DataBase.Read("SELECT DELFLAG FROM HALL WHERE HALLID = " + hall.HallId).Rows[0][0]);
			Assert.Equal(2, DataBase.Read("SELECT * FROM PLACE WHERE DELFLAG = 0 AND HALLID = " + hall.HallId).Rows.Count);
			list.InterfaceNeedToUpdateSource -= refresh;
			// Ends with no sarea passed to the list and the hall form domain cleared.
			list.IShowDomain.LoadDeletedData(null);
			manager.HallFormDomain.Clear();
		}
	}

	/// <summary>
	/// Covers a text with its sarea links, which are added and removed as arrays of sarea ids.
	/// </summary>
	public class TxtBinTests
	{
		[Fact]
		public void TextWithSareasIsAddedModifiedDeletedAndRestored()
		{
			DomainsManager manager = DataBase.LoggedIn();
			int sarea1 = SareaTests.Insert("SAREA", "SAREANAME", "'org text sarea 1'");
			int sarea2 = SareaTests.Insert("SAREA", "SAREANAME", "'org text sarea 2'");
			ITxtBinFormTxtBinDomain list = manager.TxtBinFormDomain.ITxtBinDomain;
			list.IShowDomain.LoadNotDeletedData();
			bool updated = false;
			System.Windows.Forms.MethodInvoker refresh = delegate { updated = list.IShowDomain.UpdateSource(); };
			list.InterfaceNeedToUpdateSource += refresh;
			IUpdateTxtBinFormDomain form = manager.TxtBinFormDomain.IUpdateTxtBinFormDomain;
			// Both seeded sareas must be offered before the text is linked to them.
			form.ISareaDomain.IShowDomain.LoadNotDeletedRecords();
			Assert.Equal(2, form.ISareaDomain.IShowDomain.Source.Select(form.ISareaDomain.IShowDomain.SareaIdColumnName + " IN (" + sarea1 + "," + sarea2 + ")").Length);
			TxtBinInfo text = new TxtBinInfo();
			text.TxtBinId = form.ITxtBinDomain.IUpdateDomain.GetLatestTxtBinId();
			text.TxtBinText = "org text";
			text.TxtBinKey = "ORGKEY";
			text.TxtBinCls = 2;
			form.ITxtBinDomain.IUpdateDomain.Add(text);
			// One call links the text to every sarea in the array, and the save then writes two
			// SAREATXTBIN rows.
			form.ISareaTxtBinDomain.IUpdateDomain.Add(text.TxtBinId, new int[] { sarea1, sarea2 });
			form.Save();
			Assert.Equal("org text", DataBase.Read("SELECT TXTBINTEXT FROM TXTBIN WHERE TXTBINID = " + text.TxtBinId).Rows[0][0]);
			Assert.Equal(2, DataBase.Read("SELECT * FROM SAREATXTBIN WHERE DELFLAG = 0 AND TXTBINID = " + text.TxtBinId).Rows.Count);
			Assert.True(updated);
			updated = false;

			form.ITxtBinDomain.IShowDomain.LoadRecordIntoDataSet(text.TxtBinId);
			form.ISareaTxtBinDomain.IShowDomain.LoadNotDeletedRecords(text.TxtBinId);
			Assert.Equal(2, form.ISareaTxtBinDomain.IShowDomain.Source.Rows.Count);
			TxtBinInfo shown = form.ITxtBinDomain.IShowDomain.Source;
			Assert.Equal("ORGKEY", shown.TxtBinKey);
			shown.TxtBinText = "org text 2";
			form.ITxtBinDomain.IUpdateDomain.Modify(shown);
			// Only sarea2 is unlinked, so sarea1 remains the stored live link.
			form.ISareaTxtBinDomain.IUpdateDomain.Delete(text.TxtBinId, new int[] { sarea2 });
			form.Save();
			Assert.Equal("org text 2", DataBase.Read("SELECT TXTBINTEXT FROM TXTBIN WHERE TXTBINID = " + text.TxtBinId).Rows[0][0]);
			Assert.Equal(sarea1, DataBase.Read("SELECT SAREAID FROM SAREATXTBIN WHERE DELFLAG = 0 AND TXTBINID = " + text.TxtBinId).Rows[0][0]);
			Assert.True(updated);
			updated = false;
			Assert.Equal("org text 2", list.IShowDomain.Source.Rows.Find(text.TxtBinId)[list.IShowDomain.TxtBinTextColumnName]);

			// Deleting the text through the list leaves no not-deleted SAREATXTBIN rows.
			list.IUpdateDomain.Delete(text.TxtBinId);
			manager.TxtBinFormDomain.Save();
			Assert.Empty(DataBase.Read("SELECT * FROM SAREATXTBIN WHERE DELFLAG = 0 AND TXTBINID = " + text.TxtBinId).Rows);
			list.IShowDomain.LoadDeletedData();
			Assert.Single(list.IShowDomain.Source.Select(list.IShowDomain.TxtBinIdColumnName + " = " + text.TxtBinId));

			// After the text is restored its links are added again explicitly, here sarea2 rather
			// than the earlier sarea1, and that is the link the read-back expects.
			form.ITxtBinDomain.IShowDomain.LoadRecordIntoDataSet(text.TxtBinId);
			form.ITxtBinDomain.IUpdateDomain.Restore(form.ITxtBinDomain.IShowDomain.Source);
			form.ISareaTxtBinDomain.IUpdateDomain.Add(text.TxtBinId, new int[] { sarea2 });
			form.Save();
			list.IShowDomain.LoadNotDeletedData();
			Assert.Single(list.IShowDomain.Source.Select(list.IShowDomain.TxtBinIdColumnName + " = " + text.TxtBinId));
			Assert.Equal(sarea2, DataBase.Read("SELECT SAREAID FROM SAREATXTBIN WHERE DELFLAG = 0 AND TXTBINID = " + text.TxtBinId).Rows[0][0]);
			list.InterfaceNeedToUpdateSource -= refresh;
		}
	}
}
