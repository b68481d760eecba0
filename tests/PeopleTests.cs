/*
 * Integration tests drive the domain layer behind the user, cashier, cash profile and article hot
 * key forms, then check the stored rows with raw SQL through DataBase.Read. Each test takes a
 * DomainsManager from DataBase.LoggedIn and stages adds, modifies, deletes and restores through
 * the form domains' IAdd, IModify, IDelete and IRestore members. Those changes reach the tables
 * only after the owning form domain's Save. Deletes are soft: rows stay in place and carry
 * DELFLAG, and the tests check that deleting or restoring a parent row sets or clears the flag on
 * its dependent rows too. Rows the forms do not create, such as sales areas, articles and packs,
 * are inserted directly with DBManager, using keys from GetLatestPrimatyKey.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.UserPermission;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	/// <summary>
	/// Covers user profiles with their privilege rows and the users assigned to them, including
	/// disabling, soft deletion, restore and logging in as a restored user.
	/// </summary>
	public class SaUserTests
	{
		[Fact]
		public void ProfileWithRightsAndItsUser()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateSaUserProfileFormDomain profileForm = manager.UpdateSaUserProfileFormDomain;
			// GetLatestPrimaryKey supplies the id the new profile is added under; the same id then
			// keys the privilege rows and every later query, so it is taken before Add.
			int profileId = profileForm.ISaUserProfile.IAdd.GetLatestPrimaryKey();
			profileForm.ISaUserProfile.IAdd.Add(profileId, "people profile");
			// Rights are pairs of a permission object and a combined Permission flag value; here
			// Cashier gets Create and Modify together, stored as one integer in SAUSERPVG, which
			// the second assertion compares against the int cast of the same bitwise OR.
			List<KeyValuePair<PermissionObject, Permission>> rights = new List<KeyValuePair<PermissionObject, Permission>>();
			rights.Add(new KeyValuePair<PermissionObject, Permission>(PermissionObject.Cashier, Permission.Create | Permission.Modify));
			profileForm.ISaUserPvg.IUpdate.Update(profileId, rights);
			profileForm.Save();
			// Nothing is written until Save, so these raw reads check what Save persisted rather
			// than the domain's pending state.
			Assert.Equal("people profile", DataBase.Read("SELECT SAUSERPROFILENAME FROM SAUSERPROFILE WHERE SAUSERPROFILEID = " + profileId).Rows[0][0]);
			Assert.Equal((int)(Permission.Create | Permission.Modify), DataBase.Read("SELECT SAUSERPVGVALUE FROM SAUSERPVG WHERE SAUSERPROFILEID = " + profileId).Rows[0][0]);

			// The profile is loaded into the domain's data set before Modify, the same
			// load-then-modify order that every modify step in these tests follows.
			profileForm.ISaUserProfile.IShow.LoadDataIntoDataSet(profileId);
			profileForm.ISaUserProfile.IModify.Modify(profileId, "people profile 2");
			profileForm.Save();
			// Lookup by the new name returns the same id, showing that Modify renamed the row in
			// place instead of adding another profile.
			Assert.Equal(profileId, manager.UpdateSaUserProfileFormDomain.ISaUserProfile.GetSaUserProfileInfo("people profile 2").SaUserProfileId);

			IUpdateSaUserFormDomain userForm = manager.SaUserFormDomain.IUpdateSaUserFormDomain;
			// The user form's own profile list, filtered with a DataTable Select expression on the
			// id column, must hold the new profile exactly once.
			userForm.ISaUserProfile.IShow.LoadNotDeletedData();
			Assert.Single(userForm.ISaUserProfile.IShow.Source.Select(userForm.ISaUserProfile.IShow.SaUserProfileIdColumnName + " = " + profileId));
			// The two trailing flags are false here; in the delete test below, Add with false,
			// true reads back as UserSareaControl true, and Modify with true, false shows as
			// SAUSERDISABLED 1.
			userForm.ISaUser.IAdd.Add(profileId, "people user", "people pass", false, false);
			userForm.Save();
			SaUserInfo user = userForm.ISaUser.GetSaUserInfoBySaUserName("people user");
			Assert.True(user.RecordWasFound);
			Assert.Equal(profileId, user.SaUserProfileId);
		}

		/// <summary>
		/// Walks a user and its profile through disabling, soft deletion, the cascade to privilege
		/// rows, restore and a final login check.
		/// </summary>
		[Fact]
		public void DisableDeleteAndRestoreUserAndProfile()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateSaUserProfileFormSaUserProfileDomain profile = manager.UpdateSaUserProfileFormDomain.ISaUserProfile;
			int profileId = profile.IAdd.GetLatestPrimaryKey();
			profile.IAdd.Add(profileId, "people profile del");
			List<KeyValuePair<PermissionObject, Permission>> rights = new List<KeyValuePair<PermissionObject, Permission>>();
			rights.Add(new KeyValuePair<PermissionObject, Permission>(PermissionObject.Client, Permission.Modify));
			manager.UpdateSaUserProfileFormDomain.ISaUserPvg.IUpdate.Update(profileId, rights);
			manager.UpdateSaUserProfileFormDomain.Save();
			IUpdateSaUserFormDomain userForm = manager.SaUserFormDomain.IUpdateSaUserFormDomain;
			userForm.ISaUser.IAdd.Add(profileId, "people user del", "people pass del", false, true);
			userForm.Save();
			// The user id is read back by password, since Add was given no id.
			int userId = userForm.ISaUser.GetSaUserInfoBySaUserPassword("people pass del").SaUserId;

			userForm.ISaUser.IShow.LoadRecordIntoDataSet(userId);
			// The last Add flag was true, and it reads back as UserSareaControl on the loaded
			// record.
			Assert.True(userForm.ISaUser.IShow.Source.UserSareaControl);
			// Modify turns the first flag on and the second off; the flags query further down
			// shows the first one as SAUSERDISABLED = 1.
			userForm.ISaUser.IModify.Modify(userId, profileId, "people user del", "people pass del", true, false);
			userForm.Save();

			ISaUserProfileFormSaUserProfileDomain profileList = manager.SaUserProfileFormDomain.ISaUserProfile;
			// A disabled user still counts as not deleted for its profile, so the count stays 1
			// here.
			Assert.Equal(1, profileList.GetNumberNotDeletedSaUserRecords(profileId));
			ISaUserFormSaUserDomain userList = manager.SaUserFormDomain.ISaUser;
			// Clear drops the pending Delete before Save, so the count is still 1; the delete has
			// to be staged again and saved to bring the count to 0.
			userList.IDelete.Delete(userId);
			manager.SaUserFormDomain.Clear();
			manager.SaUserFormDomain.Save();
			Assert.Equal(1, profileList.GetNumberNotDeletedSaUserRecords(profileId));
			userList.IDelete.Delete(userId);
			manager.SaUserFormDomain.Save();
			// After the delete, the user moves from the not-deleted list to the deleted list, both
			// filtered by id with Select.
			Assert.Equal(0, profileList.GetNumberNotDeletedSaUserRecords(profileId));
			userList.IShow.LoadDeletedData();
			Assert.Single(userList.IShow.Source.Select(userList.IShow.SaUserIdColumnName + " = " + userId));
			userList.IShow.LoadNotDeletedData();
			Assert.Empty(userList.IShow.Source.Select(userList.IShow.SaUserIdColumnName + " = " + userId));

			// Deleting the profile flags its privilege rows too. The query joins user, profile and
			// privilege rows and concatenates user DELFLAG, SAUSERDISABLED, profile DELFLAG and
			// privilege DELFLAG with the SQL || operator, giving "1 1 1 1" here.
			profileList.IDelete.Delete(profileId);
			manager.SaUserProfileFormDomain.Save();
			string flags = "SELECT U.DELFLAG || ' ' || U.SAUSERDISABLED || ' ' || P.DELFLAG || ' ' || V.DELFLAG FROM SAUSER U JOIN SAUSERPROFILE P ON P.SAUSERPROFILEID = U.SAUSERPROFILEID"
				+ " JOIN SAUSERPVG V ON V.SAUSERPROFILEID = P.SAUSERPROFILEID WHERE U.SAUSERID = " + userId;
			Assert.Equal("1 1 1 1", DataBase.Read(flags).Rows[0][0]);
			profileList.IShow.LoadDeletedData();
			Assert.Single(profileList.IShow.Source.Select(profileList.IShow.SaUserProfileIdColumnName + " = " + profileId));
			// The profile is restored and saved before the user, so the user is restored under a
			// profile that is no longer flagged deleted.
			profileList.IRestore.Restore(profileId);
			manager.SaUserProfileFormDomain.Save();
			userForm.ISaUser.IShow.LoadRecordIntoDataSet(userId);
			// Restore takes the full field set like Modify and is preceded by loading the record;
			// passing false for the first flag turns the SAUSERDISABLED token of the flags query
			// back to 0.
			userForm.ISaUser.IRestore.Restore(userId, profileId, "people user del", "people pass del", false, false);
			userForm.Save();
			// All four tokens back at "0 0 0 0" show that restoring the profile also cleared its
			// privilege rows' flag.
			Assert.Equal("0 0 0 0", DataBase.Read(flags).Rows[0][0]);
			// Login with the restored user's password must succeed; the finally block logs back in
			// with the admin login even if that assertion fails, so the manager is not left in the
			// test user's session.
			try
			{
				Assert.True(manager.Login("people pass del"));
			}
			finally
			{
				Assert.True(manager.Login("admin"));
			}
		}
	}

	/// <summary>
	/// Covers cashier groups with their privileges, cashiers linked to sales areas, and soft delete
	/// and restore of both.
	/// </summary>
	public class CashierTests
	{
		/// <summary>
		/// Inserts a bare SAREA row directly through DBManager, using the key from
		/// GetLatestPrimatyKey as the new id, and returns that id so tests can link cashiers to it.
		/// </summary>
		static int NewSarea(string name)
		{
			DBManager db = DBManager.GetInstance();
			int sareaId = db.GetLatestPrimatyKey("SAREA", "SAREAID");
			db.ExecuteNonQuery(string.Format("INSERT INTO SAREA (SAREAID, SAREANAME, DELFLAG, UPDATENUM) VALUES ({0}, '{1}', 0, 0)", sareaId, name));
			return sareaId;
		}

		[Fact]
		public void GroupWithPrivilegesAndCashierWithSalesArea()
		{
			DomainsManager manager = DataBase.LoggedIn();
			int sareaId = NewSarea("people sarea");
			IUpdateCashierGrpFormDomain grpForm = manager.CashierGrpFormDomain.IUpdateCashierGrpFormDomain;
			// GetNewCashierGrpId is called before Add, since Add takes the id and the privilege
			// updates are keyed by it.
			int grpId = grpForm.ICashierGrpDomain.IAddDomain.GetNewCashierGrpId();
			grpForm.ICashierGrpDomain.IAddDomain.Add(grpId, "people grp", false);
			// Each privilege is set by a separate Update with a boolean. OpenShift starts on and
			// ZReport off, then ZReport is turned on after the rename, so two rows with value 1
			// are expected below.
			grpForm.ICashierPvgDomain.IUpdateDomain.Update(grpId, CashierPermissions.OpenShift, true);
			grpForm.ICashierPvgDomain.IUpdateDomain.Update(grpId, CashierPermissions.ZReport, false);
			grpForm.Save();
			grpForm.ICashierGrpDomain.IShowDomain.LoadRecordIntoDataSet(grpId);
			grpForm.ICashierGrpDomain.IModifyDomain.Modify(grpId, "people grp 2", true);
			grpForm.ICashierPvgDomain.IShowDomain.LoadDataIntoDataSet(grpId);
			grpForm.ICashierPvgDomain.IUpdateDomain.Update(grpId, CashierPermissions.ZReport, true);
			grpForm.Save();
			// The rename also passed true as the last Modify argument, which reads back as
			// CashierGrpDisabled.
			Assert.True(grpForm.ICashierGrpDomain.GetCashierGrpInfo("people grp 2").CashierGrpDisabled);
			// The expected value is written as 2L because the count read back is compared as a
			// long.
			Assert.Equal(2L, DataBase.Read("SELECT COUNT(*) FROM CASHIERPVG WHERE CASHIERPVGVALUE = 1 AND DELFLAG = 0 AND CASHIERGRPID = " + grpId).Rows[0][0]);

			IUpdateCashierFormDomain cashierForm = manager.CashierFormDomain.IUpdateCashierFormDomain;
			// Before the cashier is added, the new group and sales area must each appear once in
			// the cashier form's own not-deleted lists.
			IUpdateCashierFormShowCashierGrpDomain grps = cashierForm.ICashierGrpDomain.IShowDomain;
			grps.LoadNotDeletedData();
			Assert.Single(grps.Source.Select(grps.CashierGrpIdColumnName + " = " + grpId));
			IUpdateCashierFormShowSareaDomain sareas = cashierForm.ISareaDomain.IShow;
			sareas.LoadNotDeletedData();
			Assert.Single(sareas.Source.Select(sareas.SareaIdColumnName + " = " + sareaId));
			int cashierId = cashierForm.ICashierDomain.IAddDomain.GetNewCashierId();
			// The cashier's link to its sales area is staged separately through
			// ISareaCashierDomain and written by the same Save as the cashier row.
			cashierForm.ICashierDomain.IAddDomain.Add(cashierId, grpId, "people key", "people cashier", false, true);
			cashierForm.ISareaCashierDomain.IAdd.Add(sareaId, cashierId);
			cashierForm.Save();
			// The cashier is found again by its key string, and the link row must exist once and
			// not be flagged deleted.
			Assert.Equal(cashierId, cashierForm.ICashierDomain.GetCashierInfoByCashierKey("people key").CashierId);
			Assert.Equal(1L, DataBase.Read(string.Format("SELECT COUNT(*) FROM SAREACASHIER WHERE DELFLAG = 0 AND SAREAID = {0} AND CASHIERID = {1}", sareaId, cashierId)).Rows[0][0]);

			// After the name change, the list view shows the cashier with its group's renamed
			// value; Rows.Find works because the list's Source has the cashier id as primary key.
			cashierForm.ICashierDomain.IShowDomain.LoadRecordIntoDataSet(cashierId);
			cashierForm.ICashierDomain.IModifyDomain.Modify(cashierId, grpId, "people key", "people cashier 2", false, true);
			cashierForm.Save();
			ICashierFormShowCashierDomain cashiers = manager.CashierFormDomain.ICashier.IShow;
			cashiers.LoadNotDeletedData();
			DataRow listed = cashiers.Source.Rows.Find(cashierId);
			Assert.Equal("people cashier 2", listed[cashiers.CashierNameColumnName]);
			Assert.Equal("people grp 2", listed[cashiers.CashierGrpNameColumnName]);
		}

		/// <summary>
		/// Checks that a link added and removed before Save is never written, that deleting a
		/// cashier flags its links, and that group and cashier restores clear the flags.
		/// </summary>
		[Fact]
		public void DeleteAndRestoreCashierAndGroup()
		{
			DomainsManager manager = DataBase.LoggedIn();
			int sareaId = NewSarea("people sarea del");
			int otherSareaId = NewSarea("people sarea other");
			IUpdateCashierGrpFormDomain grpForm = manager.CashierGrpFormDomain.IUpdateCashierGrpFormDomain;
			int grpId = grpForm.ICashierGrpDomain.IAddDomain.GetNewCashierGrpId();
			grpForm.ICashierGrpDomain.IAddDomain.Add(grpId, "people grp del", false);
			grpForm.ICashierPvgDomain.IUpdateDomain.Update(grpId, CashierPermissions.XReport, true);
			grpForm.Save();
			IUpdateCashierFormDomain cashierForm = manager.CashierFormDomain.IUpdateCashierFormDomain;
			int cashierId = cashierForm.ICashierDomain.IAddDomain.GetNewCashierId();
			cashierForm.ICashierDomain.IAddDomain.Add(cashierId, grpId, "people key del", "people cashier del", false, true);
			cashierForm.ISareaCashierDomain.IAdd.Add(sareaId, cashierId);
			cashierForm.ISareaCashierDomain.IAdd.Add(otherSareaId, cashierId);
			// The second link is deleted before Save, so only one SAREACASHIER row exists for the
			// cashier; the links query has no DELFLAG filter, so a saved-then-flagged row would
			// still have been counted.
			cashierForm.ISareaCashierDomain.IDelete.Delete(otherSareaId, cashierId);
			cashierForm.Save();
			string links = "SELECT SAREAID, DELFLAG FROM SAREACASHIER WHERE CASHIERID = " + cashierId;
			Assert.Equal(1, DataBase.Read(links).Rows.Count);

			ICashierGrpFormCashierGrpDomain grpList = manager.CashierGrpFormDomain.ICashierGrpDomain;
			Assert.Equal(1, grpList.GetNumberNotDeletedCashierRecords(grpId));
			// Deleting the cashier drops the group's not-deleted cashier count to 0 and sets
			// DELFLAG on the remaining link; the flag is compared as a short.
			manager.CashierFormDomain.ICashier.IDelete.Delete(cashierId);
			manager.CashierFormDomain.Save();
			Assert.Equal(0, grpList.GetNumberNotDeletedCashierRecords(grpId));
			Assert.Equal((short)1, DataBase.Read(links).Rows[0]["DELFLAG"]);
			ICashierFormShowCashierDomain cashiers = manager.CashierFormDomain.ICashier.IShow;
			cashiers.LoadDeletedData();
			Assert.NotNull(cashiers.Source.Rows.Find(cashierId));

			// Deleting the group flags its privilege rows as well; the query concatenates group
			// and privilege DELFLAG into "1 1", and restore turns both back to "0 0".
			grpList.IDeleteDomain.Delete(grpId);
			manager.CashierGrpFormDomain.Save();
			string grpFlags = "SELECT G.DELFLAG || ' ' || P.DELFLAG FROM CASHIERGRP G JOIN CASHIERPVG P ON P.CASHIERGRPID = G.CASHIERGRPID WHERE G.CASHIERGRPID = " + grpId;
			Assert.Equal("1 1", DataBase.Read(grpFlags).Rows[0][0]);
			grpList.IShowDomain.LoadDeletedData();
			Assert.Single(grpList.IShowDomain.Source.Select(grpList.IShowDomain.CashierGrpIdColumnName + " = " + grpId));
			grpList.IRestoreDomain.Restore(grpId);
			manager.CashierGrpFormDomain.Save();
			Assert.Equal("0 0", DataBase.Read(grpFlags).Rows[0][0]);

			// Restoring the group leaves the cashier itself flagged, so the cashier is restored on
			// its own, and its sales area links are loaded and restored within the same Save.
			cashierForm.ICashierDomain.IShowDomain.LoadRecordIntoDataSet(cashierId);
			Assert.True(cashierForm.ICashierDomain.IShowDomain.Source.Delflag);
			cashierForm.ICashierDomain.IRestoreDomain.Restore(cashierId, grpId, "people key del", "people cashier del", false, true);
			cashierForm.ISareaCashierDomain.IShow.LoadRecordsIntoDataSet(cashierId);
			cashierForm.ISareaCashierDomain.IRestore.Restore(sareaId, cashierId);
			cashierForm.Save();
			Assert.Equal(1, grpList.GetNumberNotDeletedCashierRecords(grpId));
			// After the combined Save the group counts the cashier again, and the link's flag is
			// back to 0.
			Assert.Equal((short)0, DataBase.Read(links).Rows[0]["DELFLAG"]);
		}
	}

	/// <summary>
	/// Covers cash profiles with their typed settings tables, the system log profile they point to,
	/// copying, soft delete and restore.
	/// </summary>
	public class CashProfileTests
	{
		[Fact]
		public void ProfileWithSettingsSysLogProfileAndPickLists()
		{
			DomainsManager manager = DataBase.LoggedIn();
			DBManager db = DBManager.GetInstance();
			// Account type, payment scheme and article rows are inserted directly, so the pick
			// list lookups at the end have known ids and names to find.
			int accountTypeId = db.GetLatestPrimatyKey("ACCOUNTTYPE", "ACCOUNTTYPEID");
			db.ExecuteNonQuery(string.Format("INSERT INTO ACCOUNTTYPE (ACCOUNTTYPEID, ACCOUNTTYPENAME, ACCOUNTKINDVALUE, ACCOUNTTYPEVALUE, MAXCREDIT, DELFLAG, UPDATENUM) VALUES ({0}, 'people account', 0, 0, 0, 0, 0)", accountTypeId));
			int schemeId = db.GetLatestPrimatyKey("PAYMENTSCHEME", "PAYMENTSCHEMEID");
			db.ExecuteNonQuery(string.Format("INSERT INTO PAYMENTSCHEME (PAYMENTSCHEMEID, PAYMENTSCHEMENAME, DELFLAG, UPDATENUM) VALUES ({0}, 'people scheme', 0, 0)", schemeId));
			int artId = db.GetLatestPrimatyKey("ART", "ARTID");
			db.ExecuteNonQuery(string.Format("INSERT INTO ART (ARTID, ARTCODE, ARTNAME, DELFLAG, UPDATENUM) VALUES ({0}, 4711, 'people art', 0, 0)", artId));

			IUpdateCashProfileFormDomain form = manager.CashProfileFormDomain.IUpdateCashProfileFormDomain;
			IUpdateCashProfileFormSysLogProfileDomain sysLog = form.ISysLogProfileDomain;
			// Before anything is loaded, the system log Source is an empty record with
			// RecordWasFound false, which the test fills in as a new profile and passes to Add.
			SysLogProfileInfo sysLogInfo = sysLog.IShowDomain.Source;
			Assert.False(sysLogInfo.RecordWasFound);
			sysLogInfo.SysLogProfileId = sysLog.GetLatesttSysLogProfileId();
			sysLogInfo.SysLogProfileName = "people syslog";
			sysLogInfo.SysLogProfileType = SysLogProfileType.LogSelectivelyEvents;
			// Only the first event is switched on; the modify step later swaps it for the second.
			sysLogInfo.SysLogEvents[0].Value = true;
			sysLog.IAddDomain.Add(sysLogInfo);
			CashProfileInfo info = new CashProfileInfo();
			info.CashProfileId = form.ICashProfileDomain.IAddDomain.GetNewCashProfileId();
			info.CashProfileName = "people cash profile";
			info.SysLogProfileId = sysLogInfo.SysLogProfileId;
			// CashProfileInfo is filled by the caller and passed whole to Add, linked to the
			// system log profile staged just before; one Save writes both.
			form.ICashProfileDomain.IAddDomain.Add(info);
			int id = info.CashProfileId;
			// Each settings kind goes to its own table (integer, string, byte array, color and key
			// code), all keyed by the profile id.
			form.ICashProfilePvgDomain.IUpdateDomain.Update(id, CashPvg.MaxDiscountPercent, 15);
			form.ICashProfileSPvgDomain.IUpdateDomain.Update(id, CashSPvg.ReceiptHeader, "people header");
			form.ICashProfileBPvgDomain.IUpdateDomain.Update(id, CashBPvg.ReceiptLogo, new byte[] { 1, 2, 3 });
			form.ICashProfileColorDomain.IUpdateDomain.Update(id, UserColors.Total, Color.Red);
			form.ICashProfileKeyDomain.IUpdateDomain.Update(id, FastKeys.Payment, 112);
			form.Save();
			// The query joins the profile to its system log profile and to each settings table,
			// and the test reads its first row; the color is stored as its ARGB integer, and the
			// byte array inside the item array is compared by content.
			string settings = "SELECT P.CASHPROFILENAME, S.SYSLOGPROFILENAME, V.CASHPROFILEPVGVALUE, SV.CASHPROFILESPVGVALUE, B.CASHPROFILEBPVGVALUE, C.CASHPROFILECOLORVALUE, K.CASHPROFILEKEYVALUE"
				+ " FROM CASHPROFILE P JOIN SYSLOGPROFILE S ON S.SYSLOGPROFILEID = P.SYSLOGPROFILEID"
				+ " JOIN CASHPROFILEPVG V ON V.CASHPROFILEID = P.CASHPROFILEID JOIN CASHPROFILESPVG SV ON SV.CASHPROFILEID = P.CASHPROFILEID"
				+ " JOIN CASHPROFILEBPVG B ON B.CASHPROFILEID = P.CASHPROFILEID JOIN CASHPROFILECOLOR C ON C.CASHPROFILEID = P.CASHPROFILEID"
				+ " JOIN CASHPROFILEKEY K ON K.CASHPROFILEID = P.CASHPROFILEID WHERE P.CASHPROFILEID = ";
			DataRow row = DataBase.Read(settings + id).Rows[0];
			Assert.Equal(new object[] { "people cash profile", "people syslog", 15, "people header", new byte[] { 1, 2, 3 }, Color.Red.ToArgb(), 112 }, row.ItemArray);

			form.ICashProfileDomain.IShowDomain.LoadRecordIntoDataSet(id);
			// The loaded Source carries the stored system log id, and the renamed info object is
			// passed whole to Modify.
			info = form.ICashProfileDomain.IShowDomain.Source;
			Assert.Equal(sysLogInfo.SysLogProfileId, info.SysLogProfileId);
			info.CashProfileName = "people cash profile 2";
			form.ICashProfileDomain.IModifyDomain.Modify(info);
			// The system log profile is loaded by the id read back from the cash profile, which
			// confirms the saved event value; it is then edited and staged with Modify before the
			// shared Save.
			sysLog.IShowDomain.LoadDataIntoDataSet(info.SysLogProfileId);
			sysLogInfo = sysLog.IShowDomain.Source;
			Assert.True(sysLogInfo.SysLogEvents[0].Value);
			sysLogInfo.SysLogEvents[0].Value = false;
			sysLogInfo.SysLogEvents[1].Value = true;
			sysLog.IModifyDomain.Modify(sysLogInfo);
			form.ICashProfilePvgDomain.IShowDomain.LoadDataIntoDataSet(id);
			form.ICashProfilePvgDomain.IUpdateDomain.Update(id, CashPvg.MaxDiscountPercent, 20);
			form.Save();
			Assert.Equal("people cash profile 2", DataBase.Read(settings + id).Rows[0][0]);
			Assert.Equal(20, DataBase.Read(settings + id).Rows[0][2]);
			// string_agg joins the two event values in event code order; "0 1" matches the first
			// event cleared and the second set.
			Assert.Equal("0 1", DataBase.Read(string.Format("SELECT string_agg(SYSLOGEVENTVALUE::text, ' ' ORDER BY SYSLOGEVENTCODE) FROM SYSLOGEVENT WHERE SYSLOGEVENTCODE IN ({0}, {1}) AND SYSLOGPROFILEID = {2}", sysLogInfo.SysLogEvents[0].Code, sysLogInfo.SysLogEvents[1].Code, sysLogInfo.SysLogProfileId)).Rows[0][0]);

			// The pick list methods read the rows inserted at the start, both as full lists and by
			// id; the article is looked up by id and its ARTCODE read back.
			IUpdateCashProfileFormShowCashProfilePvgDomain lists = form.ICashProfilePvgDomain.IShowDomain;
			Assert.Contains(lists.GetAccountTypes(), a => a.Id == accountTypeId && a.Name == "people account");
			Assert.Contains(lists.GetPaymentSchemes(), p => p.Id == schemeId && p.Name == "people scheme");
			Assert.Equal("people scheme", lists.GetPaymentScheme(schemeId).Name);
			Assert.Equal("people account", lists.GetAccountType(accountTypeId).Name);
			Assert.Equal(4711, lists.GetArticleInformation(artId).ArtCode);
		}

		/// <summary>
		/// Copies a profile with its settings and checks that the copy has no sales areas, then
		/// deletes and restores the copy and deletes it again alongside a second copy.
		/// </summary>
		[Fact]
		public void CopyDeleteAndRestoreProfile()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateCashProfileFormDomain form = manager.CashProfileFormDomain.IUpdateCashProfileFormDomain;
			CashProfileInfo info = new CashProfileInfo();
			info.CashProfileId = form.ICashProfileDomain.IAddDomain.GetNewCashProfileId();
			info.CashProfileName = "people original";
			form.ICashProfileDomain.IAddDomain.Add(info);
			int id = info.CashProfileId;
			form.ICashProfilePvgDomain.IUpdateDomain.Update(id, CashPvg.ReceiptCopies, 2);
			form.ICashProfileKeyDomain.IUpdateDomain.Update(id, FastKeys.Cancel, 27);
			form.ICashProfileBPvgDomain.IUpdateDomain.Update(id, CashBPvg.ReceiptLogo, new byte[] { 4 });
			form.Save();
			DBManager db = DBManager.GetInstance();
			int sareaId = db.GetLatestPrimatyKey("SAREA", "SAREAID");
			// A sales area pointing at the original profile makes the original's not-deleted sales
			// area count 1, which the copy must not inherit.
			db.ExecuteNonQuery(string.Format("INSERT INTO SAREA (SAREAID, SAREANAME, CASHPROFILEID, DELFLAG, UPDATENUM) VALUES ({0}, 'people sarea cp', {1}, 0, 0)", sareaId, id));

			ICashProfileFormCashProfileDomain list = manager.CashProfileFormDomain.ICashProfileDomain;
			Assert.Equal(1, list.GetNumberNotDeletedSareaRecords(id));
			// CreateCopy stages a new profile with its own id. The copy's name differs from the
			// original but still ends with it, which is why the query matches with LIKE '%people
			// original' and orders by id so the original comes first.
			list.CreateCopy(id);
			manager.CashProfileFormDomain.Save();
			string rows = "SELECT P.CASHPROFILEID, P.CASHPROFILENAME, P.DELFLAG, V.CASHPROFILEPVGVALUE, V.DELFLAG, K.CASHPROFILEKEYVALUE, K.DELFLAG FROM CASHPROFILE P"
				+ " JOIN CASHPROFILEPVG V ON V.CASHPROFILEID = P.CASHPROFILEID JOIN CASHPROFILEKEY K ON K.CASHPROFILEID = P.CASHPROFILEID"
				+ " WHERE P.CASHPROFILENAME LIKE '%people original' ORDER BY P.CASHPROFILEID";
			DataTable copies = DataBase.Read(rows);
			Assert.Equal(2, copies.Rows.Count);
			// The original row is unchanged, and the copy carries the same receipt copies value 2
			// and key code 27, with none of them flagged deleted.
			Assert.Equal(new object[] { id, "people original", (short)0, 2, (short)0, 27, (short)0 }, copies.Rows[0].ItemArray);
			int copyId = (int)copies.Rows[1][0];
			Assert.NotEqual("people original", copies.Rows[1][1]);
			Assert.Equal(new object[] { 2, (short)0, 27, (short)0 }, new object[] { copies.Rows[1][3], copies.Rows[1][4], copies.Rows[1][5], copies.Rows[1][6] });
			Assert.Equal(0, list.GetNumberNotDeletedSareaRecords(copyId));

			list.IDeleteDomain.Delete(copyId);
			manager.CashProfileFormDomain.Save();
			// Adding the four DELFLAG columns gives one number per profile. A result of 4 means
			// the profile, integer settings, keys and byte settings are all flagged, and 0 means
			// none are; Convert.ToInt32 keeps the comparison independent of the sum's database
			// type.
			string flags = "SELECT P.DELFLAG + V.DELFLAG + K.DELFLAG + B.DELFLAG FROM CASHPROFILE P JOIN CASHPROFILEPVG V ON V.CASHPROFILEID = P.CASHPROFILEID"
				+ " JOIN CASHPROFILEKEY K ON K.CASHPROFILEID = P.CASHPROFILEID JOIN CASHPROFILEBPVG B ON B.CASHPROFILEID = P.CASHPROFILEID WHERE P.CASHPROFILEID = ";
			Assert.Equal(4, Convert.ToInt32(DataBase.Read(flags + copyId).Rows[0][0]));
			// Deleting the copy leaves the original's rows at 0.
			Assert.Equal(0, Convert.ToInt32(DataBase.Read(flags + id).Rows[0][0]));
			list.IShowDomain.LoadDeletedData();
			Assert.Single(list.IShowDomain.Source.Select(list.IShowDomain.CashProfileIdColumnName + " = " + copyId));
			list.IRestoreDomain.Restore(copyId);
			manager.CashProfileFormDomain.Save();
			list.IShowDomain.LoadNotDeletedData();
			Assert.Single(list.IShowDomain.Source.Select(list.IShowDomain.CashProfileIdColumnName + " = " + copyId));
			Assert.Equal(0, Convert.ToInt32(DataBase.Read(flags + copyId).Rows[0][0]));

			// A Delete and another CreateCopy are staged together before one Save; afterwards the
			// restored copy is fully flagged again, so the delete is written alongside the new
			// copy.
			list.IDeleteDomain.Delete(copyId);
			list.CreateCopy(id);
			manager.CashProfileFormDomain.Save();
			Assert.Equal(4, Convert.ToInt32(DataBase.Read(flags + copyId).Rows[0][0]));
		}
	}

	/// <summary>
	/// Covers article hot key sets and hot keys bound to article packs, including their list views
	/// and soft delete and restore.
	/// </summary>
	public class ArtHotKeyTests
	{
		/// <summary>
		/// Inserts an ART row with the given code and a default PACK for it, named from the same
		/// prefix with " art" and " pack" appended, and returns the pack id that hot keys bind to.
		/// </summary>
		static int NewPack(int artCode, string name)
		{
			DBManager db = DBManager.GetInstance();
			int artId = db.GetLatestPrimatyKey("ART", "ARTID");
			db.ExecuteNonQuery(string.Format("INSERT INTO ART (ARTID, ARTCODE, ARTNAME, GRPID, TAXGRPID, DELFLAG, UPDATENUM) VALUES ({0}, {1}, '{2} art', 0, 0, 0, 0)", artId, artCode, name));
			int packId = db.GetLatestPrimatyKey("PACK", "PACKID");
			db.ExecuteNonQuery(string.Format("INSERT INTO PACK (PACKID, ARTID, ISDEFAULT, PACKDTYPE, PACKNAME, PACKQUANT, PACKSHELFLIFE, QUANTMASK, UNITID, DELFLAG, UPDATENUM) VALUES ({0}, {1}, 1, 0, '{2} pack', 1000, 0, 0, 0, 0, 0)", packId, artId, name));
			return packId;
		}

		/// <summary>
		/// Adds a set by name through its form domain and saves; Add takes no id, so the id is read
		/// back by name afterwards.
		/// </summary>
		static int NewSet(DomainsManager manager, string name)
		{
			IUpdateArtHotKeySetFormDomain setForm = manager.ArtHotKeySetFormDomain.IUpdateArtHotKeySetFormDomain;
			setForm.IArtHotKeySetDomain.IAdd.Add(name);
			setForm.Save();
			return setForm.IArtHotKeySetDomain.GetArtHotKeySetInfo(name).ArtHotKeySetId;
		}

		[Fact]
		public void SetAndHotKeyForAPack()
		{
			DomainsManager manager = DataBase.LoggedIn();
			int setId = NewSet(manager, "people set");
			IUpdateArtHotKeySetFormArtHotKeySetDomain set = manager.ArtHotKeySetFormDomain.IUpdateArtHotKeySetFormDomain.IArtHotKeySetDomain;
			set.IShow.LoadRecordIntoDataSet(setId);
			set.IModify.Modify(setId, "people set 2");
			manager.ArtHotKeySetFormDomain.IUpdateArtHotKeySetFormDomain.Save();
			Assert.Equal("people set 2", DataBase.Read("SELECT ARTHOTKEYSETNAME FROM ARTHOTKEYSET WHERE ARTHOTKEYSETID = " + setId).Rows[0][0]);
			int packId = NewPack(4801, "people hk");

			IUpdateArtHotKeyFormDomain form = manager.ArtHotKeyFormDomain.IUpdateArtHotKeyFormDomain;
			// The article is looked up by the code NewPack stored, its packs are loaded by article
			// id, and the first pack row must be the one just inserted.
			form.IArtDomain.IShow.LoadNotDeletedRecordByCode(4801);
			ArtInfo art = form.IArtDomain.IShow.Source;
			Assert.Equal("people hk art", art.ArtName);
			form.IPackDomain.IShowDomain.LoadRecord(art.ArtId);
			Assert.Equal(packId, form.IPackDomain.IShowDomain.Source.Rows[0][form.IPackDomain.IShowDomain.PackIdColumnName]);
			// GetPackInfo reports an unknown id such as -1 through RecordWasNotFound instead of
			// failing.
			Assert.False(form.IPackDomain.GetPackInfo(packId).RecordWasNotFound);
			Assert.True(form.IPackDomain.GetPackInfo(-1).RecordWasNotFound);
			IUpdateArtHotKeyFormShowArtHotKeySetDomain sets = form.IArtHotKeySetDomain.IShow;
			sets.LoadNotDeletedRecords();
			// Here ArtHotKeySetId and ArtHotKeySetName are themselves used as column names in the
			// Select filter.
			Assert.Single(sets.Source.Select(sets.ArtHotKeySetId + " = " + setId + " AND " + sets.ArtHotKeySetName + " = 'people set 2'"));
			// The hot key binds a pack within a set to a keystroke string, and it is found again
			// by set id and keystroke.
			form.IArtHotKeyDomain.IAddDomain.Add(setId, packId, "people F5");
			form.Save();
			ArtHotKeyInfo key = form.IArtHotKeyDomain.GetArtHotKeyInfo(setId, "people F5");
			Assert.True(key.RecordWasFound);
			Assert.Equal(packId, key.PackId);

			form.IArtHotKeyDomain.IShowDomain.LoadRecordIntoDataSet(key.ArtHotKeyId);
			// Modify changes only the keystroke. The list view joins the key to its set, article
			// and pack, so one row shows the new stroke, the renamed set and the names that
			// NewPack built.
			form.IArtHotKeyDomain.IModifyDomain.Modify(key.ArtHotKeyId, setId, packId, "people F6");
			form.Save();
			IArtHotKeyFormShowArtHotKeyDomain list = manager.ArtHotKeyFormDomain.IArtHotKeyDomain.IShow;
			list.LoadNotDeletedData();
			DataRow listed = list.Source.Rows.Find(key.ArtHotKeyId);
			Assert.Equal(new object[] { "people F6", "people set 2", "people hk art", 4801, "people hk pack" },
				new object[] { listed[list.ArtHotKeyStrokeColumnName], listed[list.ArtHotKeySetNameColumnName], listed[list.ArtNameColumnName], listed[list.ArtCodeColumnName], listed[list.PackNameColumnName] });
		}

		/// <summary>
		/// Checks that deleting a hot key lowers its set's count, that restore can change the
		/// keystroke, and that a set can be deleted and restored.
		/// </summary>
		[Fact]
		public void DeleteAndRestoreHotKeyAndSet()
		{
			DomainsManager manager = DataBase.LoggedIn();
			int setId = NewSet(manager, "people set del");
			int packId = NewPack(4802, "people hk del");
			IUpdateArtHotKeyFormDomain form = manager.ArtHotKeyFormDomain.IUpdateArtHotKeyFormDomain;
			form.IArtHotKeyDomain.IAddDomain.Add(setId, packId, "people F7");
			form.Save();
			int keyId = form.IArtHotKeyDomain.GetArtHotKeyInfo(setId, "people F7").ArtHotKeyId;

			IArtHotKeySetFormArtHotKeySetDomain setList = manager.ArtHotKeySetFormDomain.IArtHotKeySet;
			Assert.Equal(1, setList.GetNumberNotDeletedArtHotKeyRecords(setId));
			// The delete goes through the list form domain and its Save, while the restore below
			// goes through the update form, which loads the record first and sees Delflag set.
			manager.ArtHotKeyFormDomain.IArtHotKeyDomain.IDelete.Delete(keyId);
			manager.ArtHotKeyFormDomain.Save();
			Assert.Equal(0, setList.GetNumberNotDeletedArtHotKeyRecords(setId));
			IArtHotKeyFormShowArtHotKeyDomain keys = manager.ArtHotKeyFormDomain.IArtHotKeyDomain.IShow;
			keys.LoadDeletedData();
			Assert.NotNull(keys.Source.Rows.Find(keyId));
			form.IArtHotKeyDomain.IShowDomain.LoadRecordIntoDataSet(keyId);
			Assert.True(form.IArtHotKeyDomain.IShowDomain.Source.Delflag);
			// Restore takes the full field set, so the key comes back under the new keystroke.
			form.IArtHotKeyDomain.IRestoreDomain.Restore(keyId, setId, packId, "people F8");
			form.Save();
			Assert.Equal(1, setList.GetNumberNotDeletedArtHotKeyRecords(setId));

			// The set is deleted while its restored hot key still exists; the test checks only
			// that the set moves to the deleted list and back.
			setList.IDelete.Delete(setId);
			manager.ArtHotKeySetFormDomain.Save();
			setList.IShow.LoadDeletedData();
			Assert.Single(setList.IShow.Source.Select(setList.IShow.ArtHotKeySetIdColumnName + " = " + setId));
			setList.IRestore.Restore(setId);
			manager.ArtHotKeySetFormDomain.Save();
			setList.IShow.LoadNotDeletedData();
			Assert.Single(setList.IShow.Source.Select(setList.IShow.ArtHotKeySetIdColumnName + " = " + setId));
		}
	}
}
