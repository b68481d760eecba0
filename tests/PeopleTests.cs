using System.Collections.Generic;
using System.Data;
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
	}
}
