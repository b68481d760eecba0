/*
 * Integration tests that push domain objects through their gates into a live database, plus
 * parsing tests for the discount field codec. Each database test first calls DataBase.LoggedIn(),
 * then builds objects, runs them through the gate's Add, Modify, Delete and Restore in that order,
 * and checks the result through the gate's readers or through raw SQL via DataBase.Read. Delete is
 * checked as a soft delete: rows move from the readers' false listing to their true listing.
 * Fixture rows that no gate here creates are inserted by SQL through DBManager with fixed negative
 * ids. The DiscDataConverter tests need no database and check round trips and exact error
 * messages.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.SAManager.Domain.Gates;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	// Currencies, account types, warehouses, payment schemes and loyalty clubs through their gates.
	public class CurrencyAndLoyaltyGatesTests
	{
		[Fact]
		public void CurrencyAccountTypeAndWarehouseAreAddedModifiedDeletedAndRestored()
		{
			// Every database test starts with this call; in the permissions test its returned
			// manager is used later to switch the logged-in user.
			DataBase.LoggedIn();
			CurrencyGate currencyGate = new CurrencyGate();
			Currency currency = new Currency();
			currency.Name = "GatesCurrency";
			currency.Rate = 1.5m;
			// Add fills in currency.Id, which the raw SQL and the Id-based lookups below key on.
			currencyGate.Add(currency);
			Currency other = new Currency();
			other.Name = "GatesOtherCurrency";
			currencyGate.Add(other);
			currency.Abbreviature = "GTS";
			currencyGate.Modify(currency);
			// Reads the column straight from the CURRENCY table, so this proves Modify wrote the
			// abbreviation rather than only changing the object in memory.
			Assert.Equal("GTS", DataBase.Read("SELECT CURRENCYABBR FROM CURRENCY WHERE CURRENCYID = " + currency.Id).Rows[0][0]);
			currencyGate.Delete(currency);
			// After Delete the row is still in the table: the true listing returns it and the
			// false listing on the next line leaves it out.
			Assert.Contains(currencyGate.GetCurrencyObjects(true), c => c.Id == currency.Id);
			Assert.DoesNotContain(currencyGate.GetCurrencyObjects(false), c => c.Id == currency.Id);
			currencyGate.Restore(currency);
			// The rate set before Add is still 1.5 after the delete and restore round trip.
			Assert.Contains(currencyGate.GetCurrencyObjects(false), c => c.Id == currency.Id && c.Rate == 1.5m);
			Assert.Contains(currencyGate.GetCurrencyObjects(false), c => c.Id == other.Id && c.Name == "GatesOtherCurrency");

			AccountTypeGate accountTypeGate = new AccountTypeGate();
			AccountType accountType = new AccountType();
			accountType.Name = "GatesAccount";
			accountType.Type = AccountTypes.Deposit;
			accountType.Kind = AccountKind.Cash;
			accountType.MaxCredit = new Money(10m);
			accountTypeGate.Add(accountType);
			accountType.MaxCredit = new Money(25m);
			accountTypeGate.Modify(accountType);
			// Convert.ToDecimal turns whatever numeric type the reader returns for MAXCREDIT into
			// a decimal, so 25m compares equal; the value is the one from Modify, not the 10 from
			// Add.
			Assert.Equal(25m, Convert.ToDecimal(DataBase.Read("SELECT MAXCREDIT FROM ACCOUNTTYPE WHERE ACCOUNTTYPEID = " + accountType.Id).Rows[0][0]));
			accountTypeGate.Delete(accountType);
			Assert.Contains(accountTypeGate.GetAccountTypeObjects(true), a => a.Id == accountType.Id);
			accountTypeGate.Restore(accountType);
			// Both enum fields, Type and Kind, come back from the database with the values set
			// before Add.
			Assert.Contains(accountTypeGate.GetAccountTypeObjects(false), a => a.Id == accountType.Id && a.Type == AccountTypes.Deposit && a.Kind == AccountKind.Cash);

			WarehouseGate warehouseGate = new WarehouseGate();
			Warehouse warehouse = new Warehouse();
			warehouse.Name = "GatesWarehouse";
			warehouseGate.Add(warehouse);
			warehouse.Name = "GatesWarehouse2";
			warehouseGate.Modify(warehouse);
			warehouseGate.Delete(warehouse);
			// The deleted listing shows the name set by Modify, so Modify was written before
			// Delete ran.
			Assert.Contains(warehouseGate.GetWarehouseObjects(true), w => w.Id == warehouse.Id && w.Name == "GatesWarehouse2");
			warehouseGate.Restore(warehouse);
			Assert.Contains(warehouseGate.GetWarehouseObjects(false), w => w.Id == warehouse.Id);
		}

		[Fact]
		public void PaymentSchemeKeepsItsItemsAndDropsTheRemovedOnes()
		{
			DataBase.LoggedIn();
			// Fixture currency and two account types that the scheme items below point to; each
			// gets Add first so it has an Id.
			Currency currency = new Currency();
			currency.Name = "GatesSchemeCurrency";
			new CurrencyGate().Add(currency);
			AccountType cash = new AccountType();
			cash.Name = "GatesSchemeCash";
			cash.MaxCredit = new Money(0m);
			new AccountTypeGate().Add(cash);
			AccountType card = new AccountType();
			card.Name = "GatesSchemeCard";
			card.MaxCredit = new Money(0m);
			new AccountTypeGate().Add(card);

			PaymentSchemeGate gate = new PaymentSchemeGate();
			PaymentScheme scheme = new PaymentScheme();
			scheme.Name = "GatesScheme";
			scheme.PaymentSchemeItems = new PaymentSchemeItemList();
			// One item per account type, all sharing the same currency; OrderKey is set from the
			// account type name.
			foreach (AccountType accountType in new AccountType[] { cash, card })
			{
				PaymentSchemeItem item = new PaymentSchemeItem();
				item.Currency = currency;
				item.AccountType = accountType;
				item.OrderKey = accountType.Name;
				scheme.PaymentSchemeItems.Add(item);
			}
			// Add stores the scheme together with its item list.
			gate.Add(scheme);
			// Reads the scheme back by name to get its Id, then loads the full object with its
			// items; scheme is replaced by this read copy, so the Modify below works on what the
			// database holds.
			scheme = gate.GetFullPaymentSchemeObject(gate.GetCutPaymentSchemeObject("GatesScheme").Id);
			Assert.Equal(2, scheme.PaymentSchemeItems.Count);
			// Both items share one currency, so the check at index 0 holds in whatever order the
			// items come back.
			Assert.Equal("GatesSchemeCurrency", scheme.PaymentSchemeItems[0].Currency.Name);

			// Only the item list changes; Modify must drop the missing item from the database,
			// which the single-item read on the next line proves.
			scheme.PaymentSchemeItems.RemoveAll(i => i.AccountType.Id == card.Id);
			gate.Modify(scheme);
			PaymentSchemeItem kept = Assert.Single(gate.GetFullPaymentSchemeObject(scheme.Id).PaymentSchemeItems);
			Assert.Equal(cash.Id, kept.AccountType.Id);

			gate.Delete(scheme);
			Assert.Contains(gate.GetCutPaymentSchemeObjects(true), s => s.Id == scheme.Id);
			// Delete also soft-deletes the scheme's items: no PAYMENTSCHEMEITEMS row for the
			// scheme is left with DELFLAG 0.
			Assert.Equal(0, Convert.ToInt32(DataBase.Read("SELECT COUNT(*) FROM PAYMENTSCHEMEITEMS WHERE DELFLAG = 0 AND PAYMENTSCHEMEID = " + scheme.Id).Rows[0][0]));
			gate.Restore(scheme);
			Assert.Contains(gate.GetCutPaymentSchemeObjects(false), s => s.Id == scheme.Id);
		}

		[Fact]
		public void LoyaltyClubIsReadBackWithItsCurrencyAccountTypesAndClientForm()
		{
			DataBase.LoggedIn();
			Currency currency = new Currency();
			currency.Name = "GatesClubCurrency";
			new CurrencyGate().Add(currency);
			AccountType accountType = new AccountType();
			accountType.Name = "GatesClubAccount";
			accountType.MaxCredit = new Money(0m);
			new AccountTypeGate().Add(accountType);
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO CLNTFORM (CLNTFORMID, CLNTFORMNAME, ORDERNUM, USESAREA, DELFLAG, UPDATENUM) VALUES (-3604, 'GatesForm', 1, 0, 0, 0)");

			LoyaltyClubGate gate = new LoyaltyClubGate();
			LoyaltyClub club = new LoyaltyClub();
			club.Name = "GatesClub";
			club.Currency = currency;
			// The same account type serves as both the accumulation and the bonus account.
			club.AccumAccountType = accountType;
			club.BonusAccountType = accountType;
			gate.Add(club);
			// AskPinCode and ClientForm are set only after Add, so the read-back below proves
			// Modify stores them.
			club.AskPinCode = true;
			club.ClientForm = new ClientFormGate().GetCutClientFormObject(-3604);
			gate.Modify(club);
			// Find returns null when the club is missing, which would make the next line throw a
			// NullReferenceException instead of failing an assertion.
			LoyaltyClub read = gate.GetLoyaltyClubObjects(false).Find(c => c.Id == club.Id);
			Assert.True(read.AskPinCode);
			Assert.Equal("GatesClubCurrency", read.Currency.Name);
			Assert.Equal("GatesClubAccount", read.BonusAccountType.Name);
			Assert.Equal("GatesForm", read.ClientForm.Name);

			gate.Delete(club);
			Assert.Contains(gate.GetLoyaltyClubObjects(true), c => c.Id == club.Id);
			gate.Restore(club);
			Assert.Contains(gate.GetLoyaltyClubObjects(false), c => c.Id == club.Id);
		}
	}

	// Companies and the company group tree.
	public class CompanyGatesTests
	{
		[Fact]
		public void CompanyGroupTreeAndItsCompaniesAreKeptInTheDatabase()
		{
			DataBase.LoggedIn();
			CompanyGrpGate grpGate = new CompanyGrpGate();
			CompanyGrp root = new CompanyGrp();
			root.Name = "GatesRootGrp";
			grpGate.Add(root);
			CompanyGrp child = new CompanyGrp();
			child.Name = "GatesChildGrp";
			// The parent link is set on the object; the child is stored under root by Add.
			child.ParentGroup = root;
			grpGate.Add(child);

			CompanyGrp readRoot = grpGate.GetCompanyGrpObjects().Find(g => g.Id == root.Id);
			CompanyGrp readChild = (CompanyGrp)Assert.Single(readRoot.ChildGroups);
			Assert.Equal("GatesChildGrp", readChild.Name);
			Assert.DoesNotContain(grpGate.GetCompanyGrpObjects(), g => g.Id == child.Id);

			CompanyGate gate = new CompanyGate();
			Company company = new Company();
			company.Name = "GatesCompany";
			// The company is linked to the child group by the Id read back from the database.
			company.CompanyGrpId = readChild.Id;
			company.PayVat = true;
			gate.Add(company);
			company.Phones = "555-36";
			company.PurchasePriceLevel = 7;
			gate.Modify(company);
			// GetCompanyObjects takes a group and a deleted flag; the single company read shows
			// Phones and PurchasePriceLevel from Modify and PayVat from Add.
			Company read = Assert.Single(gate.GetCompanyObjects(readChild, false));
			Assert.Equal("555-36", read.Phones);
			Assert.Equal(7, read.PurchasePriceLevel);
			Assert.True(read.PayVat);
			gate.Delete(company);
			Assert.Empty(gate.GetCompanyObjects(readChild, false));
			Assert.Single(gate.GetCompanyObjects(readChild, true));
			gate.Restore(company);
			Assert.Single(gate.GetCompanyObjects(readChild, false));

			// The root is read again after the child's Delete because ContainsDeletedGroup is only
			// seen on a fresh read.
			grpGate.Delete(readChild);
			readRoot = grpGate.GetCompanyGrpObjects().Find(g => g.Id == root.Id);
			Assert.True(readRoot.ContainsDeletedGroup);
			// The deleted child is still listed in the root's ChildGroups, so it can be taken from
			// there for Restore.
			grpGate.Restore((CompanyGrp)readRoot.ChildGroups[0]);
			readRoot = grpGate.GetCompanyGrpObjects().Find(g => g.Id == root.Id);
			Assert.False(readRoot.ContainsDeletedGroup);
			// Restore keeps the child's parent link to root in the COMPANYGRP table.
			Assert.Equal(root.Id, Convert.ToInt32(DataBase.Read("SELECT PARENTCOMPANYGRPID FROM COMPANYGRP WHERE COMPANYGRPID = " + child.Id).Rows[0][0]));
		}
	}

	// Tariff schemes with their days and time ranges.
	public class TarifGatesTests
	{
		/// <summary>
		/// Creates and stores a one-hour tariff time on a fixed date; hour + 1 must stay below 24
		/// or the DateTime constructor throws ArgumentOutOfRangeException, so hour can be at most
		/// 22.
		/// </summary>
		static TarifTime AddTime(string name, int hour)
		{
			TarifTime time = new TarifTime();
			time.Name = name;
			time.BeginTime = new DateTime(2000, 1, 1, hour, 0, 0);
			time.EndTime = new DateTime(2000, 1, 1, hour + 1, 0, 0);
			time.Price = 3.8m;
			new TarifTimeGate().Add(time);
			return time;
		}

		/// <summary>
		/// Builds an unsaved tariff day holding a copy of the given times in a new list; it is
		/// stored only with the scheme it is added to.
		/// </summary>
		static TarifDay Day(DayOfWeek dayOfWeek, params TarifTime[] times)
		{
			TarifDay day = new TarifDay();
			day.DayOfWeek = dayOfWeek;
			day.Price = 38m;
			day.TarifTimes = new List<TarifTime>(times);
			return day;
		}

		[Fact]
		public void TarifSchemeWithDaysAndTimesIsAddedModifiedDeletedAndRestored()
		{
			DataBase.LoggedIn();
			TarifTimeGate timeGate = new TarifTimeGate();
			TarifTime morning = AddTime("GatesMorning", 8);
			morning.Price = 4m;
			// Modify changes the price from 3.8 to 4 while the begin hour stays 8, which the next
			// line checks.
			timeGate.Modify(morning);
			Assert.Contains(timeGate.GetTarifTimes(false), t => t.Id == morning.Id && t.Price == 4m && t.BeginTime.Hour == 8);
			TarifTime evening = AddTime("GatesEvening", 18);

			TarifSchemeGate gate = new TarifSchemeGate();
			TarifScheme scheme = new TarifScheme();
			scheme.Name = "GatesScheme38";
			scheme.Period = 7;
			scheme.TarifDays = new List<TarifDay>();
			scheme.TarifDays.Add(Day(DayOfWeek.Monday, morning, evening));
			gate.Add(scheme);
			TarifScheme read = gate.GetFullTarifSchemeObject(gate.GetCutTarifSchemeObject("GatesScheme38").Id);
			Assert.Equal(2, Assert.Single(read.TarifDays).TarifTimes.Count);

			// The read copy's days are replaced wholesale: Monday goes and a Friday holding only
			// the evening time comes in, and Modify must store exactly that.
			read.TarifDays.Clear();
			read.TarifDays.Add(Day(DayOfWeek.Friday, evening));
			gate.Modify(read);
			read = gate.GetFullTarifSchemeObject(scheme.Id);
			TarifDay friday = Assert.Single(read.TarifDays);
			Assert.Equal(DayOfWeek.Friday, friday.DayOfWeek);
			Assert.Equal(evening.Id, Assert.Single(friday.TarifTimes).Id);

			gate.Delete(read);
			Assert.Contains(gate.GetCutTarifSchemeObjects(true), s => s.Id == scheme.Id);
			// Delete soft-deletes the scheme's day-time links too: no TRFDAYTRFTIME row with
			// DELFLAG 0 remains for the scheme.
			Assert.Equal(0, Convert.ToInt32(DataBase.Read("SELECT COUNT(*) FROM TRFDAYTRFTIME WHERE DELFLAG = 0 AND TRFSCHEMEID = " + scheme.Id).Rows[0][0]));
			gate.Restore(read);
			Assert.Contains(gate.GetCutTarifSchemeObjects(false), s => s.Id == scheme.Id);
			// Restore brings back the one Friday day as well as the scheme itself.
			Assert.Single(gate.GetFullTarifSchemeObject(scheme.Id).TarifDays);

			// The morning time is no longer in any day of the scheme at this point.
			timeGate.Delete(morning);
			Assert.Contains(timeGate.GetTarifTimes(true), t => t.Id == morning.Id);
			timeGate.Restore(morning);
			Assert.Contains(timeGate.GetTarifTimes(false), t => t.Id == morning.Id);
		}

		[Fact]
		public void TimesAndSchemesInUseAreReportedAsUsed()
		{
			DataBase.LoggedIn();
			TarifTime time = AddTime("GatesUsedTime", 10);
			TarifTimeGate timeGate = new TarifTimeGate();
			// A freshly added time is not linked to any day yet.
			Assert.False(timeGate.IsTarifTimeUsedByTarifDay(time.Id));

			TarifSchemeGate gate = new TarifSchemeGate();
			TarifScheme scheme = new TarifScheme();
			scheme.Name = "GatesUsedScheme";
			scheme.TarifDays = new List<TarifDay>();
			scheme.TarifDays.Add(Day(DayOfWeek.Sunday, time));
			gate.Add(scheme);
			// Adding a scheme whose Sunday day holds the time makes the time count as used.
			Assert.True(timeGate.IsTarifTimeUsedByTarifDay(time.Id));
			Assert.False(gate.IsTarifSchemeUsedByPackPrc(scheme.Id));

			// Links the scheme into PACKPRC by SQL with placeholder pack and price level ids
			// -3801; only TRFSCHEMEID matters for the check that follows.
			DBManager.GetInstance().ExecuteNonQuery(string.Format("INSERT INTO PACKPRC (PACKID, PRCLEVELID, TRFSCHEMEID, DELFLAG) VALUES (-3801, -3801, {0}, 0)", scheme.Id));
			Assert.True(gate.IsTarifSchemeUsedByPackPrc(scheme.Id));

			gate.Delete(scheme);
			// After the scheme's Delete the time no longer counts as used, so the check ignores
			// soft-deleted links.
			Assert.False(timeGate.IsTarifTimeUsedByTarifDay(time.Id));
		}
	}

	// Cash-desk message subscriptions and their conditions.
	public class MsgSubGatesTests
	{
		[Fact]
		public void ConditionsAndSubscriptionsPerSalesAreaAreKeptInTheDatabase()
		{
			DataBase.LoggedIn();
			DBManager.GetInstance().ExecuteNonQuery("INSERT INTO SAREA (SAREAID, SAREANAME, DELFLAG, UPDATENUM) VALUES (-3901, 'GatesSarea39', 0, 0)");
			// the sales areas of other tests made without a name, which the program does not make
			DBManager.GetInstance().ExecuteNonQuery("UPDATE SAREA SET SAREANAME = '' WHERE SAREANAME IS NULL");
			MsgSubGate gate = new MsgSubGate();
			List<MsgSub> msgSubs = gate.GetFullMsgSubObjects();
			// The test uses whichever subscription comes first; an empty list would throw
			// ArgumentOutOfRangeException here.
			MsgSub msgSub = msgSubs[0];

			MsgSubCondGate condGate = new MsgSubCondGate();
			MsgSubCond cond = new MsgSubCond();
			cond.Name = "GatesCond";
			cond.SubsystemType = msgSub.Id;
			cond.Conditionals = new List<MsgSubParam>();
			for (int i = 1; i <= 2; i++)
			{
				MsgSubParam param = new MsgSubParam();
				param.Id = i;
				param.Condition = "GatesParam" + i;
				param.Text = "text";
				param.IsActive = true;
				cond.Conditionals.Add(param);
			}
			condGate.Add(cond);
			MsgSubCond read = condGate.GetFullMsgSubCondObject(condGate.GetCutMsgSubCondObject("GatesCond").Id);
			Assert.Equal(2, read.Conditionals.Count);
			Assert.Equal(msgSub.Id, read.SubsystemType);
			read.Conditionals.RemoveAll(p => p.Id == 2);
			read.Conditionals[0].Text = "changed";
			// One Modify has to store both the removed parameter and the changed text of the kept
			// one.
			condGate.Modify(read);
			Assert.Equal("changed", Assert.Single(condGate.GetFullMsgSubCondObject(cond.Id).Conditionals).Text);
			condGate.Delete(read);
			Assert.Contains(condGate.GetCutMsgSubCondObjects(true), c => c.Id == cond.Id);
			condGate.Restore(read);
			Assert.Contains(condGate.GetCutMsgSubCondObjects(false), c => c.Id == cond.Id);

			// The subscriptions are reloaded so that Conditionals includes the condition just
			// added.
			msgSub = gate.GetFullMsgSubObjects().Find(m => m.Id == msgSub.Id);
			MsgSubCondInfo condInfo = msgSub.Conditionals.Find(c => c.Id == cond.Id);
			msgSub.IsActive = true;
			msgSub.MsgSubCondId = condInfo.Id;
			MsgSubSareaInformation sarea = msgSub.Sareas.Find(s => s.SareaId == -3901);
			sarea.IsActive = true;
			sarea.MsgSubCond = condInfo;
			// Modify takes a batch of subscriptions; here it stores the subscription and its
			// per-area settings together.
			gate.Modify(new MsgSub[] { msgSub });

			msgSub = gate.GetFullMsgSubObjects().Find(m => m.Id == msgSub.Id);
			Assert.True(msgSub.IsActive);
			Assert.Equal(cond.Id, msgSub.MsgSubCond.Id);
			sarea = msgSub.Sareas.Find(s => s.SareaId == -3901);
			Assert.True(sarea.IsActive);
			Assert.Equal(cond.Id, sarea.MsgSubCond.Id);

			// Deactivating the area and clearing its condition sets DELFLAG to 1 on its
			// SAREAMSGSUB row rather than removing it, and the area then reads as not used.
			sarea.IsActive = false;
			sarea.MsgSubCond = null;
			gate.Modify(new MsgSub[] { msgSub });
			Assert.Equal(1, Convert.ToInt32(DataBase.Read("SELECT DELFLAG FROM SAREAMSGSUB WHERE SAREAID = -3901").Rows[0][0]));
			Assert.False(gate.GetFullMsgSubObjects().Find(m => m.Id == msgSub.Id).Sareas.Find(s => s.SareaId == -3901).IsUsed);
		}
	}

	// Discounts, discount offers and sale offers through their gates, and the lookups beside them.
	public class DiscountGatesTests
	{
		/// <summary>
		/// Builds discount data in the stored text form with a fixed condition, time and day list;
		/// only the value differs between the discount, the offer and the sale offer below.
		/// </summary>
		static QuaneRen.MP2003.CashDesk.Discount.DiscParser.DiscountDBData Data(string value)
		{
			QuaneRen.MP2003.CashDesk.Discount.DiscParser.DiscountDBData data = new QuaneRen.MP2003.CashDesk.Discount.DiscParser.DiscountDBData();
			data.Condition = "S(100,)";
			data.Value = value;
			data.Time = "(0900,1800)";
			data.Date = "I(0,1,1,1,1,1,0)";
			return data;
		}

		[Fact]
		public void DiscDiscOfferAndSaleOfferAreAddedModifiedDeletedAndRestored()
		{
			DataBase.LoggedIn();
			DiscGate discGate = new DiscGate();
			Disc disc = new Disc(Data("%5"));
			disc.Name = "GatesDisc";
			discGate.Add(disc);
			// Modify is given a new object carrying the stored Id and name, a new value and the
			// manual input flag.
			Disc changed = new Disc(Data("%7"));
			changed.Id = disc.Id;
			changed.Name = "GatesDisc";
			changed.DiscountParser.DiscountDBData.IsManualInput = true;
			discGate.Modify(changed);
			// The read-back has the value and flag from Modify and keeps the date string from Add.
			Disc read = Assert.Single(discGate.GetDiscObjects(false, "GatesDisc"));
			Assert.Equal("%7", read.DiscountParser.DiscountDBData.Value);
			Assert.Equal("I(0,1,1,1,1,1,0)", read.DiscountParser.DiscountDBData.Date);
			Assert.True(read.DiscountParser.DiscountDBData.IsManualInput);
			discGate.Delete(read);
			Assert.Empty(discGate.GetDiscObjects(false, "GatesDisc"));
			Assert.Single(discGate.GetDiscObjects(true, "GatesDisc"));
			discGate.Restore(read);
			Assert.Single(discGate.GetDiscObjects(false, "GatesDisc"));

			DiscOfferGate offerGate = new DiscOfferGate();
			DiscOffer offer = new DiscOffer(Data("$150"));
			offer.Name = "GatesDiscOffer";
			offerGate.Add(offer);
			offer.Name = "GatesDiscOffer2";
			offerGate.Modify(offer);
			offerGate.Delete(offer);
			// A null name passes no name filter to the offer lookup.
			Assert.Contains(offerGate.GetDiscOfferObjects(true, null), o => o.Id == offer.Id && o.Name == "GatesDiscOffer2");
			offerGate.Restore(offer);
			Assert.Contains(offerGate.GetDiscOfferObjects(false, null), o => o.Id == offer.Id);

			SaleOfferGate saleGate = new SaleOfferGate();
			SaleOffer sale = new SaleOffer(Data("L2"));
			sale.Name = "GatesSaleOffer";
			saleGate.Add(sale);
			sale.Name = "GatesSaleOffer2";
			saleGate.Modify(sale);
			saleGate.Delete(sale);
			Assert.Contains(saleGate.GetSaleOfferObjects(true), o => o.Id == sale.Id && o.Name == "GatesSaleOffer2");
			saleGate.Restore(sale);
			// Checks the stored value column of the restored, undeleted sale offer row directly.
			Assert.Equal("L2", DataBase.Read("SELECT SALEOFFERVAL FROM SALEOFFER WHERE DELFLAG = 0 AND SALEOFFERID = " + sale.Id).Rows[0][0]);

			DiscountEditorGate editorGate = new DiscountEditorGate();
			// The editor lookups take arrays of ids and return one entry per id in the same order.
			Assert.Equal("GatesDisc", editorGate.GetDiscInformation(new int[] { disc.Id })[0].DiscName);
			Assert.Equal("GatesDiscOffer2", editorGate.GetDiscOfferInformation(new int[] { offer.Id })[0].DiscName);
		}

		[Fact]
		public void DiscountEditorLookupsFindArticlesGroupsAndSalesAreasAndNameNothingForUnknownIds()
		{
			DataBase.LoggedIn();
			DBManager db = DBManager.GetInstance();
			db.ExecuteNonQuery("INSERT INTO ART (ARTID, ARTCODE, ARTNAME, DELFLAG, UPDATENUM) VALUES (-4001, -40001, 'GatesArt', 0, 0)");
			db.ExecuteNonQuery("INSERT INTO GRP (GRPID, GRPNAME, DELFLAG, UPDATENUM) VALUES (-4001, 'GatesGrp', 0, 0)");
			db.ExecuteNonQuery("INSERT INTO CLNTGRP (CLNTGRPID, CLNTGRPNAME, DELFLAG, UPDATENUM) VALUES (-4001, 'GatesClntGrp', 0, 0)");
			db.ExecuteNonQuery("INSERT INTO SAREA (SAREAID, SAREANAME, DELFLAG, UPDATENUM) VALUES (-4001, 'GatesSarea40', 0, 0), (-4002, 'GatesDeletedSarea40', 1, 0)");
			db.ExecuteNonQuery("UPDATE SAREA SET SAREANAME = '' WHERE SAREANAME IS NULL");
			DiscountEditorGate gate = new DiscountEditorGate();

			// An unknown code still yields an entry, with id 0 and an empty name, so the result
			// lines up with the input array by position.
			ArtInfo[] arts = gate.GetArticleInformation(new int[] { -40001, -40999 });
			Assert.Equal(-4001, arts[0].ArtId);
			Assert.Equal("GatesArt", arts[0].ArtName);
			Assert.Equal(0, arts[1].ArtId);
			Assert.Equal(string.Empty, arts[1].ArtName);
			Assert.Equal("GatesGrp", gate.GetArticleGroupInformation(new int[] { -4001 })[0].GroupName);
			Assert.Equal("GatesClntGrp", gate.GetClientGroupInformation(new int[] { -4001 })[0].ClntGrpName);
			// An unknown discount id likewise gives an entry with an empty name.
			Assert.Equal(string.Empty, gate.GetDiscInformation(new int[] { -40999 })[0].DiscName);
			SareaInformation[] sareas = gate.GetSareaList();
			Assert.Contains(sareas, s => s.SareaId == -4001 && s.SareaName == "GatesSarea40");
			// The sales area inserted with DELFLAG 1 is left out of GetSareaList.
			Assert.DoesNotContain(sareas, s => s.SareaId == -4002);
		}

		[Fact]
		public void PriceLevelsOfASalesAreaStartWithItsDefaultLevelAndSkipDeletedOnes()
		{
			DataBase.LoggedIn();
			DBManager db = DBManager.GetInstance();
			db.ExecuteNonQuery("INSERT INTO PRCLEVEL (PRCLEVELID, PRCLEVELNAME, DELFLAG, UPDATENUM) VALUES (-4011, 'GatesLevelDefault', 0, 0), (-4012, 'GatesLevelExtra', 0, 0), (-4013, 'GatesLevelDeleted', 1, 0)");
			db.ExecuteNonQuery("INSERT INTO SAREA (SAREAID, SAREANAME, PRCLEVELID, DELFLAG, UPDATENUM) VALUES (-4011, 'GatesSareaPrc', -4011, 0, 0)");
			// The area's price list rows are inserted as -4012, -4013, -4011, with -4013 marked
			// deleted in PRCLEVEL and -4011 the area's default.
			db.ExecuteNonQuery("INSERT INTO SAREAPRC (SAREAID, PRCLEVELID, DELFLAG) VALUES (-4011, -4012, 0), (-4011, -4013, 0), (-4011, -4011, 0)");
			PriceLevelGate gate = new PriceLevelGate();

			PriceLevel[] levels = gate.GetPriceLevelList(-4011);
			// The result starts with the area's default level -4011, then -4012; the deleted -4013
			// is skipped, whatever the insert order.
			Assert.Equal(new int[] { -4011, -4012 }, Array.ConvertAll(levels, l => l.Id));
			Assert.Equal("GatesLevelDefault", levels[0].Name);
			// With null the gate lists all levels, still leaving out the deleted one.
			PriceLevel[] all = gate.GetPriceLevelList(null);
			Assert.Contains(all, l => l.Id == -4012);
			Assert.DoesNotContain(all, l => l.Id == -4013);
		}

		[Fact]
		public void CurrentUserGateGivesThePermissionsOfTheLoggedInUser()
		{
			DomainsManager manager = DataBase.LoggedIn();
			DBManager db = DBManager.GetInstance();
			// A profile with one permission row, key 9 and value 3, and a user with password
			// gates-pass on that profile.
			db.ExecuteNonQuery("INSERT INTO SAUSERPROFILE (SAUSERPROFILEID, SAUSERPROFILENAME, DELFLAG, UPDATENUM) VALUES (-4021, 'GatesProfile', 0, 0)");
			db.ExecuteNonQuery("INSERT INTO SAUSER (SAUSERID, SAUSERDISABLED, SAUSERNAME, SAUSERPASSWORD, SAUSERPROFILEID, USERSAREACONTROL, DELFLAG, UPDATENUM) VALUES (-4021, 0, 'gates', 'gates-pass', -4021, 0, 0, 0)");
			db.ExecuteNonQuery("INSERT INTO SAUSERPVG (SAUSERPVGKEY, SAUSERPROFILEID, SAUSERPVGVALUE, DELFLAG, UPDATENUM) VALUES (9, -4021, 3, 0, 0)");
			CurrentUserGate gate = new CurrentUserGate();
			IPermissions permissions = gate.GetPermissions(QuaneRen.MP2003.Globals.UserPermission.PermissionObject.PriceLevel);
			// The permissions object is taken while the admin is logged in, and the admin may
			// delete.
			Assert.True(permissions.MayDelete);
			try
			{
				// After logging in as the new user the same permissions object gives different
				// answers, so it reflects the current user each time a property is read: with the
				// stored value 3, create and modify are allowed and delete and restore are not.
				Assert.True(manager.Login("gates-pass"));
				Assert.True(permissions.MayCreate);
				Assert.True(permissions.MayModify);
				Assert.False(permissions.MayDelete);
				Assert.False(permissions.MayRestore);
			}
			finally
			{
				// Logging back in as admin in finally keeps later tests running as admin even when
				// an assertion above fails.
				Assert.True(manager.Login(DataBase.AdminPassword));
			}
			Assert.True(gate.GetPermissions(QuaneRen.MP2003.Globals.UserPermission.PermissionObject.PriceLevel).MayRestore);
		}
	}

	// The discount field codec.
	public class DiscDataConverterTests
	{
		[Fact]
		public void DiscountFieldsAreParsedWrittenBackAndShownAsText()
		{
			// Two clauses joined by & parse into a W-type node whose BoundsInfo holds the
			// sub-conditions and the operation between them.
			DiscCondition condition = DiscDataConverter.ParseCondition("S(100,500)&Q(2000,)");
			Assert.Equal(DiscConditionType.W, condition.Type);
			DiscCondition sum = (DiscCondition)condition.BoundsInfo[0].Bound;
			Assert.Equal(DiscConditionType.S, sum.Type);
			Assert.Equal(Operation.AND, condition.BoundsInfo[0].Operation);
			// Bounds stay strings, and an open bound such as the upper one in Q(2000,) is null.
			Assert.Equal("100", sum.BoundsInfo[0].Bound);
			Assert.Null(((DiscCondition)condition.BoundsInfo[1].Bound).BoundsInfo[1].Bound);
			// Writing back wraps a compound condition in parentheses with spaces around the
			// operator, so its text is not identical to the input; the single clauses below are
			// reproduced exactly.
			Assert.Equal("(S(100,500) & Q(2000,))", DiscDataConverter.ConditionToConditionField(condition));
			Assert.Equal("R(123)", DiscDataConverter.ConditionToConditionField(DiscDataConverter.ParseCondition("R(123)")));
			Assert.Equal("G(1,22,333)", DiscDataConverter.ConditionToConditionField(DiscDataConverter.ParseCondition("G(1,22,333)")));
			// An empty condition parses to type N rather than throwing.
			Assert.Equal(DiscConditionType.N, DiscDataConverter.ParseCondition("").Type);
			Assert.Equal(new string[] { "S(1,2)", "R(3)" }, DiscDataConverter.SplitConditionFieldToClauses("S(1,2);R(3)"));
			Assert.Equal("S(1,2);R(3)", DiscDataConverter.AssembleConditionaFieldFromClauses(new string[] { "S(1,2)", "R(3)" }));

			// The leading symbol gives the value type and the rest is the amount as an unsigned
			// number, here 15.
			DiscValue value = DiscDataConverter.ParseValue("%15");
			Assert.Equal(DiscValueType.PercentageDisc, value.Type);
			Assert.Equal(15u, value.Value);
			Assert.Equal("A300", DiscDataConverter.ValueToValueField(DiscDataConverter.ParseValue("A300")));
			Assert.Equal("L2", DiscDataConverter.ValueToValueField(DiscDataConverter.ParseValue("L2")));

			// The time field holds (HHMM,HHMM) pairs separated by semicolons; 1830 gives end hour
			// 18, and writing back reproduces the field exactly.
			System.Collections.ArrayList times = DiscDataConverter.ParseTimeField("(0900,1300);(1400,1830)");
			Assert.Equal(2, times.Count);
			Assert.Equal(18, ((DiscTime)times[1]).EndTime.Hour);
			Assert.Equal("(0900,1300);(1400,1830)", DiscDataConverter.TimesToTimeField(times));
			// An empty time field parses to a single round-the-clock entry.
			Assert.Equal(DiscTimeType.TwentyFourHours, ((DiscTime)DiscDataConverter.ParseTimeField("")[0]).Type);

			// In the seven-flag day list, positions 1, 3 and 6 map to Monday, Wednesday and
			// Saturday.
			DiscDate days = DiscDataConverter.ParseDateField("I(0,1,0,1,0,0,1)");
			Assert.Equal(Days.Monday | Days.Wednesday | Days.Saturday, days.Days);
			Assert.Equal("I(0,1,0,1,0,0,1)", DiscDataConverter.DateToDateField(days));
			// A period with an open end parses to a start date and a null end date and is written
			// back unchanged.
			DiscDate period = DiscDataConverter.ParseDate("P(20240101,)");
			Assert.Equal(new DateTime(2024, 1, 1), period.StartDate);
			Assert.Null(period.EndDate);
			Assert.Equal("P(20240101,)", DiscDataConverter.DateToDateField(period));
			// A blank date field parses to a value that is written back as an empty string.
			Assert.Equal(string.Empty, DiscDataConverter.DateToDateField(DiscDataConverter.ParseDate(" ")));

			Assert.Equal("Articles matching \"123\"", DiscDataConverter.ConditionToInfoString("R(123)"));
			// Info strings show the quantity bound 2000 as 2.000 and an open bound as ~.
			Assert.Equal("2.000 pcs - ~ pcs", DiscDataConverter.ConditionToInfoString("Q(2000,)"));
			// An empty condition is shown as a dash.
			Assert.Equal("-", DiscDataConverter.ConditionToInfoString(""));
			Assert.Equal("Receipt sum above the bound", DiscDataConverter.ConditionToInfoString("G(1,2)"));
			Assert.Equal("У.ц № - 2", DiscDataConverter.ValueToInfoString("L2"));
			Assert.Equal("Round the clock", DiscDataConverter.TimeToInfoString(""));
			Assert.Equal("_Tu_Th__Su", DiscDataConverter.DateToInfoString("I(1,0,1,0,1,0,0)"));
			Assert.Equal("01.01.2024 - ~", DiscDataConverter.DateToInfoString(period));
		}

		/// <summary>
		/// Asserts that the call throws DiscDataConverterException and returns its message for
		/// comparison.
		/// </summary>
		static string ErrorOf(Action parse)
		{
			return Assert.Throws<DiscDataConverterException>(() => parse()).Message;
		}

		[Fact]
		public void ParseErrorsAreReportedWithTheirMessages()
		{
			// The position in the message is 1 for an unknown type at the start of the expression;
			// other messages are only checked by prefix because their positions vary.
			Assert.Equal("Unknown condition type in the expression. Pos - 1", ErrorOf(() => DiscDataConverter.ParseCondition("X(1,2)")));
			Assert.StartsWith("More than two parameters. Pos - ", ErrorOf(() => DiscDataConverter.ParseCondition("S(1,2,3)")));
			Assert.StartsWith("Non-digit symbol in a numeric parameter.", ErrorOf(() => DiscDataConverter.ParseCondition("S(1a,2)")));
			Assert.StartsWith("Unexpected end of the discount condition.", ErrorOf(() => DiscDataConverter.ParseCondition("S(1,2)&")));
			Assert.StartsWith("Unexpected symbol in the discount condition.", ErrorOf(() => DiscDataConverter.ParseCondition("S(1,2)x")));
			Assert.Equal("Invalid discount value.", ErrorOf(() => DiscDataConverter.ParseValue(" ")));
			Assert.Equal("Cannot extract the value type from the discount value.", ErrorOf(() => DiscDataConverter.ParseValue("15%")));
			Assert.Equal("Invalid value bound.", ErrorOf(() => DiscDataConverter.ParseValue("%1.5")));
			Assert.Equal("Invalid discount time field.", ErrorOf(() => DiscDataConverter.ParseTimeField(";(0900,1000)")));
			Assert.Equal("Invalid time bound.", ErrorOf(() => DiscDataConverter.ParseTime("(2500,1000)")));
			Assert.Equal("Invalid discount time field.", ErrorOf(() => DiscDataConverter.ParseTime("(0900)")));
			Assert.Equal("Cannot extract the date type from the discount date.", ErrorOf(() => DiscDataConverter.ParseDate("20240101")));
			Assert.Equal("Unknown discount date type or invalid date.", ErrorOf(() => DiscDataConverter.ParseDate("X(20240101,)")));
			Assert.Equal("Invalid discount date or list of days.", ErrorOf(() => DiscDataConverter.ParseDate("I(1,1,1)")));
			Assert.Equal("Invalid discount date or list of days.", ErrorOf(() => DiscDataConverter.ParseDate("P(20240101)")));
			Assert.Equal("Invalid date bound.", ErrorOf(() => DiscDataConverter.ParseDate("P(20241301,)")));
			// A default DiscTime is round the clock, so reading StartTime throws DiscTimeException
			// instead of returning a time.
			Assert.Equal("The discount is valid round the clock: it has no start and end time.",
				Assert.Throws<DiscTimeException>(() => new DiscTime().StartTime).Message);
		}
	}
}
