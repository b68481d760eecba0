/*
 * Integration tests drive DomainsManager against a live database whose connection string comes
 * from the SAMANAGER_CONNECTION environment variable. They cover connecting and logging in,
 * upgrading an empty schema, reconnecting and resyncing keys, per-user rights, saving with
 * presenter notification, and rejection by a server constraint. Most tests start from the manager
 * that DataBase.LoggedIn returns and leave rows in the shared database. Tests that change the
 * process-wide setting or constraint rows restore them in finally blocks, so later tests see the
 * original connection and constraints.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using QuaneRen.MP2003.Globals.UserPermission;
using QuaneRen.MP2003.SAManager.Domain.BaseFunctionality;
using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	public class SessionTests
	{
		/// <summary>
		/// Tests append options such as Database or Search Path to this variable's value and must
		/// put the saved original back.
		/// </summary>
		const string Setting = "SAMANAGER_CONNECTION";

		/// <summary>
		/// Counts ApplyLatestDataModifications calls so a test can check how many notifications the
		/// manager sent; SetSareaId is ignored.
		/// </summary>
		class CountingPresenter : IPresenter
		{
			public int Applied;
			public void ApplyLatestDataModifications() { Applied++; }
			public void SetSareaId(int? sareaId) { }
		}

		/// <summary>
		/// Wraps one object and permission pair in the list shape that ISaUserPvg.IUpdate.Update
		/// takes.
		/// </summary>
		static List<KeyValuePair<PermissionObject, Permission>> Rights(PermissionObject permissionObject, Permission permission)
		{
			return new List<KeyValuePair<PermissionObject, Permission>> { new KeyValuePair<PermissionObject, Permission>(permissionObject, permission) };
		}

		[Fact]
		public void GetInstanceConnectAndLoginOnAFreshDatabase()
		{
			DomainsManager manager = DataBase.LoggedIn();
			Assert.Equal((ushort)DataBase.Version, DomainsManager.GetDataBaseInfo().BaseVersion.Hi);
			// Login takes only a password, so a wrong one must fail before the admin password
			// succeeds.
			Assert.False(manager.Login("not the password"));
			Assert.True(manager.Login(DataBase.AdminPassword));
		}

		[Fact]
		public void TryToConnectReportsAWrongConnectionSetting()
		{
			string setting = Environment.GetEnvironmentVariable(Setting);
			string message;
			// The unchanged setting must connect with an empty message, so the later failure can
			// come only from the appended database name.
			Assert.True(DomainsManager.TryToConnect(out message));
			Assert.Equal(string.Empty, message);
			try
			{
				// The appended Database value must take effect, as the expected "does not exist"
				// message shows.
				Environment.SetEnvironmentVariable(Setting, setting + ";Database=session_missing");
				Assert.False(DomainsManager.TryToConnect(out message));
				Assert.Contains("\"session_missing\" does not exist", message);
			}
			finally
			{
				Environment.SetEnvironmentVariable(Setting, setting);
			}
		}

		[Fact]
		public void UpdateDataBaseVersionMakesAnEmptyDatabaseCurrent()
		{
			DataBase.LoggedIn();
			DBManager dbManager = DBManager.GetInstance();
			string setting = Environment.GetEnvironmentVariable(Setting);
			// An empty schema on the search path has no tables, so the reported version should be
			// 0 before the upgrade.
			dbManager.ExecuteNonQuery("DROP SCHEMA IF EXISTS session_empty CASCADE; CREATE SCHEMA session_empty");
			try
			{
				Environment.SetEnvironmentVariable(Setting, setting + ";Search Path=session_empty");
				// Reopening makes the connection use the changed search path.
				dbManager.Open();
				Assert.Equal((ushort)0, DomainsManager.GetDataBaseInfo().BaseVersion.Hi);
				DomainsManager.UpdateDataBaseVersion(DataBase.Version, DataBase.ScriptPath);
				Assert.Equal((ushort)DataBase.Version, DomainsManager.GetDataBaseInfo().BaseVersion.Hi);
				// Running the scripts must also seed the admin user.
				Assert.Equal("admin", DataBase.Read("SELECT SAUSERNAME FROM SAUSER").Rows[0][0]);
				// A second upgrade at the same version must not add another DBVERSION row.
				DomainsManager.UpdateDataBaseVersion(DataBase.Version, DataBase.ScriptPath);
				Assert.Single(DataBase.Read("SELECT HIVERSION FROM DBVERSION").Rows);
			}
			finally
			{
				Environment.SetEnvironmentVariable(Setting, setting);
				// Reopening on the original setting comes before the drop, so the connection no
				// longer points at session_empty.
				dbManager.Open();
				dbManager.ExecuteNonQuery("DROP SCHEMA session_empty CASCADE");
			}
		}

		[Fact]
		public void ConnectAgainAfterDisconnectAndSyncKeys()
		{
			DomainsManager manager = DataBase.LoggedIn();
			// A disconnect followed by a connect must leave the manager able to save.
			manager.Disconnect();
			manager.Connect();
			IUpdateSaUserProfileFormDomain profileForm = manager.UpdateSaUserProfileFormDomain;
			int profileId = profileForm.ISaUserProfile.IAdd.GetLatestPrimaryKey();
			profileForm.ISaUserProfile.IAdd.Add(profileId, "session reconnected profile");
			profileForm.Save();
			Assert.Single(DataBase.Read("SELECT SAUSERPROFILEID FROM SAUSERPROFILE WHERE SAUSERPROFILENAME = 'session reconnected profile'").Rows);

			// Pushes the stored last key far past the data; SyncKeys must recompute it from the
			// table. For example, with a highest id of 57, the next key is 58, not 100001.
			DBManager.GetInstance().ExecuteNonQuery("UPDATE DBKEYS SET LASTKEY = 100000 WHERE TABLENAME = 'SAUSERPROFILE'");
			manager.SyncKeys();
			int lastId = (int)DataBase.Read("SELECT MAX(SAUSERPROFILEID) FROM SAUSERPROFILE").Rows[0][0];
			Assert.Equal(lastId + 1, profileForm.ISaUserProfile.IAdd.GetLatestPrimaryKey());
		}

		[Fact]
		public void LoginTakesOnlyAnEnabledUserAndGivesItsProfileAndRights()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateSaUserProfileFormDomain profileForm = manager.UpdateSaUserProfileFormDomain;
			int profileId = profileForm.ISaUserProfile.IAdd.GetLatestPrimaryKey();
			profileForm.ISaUserProfile.IAdd.Add(profileId, "session profile");
			profileForm.ISaUserPvg.IUpdate.Update(profileId, Rights(PermissionObject.UnitObject, Permission.Create | Permission.Modify));
			profileForm.Save();
			IUpdateSaUserFormDomain userForm = manager.SaUserFormDomain.IUpdateSaUserFormDomain;
			userForm.ISaUser.IAdd.Add(profileId, "session user", "session pass", false, false);
			// The fourth argument marks this user as disabled.
			userForm.ISaUser.IAdd.Add(profileId, "session disabled", "session pass disabled", true, false);
			userForm.ISaUser.IAdd.Add(profileId, "session deleted", "session pass deleted", false, false);
			userForm.Save();
			// The user is deleted by the id found from its name, so only a disabled user and a
			// deleted user share the profile with the valid one.
			manager.SaUserFormDomain.ISaUser.IDelete.Delete(userForm.ISaUser.GetSaUserInfoBySaUserName("session deleted").SaUserId);
			manager.SaUserFormDomain.Save();
			try
			{
				Assert.False(manager.Login("session pass disabled"));
				Assert.False(manager.Login("session pass deleted"));
				Assert.False(manager.Login("session wrong pass"));
				Assert.True(manager.Login("session pass"));
				ICurrentSAUserDomain user = manager.CurrentSAUserDomain;
				Assert.Equal("session user", user.GetUserName());
				Assert.Equal(profileId, user.GetProfileId());
				Assert.Equal("session profile", user.GetProfileName());
				Assert.Equal(Permission.Create | Permission.Modify, user.Permissions.GetPermissions(PermissionObject.UnitObject));
				// An object with no saved right reads as Forbidden.
				Assert.Equal(Permission.Forbidden, user.Permissions.GetPermissions(PermissionObject.SA_TOOLS));
				IPermissions unitRights = manager.UnitFormDomain.IUnitDomain.IPermissions;
				// The form domains take their rights from the logged-in user: Modify was granted
				// and Delete was not.
				Assert.True(unitRights.MayModify);
				Assert.False(unitRights.MayDelete);
				Assert.False(manager.SaUserFormDomain.ISaUser.IPermissions.MayCreate);
			}
			finally
			{
				// Logging back in as admin in finally restores full rights for later tests even if
				// an assert failed.
				Assert.True(manager.Login(DataBase.AdminPassword));
			}
			Assert.True(manager.UnitFormDomain.IUnitDomain.IPermissions.MayDelete);
		}

		[Fact]
		public void SaveWritesTheChangedTablesAndTellsTheRegisteredPresenters()
		{
			DomainsManager manager = DataBase.LoggedIn();
			CountingPresenter presenter = new CountingPresenter();
			manager.RegisterPresenterForNotifications(presenter);
			IUpdateSaUserProfileFormDomain profileForm = manager.UpdateSaUserProfileFormDomain;
			int profileId = profileForm.ISaUserProfile.IAdd.GetLatestPrimaryKey();
			profileForm.ISaUserProfile.IAdd.Add(profileId, "session saved profile");
			profileForm.ISaUserPvg.IUpdate.Update(profileId, Rights(PermissionObject.Hall, Permission.Create));
			profileForm.Save();
			// One Save with a registered presenter gives exactly one notification.
			Assert.Equal(1, presenter.Applied);
			Assert.Equal("session saved profile", DataBase.Read("SELECT SAUSERPROFILENAME FROM SAUSERPROFILE WHERE SAUSERPROFILEID = " + profileId).Rows[0][0]);
			// The stored value is the integer form of the granted Permission flags.
			Assert.Equal((int)Permission.Create, DataBase.Read("SELECT SAUSERPVGVALUE FROM SAUSERPVG WHERE SAUSERPVGKEY = 13 AND SAUSERPROFILEID = " + profileId).Rows[0][0]);

			manager.UnregisterPresenter(presenter);
			// The row is loaded into the data set before Modify can change it.
			profileForm.ISaUserProfile.IShow.LoadDataIntoDataSet(profileId);
			profileForm.ISaUserProfile.IModify.Modify(profileId, "session saved profile 2");
			manager.SaveData();
			// After unregistering, the count stays at 1 although SaveData wrote the change.
			Assert.Equal(1, presenter.Applied);
			Assert.Equal("session saved profile 2", DataBase.Read("SELECT SAUSERPROFILENAME FROM SAUSERPROFILE WHERE SAUSERPROFILEID = " + profileId).Rows[0][0]);
		}

		[Fact]
		public void ABrokenServerConstraintRaisesServerPolicyExceptionAndWritesNothing()
		{
			DomainsManager manager = DataBase.LoggedIn();
			const string field = " WHERE DIRNAME = 'SAUSER' AND FIELDNAME = 'SAUSERNAME'";
			// Reflection reaches the manager's private data set to get the cached table of server
			// constraints.
			DataTable loadedFields = ((DataSet)typeof(DomainsManager).GetField("mainDataSet", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager)).Tables["SAMGRACTIONFIELDS"];
			IUpdateSaUserProfileFormDomain profileForm = manager.UpdateSaUserProfileFormDomain;
			IUpdateSaUserFormDomain userForm = manager.SaUserFormDomain.IUpdateSaUserFormDomain;
			// Setting DELFLAG on the SAUSERNAME field row is what the test expects to make saving
			// a SAUSER row violate a server constraint.
			DBManager.GetInstance().ExecuteNonQuery("UPDATE SAMGRACTIONFIELDS SET DELFLAG = 1" + field);
			try
			{
				// the constraints are read once per run of the program: forget them as a new run would
				loadedFields.Clear();
				manager.Connect();
				int profileId = profileForm.ISaUserProfile.IAdd.GetLatestPrimaryKey();
				profileForm.ISaUserProfile.IAdd.Add(profileId, "session refused profile");
				userForm.ISaUser.IAdd.Add(profileId, "session refused user", "session pass refused", false, false);
				// Both the new profile and the new user are pending when Save throws.
				ServerPolicyException error = Assert.Throws<ServerPolicyException>(() => userForm.Save());
				Assert.Equal("Server constraint \"SAUSERNAME\" is violated in table SAUSER.", error.Message);
				// The profile added through the other form is not written either, so a refused
				// save writes none of the changed tables.
				Assert.Empty(DataBase.Read("SELECT SAUSERPROFILEID FROM SAUSERPROFILE WHERE SAUSERPROFILEID = " + profileId).Rows);
				Assert.Empty(DataBase.Read("SELECT SAUSERID FROM SAUSER WHERE SAUSERNAME = 'session refused user'").Rows);
			}
			finally
			{
				// Clearing both forms drops the refused rows, so a later save does not retry them.
				profileForm.Clear();
				userForm.Clear();
				DBManager.GetInstance().ExecuteNonQuery("UPDATE SAMGRACTIONFIELDS SET DELFLAG = 0" + field);
				// Connecting again after the flag is reset refreshes the manager's state, as in
				// the try block.
				manager.Connect();
			}
		}
	}
}
