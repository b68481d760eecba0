using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.UserPermission;
using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	public class SaUserTests
	{
		[Fact]
		public void ProfileWithRightsAndUserWhoLogsIn()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateSaUserProfileFormDomain profileForm = manager.UpdateSaUserProfileFormDomain;
			int profileId = profileForm.ISaUserProfile.IAdd.GetLatestPrimaryKey();
			profileForm.ISaUserProfile.IAdd.Add(profileId, "people profile");
			List<KeyValuePair<PermissionObject, Permission>> rights = new List<KeyValuePair<PermissionObject, Permission>>();
			rights.Add(new KeyValuePair<PermissionObject, Permission>(PermissionObject.Cashier, Permission.Create | Permission.Modify));
			profileForm.ISaUserPvg.IUpdate.Update(profileId, rights);
			profileForm.Save();
			Assert.Equal("people profile", DataBase.Read("SELECT SAUSERPROFILENAME FROM SAUSERPROFILE WHERE SAUSERPROFILEID = " + profileId).Rows[0][0]);

			profileForm.ISaUserProfile.IShow.LoadDataIntoDataSet(profileId);
			profileForm.ISaUserProfile.IModify.Modify(profileId, "people profile 2");
			profileForm.Save();
			Assert.Equal(profileId, manager.UpdateSaUserProfileFormDomain.ISaUserProfile.GetSaUserProfileInfo("people profile 2").SaUserProfileId);

			IUpdateSaUserFormDomain userForm = manager.SaUserFormDomain.IUpdateSaUserFormDomain;
			userForm.ISaUserProfile.IShow.LoadNotDeletedData();
			Assert.Single(userForm.ISaUserProfile.IShow.Source.Select(userForm.ISaUserProfile.IShow.SaUserProfileIdColumnName + " = " + profileId));
			userForm.ISaUser.IAdd.Add(profileId, "people user", "people pass", false, false);
			userForm.Save();
			SaUserInfo user = userForm.ISaUser.GetSaUserInfoBySaUserName("people user");
			Assert.True(user.RecordWasFound);
			Assert.Equal(profileId, user.SaUserProfileId);

			try
			{
				Assert.True(manager.Login("people pass"));
				Assert.Equal("people user", manager.CurrentSAUserDomain.GetUserName());
				Assert.Equal("people profile 2", manager.CurrentSAUserDomain.GetProfileName());
				IPermissions cashierRights = manager.CashierFormDomain.ICashier.IPermissions;
				Assert.True(cashierRights.MayCreate);
				Assert.False(cashierRights.MayDelete);
				Assert.False(manager.SaUserFormDomain.ISaUser.IPermissions.MayCreate);
			}
			finally
			{
				Assert.True(manager.Login("admin"));
			}
		}

		[Fact]
		public void DisableDeleteAndRestoreUserAndProfile()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateSaUserProfileFormSaUserProfileDomain profile = manager.UpdateSaUserProfileFormDomain.ISaUserProfile;
			int profileId = profile.IAdd.GetLatestPrimaryKey();
			profile.IAdd.Add(profileId, "people profile del");
			manager.UpdateSaUserProfileFormDomain.Save();
			IUpdateSaUserFormDomain userForm = manager.SaUserFormDomain.IUpdateSaUserFormDomain;
			userForm.ISaUser.IAdd.Add(profileId, "people user del", "people pass del", false, true);
			userForm.Save();
			int userId = userForm.ISaUser.GetSaUserInfoBySaUserPassword("people pass del").SaUserId;

			userForm.ISaUser.IShow.LoadRecordIntoDataSet(userId);
			Assert.True(userForm.ISaUser.IShow.Source.UserSareaControl);
			userForm.ISaUser.IModify.Modify(userId, profileId, "people user del", "people pass del", true, false);
			userForm.Save();
			Assert.False(manager.Login("people pass del"));
			Assert.True(manager.Login("admin"));

			ISaUserProfileFormSaUserProfileDomain profileList = manager.SaUserProfileFormDomain.ISaUserProfile;
			Assert.Equal(1, profileList.GetNumberNotDeletedSaUserRecords(profileId));
			ISaUserFormSaUserDomain userList = manager.SaUserFormDomain.ISaUser;
			userList.IDelete.Delete(userId);
			manager.SaUserFormDomain.Save();
			Assert.Equal(0, profileList.GetNumberNotDeletedSaUserRecords(profileId));
			userList.IShow.LoadDeletedData();
			Assert.Single(userList.IShow.Source.Select(userList.IShow.SaUserIdColumnName + " = " + userId));
			userList.IShow.LoadNotDeletedData();
			Assert.Empty(userList.IShow.Source.Select(userList.IShow.SaUserIdColumnName + " = " + userId));

			profileList.IDelete.Delete(profileId);
			manager.SaUserProfileFormDomain.Save();
			profileList.IShow.LoadDeletedData();
			Assert.Single(profileList.IShow.Source.Select(profileList.IShow.SaUserProfileIdColumnName + " = " + profileId));
			profileList.IRestore.Restore(profileId);
			manager.SaUserProfileFormDomain.Save();
			userForm.ISaUser.IShow.LoadRecordIntoDataSet(userId);
			userForm.ISaUser.IRestore.Restore(userId, profileId, "people user del", "people pass del", false, false);
			userForm.Save();
			Assert.Equal("0 0 0", DataBase.Read("SELECT U.DELFLAG || ' ' || U.SAUSERDISABLED || ' ' || P.DELFLAG FROM SAUSER U JOIN SAUSERPROFILE P ON P.SAUSERPROFILEID = U.SAUSERPROFILEID WHERE U.SAUSERID = " + userId).Rows[0][0]);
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

	public class CashierTests
	{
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
			int grpId = grpForm.ICashierGrpDomain.IAddDomain.GetNewCashierGrpId();
			grpForm.ICashierGrpDomain.IAddDomain.Add(grpId, "people grp", false);
			grpForm.ICashierPvgDomain.IUpdateDomain.Update(grpId, CashierPermissions.OpenShift, true);
			grpForm.ICashierPvgDomain.IUpdateDomain.Update(grpId, CashierPermissions.ZReport, false);
			grpForm.Save();
			grpForm.ICashierGrpDomain.IShowDomain.LoadRecordIntoDataSet(grpId);
			grpForm.ICashierGrpDomain.IModifyDomain.Modify(grpId, "people grp 2", true);
			grpForm.ICashierPvgDomain.IShowDomain.LoadDataIntoDataSet(grpId);
			grpForm.ICashierPvgDomain.IUpdateDomain.Update(grpId, CashierPermissions.ZReport, true);
			grpForm.Save();
			Assert.True(grpForm.ICashierGrpDomain.GetCashierGrpInfo("people grp 2").CashierGrpDisabled);
			Assert.Equal(2L, DataBase.Read("SELECT COUNT(*) FROM CASHIERPVG WHERE CASHIERPVGVALUE = 1 AND DELFLAG = 0 AND CASHIERGRPID = " + grpId).Rows[0][0]);

			IUpdateCashierFormDomain cashierForm = manager.CashierFormDomain.IUpdateCashierFormDomain;
			IUpdateCashierFormShowCashierGrpDomain grps = cashierForm.ICashierGrpDomain.IShowDomain;
			grps.LoadNotDeletedData();
			Assert.Single(grps.Source.Select(grps.CashierGrpIdColumnName + " = " + grpId));
			IUpdateCashierFormShowSareaDomain sareas = cashierForm.ISareaDomain.IShow;
			sareas.LoadNotDeletedData();
			Assert.Single(sareas.Source.Select(sareas.SareaIdColumnName + " = " + sareaId));
			int cashierId = cashierForm.ICashierDomain.IAddDomain.GetNewCashierId();
			cashierForm.ICashierDomain.IAddDomain.Add(cashierId, grpId, "people key", "people cashier", false, true);
			cashierForm.ISareaCashierDomain.IAdd.Add(sareaId, cashierId);
			cashierForm.Save();
			Assert.Equal(cashierId, cashierForm.ICashierDomain.GetCashierInfoByCashierKey("people key").CashierId);
			Assert.Equal(1L, DataBase.Read(string.Format("SELECT COUNT(*) FROM SAREACASHIER WHERE DELFLAG = 0 AND SAREAID = {0} AND CASHIERID = {1}", sareaId, cashierId)).Rows[0][0]);

			cashierForm.ICashierDomain.IShowDomain.LoadRecordIntoDataSet(cashierId);
			cashierForm.ICashierDomain.IModifyDomain.Modify(cashierId, grpId, "people key", "people cashier 2", false, true);
			cashierForm.Save();
			ICashierFormShowCashierDomain cashiers = manager.CashierFormDomain.ICashier.IShow;
			cashiers.LoadNotDeletedData();
			DataRow listed = cashiers.Source.Rows.Find(cashierId);
			Assert.Equal("people cashier 2", listed[cashiers.CashierNameColumnName]);
			Assert.Equal("people grp 2", listed[cashiers.CashierGrpNameColumnName]);
		}
	}
}
