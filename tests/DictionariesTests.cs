using System;
using System.Data;
using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	public class ValueDictionariesTests
	{
		[Fact]
		public void StringIsAddedModifiedDeletedAndRestored()
		{
			IStringsFormDomain form = DataBase.LoggedIn().StringsFormDomain;
			IUpdateStringsFormStringsDomain update = form.IUpdateStringsFormDomain.IStringsDomain;
			update.IAddDomain.Add("dict string", "dict value");
			form.IUpdateStringsFormDomain.Save();
			StringsInfo info = update.GetStringsInfoByStringName("dict string");
			Assert.True(info.RecordWasFound);
			Assert.Equal("dict value", info.StringValue);

			update.IShowDomain.LoadRecordIntoDataSet(info.StringId);
			Assert.Equal("dict value", update.IShowDomain.Source.StringValue);
			update.IModifyDomain.Modify(info.StringId, "dict string 2", "dict value 2");
			form.IUpdateStringsFormDomain.Save();
			Assert.Equal("dict value 2", DataBase.Read("SELECT STRINGVALUE FROM STRINGS WHERE STRINGNAME = 'dict string 2'").Rows[0][0]);

			IStringsFormStringsDomain list = form.IStringsDomain;
			Assert.Equal(1, list.GetQuantityStringsRecords(false, "dict string 2"));
			list.IDeleteDomain.Delete(info.StringId);
			form.Save();
			Assert.Equal(1, list.GetQuantityStringsRecords(true, "dict string 2"));
			list.IShowDomain.LoadData(1000, true, "dict string");
			Assert.NotNull(list.IShowDomain.Source.Rows.Find(info.StringId));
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
			update.IAddDomain.Add("dict binary", new byte[] { 1, 2, 3 });
			form.IUpdateBinaryDataFormDomain.Save();
			BinaryDataInfo info = update.GetBinaryDataInfoByBinaryDataName("dict binary");
			Assert.True(info.RecordWasFound);
			Assert.Equal(new byte[] { 1, 2, 3 }, info.BinaryDataValue);

			update.IShowDomain.LoadRecordIntoDataSet(info.BinaryDataId);
			Assert.Equal(new byte[] { 1, 2, 3 }, update.IShowDomain.Source.BinaryDataValue);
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
			Assert.Equal("dict binary 2", list.IShowDomain.Source.Rows.Find(info.BinaryDataId)[list.IShowDomain.BinaryDataNameColumnName]);
		}
	}

	public class PropertyGrpTests
	{
		[Fact]
		public void GroupWithStringNumberAndBinaryPropertiesIsAddedModifiedDeletedAndRestored()
		{
			DomainsManager manager = DataBase.LoggedIn();
			manager.StringsFormDomain.IUpdateStringsFormDomain.IStringsDomain.IAddDomain.Add("dict prop string", "s");
			manager.StringsFormDomain.IUpdateStringsFormDomain.Save();
			manager.NumbersFormDomain.IUpdateNumbersFormDomain.INumbersDomain.IAddDomain.Add("dict prop number", 3m);
			manager.NumbersFormDomain.IUpdateNumbersFormDomain.Save();
			manager.BinaryDataFormDomain.IUpdateBinaryDataFormDomain.IBinaryDataDomain.IAddDomain.Add("dict prop binary", new byte[] { 9 });
			manager.BinaryDataFormDomain.IUpdateBinaryDataFormDomain.Save();

			IUpdatePropertyGrpFormDomain form = manager.PropertyGrpFormDomain.IUpdatePropertyGrpFormDomain;
			IChooseStringFormShowStringsDomain strings = form.IChooseStringFormDomain.IStringsDomain.IShowDomain;
			strings.LoadData(1000, false, "dict prop");
			int stringId = (int)strings.Source.Rows[0][strings.StringIdColumnName];
			IChooseNumberFormShowNumbersDomain numbers = form.IChooseNumberFormDomain.INumbersDomain.IShowDomain;
			numbers.LoadData(1000, false, "dict prop");
			int numberId = (int)numbers.Source.Rows[0][numbers.NumberIdColumnName];
			IChooseBinaryDataFormShowBinaryDataDomain binaries = form.IChooseBinaryDataFormDomain.IBinaryDataDomain.IShowDomain;
			binaries.LoadData(1000, false, "dict prop");
			int binaryId = (int)binaries.Source.Rows[0][binaries.BinaryDataIdColumnName];
			Assert.Equal(1, form.IChooseBinaryDataFormDomain.IBinaryDataDomain.GetQuantityOfBinaryDataRecords(false, "dict prop"));

			int grpId = form.IPropertyGrpDomain.IAddDomain.GetLatestPropertyGrpId();
			form.IPropertyGrpDomain.IAddDomain.Add(grpId, "dict property grp");
			form.IStrPropertyDomain.IAddDomain.Add(grpId, 1, stringId);
			form.INumPropertyDomain.IAddDomain.Add(grpId, 2, numberId);
			form.IBinPropertyDomain.IAddDomain.Add(grpId, 3, binaryId);
			form.Save();
			Assert.Equal(grpId, form.IPropertyGrpDomain.GetPropertyGrpInfoByPropertyGrpName("dict property grp").PropertyGrpId);
			Assert.Equal(1, manager.StringsFormDomain.IStringsDomain.GetQuantityNotDeletedStrPropertyRecords(stringId));
			Assert.Equal(1, manager.NumbersFormDomain.INumbersDomain.GetQuantityNotDeletedNumPropertyRecords(numberId));
			Assert.Equal(1, manager.BinaryDataFormDomain.IBinaryDataDomain.GetQuantityNotDeletedBinPropertyRecords(binaryId));

			form.IPropertyGrpDomain.IShowDomain.LoadRecordIntoDataSet(grpId);
			form.IStrPropertyDomain.IShowDomain.LoadRecordsIntoDataSet(grpId);
			form.INumPropertyDomain.IShowDomain.LoadRecordsIntoDataSet(grpId);
			form.IBinPropertyDomain.IShowDomain.LoadRecordsIntoDataSet(grpId);
			Assert.Equal(stringId, form.IStrPropertyDomain.IShowDomain.Source.Rows[0][form.IStrPropertyDomain.IShowDomain.StringIdColumnName]);
			Assert.Equal(numberId, form.INumPropertyDomain.IShowDomain.Source.Rows[0][form.INumPropertyDomain.IShowDomain.NumberIdColumnName]);
			Assert.Equal(binaryId, form.IBinPropertyDomain.IShowDomain.Source.Rows[0][form.IBinPropertyDomain.IShowDomain.BinaryDataIdColumnName]);
			Assert.Equal("dict prop number", form.INumPropertyDomain.GetNumberInfo(numberId).NumberName);
			form.IPropertyGrpDomain.IModifyDomain.Modify(grpId, "dict property grp 2");
			form.IStrPropertyDomain.IModifyDomain.Modify(grpId, 1, stringId, false);
			form.INumPropertyDomain.IModifyDomain.Modify(grpId, 2, numberId, false);
			form.IBinPropertyDomain.IModifyDomain.Modify(grpId, 3, binaryId, false);
			form.Save();
			Assert.Equal("dict property grp 2", DataBase.Read("SELECT PROPERTYGRPNAME FROM PROPERTYGRP WHERE PROPERTYGRPID = " + grpId).Rows[0][0]);
			Assert.Equal(0, manager.StringsFormDomain.IStringsDomain.GetQuantityNotDeletedStrPropertyRecords(stringId));
			Assert.Equal(0, manager.NumbersFormDomain.INumbersDomain.GetQuantityNotDeletedNumPropertyRecords(numberId));
			Assert.Equal(0, manager.BinaryDataFormDomain.IBinaryDataDomain.GetQuantityNotDeletedBinPropertyRecords(binaryId));

			IPropertyGrpFormPropertyGrpDomain list = manager.PropertyGrpFormDomain.IPropertyGrpDomain;
			Assert.Equal(1, list.GetQuantityOfPropertyGrpRecords(false, "dict property grp 2"));
			list.IDeleteDomain.Delete(grpId);
			manager.PropertyGrpFormDomain.Save();
			list.IShowDomain.LoadData(1000, true, "dict property");
			Assert.NotNull(list.IShowDomain.Source.Rows.Find(grpId));
			form.IPropertyGrpDomain.IShowDomain.LoadRecordIntoDataSet(grpId);
			Assert.True(form.IPropertyGrpDomain.IShowDomain.Source.Delflag);
			form.IPropertyGrpDomain.IRestoreDomain.Restore(grpId, "dict property grp 3");
			form.Save();
			list.IShowDomain.LoadData(1000, false, "dict property");
			Assert.Equal("dict property grp 3", list.IShowDomain.Source.Rows.Find(grpId)[list.IShowDomain.PropertyGrpNameColumnName]);
		}
	}

	public class ModGrpTests
	{
		internal static int NewGrp(string name)
		{
			DBManager db = DBManager.GetInstance();
			int grpId = db.GetLatestPrimatyKey("GRP", "GRPID");
			db.ExecuteNonQuery(string.Format("INSERT INTO GRP (GRPID, GRPNAME, DELFLAG, UPDATENUM) VALUES ({0}, '{1}', 0, 0)", grpId, name));
			return grpId;
		}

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
			update.IUpdateDomain.Add("dict modgrp");
			form.IUpdateModGrpFormDomain.Save();
			int modGrpId = update.GetModGrpInfo("dict modgrp").ModGrpId;
			IModGrpFormShowModGrpDomain list = form.IModGrpDomain.IShowDomain;
			list.LoadData();
			Assert.NotNull(list.Source.Rows.Find(modGrpId));
			form.IGrpDomain.IShowDomain.LoadData();
			Assert.Single(form.IGrpDomain.IShowDomain.Source.Select(form.IGrpDomain.IShowDomain.GrpIdColumnName + " = " + grpId));

			IModGrpFormShowArtDomain arts = form.IArtDomain.IShowDomain;
			arts.LoadDataAndSightDataFromModGrp(grpId, modGrpId);
			Assert.Equal(2, arts.Source.Count);
			bool callSave;
			form.IArtModGrpDomain.IUpdateDomain.Add(modGrpId, new int[] { art1, art2 }, out callSave);
			Assert.True(callSave);
			form.Save();
			Assert.Equal(2L, DataBase.Read("SELECT COUNT(*) FROM ARTMODGRP WHERE DELFLAG = 0 AND MODGRPID = " + modGrpId).Rows[0][0]);
			form.IArtModGrpDomain.IShowDomain.LoadData(modGrpId);
			Assert.Equal(2, form.IArtModGrpDomain.IShowDomain.Source.Rows.Count);
			arts.LoadDataAndSightDataFromModGrp(grpId, modGrpId);
			Assert.Equal(0, arts.Source.Count);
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
			Assert.Equal("1 0", DataBase.Read("SELECT MAX(M.DELFLAG) || ' ' || COUNT(A.ARTID) FROM MODGRP M LEFT JOIN ARTMODGRP A ON A.MODGRPID = M.MODGRPID AND A.DELFLAG = 0 WHERE M.MODGRPID = " + modGrpId).Rows[0][0]);
			update.IShowDomain.LoadRecordIntoDataSet(modGrpId);
			Assert.True(update.IShowDomain.Source.Delflag);
			update.IUpdateDomain.Restore(modGrpId, "dict modgrp 3");
			form.IUpdateModGrpFormDomain.Save();
			Assert.False(update.GetModGrpInfo("dict modgrp 3").Delflag);
		}
	}
}
