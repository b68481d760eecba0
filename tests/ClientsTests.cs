/*
 * Integration tests that drive the client-side domain objects (discount cards, offers, discounts,
 * discount offers, clients, client import and client groups) against a live database through
 * DomainsManager. Each test logs in, inserts the rows it only refers to with plain SQL through
 * ClientsRows, then adds, modifies, deletes and restores records through the form domain
 * interfaces and calls Save. It checks the stored rows afterwards with SQL queries. Deletes in
 * these flows leave the row in place with DELFLAG set to 1, so the checks read that flag through
 * One, which demands exactly one row. The import tests run each import in a separate application
 * domain with its own config file, because the settings come from the application config.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using QuaneRen.MP2003.SAManager.Domain.Import;
using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	/// <summary>Rows of tables that these tests only read or that no form here maintains, written straight to the database.</summary>
	static class ClientsRows
	{
		public static int Add(string table, string idColumn, string columns, string values)
		{
			// The key comes from GetLatestPrimatyKey and is written explicitly, so the caller gets
			// back the id of the row it just inserted and can use it in later inserts and asserts.
			int id = DBManager.GetInstance().GetLatestPrimatyKey(table, idColumn);
			// Columns and values are pasted as raw SQL text, so they must match in count and
			// order, and string values must carry their own quotes. For example, Add("SAREA",
			// "SAREAID", "DELFLAG", "0") runs INSERT INTO SAREA (SAREAID, DELFLAG) VALUES (id, 0).
			DBManager.GetInstance().ExecuteNonQuery(string.Format("INSERT INTO {0} ({1}, {2}) VALUES ({3}, {4})", table, idColumn, columns, id, values));
			return id;
		}

		public static DataRow One(string sql)
		{
			// DataBase.Read takes SQL text here, so callers build the WHERE clause with the ids
			// and names they inserted.
			DataTable table = DataBase.Read(sql);
			// The test fails on zero rows as well as on several, so a call doubles as a check that
			// an id or name matches exactly one row. Callers index the result with [0] to read a
			// single selected column.
			Assert.Equal(1, table.Rows.Count);
			return table.Rows[0];
		}
	}

	public class DCardTests
	{
		[Fact]
		public void AddModifyDeleteAndRestoreADiscountCard()
		{
			DomainsManager manager = DataBase.LoggedIn();
			// The owner client goes in directly because the card form only looks clients up.
			// DCARD.CLNTID must then point at this id.
			int clntId = ClientsRows.Add("CLNT", "CLNTID", "CLNTNAME, CLNTGRPID, LOCKED, DELFLAG", "'clients-card-owner', 0, 0, 0");
			IDCardFormDomain form = manager.DCardFormDomain;
			IUpdateDCardFormDomain update = form.IUpdateDCardFormDomain;

			IChooseClntFormShowClntDomain chooser = update.IChooseClntFormDomain.IClntDomain.IShowDomain;
			// LoadData returns the number of matching rows. The count of 1 and the id check after
			// it show that the chooser finds the client inserted above by the name filter.
			Assert.Equal(1, chooser.LoadData(10, "CLNTNAME = 'clients-card-owner'"));
			Assert.Equal(clntId, chooser.Source.Rows[0][chooser.ClntIdColumnName]);
			Assert.Equal("clients-card-owner", update.IDCardDomain.GetClntName(clntId));

			// The asserts below show how the arguments map. The first flag lands in ISPAYMENT and
			// "1234" in PINCODE, and the card id string is also the key the queries use.
			update.IDCardDomain.IAddDomain.Add("clients-card-1", "C1", "first card", clntId, true, false, "1234");
			// Add only stages the change. The DCARD row can be read with SQL only after Save.
			update.Save();
			DataRow row = ClientsRows.One("SELECT * FROM DCARD WHERE DCARDID = 'clients-card-1'");
			Assert.Equal(clntId, row["CLNTID"]);
			// Boolean flags are stored as short 0 or 1, so the expected values are cast to short
			// for Assert.Equal to match the boxed column value.
			Assert.Equal((short)1, row["ISPAYMENT"]);
			Assert.Equal("1234", row["PINCODE"]);
			// The list is loaded through the outer form domain, while the edits go through its
			// update domain. Both see the saved card.
			Assert.Equal(1, form.IDCardDomain.IShow.LoadData(10, "DCARDID = 'clients-card-1' AND DELFLAG = 0"));
			Assert.Equal(1, form.IDCardDomain.GetNumberOfDCardRecords("DCARDID = 'clients-card-1'"));

			// The card is loaded into the update domain and checked before Modify is called, in
			// the same show-then-edit order used for restore further down.
			update.IDCardDomain.IShowDomain.LoadDataIntoDataSet("clients-card-1");
			Assert.True(update.IDCardDomain.IShowDomain.Source.DCardWasFound);
			Assert.Equal("first card", update.IDCardDomain.IShowDomain.Source.DCradName);
			// Per the asserts below, the second flag maps to LOCKED, and a null pin code is
			// written as DBNull.
			update.IDCardDomain.IModifyDomain.Modify("clients-card-1", "C1b", "renamed card", clntId, false, true, null);
			update.Save();
			row = ClientsRows.One("SELECT * FROM DCARD WHERE DCARDID = 'clients-card-1'");
			Assert.Equal("renamed card", row["DCARDNAME"]);
			Assert.Equal((short)1, row["LOCKED"]);
			Assert.Equal(DBNull.Value, row["PINCODE"]);

			// The delete is staged on the list domain and saved by the outer form. One still finds
			// the row afterwards with DELFLAG 1.
			form.IDCardDomain.IDelete.Delete("clients-card-1");
			form.Save();
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM DCARD WHERE DCARDID = 'clients-card-1'")[0]);

			update.IDCardDomain.IShowDomain.LoadDataIntoDataSet("clients-card-1");
			// Loading a deleted card still finds it, and Source.Delflag reports the deleted state
			// that the restore path relies on.
			Assert.True(update.IDCardDomain.IShowDomain.Source.Delflag);
			// Restore takes the full set of fields as Modify does. It both clears DELFLAG and
			// applies the new name.
			update.IDCardDomain.IRestoreDomain.Restore("clients-card-1", "C1b", "restored card", clntId, false, false, null);
			update.Save();
			row = ClientsRows.One("SELECT * FROM DCARD WHERE DCARDID = 'clients-card-1'");
			Assert.Equal((short)0, row["DELFLAG"]);
			Assert.Equal("restored card", row["DCARDNAME"]);
		}
	}

	public class OfferTests
	{
		[Fact]
		public void AddModifyAndDeleteAnOfferWithItsSalesArea()
		{
			DomainsManager manager = DataBase.LoggedIn();
			// The sales area and the three kinds of offer value are inserted directly. The update
			// form only lists them for choosing.
			int sareaId = ClientsRows.Add("SAREA", "SAREAID", "SAREANAME, DELFLAG", "'clients-offer-area', 0");
			int discOfferId = ClientsRows.Add("DISCOFFER", "DISCOFFERID", "DISCOFFERNAME, DISCOFFERVAL, DELFLAG", "'clients-offer-disc', '%5', 0");
			int bonusOfferId = ClientsRows.Add("BONUSOFFER", "BONUSOFFERID", "BONUSOFFERNAME, DELFLAG", "'clients-offer-bonus', 0");
			int saleOfferId = ClientsRows.Add("SALEOFFER", "SALEOFFERID", "SALEOFFERNAME, DELFLAG", "'clients-offer-sale', 0");
			IUpdateOfferFormDomain update = manager.OfferFormDomain.IUpdateOffer;

			update.ISarea.IShow.LoadNotDeletedData();
			// Select on the loaded source returns the rows matching the id, and Assert.Single
			// requires exactly one. This proves the inserted row is among the not-deleted ones the
			// form offers.
			Assert.Single(update.ISarea.IShow.Source.Select("SAREAID = " + sareaId));
			update.IDiscOffer.IShow.LoadNotDeletedData(100000);
			Assert.Single(update.IDiscOffer.IShow.Source.Select("DISCOFFERID = " + discOfferId));
			update.IBonusOffer.IShow.LoadNotDeletedData(100000);
			Assert.Single(update.IBonusOffer.IShow.Source.Select("BONUSOFFERID = " + bonusOfferId));
			update.ISaleOffer.IShow.LoadNotDeletedData(100000);
			Assert.Single(update.ISaleOffer.IShow.Source.Select("SALEOFFERID = " + saleOfferId));

			OfferInfo offer = new OfferInfo();
			// The id is taken before Add and kept on the OfferInfo. The same id is then used for
			// the sales-area link staged in the same Save.
			offer.OfferId = update.IOffer.IAdd.GetLatestPrimaryKey();
			offer.OfferName = "clients-offer-1";
			offer.DiscOfferId = discOfferId;
			offer.OfferAutoAssign = true;
			update.IOffer.IAdd.Add(offer);
			// The link carries its own reference to the discount offer, and the two trailing
			// values are left null.
			update.ISareaOffer.IAdd.Add(sareaId, offer.OfferId, discOfferId, null, null);
			update.Save();
			DataRow row = ClientsRows.One("SELECT * FROM OFFER WHERE OFFERID = " + offer.OfferId);
			Assert.Equal("clients-offer-1", row["OFFERNAME"]);
			Assert.Equal(discOfferId, row["DISCOFFERID"]);
			// A newly added sales-area link is stored with DELFLAG 0.
			Assert.Equal((short)0, ClientsRows.One("SELECT DELFLAG FROM SAREAOFFER WHERE OFFERID = " + offer.OfferId + " AND SAREAID = " + sareaId)[0]);
			Assert.True(update.IOffer.GetOfferInfo("clients-offer-1").RecordWasFound);

			// The offer and its sales-area links are loaded before the modify and the link delete
			// that follow.
			update.IOffer.IShow.LoadData(offer.OfferId);
			Assert.Equal("clients-offer-1", update.IOffer.IShow.Source[update.IOffer.IShow.OfferNameColumnName]);
			update.ISareaOffer.IShow.LoadData(offer.OfferId);
			offer.OfferName = "clients-offer-1b";
			// Clearing DiscOfferId on the info object stores DBNull in OFFER.DISCOFFERID, as the
			// assert after Save shows.
			offer.DiscOfferId = null;
			update.IOffer.IModify.Modify(offer);
			update.ISareaOffer.IDelete.Delete(sareaId, offer.OfferId);
			update.Save();
			row = ClientsRows.One("SELECT * FROM OFFER WHERE OFFERID = " + offer.OfferId);
			Assert.Equal("clients-offer-1b", row["OFFERNAME"]);
			Assert.Equal(DBNull.Value, row["DISCOFFERID"]);
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM SAREAOFFER WHERE OFFERID = " + offer.OfferId)[0]);

			IOfferFormOfferDomain list = manager.OfferFormDomain.IOffer;
			Assert.Equal(1, list.IShow.LoadData(10, "OFFERNAME = 'clients-offer-1b' AND DELFLAG = 0"));
			update.ISareaOffer.IAdd.Add(sareaId, offer.OfferId, null, null, null);
			update.Save();
			// Deleting the offer from the list domain also flags its sales-area link, as the two
			// asserts after the outer form's Save show.
			list.IDelete.Delete(offer.OfferId);
			manager.OfferFormDomain.Save();
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM OFFER WHERE OFFERID = " + offer.OfferId)[0]);
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM SAREAOFFER WHERE OFFERID = " + offer.OfferId)[0]);
			// With DELFLAG set, the offer no longer counts among the not-deleted records.
			Assert.Equal(0, list.GetNumberOfOfferRecords("OFFERID = " + offer.OfferId + " AND DELFLAG = 0"));
		}

		[Fact]
		public void MakingAnOfferManualTakesItOffGroupsArticlesAndPacks()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateOfferFormDomain update = manager.OfferFormDomain.IUpdateOffer;
			OfferInfo offer = new OfferInfo();
			offer.OfferId = update.IOffer.IAdd.GetLatestPrimaryKey();
			offer.OfferName = "clients-offer-manual";
			update.IOffer.IAdd.Add(offer);
			update.Save();
			string offerId = offer.OfferId.ToString();
			// A group, an article and a pack are tied to the new offer directly in SQL. The pack
			// starts with UPDATENUM 0 so the change to it can be seen later.
			ClientsRows.Add("GRP", "GRPID", "GRPNAME, OFFERID, DELFLAG", "'clients-offer-grp', " + offerId + ", 0");
			ClientsRows.Add("ART", "ARTID", "ARTNAME, OFFERID, DELFLAG", "'clients-offer-art', " + offerId + ", 0");
			ClientsRows.Add("PACK", "PACKID", "PACKNAME, OFFERID, DELFLAG, UPDATENUM", "'clients-offer-pack', " + offerId + ", 0, 0");
			IOfferFormOfferDomain list = manager.OfferFormDomain.IOffer;
			// Each count is 1 here because exactly one row of each kind was tied to the offer.
			Assert.Equal(1, list.GetNumberOfNotDeletedGrpRecords(offer.OfferId));
			Assert.Equal(1, list.GetNumberOfNotDeletedArtRecords(offer.OfferId));
			Assert.Equal(1, list.GetNumberOfNotDeletedPackRecords(offer.OfferId));

			update.IOffer.IShow.LoadData(offer.OfferId);
			offer.OfferManual = true;
			// The asserts after this line run before Save, so the counts seen through the list
			// domain already drop to 0 once Modify marks the offer as manual.
			update.IOffer.IModify.Modify(offer);
			Assert.Equal(0, list.GetNumberOfNotDeletedGrpRecords(offer.OfferId));
			Assert.Equal(0, list.GetNumberOfNotDeletedArtRecords(offer.OfferId));
			Assert.Equal(0, list.GetNumberOfNotDeletedPackRecords(offer.OfferId));
			// The pack was inserted with UPDATENUM 0. After Modify it equals the UPDATENUM of the
			// DATAPUMP row named PACK, so taking the pack off the offer also stamps it with that
			// counter.
			Assert.Equal(ClientsRows.One("SELECT UPDATENUM FROM DATAPUMP WHERE DIRNAME = 'PACK'")[0], ClientsRows.One("SELECT UPDATENUM FROM PACK WHERE PACKNAME = 'clients-offer-pack'")[0]);
			update.Save();
			// OFFERMANUAL itself is checked only after Save, which commits the staged offer
			// change.
			Assert.Equal((short)1, ClientsRows.One("SELECT OFFERMANUAL FROM OFFER WHERE OFFERID = " + offerId)[0]);
		}
	}

	public class DiscTests
	{
		static DiscInfo NewDisc(string name)
		{
			// The 0 passed here is not the stored id. The tests read the real DiscId back by name
			// with GetDiscInfo after Save.
			DiscInfo disc = new DiscInfo(0, name);
			disc.DiscVal = "%10";
			// Condition, time and date start as null, so a new discount has only a name and a
			// value.
			disc.SetDiscCondNull();
			disc.SetDiscTimeNull();
			disc.SetDiscDateNull();
			return disc;
		}

		[Fact]
		public void AddModifyDeleteAndRestoreADiscount()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateDiscFormDomain update = manager.DiscFormDomain.IUpdateDiscFormDomain;
			IDiscFormDiscDomain list = manager.DiscFormDomain.IDiscDomain;
			// The list must be loaded before the add, so that the refresh handler below has a
			// source to update.
			list.IShow.LoadNotDeletedData(true, 100000);
			MethodInvoker refresh = delegate { list.IShow.UpdateSource(); };
			list.InterfaceNeedToUpdateSource += refresh;
			try
			{
				update.IDiscDomain.IAdd.Add(NewDisc("clients-disc-1"));
				update.Save();
			}
			finally
			{
				// The handler is removed in finally so that later saves in this test do not
				// refresh the list, even when the add or the Save throws.
				list.InterfaceNeedToUpdateSource -= refresh;
			}
			// ToTable copies the source's rows into a DataTable, whose Select can then filter by
			// name.
			Assert.Single(list.IShow.Source.ToTable().Select("DISCNAME = 'clients-disc-1'"));
			DiscInfo disc = update.IDiscDomain.GetDiscInfo("clients-disc-1");
			Assert.True(disc.RecordWasFound);
			Assert.Equal("%10", disc.DiscVal);
			// The date is still null because NewDisc set it null, and GetDiscInfo reports that
			// through IsDiscDateNull.
			Assert.True(disc.IsDiscDateNull);

			update.IDiscDomain.IShow.LoadRecordIntoDataSet(disc.DiscId);
			disc.DiscName = "clients-disc-1b";
			// The date text is stored as given, as the DISCDATE assert after Save shows.
			disc.DiscDate = "P(20200101,20991231)";
			disc.DiscManualInp = true;
			update.IDiscDomain.IModify.Modify(disc);
			update.Save();
			DataRow row = ClientsRows.One("SELECT * FROM DISC WHERE DISCID = " + disc.DiscId);
			Assert.Equal("clients-disc-1b", row["DISCNAME"]);
			Assert.Equal("P(20200101,20991231)", row["DISCDATE"]);
			Assert.Equal((short)1, row["DISCMANUALINP"]);

			list.IDelete.Delete(disc.DiscId);
			manager.DiscFormDomain.Save();
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM DISC WHERE DISCID = " + disc.DiscId)[0]);
			// LoadDeletedData lists the flagged discount, which LoadNotDeletedData would leave
			// out.
			list.IShow.LoadDeletedData(false, 100000);
			Assert.Single(list.IShow.Source.ToTable().Select("DISCID = " + disc.DiscId));
			// Unlike the card and client restores, a discount is restored by id alone.
			list.IRestore.Restore(disc.DiscId);
			manager.DiscFormDomain.Save();
			Assert.Equal((short)0, ClientsRows.One("SELECT DELFLAG FROM DISC WHERE DISCID = " + disc.DiscId)[0]);
		}

		[Fact]
		public void DeletingADiscountUnlinksItsClientGroups()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateDiscFormDomain update = manager.DiscFormDomain.IUpdateDiscFormDomain;
			update.IDiscDomain.IAdd.Add(NewDisc("clients-disc-linked"));
			update.Save();
			int discId = update.IDiscDomain.GetDiscInfo("clients-disc-linked").DiscId;
			// The client group points at the discount through CLNTGRP.DISCID, and that is the
			// reference the delete below clears.
			int clntGrpId = ClientsRows.Add("CLNTGRP", "CLNTGRPID", "CLNTGRPNAME, DISCID, DELFLAG", "'clients-disc-group', " + discId + ", 0");
			IUpdateClntGrpFormDomain groups = manager.ClntGrpFormDomain.IUpdateClntGrpFormDomain;
			// The sales area row is inserted inline with only DELFLAG, and its id goes straight
			// into the group's sales-area link, which also points at the discount.
			groups.ISareaClntGrpDomain.IAddDomain.Add(clntGrpId, ClientsRows.Add("SAREA", "SAREAID", "DELFLAG", "0"), discId, null);
			groups.Save();
			// The discount domain counts the one not-deleted sales-area and client-group link that
			// refers to this discount.
			Assert.Equal(1, manager.DiscFormDomain.IDiscDomain.GetNumberOfNotDeletedSareaClntGrpRecords(discId));

			manager.DiscFormDomain.IDiscDomain.IDelete.Delete(discId);
			manager.DiscFormDomain.Save();
			// After the discount is deleted and saved, the group's DISCID is DBNull rather than
			// still naming the deleted discount.
			Assert.Equal(DBNull.Value, ClientsRows.One("SELECT DISCID FROM CLNTGRP WHERE CLNTGRPID = " + clntGrpId)[0]);
		}

		[Fact]
		public void TheValueAndConditionEditorListsPriceLevelsClientGroupsAndDiscounts()
		{
			DomainsManager manager = DataBase.LoggedIn();
			int prcLevelId = ClientsRows.Add("PRCLEVEL", "PRCLEVELID", "PRCLEVELNAME, PRCLEVELKEY, DELFLAG", "'clients-level', 7, 0");
			int clntGrpId = ClientsRows.Add("CLNTGRP", "CLNTGRPID", "CLNTGRPNAME, DELFLAG", "'clients-editor-group', 0");
			int discOfferId = ClientsRows.Add("DISCOFFER", "DISCOFFERID", "DISCOFFERNAME, DISCOFFERVAL, DELFLAG", "'clients-editor-offer', '%1', 0");
			IUpdateDiscFormDomain update = manager.DiscFormDomain.IUpdateDiscFormDomain;
			update.IDiscDomain.IAdd.Add(NewDisc("clients-editor-disc"));
			update.Save();
			int discId = update.IDiscDomain.GetDiscInfo("clients-editor-disc").DiscId;
			// GetPrcLevelInfo looks a price level up by id and reports through RecordWasFound
			// whether one exists.
			PrcLevelInfo level = update.IDiscDomain.GetPrcLevelInfo(prcLevelId);
			Assert.True(level.RecordWasFound);
			Assert.Equal("clients-level", level.PrcLevelName);

			IUpdateDiscValAndCondFormDomain editor = update.IUpdateDiscValAndCondFormDomain;
			editor.IPrcLevelDomain.IShowDomain.LoadNotDeletedData();
			Assert.Single(editor.IPrcLevelDomain.IShowDomain.Source.Select("PRCLEVELID = " + prcLevelId));
			// GetClntGrpInfo maps each requested group id to its name, so the result is indexed by
			// the id inserted above.
			SortedList<int, string> groups = editor.IClntGrpDomain.GetClntGrpInfo(new List<int> { clntGrpId });
			Assert.Equal("clients-editor-group", groups[clntGrpId]);
			editor.IChooseClntGrpDomain.IClntGrpDomain.IShowDomain.LoadNotDeletedData(100000);
			Assert.Single(editor.IChooseClntGrpDomain.IClntGrpDomain.IShowDomain.Source.Select("CLNTGRPID = " + clntGrpId));
			// The article-discount chooser lists DISCOFFER rows, and the client-discount chooser
			// below lists DISC rows, as their id filters show.
			editor.IChooseDiscountArtDomain.IDiscountArtDomain.IShowDomain.LoadNotDeletedData(100000);
			Assert.Single(editor.IChooseDiscountArtDomain.IDiscountArtDomain.IShowDomain.Source.Select("DISCOFFERID = " + discOfferId));
			editor.IChooseDiscountClientDomain.IDiscountClientDomain.IShowDomain.LoadNotDeletedData(100000);
			Assert.Single(editor.IChooseDiscountClientDomain.IDiscountClientDomain.IShowDomain.Source.Select("DISCID = " + discId));
		}
	}

	public class DiscOfferTests
	{
		static DiscOfferInfo NewDiscOffer(string name, string date)
		{
			DiscOfferInfo discOffer = new DiscOfferInfo();
			discOffer.DiscOfferName = name;
			discOffer.DiscOfferVal = "%5";
			discOffer.SetDiscOfferCondNull();
			discOffer.SetDiscOfferTimeNull();
			// The date is taken as a parameter because one test needs it null and the other needs
			// fixed periods.
			discOffer.DiscOfferDate = date;
			return discOffer;
		}

		[Fact]
		public void AddModifyDeleteAndRestoreADiscountOffer()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateDiscOfferFormDomain update = manager.DiscOfferFormDomain.IUpdateDiscOfferFormDomain;
			IDiscOfferFormDiscOfferDomain list = manager.DiscOfferFormDomain.IDiscOfferDomain;
			list.IShow.LoadNotDeletedData(true, 100000);
			MethodInvoker refresh = delegate { list.IShow.UpdateSource(); };
			list.InterfaceNeedToUpdateSource += refresh;
			try
			{
				// A null date passed to NewDiscOffer shows up as IsDiscOfferDateNull after the
				// lookup by name.
				update.IDiscOfferDomain.IAdd.Add(NewDiscOffer("clients-discoffer-1", null));
				update.Save();
			}
			finally
			{
				list.InterfaceNeedToUpdateSource -= refresh;
			}
			Assert.Single(list.IShow.Source.ToTable().Select("DISCOFFERNAME = 'clients-discoffer-1'"));
			DiscOfferInfo discOffer = update.IDiscOfferDomain.GetDiscOfferInfo("clients-discoffer-1");
			Assert.True(discOffer.RecordWasFound);
			Assert.True(discOffer.IsDiscOfferDateNull);

			update.IDiscOfferDomain.IShow.LoadRecordIntoDataSet(discOffer.DiscOfferId);
			discOffer.DiscOfferName = "clients-discoffer-1b";
			discOffer.DiscOfferVal = "%7";
			update.IDiscOfferDomain.IModify.Modify(discOffer);
			update.Save();
			DataRow row = ClientsRows.One("SELECT * FROM DISCOFFER WHERE DISCOFFERID = " + discOffer.DiscOfferId);
			Assert.Equal("clients-discoffer-1b", row["DISCOFFERNAME"]);
			Assert.Equal("%7", row["DISCOFFERVAL"]);

			IUpdateOfferFormDomain offers = manager.OfferFormDomain.IUpdateOffer;
			// A fresh sales area and offer are inserted inline and linked to this discount offer
			// through the offer form. The list domain then counts one not-deleted link.
			offers.ISareaOffer.IAdd.Add(ClientsRows.Add("SAREA", "SAREAID", "DELFLAG", "0"), ClientsRows.Add("OFFER", "OFFERID", "DELFLAG", "0"), discOffer.DiscOfferId, null, null);
			offers.Save();
			Assert.Equal(1, list.GetNumberOfNotDeletedSareaOfferRecords(discOffer.DiscOfferId));
			// The delete goes ahead even though a not-deleted link refers to the discount offer.
			// The DISCOFFER row itself is flagged, not removed.
			list.IDelete.Delete(discOffer.DiscOfferId);
			manager.DiscOfferFormDomain.Save();
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM DISCOFFER WHERE DISCOFFERID = " + discOffer.DiscOfferId)[0]);
			list.IShow.LoadDeletedData(false, 100000);
			Assert.Single(list.IShow.Source.ToTable().Select("DISCOFFERID = " + discOffer.DiscOfferId));
			// Restore takes only the id and clears DELFLAG once the form is saved.
			list.IRestore.Restore(discOffer.DiscOfferId);
			manager.DiscOfferFormDomain.Save();
			Assert.Equal((short)0, ClientsRows.One("SELECT DELFLAG FROM DISCOFFER WHERE DISCOFFERID = " + discOffer.DiscOfferId)[0]);
		}

		[Fact]
		public void TheListHidesOverdueDiscountOffersOnRequest()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateDiscOfferFormDomain update = manager.DiscOfferFormDomain.IUpdateDiscOfferFormDomain;
			// The two offers differ only in their date periods. The test expects the first one to
			// be treated as overdue.
			update.IDiscOfferDomain.IAdd.Add(NewDiscOffer("clients-discoffer-over", "P(20000101,20001231)"));
			update.IDiscOfferDomain.IAdd.Add(NewDiscOffer("clients-discoffer-current", "P(20000101,20991231)"));
			update.Save();
			IDiscOfferFormShowDiscOfferDomain show = manager.DiscOfferFormDomain.IDiscOfferDomain.IShow;

			// With true as the first argument, the list leaves out the overdue offer and keeps the
			// current one. With false it includes the overdue one too.
			show.LoadNotDeletedData(true, 100000);
			Assert.Empty(show.Source.ToTable().Select("DISCOFFERNAME = 'clients-discoffer-over'"));
			Assert.Single(show.Source.ToTable().Select("DISCOFFERNAME = 'clients-discoffer-current'"));
			show.LoadNotDeletedData(false, 100000);
			Assert.Single(show.Source.ToTable().Select("DISCOFFERNAME = 'clients-discoffer-over'"));
		}
	}

	public class ClntTests
	{
		[Fact]
		public void AddModifyDeleteAndRestoreAClient()
		{
			DomainsManager manager = DataBase.LoggedIn();
			// The client group, company and property group are inserted directly because the
			// client form only picks them from lists.
			int clntGrpId = ClientsRows.Add("CLNTGRP", "CLNTGRPID", "CLNTGRPNAME, DELFLAG", "'clients-clnt-group', 0");
			int companyId = ClientsRows.Add("COMPANY", "COMPANYID", "COMPANYNAME, TAXIDENTNUM, DELFLAG", "'clients-company', '42', 0");
			int propertyGrpId = ClientsRows.Add("PROPERTYGRP", "PROPERTYGRPID", "PROPERTYGRPNAME, DELFLAG", "'clients-properties', 0");
			IUpdateClntFormDomain update = manager.ClntFormDomain.IUpdateClntFormDomain;
			update.IClntGrpDomain.IShowDomain.LoadNotDeletedData(100000);
			Assert.Single(update.IClntGrpDomain.IShowDomain.Source.Select("CLNTGRPID = " + clntGrpId));
			// The loaded source is a DataTable named after its database table.
			Assert.Equal("CLNTGRP", update.IClntGrpDomain.IShowDomain.Source.TableName);
			update.ICompanyDomain.IShowDomain.LoadNotDeletedData(100000);
			Assert.Single(update.ICompanyDomain.IShowDomain.Source.Select("COMPANYID = " + companyId));
			IChoosePropertyGrpFormShowPropertyGrpDomain properties = update.IChoosePropertyGrpFormDomain.IPropertyGrpDomain.IShowDomain;
			// The text passed is part of the inserted property group's name, and LoadData returns
			// the number of matches it found.
			Assert.Equal(1, properties.LoadData(10, false, "clients-prop"));

			// Add returns the new client's id directly. The other arguments are the group, the
			// company, the birthday, a flag, an e-mail address, a null and the property group.
			int clntId = update.IClntDomain.IAddDomain.Add("clients-clnt-1", clntGrpId, companyId, new DateTime(1980, 5, 17), false, "a@b.c", null, propertyGrpId);
			update.Save();
			DataRow row = ClientsRows.One("SELECT * FROM CLNT WHERE CLNTID = " + clntId);
			Assert.Equal("clients-clnt-1", row["CLNTNAME"]);
			Assert.Equal(companyId, row["COMPANYID"]);
			ClntInfo info = update.IClntDomain.GetClntInfo("clients-clnt-1");
			Assert.Equal(clntId, info.ClntId);
			Assert.Equal(new DateTime(1980, 5, 17), info.ClntBirthday);

			update.IClntDomain.IShowDomain.LoadRecordIntoDataSet(clntId);
			// Loading the client also loads its property group, whose name is read through the
			// nullable PropertyGrpInfo.
			Assert.Equal("clients-properties", update.IClntDomain.IShowDomain.Source.PropertyGrpInfo.Value.PropertyGrpName);
			// Per the asserts below, null company and birthday values become DBNull, the eighth
			// argument lands in PRIMARYPHONE and the flag in LOCKED.
			update.IClntDomain.IModifyDomain.Modify(clntId, "clients-clnt-1b", clntGrpId, null, null, true, null, "555", null);
			update.Save();
			row = ClientsRows.One("SELECT * FROM CLNT WHERE CLNTID = " + clntId);
			Assert.Equal("clients-clnt-1b", row["CLNTNAME"]);
			Assert.Equal(DBNull.Value, row["COMPANYID"]);
			Assert.Equal("555", row["PRIMARYPHONE"]);
			Assert.Equal((short)1, row["LOCKED"]);

			IClntFormClntDomain list = manager.ClntFormDomain.IClntDomain;
			Assert.Equal(1, list.IShowDomain.LoadData(10, "CLNTNAME = 'clients-clnt-1b'"));
			Assert.Equal(1, list.GetNumberOfClntRecords("CLNTID = " + clntId + " AND DELFLAG = 0"));
			// A card is given to the client so the delete can be checked for cascading to it.
			manager.DCardFormDomain.IUpdateDCardFormDomain.IDCardDomain.IAddDomain.Add("clients-clnt-card", "K1", "client card", clntId, false, false, null);
			manager.DCardFormDomain.IUpdateDCardFormDomain.Save();
			// Deleting a client flags the client and also every card it owns, as the DCARD assert
			// shows.
			list.IDeleteDomain.Delete(clntId);
			manager.ClntFormDomain.Save();
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM CLNT WHERE CLNTID = " + clntId)[0]);
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM DCARD WHERE DCARDID = 'clients-clnt-card'")[0]);

			update.IClntDomain.IShowDomain.LoadRecordIntoDataSet(clntId);
			Assert.True(update.IClntDomain.IShowDomain.Source.Delflag);
			// Restoring also renames the client. The row keeps its id and gets DELFLAG 0.
			update.IClntDomain.IRestoreDomain.Restore(clntId, "clients-clnt-1c", clntGrpId, null, null, false, null, null, null);
			update.Save();
			row = ClientsRows.One("SELECT * FROM CLNT WHERE CLNTID = " + clntId);
			Assert.Equal((short)0, row["DELFLAG"]);
			Assert.Equal("clients-clnt-1c", row["CLNTNAME"]);
		}
	}

	public class ClntImportTests
	{
		/// <summary>
		/// appSettings entry naming the import class, combined with other entries to build each
		/// test's config.
		/// </summary>
		const string PlugIn = "<add key=\"ImportClientImpl\" value=\"QuaneRen.ClientImport.TextClientImport\"/>";

		[Fact]
		public void ImportRunsThePlugInThatTheSettingsName()
		{
			DataBase.LoggedIn();
			string clients = Path.Combine(Path.GetTempPath(), "clients-import.txt");
			// Two lines of client data for the text import. The assert expects both names to
			// become not-deleted clients.
			File.WriteAllText(clients, "clients-imported-1;-5001\nclients-imported-2;-5001\n");
			RunImport(AssemblySetting() + PlugIn + "<add key=\"ImportClientFile\" value=\"" + clients + "\"/>");
			// The data file is removed before the check because the import has already read it by
			// then.
			File.Delete(clients);
			Assert.Equal(2, DataBase.Read("SELECT CLNTID FROM CLNT WHERE CLNTNAME LIKE 'clients-imported-%' AND DELFLAG = 0").Rows.Count);
		}

		[Fact]
		public void ImportReportsMissingSettingsAndAWrongClass()
		{
			DataBase.LoggedIn();
			// Each setting is checked in turn. Without the assembly path the import fails on that
			// even though a class is named, and with a path but no class it fails on the class.
			Assert.Equal("The path of the client import assembly is not set.", Assert.ThrowsAny<Exception>(() => RunImport(PlugIn)).Message);
			Assert.Equal("The client import class is not set.", Assert.ThrowsAny<Exception>(() => RunImport(AssemblySetting())).Message);
			// A class name that the import assembly does not provide yields its own message,
			// separate from the missing-setting cases.
			Assert.Equal("Cannot create the client import object of the import assembly.", Assert.ThrowsAny<Exception>(
				() => RunImport(AssemblySetting() + "<add key=\"ImportClientImpl\" value=\"No.Such.Import\"/>")).Message);
		}

		static string AssemblySetting()
		{
			// The import assembly is expected next to the test binaries, in the base directory the
			// new application domain also uses.
			return "<add key=\"ImportClientAssembly\" value=\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClientImport.dll") + "\"/>";
		}

		// The settings are the program's App.config, read once: each run is a program of its own, in an application domain with that config.
		static void RunImport(string appSettings)
		{
			// A GUID makes each run's config file name unique, so repeated runs do not share a
			// file.
			string config = Path.Combine(Path.GetTempPath(), "clients-import-" + Guid.NewGuid() + ".config");
			File.WriteAllText(config, "<configuration><appSettings>" + appSettings + "</appSettings></configuration>");
			AppDomainSetup setup = new AppDomainSetup();
			// The new domain probes the same base directory, so it can load this test assembly and
			// ClientImport.dll.
			setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			setup.ConfigurationFile = config;
			AppDomain program = AppDomain.CreateDomain("clients-import", null, setup);
			try
			{
				// Import is static and runs inside the new domain. Static state there, including
				// the DomainsManager instance, starts fresh, so it connects and logs in again
				// itself.
				program.DoCallBack(Import);
			}
			finally
			{
				// The domain is unloaded before the config file is deleted, and both happen even
				// when the import throws. The exception then reaches the ThrowsAny checks above.
				AppDomain.Unload(program);
				File.Delete(config);
			}
		}

		static void Import()
		{
			DomainsManager manager = DomainsManager.GetInstance();
			manager.Connect();
			Assert.True(manager.Login(DataBase.AdminPassword));
			// Splash stands in for the splash screen so the import can run with no window. The
			// first argument is passed as null.
			manager.ClntFormDomain.IClntDomain.Import(null, new Splash());
		}

		/// <summary>
		/// Every member is empty, so the import's progress display does nothing.
		/// </summary>
		class Splash : ISplashShower
		{
			public void ShowSplash() { }
			public void HideSplash() { }
			public void SetSplashText(string message) { }
			public void SetSplashOwner(Form owner) { }
		}
	}

	public class ClntGrpTests
	{
		static ClntGrpInfo NewGroup(IUpdateClntGrpFormDomain update, string name)
		{
			// The id comes from GetNewClntGrpId before Add, and the tests use group.ClntGrpId for
			// the sales-area link staged in the same Save.
			ClntGrpInfo group = new ClntGrpInfo(update.IClntGrpDomain.GetNewClntGrpId(), name);
			group.SetDiscIdNull();
			group.SetBonusIdNull();
			// Discount and bonus start null, and each test sets only the one it checks.
			group.ClntGrpManual = true;
			group.ClntGrpType = ClntGrpType.Normal;
			return group;
		}

		[Fact]
		public void AddModifyDeleteAndRestoreAClientGroupWithItsSalesAreas()
		{
			DomainsManager manager = DataBase.LoggedIn();
			int sareaId = ClientsRows.Add("SAREA", "SAREAID", "SAREANAME, DELFLAG", "'clients-grp-area', 0");
			int discId = ClientsRows.Add("DISC", "DISCID", "DISCNAME, DISCVAL, DELFLAG", "'clients-grp-disc', '%3', 0");
			int bonusId = ClientsRows.Add("BONUS", "BONUSID", "BONUSNAME, BONUSVAL, DELFLAG", "'clients-grp-bonus', '%1', 0");
			IUpdateClntGrpFormDomain update = manager.ClntGrpFormDomain.IUpdateClntGrpFormDomain;
			update.ISareaDomain.IShowDomain.LoadNotDeletedData();
			Assert.Single(update.ISareaDomain.IShowDomain.Source.Select("SAREAID = " + sareaId));
			update.IDiscDomain.IShowDomain.LoadNotDeletedData(100000);
			Assert.Single(update.IDiscDomain.IShowDomain.Source.Select("DISCID = " + discId));
			update.IBonusDomain.IShowDomain.LoadNotDeletedData(100000);
			Assert.Single(update.IBonusDomain.IShowDomain.Source.Select("BONUSID = " + bonusId));

			ClntGrpInfo group = NewGroup(update, "clients-grp-1");
			group.DiscId = discId;
			update.IClntGrpDomain.IAddDomain.Add(group);
			// The link carries the group, the sales area, and its own discount and bonus
			// references.
			update.ISareaClntGrpDomain.IAddDomain.Add(group.ClntGrpId, sareaId, discId, bonusId);
			update.Save();
			DataRow row = ClientsRows.One("SELECT * FROM CLNTGRP WHERE CLNTGRPID = " + group.ClntGrpId);
			Assert.Equal("clients-grp-1", row["CLNTGRPNAME"]);
			Assert.Equal(discId, row["DISCID"]);
			row = ClientsRows.One("SELECT * FROM SAREACLNTGRP WHERE CLNTGRPID = " + group.ClntGrpId);
			Assert.Equal(sareaId, row["SAREAID"]);
			Assert.Equal(bonusId, row["BONUSID"]);
			Assert.True(update.IClntGrpDomain.GetClntGrpInfo("clients-grp-1").RecordWasFound);

			update.IClntGrpDomain.IShowDomain.LoadDataIntoDataSet(group.ClntGrpId);
			update.ISareaClntGrpDomain.IShowDomain.LoadDataIntoDataSet(group.ClntGrpId);
			// The loaded record replaces the local object, so Modify gets the stored state with
			// only the name and bonus changed. The group id stays the same.
			group = update.IClntGrpDomain.IShowDomain.Source;
			group.ClntGrpName = "clients-grp-1b";
			group.BonusId = bonusId;
			update.IClntGrpDomain.IModifyDomain.Modify(group);
			update.ISareaClntGrpDomain.IDeleteDomain.Delete(group.ClntGrpId, sareaId);
			update.Save();
			row = ClientsRows.One("SELECT * FROM CLNTGRP WHERE CLNTGRPID = " + group.ClntGrpId);
			Assert.Equal("clients-grp-1b", row["CLNTGRPNAME"]);
			Assert.Equal(bonusId, row["BONUSID"]);
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM SAREACLNTGRP WHERE CLNTGRPID = " + group.ClntGrpId)[0]);

			IClntGrpFormClntGrpDomain list = manager.ClntGrpFormDomain.IClntGrpDomain;
			list.IShowDomain.LoadNotDeletedData(100000, true);
			Assert.Single(list.IShowDomain.Source.Select("CLNTGRPID = " + group.ClntGrpId));
			list.IDeleteDomain.Delete(group.ClntGrpId);
			manager.ClntGrpFormDomain.Save();
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM CLNTGRP WHERE CLNTGRPID = " + group.ClntGrpId)[0]);
			list.IShowDomain.LoadDeletedData(100000, false);
			Assert.Single(list.IShowDomain.Source.Select("CLNTGRPID = " + group.ClntGrpId));

			// Restore takes the ClntGrpInfo loaded from the flagged group, so the group must be
			// loaded again after the delete.
			update.IClntGrpDomain.IShowDomain.LoadDataIntoDataSet(group.ClntGrpId);
			update.IClntGrpDomain.IRestoreDomain.Restore(update.IClntGrpDomain.IShowDomain.Source);
			update.Save();
			Assert.Equal((short)0, ClientsRows.One("SELECT DELFLAG FROM CLNTGRP WHERE CLNTGRPID = " + group.ClntGrpId)[0]);
		}

		[Fact]
		public void DeletingAClientGroupDeletesItsClientsTheirCardsAndItsSalesAreaLinks()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateClntGrpFormDomain update = manager.ClntGrpFormDomain.IUpdateClntGrpFormDomain;
			ClntGrpInfo group = NewGroup(update, "clients-grp-cascade");
			update.IClntGrpDomain.IAddDomain.Add(group);
			// A sales area inserted inline is linked to the group with no discount or bonus, so
			// the cascade can be checked for links too.
			update.ISareaClntGrpDomain.IAddDomain.Add(group.ClntGrpId, ClientsRows.Add("SAREA", "SAREAID", "DELFLAG", "0"), null, null);
			update.Save();
			IUpdateClntFormDomain clients = manager.ClntFormDomain.IUpdateClntFormDomain;
			// The member client refers to the new group by id, so the group must be saved before
			// the client is added.
			int clntId = clients.IClntDomain.IAddDomain.Add("clients-grp-member", group.ClntGrpId, null, null, false, null, null, null);
			clients.Save();
			manager.DCardFormDomain.IUpdateDCardFormDomain.IDCardDomain.IAddDomain.Add("clients-grp-card", "G1", "member card", clntId, false, false, null);
			manager.DCardFormDomain.IUpdateDCardFormDomain.Save();
			// The group counts its one not-deleted member before the delete.
			Assert.Equal(1, manager.ClntGrpFormDomain.IClntGrpDomain.GetNumberNotDeletedClntRecords(group.ClntGrpId));

			// One delete of the group flags the group, its sales-area link, its client and that
			// client's card, as the four asserts after the outer form's Save show.
			manager.ClntGrpFormDomain.IClntGrpDomain.IDeleteDomain.Delete(group.ClntGrpId);
			manager.ClntGrpFormDomain.Save();
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM CLNTGRP WHERE CLNTGRPID = " + group.ClntGrpId)[0]);
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM SAREACLNTGRP WHERE CLNTGRPID = " + group.ClntGrpId)[0]);
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM CLNT WHERE CLNTID = " + clntId)[0]);
			Assert.Equal((short)1, ClientsRows.One("SELECT DELFLAG FROM DCARD WHERE DCARDID = 'clients-grp-card'")[0]);
			Assert.Equal(0, manager.ClntGrpFormDomain.IClntGrpDomain.GetNumberNotDeletedClntRecords(group.ClntGrpId));
		}
	}
}
