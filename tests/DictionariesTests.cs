/*
 * Tests the dictionary editors of the domain layer through the shared logged-in DomainsManager:
 * strings, numbers, binary data, property groups, modifier groups, external groups, printers,
 * printer groups and print schemes. Most tests follow one cycle. They stage a change through an
 * update domain and call the owning form domain's Save. Then they check the result with a fresh
 * DataBase.Read query and by reloading the domain's DataSet. Deletes flag rows, which can then be
 * listed as deleted and restored. Several tests check which linked rows a delete clears. Helpers
 * insert groups, articles and SAREA rows with raw SQL, taking keys from GetLatestPrimatyKey.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.Globals.UserPermission;
using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	/// <summary>
	/// Strings, numbers and binary data share one add, modify, delete and restore cycle; each test
	/// uses its own 'dict …' names so its rows can be found by name on the shared database.
	/// </summary>
	public class ValueDictionariesTests
	{
		[Fact]
		public void StringIsAddedModifiedDeletedAndRestored()
		{
			IStringsFormDomain form = DataBase.LoggedIn().StringsFormDomain;
			IUpdateStringsFormStringsDomain update = form.IUpdateStringsFormDomain.IStringsDomain;
			// Add returns no id; after Save the record is found by name, and its StringId drives
			// every later step.
			update.IAddDomain.Add("dict string", "dict value");
			form.IUpdateStringsFormDomain.Save();
			StringsInfo info = update.GetStringsInfoByStringName("dict string");
			Assert.True(info.RecordWasFound);
			Assert.Equal("dict value", info.StringValue);

			update.IShowDomain.LoadRecordIntoDataSet(info.StringId);
			Assert.Equal("dict value", update.IShowDomain.Source.StringValue);
			// Modify takes the id plus both new name and value, so renaming and changing the value
			// are written by one Save.
			update.IModifyDomain.Modify(info.StringId, "dict string 2", "dict value 2");
			form.IUpdateStringsFormDomain.Save();
			Assert.Equal("dict value 2", DataBase.Read("SELECT STRINGVALUE FROM STRINGS WHERE STRINGNAME = 'dict string 2'").Rows[0][0]);

			IStringsFormStringsDomain list = form.IStringsDomain;
			// The boolean picks deleted (true) or not-deleted (false) records: the count is 1
			// among live records before the delete and 1 among deleted ones after it, so the row
			// is kept and flagged.
			Assert.Equal(1, list.GetQuantityStringsRecords(false, "dict string 2"));
			// The list domain's delete is written by the outer form's Save, not by the update form
			// used above.
			list.IDeleteDomain.Delete(info.StringId);
			form.Save();
			Assert.Equal(1, list.GetQuantityStringsRecords(true, "dict string 2"));
			// Loading with true lists deleted records; Rows.Find looks the record up by the
			// table's primary key, the string id.
			list.IShowDomain.LoadData(1000, true, "dict string");
			Assert.NotNull(list.IShowDomain.Source.Rows.Find(info.StringId));
			// Restore keeps the modified data: after loading live records the value is still 'dict
			// value 2'.
			list.IRestoreDoamin.Restore(info.StringId);
			form.Save();
			list.IShowDomain.LoadData(1000, false, "dict string");
			Assert.Equal("dict value 2", list.IShowDomain.Source.Rows.Find(info.StringId)[list.IShowDomain.StringValueColumnName]);
		}

		[Fact]
		public void NumberIsAddedModifiedDeletedAndRestored()
		{
			INumbersFormDomain form = DataBase.LoggedIn().NumbersFormDomain;
			IUpdateNumbersFormNumbersDomain update = form.IUpdateNumbersFormDomain.INumbersDomain;
			// Same cycle as the string test with a decimal value: 12.5 is staged, then changed to
			// 7 together with the name.
			update.IAddDomain.Add("dict number", 12.5m);
			form.IUpdateNumbersFormDomain.Save();
			NumbersInfo info = update.GetNumbersInfoByNumberName("dict number");
			Assert.True(info.RecordWasFound);
			Assert.Equal(12.5m, info.NumberValue);

			update.IShowDomain.LoadRecordIntoDataSet(info.NumberId);
			Assert.Equal(12.5m, update.IShowDomain.Source.NumberValue);
			update.IModifyDomain.Modify(info.NumberId, "dict number 2", 7m);
			form.IUpdateNumbersFormDomain.Save();
			Assert.Equal(7m, DataBase.Read("SELECT NUMBERVALUE FROM NUMBERS WHERE NUMBERNAME = 'dict number 2'").Rows[0][0]);

			INumbersFormNumbersDomain list = form.INumbersDomain;
			Assert.Equal(1, list.GetQuantityNumbersRecords(false, "dict number 2"));
			list.IDeleteDomain.Delete(info.NumberId);
			form.Save();
			Assert.Equal(1, list.GetQuantityNumbersRecords(true, "dict number 2"));
			list.IShowDomain.LoadData(1000, true, "dict number");
			Assert.NotNull(list.IShowDomain.Source.Rows.Find(info.NumberId));
			list.IRestoreDoamin.Restore(info.NumberId);
			form.Save();
			list.IShowDomain.LoadData(1000, false, "dict number");
			Assert.Equal(7m, list.IShowDomain.Source.Rows.Find(info.NumberId)[list.IShowDomain.NumberValueColumnName]);
		}

		[Fact]
		public void BinaryDataIsAddedModifiedDeletedAndRestored()
		{
			IBinaryDataFormDomain form = DataBase.LoggedIn().BinaryDataFormDomain;
			IUpdateBinaryDataFormBinaryDataDomain update = form.IUpdateBinaryDataFormDomain.IBinaryDataDomain;
			// Assert.Equal compares byte arrays element by element, so the stored bytes must match
			// exactly.
			update.IAddDomain.Add("dict binary", new byte[] { 1, 2, 3 });
			form.IUpdateBinaryDataFormDomain.Save();
			BinaryDataInfo info = update.GetBinaryDataInfoByBinaryDataName("dict binary");
			Assert.True(info.RecordWasFound);
			Assert.Equal(new byte[] { 1, 2, 3 }, info.BinaryDataValue);

			update.IShowDomain.LoadRecordIntoDataSet(info.BinaryDataId);
			Assert.Equal(new byte[] { 1, 2, 3 }, update.IShowDomain.Source.BinaryDataValue);
			// The value shrinks from three bytes to one; the database read after Save must return
			// exactly that single byte.
			update.IModifyDomain.Modify(info.BinaryDataId, "dict binary 2", new byte[] { 4 });
			form.IUpdateBinaryDataFormDomain.Save();
			Assert.Equal(new byte[] { 4 }, DataBase.Read("SELECT BINARYDATAVALUE FROM BINARYDATA WHERE BYNARYDATANAME = 'dict binary 2'").Rows[0][0]);

			IBinaryDataFormBinaryDataDomain list = form.IBinaryDataDomain;
			Assert.Equal(1, list.GetQuantityBinaryDataRecords(false, "dict binary 2"));
			list.IDeleteDomain.Delete(info.BinaryDataId);
			form.Save();
			Assert.Equal(1, list.GetQuantityBinaryDataRecords(true, "dict binary 2"));
			list.IShowDomain.LoadData(1000, true, "dict binary");
			Assert.NotNull(list.IShowDomain.Source.Rows.Find(info.BinaryDataId));
			list.IRestoreDoamin.Restore(info.BinaryDataId);
			form.Save();
			list.IShowDomain.LoadData(1000, false, "dict binary");
			// After restore the record is checked by its name column in the live list.
			Assert.Equal("dict binary 2", list.IShowDomain.Source.Rows.Find(info.BinaryDataId)[list.IShowDomain.BinaryDataNameColumnName]);
		}
	}

	public class PropertyGrpTests
	{
		[Fact]
		public void GroupWithStringNumberAndBinaryPropertiesIsAddedModifiedDeletedAndRestored()
		{
			DomainsManager manager = DataBase.LoggedIn();
			// One string, one number and one binary record are made first, each saved through its
			// own form, so the choose-forms below can list them.
			manager.StringsFormDomain.IUpdateStringsFormDomain.IStringsDomain.IAddDomain.Add("dict prop string", "s");
			manager.StringsFormDomain.IUpdateStringsFormDomain.Save();
			manager.NumbersFormDomain.IUpdateNumbersFormDomain.INumbersDomain.IAddDomain.Add("dict prop number", 3m);
			manager.NumbersFormDomain.IUpdateNumbersFormDomain.Save();
			manager.BinaryDataFormDomain.IUpdateBinaryDataFormDomain.IBinaryDataDomain.IAddDomain.Add("dict prop binary", new byte[] { 9 });
			manager.BinaryDataFormDomain.IUpdateBinaryDataFormDomain.Save();

			IUpdatePropertyGrpFormDomain form = manager.PropertyGrpFormDomain.IUpdatePropertyGrpFormDomain;
			IChooseStringFormShowStringsDomain strings = form.IChooseStringFormDomain.IStringsDomain.IShowDomain;
			// The 'dict prop' filter is expected to match only the record made above, so row 0
			// gives its id.
			strings.LoadData(1000, false, "dict prop");
			int stringId = (int)strings.Source.Rows[0][strings.StringIdColumnName];
			IChooseNumberFormShowNumbersDomain numbers = form.IChooseNumberFormDomain.INumbersDomain.IShowDomain;
			numbers.LoadData(1000, false, "dict prop");
			int numberId = (int)numbers.Source.Rows[0][numbers.NumberIdColumnName];
			IChooseBinaryDataFormShowBinaryDataDomain binaries = form.IChooseBinaryDataFormDomain.IBinaryDataDomain.IShowDomain;
			binaries.LoadData(1000, false, "dict prop");
			int binaryId = (int)binaries.Source.Rows[0][binaries.BinaryDataIdColumnName];
			// A count of 1 live binary record for the filter confirms that row 0 above was the
			// right record.
			Assert.Equal(1, form.IChooseBinaryDataFormDomain.IBinaryDataDomain.GetQuantityOfBinaryDataRecords(false, "dict prop"));

			// The group id is taken before Add and passed to every property Add, which ties the
			// staged rows together; one form.Save then writes the group and all three properties.
			int grpId = form.IPropertyGrpDomain.IAddDomain.GetLatestPropertyGrpId();
			form.IPropertyGrpDomain.IAddDomain.Add(grpId, "dict property grp");
			form.IStrPropertyDomain.IAddDomain.Add(grpId, 1, stringId);
			form.INumPropertyDomain.IAddDomain.Add(grpId, 2, numberId);
			form.IBinPropertyDomain.IAddDomain.Add(grpId, 3, binaryId);
			form.Save();
			Assert.Equal(grpId, form.IPropertyGrpDomain.GetPropertyGrpInfoByPropertyGrpName("dict property grp").PropertyGrpId);
			// Each not-deleted property count is 1, because exactly one property of the new group
			// refers to each record.
			Assert.Equal(1, manager.StringsFormDomain.IStringsDomain.GetQuantityNotDeletedStrPropertyRecords(stringId));
			Assert.Equal(1, manager.NumbersFormDomain.INumbersDomain.GetQuantityNotDeletedNumPropertyRecords(numberId));
			Assert.Equal(1, manager.BinaryDataFormDomain.IBinaryDataDomain.GetQuantityNotDeletedBinPropertyRecords(binaryId));

			form.IPropertyGrpDomain.IShowDomain.LoadRecordIntoDataSet(grpId);
			form.IStrPropertyDomain.IShowDomain.LoadRecordsIntoDataSet(grpId);
			form.INumPropertyDomain.IShowDomain.LoadRecordsIntoDataSet(grpId);
			form.IBinPropertyDomain.IShowDomain.LoadRecordsIntoDataSet(grpId);
			// After loading the group's properties, each table's first row must point back at the
			// record chosen above.
			Assert.Equal(stringId, form.IStrPropertyDomain.IShowDomain.Source.Rows[0][form.IStrPropertyDomain.IShowDomain.StringIdColumnName]);
			Assert.Equal(numberId, form.INumPropertyDomain.IShowDomain.Source.Rows[0][form.INumPropertyDomain.IShowDomain.NumberIdColumnName]);
			Assert.Equal(binaryId, form.IBinPropertyDomain.IShowDomain.Source.Rows[0][form.IBinPropertyDomain.IShowDomain.BinaryDataIdColumnName]);
			Assert.Equal("dict prop number", form.INumPropertyDomain.GetNumberInfo(numberId).NumberName);
			form.IPropertyGrpDomain.IModifyDomain.Modify(grpId, "dict property grp 2");
			// Passing false as the last argument makes the string property stop counting as not
			// deleted, as the count of 0 after Save shows.
			form.IStrPropertyDomain.IModifyDomain.Modify(grpId, 1, stringId, false);
			form.Save();
			Assert.Equal("dict property grp 2", DataBase.Read("SELECT PROPERTYGRPNAME FROM PROPERTYGRP WHERE PROPERTYGRPID = " + grpId).Rows[0][0]);
			Assert.Equal(0, manager.StringsFormDomain.IStringsDomain.GetQuantityNotDeletedStrPropertyRecords(stringId));

			IPropertyGrpFormPropertyGrpDomain list = manager.PropertyGrpFormDomain.IPropertyGrpDomain;
			Assert.Equal(1, list.GetQuantityOfPropertyGrpRecords(false, "dict property grp 2"));
			// Deleting the group through the list domain also takes its live numeric and binary
			// properties with it: both counts drop to 0 after Save.
			list.IDeleteDomain.Delete(grpId);
			manager.PropertyGrpFormDomain.Save();
			Assert.Equal(0, manager.NumbersFormDomain.INumbersDomain.GetQuantityNotDeletedNumPropertyRecords(numberId));
			Assert.Equal(0, manager.BinaryDataFormDomain.IBinaryDataDomain.GetQuantityNotDeletedBinPropertyRecords(binaryId));
			list.IShowDomain.LoadData(1000, true, "dict property");
			Assert.NotNull(list.IShowDomain.Source.Rows.Find(grpId));
			form.IPropertyGrpDomain.IShowDomain.LoadRecordIntoDataSet(grpId);
			// Delflag on the reloaded record shows the group was flagged, not removed.
			Assert.True(form.IPropertyGrpDomain.IShowDomain.Source.Delflag);
			// Restore takes a new name, so the group comes back as 'dict property grp 3'.
			form.IPropertyGrpDomain.IRestoreDomain.Restore(grpId, "dict property grp 3");
			form.Save();
			list.IShowDomain.LoadData(1000, false, "dict property");
			Assert.Equal("dict property grp 3", list.IShowDomain.Source.Rows.Find(grpId)[list.IShowDomain.PropertyGrpNameColumnName]);
		}

		[Fact]
		public void GroupInUseCountsOnlyNotDeletedPacks()
		{
			IPropertyGrpFormDomain form = DataBase.LoggedIn().PropertyGrpFormDomain;
			int grpId = form.IUpdatePropertyGrpFormDomain.IPropertyGrpDomain.IAddDomain.GetLatestPropertyGrpId();
			form.IUpdatePropertyGrpFormDomain.IPropertyGrpDomain.IAddDomain.Add(grpId, "dict property grp packs");
			form.IUpdatePropertyGrpFormDomain.Save();
			// Of the two PACK rows inserted next, one has DELFLAG 1, so the count of live packs
			// moves from 0 to 1.
			Assert.Equal(0, form.IPropertyGrpDomain.GetNumberNotDeletedPackRecords(grpId));
			DBManager db = DBManager.GetInstance();
			db.ExecuteNonQuery(string.Format("INSERT INTO PACK (PACKID, PROPERTYGRPID, DELFLAG) VALUES ({0}, {1}, 0)", db.GetLatestPrimatyKey("PACK", "PACKID"), grpId));
			db.ExecuteNonQuery(string.Format("INSERT INTO PACK (PACKID, PROPERTYGRPID, DELFLAG) VALUES ({0}, {1}, 1)", db.GetLatestPrimatyKey("PACK", "PACKID"), grpId));
			Assert.Equal(1, form.IPropertyGrpDomain.GetNumberNotDeletedPackRecords(grpId));
		}
		[Fact]
		public void ClearedFormLeavesNoPropertiesToSave()
		{
			IUpdatePropertyGrpFormDomain form = DataBase.LoggedIn().PropertyGrpFormDomain.IUpdatePropertyGrpFormDomain;
			int grpId = form.IPropertyGrpDomain.IAddDomain.GetLatestPropertyGrpId();
			form.IPropertyGrpDomain.IAddDomain.Add(grpId, "dict property grp cleared");
			form.IStrPropertyDomain.IAddDomain.Add(grpId, 1, 1);
			form.INumPropertyDomain.IAddDomain.Add(grpId, 2, 1);
			form.IBinPropertyDomain.IAddDomain.Add(grpId, 3, 1);
			// Clear drops the staged group and its three properties, so Save writes nothing: the
			// sum of the four counts for the group id is 0.
			form.Clear();
			form.Save();
			// The database returns the sum of COUNT(*) results as a 64-bit value, hence the 0L
			// literal.
			Assert.Equal(0L, DataBase.Read(string.Format("SELECT (SELECT COUNT(*) FROM PROPERTYGRP WHERE PROPERTYGRPID = {0}) + (SELECT COUNT(*) FROM STRPROPERTY WHERE PROPERTYGRPID = {0}) + (SELECT COUNT(*) FROM NUMPROPERTY WHERE PROPERTYGRPID = {0}) + (SELECT COUNT(*) FROM BINPROPERTY WHERE PROPERTYGRPID = {0})", grpId)).Rows[0][0]);
		}
	}

	public class ModGrpTests
	{
		/// <summary>
		/// Inserts a GRP row directly with DELFLAG and UPDATENUM 0 and returns the key
		/// GetLatestPrimatyKey gave; other test classes reuse it.
		/// </summary>
		internal static int NewGrp(string name)
		{
			DBManager db = DBManager.GetInstance();
			int grpId = db.GetLatestPrimatyKey("GRP", "GRPID");
			db.ExecuteNonQuery(string.Format("INSERT INTO GRP (GRPID, GRPNAME, DELFLAG, UPDATENUM) VALUES ({0}, '{1}', 0, 0)", grpId, name));
			return grpId;
		}

		/// <summary>
		/// The article id is also written as its ARTCODE, so each test article gets a distinct
		/// code.
		/// </summary>
		internal static int NewArt(int grpId, string name)
		{
			DBManager db = DBManager.GetInstance();
			int artId = db.GetLatestPrimatyKey("ART", "ARTID");
			db.ExecuteNonQuery(string.Format("INSERT INTO ART (ARTID, ARTCODE, ARTNAME, GRPID, DELFLAG, UPDATENUM) VALUES ({0}, {0}, '{1}', {2}, 0, 0)", artId, name, grpId));
			return artId;
		}

		[Fact]
		public void ModGrpWithArticlesIsAddedModifiedDeletedAndRestored()
		{
			DomainsManager manager = DataBase.LoggedIn();
			int grpId = NewGrp("dict modgrp grp");
			int art1 = NewArt(grpId, "dict modgrp art 1");
			int art2 = NewArt(grpId, "dict modgrp art 2");
			IModGrpFormDomain form = manager.ModGrpFormDomain;
			IUpdateModGrpFormModGrpDomain update = form.IUpdateModGrpFormDomain.IModGrpDomain;
			// Add takes only the name; the new id is found by name after Save.
			update.IUpdateDomain.Add("dict modgrp");
			form.IUpdateModGrpFormDomain.Save();
			int modGrpId = update.GetModGrpInfo("dict modgrp").ModGrpId;
			IModGrpFormShowModGrpDomain list = form.IModGrpDomain.IShowDomain;
			list.LoadData();
			Assert.NotNull(list.Source.Rows.Find(modGrpId));
			form.IGrpDomain.IShowDomain.LoadData();
			// The group inserted by SQL must appear in the form's group list.
			Assert.Single(form.IGrpDomain.IShowDomain.Source.Select(form.IGrpDomain.IShowDomain.GrpIdColumnName + " = " + grpId));

			IModGrpFormShowArtDomain arts = form.IArtDomain.IShowDomain;
			// Before linking, both articles of the group are offered (count 2); after they are
			// linked the same call offers none, so it lists only articles not yet in the modifier
			// group.
			arts.LoadDataAndSightDataFromModGrp(grpId, modGrpId);
			Assert.Equal(2, arts.Source.Count);
			bool callSave;
			// With two articles callSave comes back true, and form.Save writes the links; in the
			// 501-article test it is false.
			form.IArtModGrpDomain.IUpdateDomain.Add(modGrpId, new int[] { art1, art2 }, out callSave);
			Assert.True(callSave);
			form.Save();
			Assert.Equal(2L, DataBase.Read("SELECT COUNT(*) FROM ARTMODGRP WHERE DELFLAG = 0 AND MODGRPID = " + modGrpId).Rows[0][0]);
			form.IArtModGrpDomain.IShowDomain.LoadData(modGrpId);
			Assert.Equal(2, form.IArtModGrpDomain.IShowDomain.Source.Rows.Count);
			arts.LoadDataAndSightDataFromModGrp(grpId, modGrpId);
			Assert.Equal(0, arts.Source.Count);
			// Clearing the sign for art1 puts it back among the offered articles of the loaded
			// list (count 1); the Delete below then unlinks it.
			arts.SetSignOfModGrp(new int[] { art1 }, false);
			Assert.Equal(1, arts.Source.Count);
			form.IArtModGrpDomain.IUpdateDomain.Delete(modGrpId, new int[] { art1 }, out callSave);
			form.Save();
			Assert.Equal(art2, DataBase.Read("SELECT ARTID FROM ARTMODGRP WHERE DELFLAG = 0 AND MODGRPID = " + modGrpId).Rows[0][0]);

			update.IShowDomain.LoadRecordIntoDataSet(modGrpId);
			Assert.Equal("dict modgrp", update.IShowDomain.Source.ModGrpName);
			update.IUpdateDomain.Modify(modGrpId, "dict modgrp 2");
			form.IUpdateModGrpFormDomain.Save();
			Assert.Equal("dict modgrp 2", DataBase.Read("SELECT MODGRPNAME FROM MODGRP WHERE MODGRPID = " + modGrpId).Rows[0][0]);

			form.IModGrpDomain.IUpdateDomain.Delete(modGrpId);
			form.Save();
			// One query returns the group's flag and its count of live article links as one
			// string; '1 0' means flagged deleted with no links left.
			Assert.Equal("1 0", DataBase.Read("SELECT MAX(M.DELFLAG) || ' ' || COUNT(A.ARTID) FROM MODGRP M LEFT JOIN ARTMODGRP A ON A.MODGRPID = M.MODGRPID AND A.DELFLAG = 0 WHERE M.MODGRPID = " + modGrpId).Rows[0][0]);
			update.IShowDomain.LoadRecordIntoDataSet(modGrpId);
			Assert.True(update.IShowDomain.Source.Delflag);
			// Restore also renames the group; read back by the new name, Delflag is cleared.
			update.IUpdateDomain.Restore(modGrpId, "dict modgrp 3");
			form.IUpdateModGrpFormDomain.Save();
			Assert.False(update.GetModGrpInfo("dict modgrp 3").Delflag);
		}

		[Fact]
		public void MoreThan500ArticlesAreWrittenAtOnceWithoutSave()
		{
			IModGrpFormDomain form = DataBase.LoggedIn().ModGrpFormDomain;
			form.IUpdateModGrpFormDomain.IModGrpDomain.IUpdateDomain.Add("dict modgrp bulk");
			form.IUpdateModGrpFormDomain.Save();
			int modGrpId = form.IUpdateModGrpFormDomain.IModGrpDomain.GetModGrpInfo("dict modgrp bulk").ModGrpId;
			int grpId = NewGrp("dict modgrp bulk grp");
			int first = NewArt(grpId, "dict modgrp bulk art");
			// generate_series(1, 500) adds the ids first + 1 to first + 500 in one statement,
			// after the article NewArt made, giving 501 consecutive ids.
			DBManager.GetInstance().ExecuteNonQuery(string.Format("INSERT INTO ART (ARTID, ARTNAME, GRPID, DELFLAG, UPDATENUM) SELECT {0} + N, 'dict modgrp bulk art', {1}, 0, 0 FROM generate_series(1, 500) N", first, grpId));
			int[] artIds = new int[501];
			for (int i = 0; i < artIds.Length; i++)
				artIds[i] = first + i;
			bool callSave;
			form.IArtModGrpDomain.IUpdateDomain.Add(modGrpId, artIds, out callSave);
			Assert.False(callSave);
			Assert.Equal(501L, DataBase.Read("SELECT COUNT(*) FROM ARTMODGRP WHERE DELFLAG = 0 AND MODGRPID = " + modGrpId).Rows[0][0]);
			// Delete of all 501 likewise writes at once: callSave is false and no live link
			// remains.
			form.IArtModGrpDomain.IUpdateDomain.Delete(modGrpId, artIds, out callSave);
			Assert.False(callSave);
			Assert.Equal(0L, DataBase.Read("SELECT COUNT(*) FROM ARTMODGRP WHERE DELFLAG = 0 AND MODGRPID = " + modGrpId).Rows[0][0]);
			DBManager.GetInstance().ExecuteNonQuery("DELETE FROM ART WHERE GRPID = " + grpId);
		}

		[Fact]
		public void LinkFormsAskTheUserRightsOnTheirOwnObjects()
		{
			DomainsManager manager = DataBase.LoggedIn();
			IUpdateSaUserProfileFormDomain profileForm = manager.UpdateSaUserProfileFormDomain;
			int profileId = profileForm.ISaUserProfile.IAdd.GetLatestPrimaryKey();
			profileForm.ISaUserProfile.IAdd.Add(profileId, "dict profile");
			List<KeyValuePair<PermissionObject, Permission>> rights = new List<KeyValuePair<PermissionObject, Permission>>();
			rights.Add(new KeyValuePair<PermissionObject, Permission>(PermissionObject.ModGrpGroup, Permission.Create));
			rights.Add(new KeyValuePair<PermissionObject, Permission>(PermissionObject.PrnGrp, Permission.Delete));
			// ModGrpGroup may only create and PrnGrp may only delete; ExtGrp gets no right.
			profileForm.ISaUserPvg.IUpdate.Update(profileId, rights);
			profileForm.Save();
			IUpdateSaUserFormDomain userForm = manager.SaUserFormDomain.IUpdateSaUserFormDomain;
			userForm.ISaUser.IAdd.Add(profileId, "dict user", "dict pass", false, false);
			userForm.Save();
			try
			{
				// Login takes only the password, so 'dict pass' picks the new user.
				Assert.True(manager.Login("dict pass"));
				Assert.True(manager.ModGrpFormDomain.IModGrpDomain.IPermissions.MayCreate);
				Assert.False(manager.ModGrpFormDomain.IModGrpDomain.IPermissions.MayDelete);
				Assert.False(manager.PrnGrpFormDomain.IPrnGrpDomain.IPermissions.MayCreate);
				Assert.True(manager.PrnGrpFormDomain.IPrnGrpDomain.IPermissions.MayDelete);
				// ExtGrp got no right, so modifying is refused there.
				Assert.False(manager.ExtGrpFormDomain.IExtGrpDomain.IPermissions.MayModify);
			}
			finally
			{
				// The administrator login is restored even when an assertion fails, because
				// DataBase.LoggedIn hands the same cached manager to every later test.
				Assert.True(manager.Login("admin"));
			}
		}
	}

	public class ExtGrpTests
	{
		/// <summary>
		/// Inserts a SAREA row directly and returns its key; other test classes reuse it.
		/// </summary>
		internal static int NewSarea(string name)
		{
			DBManager db = DBManager.GetInstance();
			int sareaId = db.GetLatestPrimatyKey("SAREA", "SAREAID");
			db.ExecuteNonQuery(string.Format("INSERT INTO SAREA (SAREAID, SAREANAME, DELFLAG, UPDATENUM) VALUES ({0}, '{1}', 0, 0)", sareaId, name));
			return sareaId;
		}

		/// <summary>
		/// Stages and saves a new group, then reads it back by name within the SAREA so the caller
		/// gets the id the save assigned; a null parentId makes a top-level group.
		/// </summary>
		static ExtGrpInfo NewExtGrp(IUpdateExtGrpFormDomain form, int sareaId, int? parentId, string name)
		{
			ExtGrpInfo info = new ExtGrpInfo();
			info.SareaId = sareaId;
			info.ParentExtGrpId = parentId;
			info.ExtGrpName = name;
			form.IExtGrpDomain.IUpdateDomain.Add(info);
			form.Save();
			return form.IExtGrpDomain.GetExtGrpInfo(name, sareaId);
		}

		[Fact]
		public void ExtGrpTreeWithArticlesIsAddedMovedDeletedAndRestored()
		{
			DomainsManager manager = DataBase.LoggedIn();
			int sareaId = NewSarea("dict extgrp sarea");
			int grpId = ModGrpTests.NewGrp("dict extgrp grp");
			int art1 = ModGrpTests.NewArt(grpId, "dict extgrp art 1");
			int art2 = ModGrpTests.NewArt(grpId, "dict extgrp art 2");
			IExtGrpFormDomain form = manager.ExtGrpFormDomain;
			IUpdateExtGrpFormDomain update = form.IUpdateExtGrpFormDomain;
			ExtGrpInfo parent = NewExtGrp(update, sareaId, null, "dict extgrp parent");
			// child hangs under parent; other is a second top-level group, used below as a
			// temporary parent.
			ExtGrpInfo child = NewExtGrp(update, sareaId, parent.ExtGrpId, "dict extgrp child");
			ExtGrpInfo other = NewExtGrp(update, sareaId, null, "dict extgrp other");
			Assert.Equal(parent.ExtGrpId, child.ParentExtGrpId);
			IExtGrpFormShowExtGrpDomain list = form.IExtGrpDomain.IShowDomain;
			list.LoadData();
			Assert.Equal(child.ExtGrpId, list.Source.Rows.Find(child.ExtGrpId)[list.ExtGrpExtGrpIdColumnName]);

			form.IGrpDomain.IShowDomain.LoadData();
			Assert.Single(form.IGrpDomain.IShowDomain.Source.Select(form.IGrpDomain.IShowDomain.GrpIdColumnName + " = " + grpId));
			IExtGrpFormShowArtDomain arts = form.IArtDomain.IShowDomain;
			arts.LoadDataAndSightData(grpId, child.ExtGrpId);
			Assert.Equal(2, arts.Source.Count);
			bool callSave;
			// art1 is first linked to parent; linking art1 and art2 to child afterwards still
			// gives child two links.
			form.IArtExtGrpDomain.IUpdateDomain.Add(parent.ExtGrpId, new int[] { art1 }, out callSave);
			form.Save();
			form.IArtExtGrpDomain.IUpdateDomain.Add(child.ExtGrpId, new int[] { art1, art2 }, out callSave);
			Assert.True(callSave);
			form.Save();
			form.IArtExtGrpDomain.IShowDomain.LoadData(child.ExtGrpId);
			Assert.Equal(2, form.IArtExtGrpDomain.IShowDomain.Source.Rows.Count);
			arts.LoadDataAndSightData(grpId, child.ExtGrpId);
			Assert.Equal(0, arts.Source.Count);
			// Clearing the sign for art2 offers it again in the loaded list; the Delete below
			// unlinks it from child only.
			arts.SetSignOfExtGrp(new int[] { art2 }, false);
			Assert.Equal(1, arts.Source.Count);
			form.IArtExtGrpDomain.IUpdateDomain.Delete(child.ExtGrpId, new int[] { art2 }, out callSave);
			form.Save();
			Assert.Equal(art1, DataBase.Read("SELECT ARTID FROM ARTEXTGRP WHERE DELFLAG = 0 AND EXTGRPID = " + child.ExtGrpId).Rows[0][0]);

			update.IExtGrpDomain.IShowDomain.LoadRecordIntoDataSet(child.ExtGrpId);
			ExtGrpInfo changed = update.IExtGrpDomain.IShowDomain.Source;
			changed.ExtGrpName = "dict extgrp child 2";
			changed.ExtGrpPicture = new byte[] { 5 };
			// Modify takes the whole edited info object, here with a new name and a one-byte
			// picture, both read back after Save.
			update.IExtGrpDomain.IUpdateDomain.Modify(changed);
			update.Save();
			Assert.Equal(new byte[] { 5 }, update.IExtGrpDomain.GetExtGrpInfo("dict extgrp child 2", sareaId).ExtGrpPicture);
			// The child is moved under other and saved, then moved back and saved; its parent ends
			// as parent again.
			form.IExtGrpDomain.IUpdateDomain.SetGroupParent(child.ExtGrpId, other.ExtGrpId);
			form.Save();
			form.IExtGrpDomain.IUpdateDomain.SetGroupParent(child.ExtGrpId, parent.ExtGrpId);
			form.Save();
			Assert.Equal(parent.ExtGrpId, update.IExtGrpDomain.GetExtGrpInfo("dict extgrp child 2", sareaId).ParentExtGrpId);

			// Deleting parent also flags child and removes the live article links of both, giving
			// '1 0' for each.
			form.IExtGrpDomain.IUpdateDomain.Delete(parent.ExtGrpId);
			form.Save();
			// Joins live ARTEXTGRP rows and formats 'DELFLAG count'; grouping by DELFLAG lets the
			// count sit beside it in one row.
			string sql = "SELECT E.DELFLAG || ' ' || COUNT(A.ARTID) FROM EXTGRP E LEFT JOIN ARTEXTGRP A ON A.EXTGRPID = E.EXTGRPID AND A.DELFLAG = 0 WHERE E.EXTGRPID = {0} GROUP BY E.DELFLAG";
			Assert.Equal("1 0", DataBase.Read(string.Format(sql, parent.ExtGrpId)).Rows[0][0]);
			Assert.Equal("1 0", DataBase.Read(string.Format(sql, child.ExtGrpId)).Rows[0][0]);
			update.IExtGrpDomain.IShowDomain.LoadRecordIntoDataSet(child.ExtGrpId);
			Assert.True(update.IExtGrpDomain.IShowDomain.Source.Delflag);
			// Restoring the child brings back both it and its parent ('0 0'), but their article
			// links stay gone.
			update.IExtGrpDomain.IUpdateDomain.Restore(update.IExtGrpDomain.IShowDomain.Source);
			update.Save();
			Assert.Equal("0 0", DataBase.Read(string.Format(sql, parent.ExtGrpId)).Rows[0][0]);
			Assert.Equal("0 0", DataBase.Read(string.Format(sql, child.ExtGrpId)).Rows[0][0]);
		}
	}

	public class PrnTests
	{
		/// <summary>
		/// Creates a printer with a fixed server name and port 9100 and returns it as read back by
		/// name after Save, so PrnId is filled.
		/// </summary>
		internal static PrnInfo NewPrn(IPrnFormDomain form, string name)
		{
			PrnInfo prn = new PrnInfo();
			prn.PrnName = name;
			prn.PrnSrvName = "dict host";
			prn.PrnSrvPort = 9100;
			form.IUpdatePrnFormDomain.IPrnDomain.IUpdateDomain.Add(prn);
			form.IUpdatePrnFormDomain.Save();
			return form.IUpdatePrnFormDomain.IPrnDomain.GetPrnInfo(name);
		}

		/// <summary>
		/// Takes the id from GetLatestPrnGrpId before Add and returns that same id instead of
		/// reading the record back.
		/// </summary>
		internal static int NewPrnGrp(IUpdatePrnGrpFormDomain form, string name)
		{
			PrnGrpInfo grp = new PrnGrpInfo();
			grp.PrnGrpId = form.IPrnGrpDomain.IUpdateDomain.GetLatestPrnGrpId();
			grp.PrnGrpName = name;
			form.IPrnGrpDomain.IUpdateDomain.Add(grp);
			form.Save();
			return grp.PrnGrpId;
		}

		[Fact]
		public void PrinterIsAddedModifiedDeletedAndRestored()
		{
			IPrnFormDomain form = DataBase.LoggedIn().PrnFormDomain;
			PrnInfo prn = NewPrn(form, "dict printer");
			Assert.Equal(9100, prn.PrnSrvPort);
			IUpdatePrnFormPrnDomain update = form.IUpdatePrnFormDomain.IPrnDomain;
			update.IShowDomain.LoadRecordIntoDataSet(prn.PrnId);
			// Source is the loaded PrnInfo; editing it and passing it to Modify changes name and
			// port in one Save.
			prn = update.IShowDomain.Source;
			prn.PrnName = "dict printer 2";
			prn.PrnSrvPort = 9101;
			update.IUpdateDomain.Modify(prn);
			form.IUpdatePrnFormDomain.Save();
			Assert.Equal(9101, DataBase.Read("SELECT PRNSRVPORT FROM PRN WHERE PRNNAME = 'dict printer 2'").Rows[0][0]);

			IPrnFormPrnDomain list = form.IPrnDomain;
			// A deleted printer shows up through LoadDeletedData and returns to LoadNotDeletedData
			// after Restore.
			list.IUpdateDomain.Delete(prn.PrnId);
			form.Save();
			list.IShowDomain.LoadDeletedData();
			Assert.NotNull(list.IShowDomain.Source.Rows.Find(prn.PrnId));
			update.IShowDomain.LoadRecordIntoDataSet(prn.PrnId);
			Assert.True(update.IShowDomain.Source.Delflag);
			update.IUpdateDomain.Restore(update.IShowDomain.Source);
			form.IUpdatePrnFormDomain.Save();
			list.IShowDomain.LoadNotDeletedData();
			Assert.Equal("dict host", list.IShowDomain.Source.Rows.Find(prn.PrnId)[list.IShowDomain.PrnServerNameColumnName]);
		}

		[Fact]
		public void PrinterGroupWithPrintersAndArticles()
		{
			DomainsManager manager = DataBase.LoggedIn();
			int sareaId = ExtGrpTests.NewSarea("dict prngrp sarea");
			int grpId = ModGrpTests.NewGrp("dict prngrp grp");
			int art1 = ModGrpTests.NewArt(grpId, "dict prngrp art 1");
			int art2 = ModGrpTests.NewArt(grpId, "dict prngrp art 2");
			int prn1 = NewPrn(manager.PrnFormDomain, "dict prngrp printer 1").PrnId;
			int prn2 = NewPrn(manager.PrnFormDomain, "dict prngrp printer 2").PrnId;
			IPrnGrpFormDomain form = manager.PrnGrpFormDomain;
			IUpdatePrnGrpFormDomain update = form.IUpdatePrnGrpFormDomain;
			update.ISareaDomain.IShowDomain.LoadNotDeletedRecords();
			Assert.Single(update.ISareaDomain.IShowDomain.Source.Select(update.ISareaDomain.IShowDomain.SareaIdColumnName + " = " + sareaId));
			update.IPrnDomain.IShowDomain.LoadNotDeletedRecords();
			Assert.Single(update.IPrnDomain.IShowDomain.Source.Select(update.IPrnDomain.IShowDomain.PrnIdColumnName + " = " + prn2));
			int prnGrpId = NewPrnGrp(update, "dict prngrp");
			update.IPrnPrnGrpDomain.IUpdateDomain.Add(prnGrpId, new int[] { prn1, prn2 });
			update.Save();
			Assert.Equal(prnGrpId, update.IPrnGrpDomain.GetPrnGrpInfo("dict prngrp").PrnGrpId);
			update.IPrnPrnGrpDomain.IShowDomain.LoadNotDeletedRecords(prnGrpId);
			Assert.Equal(2, update.IPrnPrnGrpDomain.IShowDomain.Source.Rows.Count);
			update.IPrnGrpDomain.IShowDomain.LoadRecordIntoDataSet(prnGrpId);
			PrnGrpInfo info = update.IPrnGrpDomain.IShowDomain.Source;
			info.PrnGrpName = "dict prngrp 2";
			// Renaming the group and removing prn1 are staged together and written by one Save,
			// leaving prn2 as its only live printer.
			update.IPrnGrpDomain.IUpdateDomain.Modify(info);
			update.IPrnPrnGrpDomain.IUpdateDomain.Delete(prnGrpId, new int[] { prn1 });
			update.Save();
			Assert.Equal(prn2, DataBase.Read("SELECT PRNID FROM PRNPRNGRP WHERE DELFLAG = 0 AND PRNGRPID = " + prnGrpId).Rows[0][0]);
			Assert.Equal("dict prngrp 2", DataBase.Read("SELECT PRNGRPNAME FROM PRNGRP WHERE PRNGRPID = " + prnGrpId).Rows[0][0]);

			IPrnGrpFormShowArtDomain arts = form.IArtDomain.IShowDomain;
			form.IGrpDomain.IShowDomain.LoadData();
			Assert.Single(form.IGrpDomain.IShowDomain.Source.Select(form.IGrpDomain.IShowDomain.GrpIdColumnName + " = " + grpId));
			arts.LoadDataAndSightData(grpId, prnGrpId);
			Assert.Equal(2, arts.Source.Count);
			bool callSave;
			// As with modifier groups, two articles give callSave true and the links wait for
			// form.Save.
			form.IArtPrnGrpDomain.IUpdateDomain.Add(prnGrpId, new int[] { art1, art2 }, out callSave);
			Assert.True(callSave);
			form.Save();
			form.IArtPrnGrpDomain.IShowDomain.LoadData(prnGrpId);
			Assert.Equal(2, form.IArtPrnGrpDomain.IShowDomain.Source.Rows.Count);
			arts.LoadDataAndSightData(grpId, prnGrpId);
			Assert.Equal(0, arts.Source.Count);
			arts.SetSignOfPrnGrp(new int[] { art1 }, false);
			Assert.Equal(1, arts.Source.Count);
			form.IArtPrnGrpDomain.IUpdateDomain.Delete(prnGrpId, new int[] { art1 }, out callSave);
			form.Save();
			Assert.Equal(art2, DataBase.Read("SELECT ARTID FROM ARTPRNGRP WHERE DELFLAG = 0 AND PRNGRPID = " + prnGrpId).Rows[0][0]);

			IPrnGrpFormShowPrnGrpDomain list = form.IPrnGrpDomain.IShowDomain;
			list.LoadData();
			Assert.NotNull(list.Source.Rows.Find(prnGrpId));
			// A second group takes art1 before the first is deleted; the delete must clear only
			// the first group's links and printers.
			int otherPrnGrpId = NewPrnGrp(update, "dict prngrp other");
			form.IArtPrnGrpDomain.IUpdateDomain.Add(otherPrnGrpId, new int[] { art1 }, out callSave);
			form.IPrnGrpDomain.IUpdateDomain.Delete(prnGrpId);
			form.Save();
			Assert.Equal(1L, DataBase.Read("SELECT COUNT(*) FROM ARTPRNGRP WHERE DELFLAG = 0 AND PRNGRPID = " + otherPrnGrpId).Rows[0][0]);
			// '1 0 0' means flagged deleted, with no live article links and no live printer links.
			Assert.Equal("1 0 0", DataBase.Read("SELECT G.DELFLAG || ' ' || (SELECT COUNT(*) FROM ARTPRNGRP WHERE DELFLAG = 0 AND PRNGRPID = G.PRNGRPID) || ' ' || (SELECT COUNT(*) FROM PRNPRNGRP WHERE DELFLAG = 0 AND PRNGRPID = G.PRNGRPID) FROM PRNGRP G WHERE G.PRNGRPID = " + prnGrpId).Rows[0][0]);
			update.IPrnGrpDomain.IShowDomain.LoadRecordIntoDataSet(prnGrpId);
			update.IPrnGrpDomain.IUpdateDomain.Restore(update.IPrnGrpDomain.IShowDomain.Source);
			update.Save();
			Assert.False(update.IPrnGrpDomain.GetPrnGrpInfo("dict prngrp 2").Delflag);

			// After restore prn2 is linked again; deleting the printer itself then leaves no live
			// PRNPRNGRP row naming it.
			update.IPrnPrnGrpDomain.IUpdateDomain.Add(prnGrpId, new int[] { prn2 });
			update.Save();
			manager.PrnFormDomain.IPrnDomain.IUpdateDomain.Delete(prn2);
			manager.PrnFormDomain.Save();
			Assert.Equal(0L, DataBase.Read("SELECT COUNT(*) FROM PRNPRNGRP WHERE DELFLAG = 0 AND PRNID = " + prn2).Rows[0][0]);
		}
	}

	public class PrnSchemeTests
	{
		[Fact]
		public void SchemeWithPrinterGroupsIsAddedModifiedDeletedAndRestored()
		{
			DomainsManager manager = DataBase.LoggedIn();
			int prnGrp1 = PrnTests.NewPrnGrp(manager.PrnGrpFormDomain.IUpdatePrnGrpFormDomain, "dict scheme prngrp 1");
			int prnGrp2 = PrnTests.NewPrnGrp(manager.PrnGrpFormDomain.IUpdatePrnGrpFormDomain, "dict scheme prngrp 2");
			IPrnSchemeFormDomain form = manager.PrnSchemeFormDomain;
			IUpdatePrnSchemeFormDomain update = form.IUpdatePrnSchemeFormDomain;
			IUpdatePrnSchemeFormShowPrnGrpDomain prnGrps = update.IPrnGrpDomain.IShowDomain;
			prnGrps.LoadNotDeletedRecords();
			Assert.Single(prnGrps.Source.Select(prnGrps.PrnGrpIdColumnName + " = " + prnGrp2));
			PrnSchemeInfo scheme = new PrnSchemeInfo();
			// The scheme id is taken before Add, so the group links staged next can use it in the
			// same Save.
			scheme.PrnSchemeId = update.IPrnSchemeDomain.IUpdateDomain.GetLatestPrnSchemeId();
			scheme.PrnSchemeName = "dict scheme";
			update.IPrnSchemeDomain.IUpdateDomain.Add(scheme);
			update.IPrnGrpPrnSchemeDomain.IUpdateDomain.Add(scheme.PrnSchemeId, new int[] { prnGrp1, prnGrp2 });
			update.Save();
			Assert.Equal(scheme.PrnSchemeId, update.IPrnSchemeDomain.GetPrnSchemeInfo("dict scheme").PrnSchemeId);
			update.IPrnGrpPrnSchemeDomain.IShowDomain.LoadNotDeletedRecords(scheme.PrnSchemeId);
			Assert.Equal(2, update.IPrnGrpPrnSchemeDomain.IShowDomain.Source.Rows.Count);

			update.IPrnSchemeDomain.IShowDomain.LoadRecordIntoDataSet(scheme.PrnSchemeId);
			scheme = update.IPrnSchemeDomain.IShowDomain.Source;
			scheme.PrnSchemeName = "dict scheme 2";
			update.IPrnSchemeDomain.IUpdateDomain.Modify(scheme);
			// Renaming the scheme and removing prnGrp1 are written by one Save, leaving prnGrp2
			// linked.
			update.IPrnGrpPrnSchemeDomain.IUpdateDomain.Delete(scheme.PrnSchemeId, new int[] { prnGrp1 });
			update.Save();
			Assert.Equal(prnGrp2, DataBase.Read("SELECT PRNGRPID FROM PRNGRPPRNSCHEME WHERE DELFLAG = 0 AND PRNSCHEMEID = " + scheme.PrnSchemeId).Rows[0][0]);
			IPrnSchemeFormShowPrnSchemeDomain list = form.IPrnSchemeDomain.IShowDomain;
			list.LoadNotDeletedData();
			Assert.Equal("dict scheme 2", list.Source.Rows.Find(scheme.PrnSchemeId)[list.PrnSchemeNameColumnName]);

			DBManager db = DBManager.GetInstance();
			int sareaId = ExtGrpTests.NewSarea("dict scheme sarea");
			// A SAREA, a HALL and one PLACE are pointed at the scheme with SQL so the delete can
			// be checked against them.
			int hallId = db.GetLatestPrimatyKey("HALL", "HALLID");
			db.ExecuteNonQuery(string.Format("UPDATE SAREA SET PRNSCHEMEID = {0} WHERE SAREAID = {1}", scheme.PrnSchemeId, sareaId));
			db.ExecuteNonQuery(string.Format("INSERT INTO HALL (HALLID, HALLNAME, PRNSCHEMEID, SAREAID, DELFLAG, UPDATENUM) VALUES ({0}, 'dict scheme hall', {1}, {2}, 0, 0)", hallId, scheme.PrnSchemeId, sareaId));
			db.ExecuteNonQuery(string.Format("INSERT INTO PLACE (PLACEID, HALLID, PLACENAME, PRNSCHEMEID, DELFLAG, UPDATENUM) VALUES (1, {0}, 'dict scheme place', {1}, 0, 0)", hallId, scheme.PrnSchemeId));
			// Deleting the scheme drops its live group links and leaves no SAREA, HALL or PLACE
			// row naming it, as the summed count of 0 shows.
			form.IPrnSchemeDomain.IUpdateDomain.Delete(scheme.PrnSchemeId);
			form.Save();
			Assert.Equal(0L, DataBase.Read("SELECT COUNT(*) FROM PRNGRPPRNSCHEME WHERE DELFLAG = 0 AND PRNSCHEMEID = " + scheme.PrnSchemeId).Rows[0][0]);
			Assert.Equal(0L, DataBase.Read(string.Format("SELECT (SELECT COUNT(*) FROM SAREA WHERE PRNSCHEMEID = {0}) + (SELECT COUNT(*) FROM HALL WHERE PRNSCHEMEID = {0}) + (SELECT COUNT(*) FROM PLACE WHERE PRNSCHEMEID = {0})", scheme.PrnSchemeId)).Rows[0][0]);
			list.LoadDeletedData();
			Assert.NotNull(list.Source.Rows.Find(scheme.PrnSchemeId));
			update.IPrnSchemeDomain.IShowDomain.LoadRecordIntoDataSet(scheme.PrnSchemeId);
			Assert.True(update.IPrnSchemeDomain.IShowDomain.Source.Delflag);
			// Restore brings the scheme back under its latest name, 'dict scheme 2'.
			update.IPrnSchemeDomain.IUpdateDomain.Restore(update.IPrnSchemeDomain.IShowDomain.Source);
			update.Save();
			Assert.False(update.IPrnSchemeDomain.GetPrnSchemeInfo("dict scheme 2").Delflag);
		}
	}
}
