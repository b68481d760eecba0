/*
 * Looks up localized strings from one embedded resource set through a shared ResourceManager and
 * culture held in static fields. Until SetCultureInfo runs the culture is null, so ResourceManager
 * falls back to the current UI culture. Keys arrive as integers, strings or arbitrary objects, and
 * each is turned into a string before lookup. The string constants below hold ready-made keys for
 * the string overload.
 */
using System.Resources;
using System.Reflection;
using System.Globalization;
namespace QuaneRen.MP2003.SAManager.Domain {
	class DomainResourceManager {
		/// <summary>
		/// Shared by every overload; null until SetCultureInfo runs.
		/// </summary>
		private static CultureInfo _cultureInfo;
		private static ResourceManager _resourceManager = new ResourceManager("QuaneRen.MP2003.SAManager.Domain.Domain", Assembly.GetExecutingAssembly());
		public static void SetCultureInfo(CultureInfo cultureInfo) {
			_cultureInfo = cultureInfo;
			// Besides storing the culture, a new manager with the same base name and assembly
			// replaces the old one, so strings cached by the previous instance are not reused.
			_resourceManager = new ResourceManager("QuaneRen.MP2003.SAManager.Domain.Domain", Assembly.GetExecutingAssembly());
		}
		public static string GetString(int key) {
			// Numeric keys are matched by their decimal text, so 3000 looks up the entry named
			// "3000"; a key with no entry yields null rather than an exception.
			return _resourceManager.GetString(key.ToString(), _cultureInfo);
		}
		public static string GetString(string key) {
			return _resourceManager.GetString(key, _cultureInfo);
		}
		// instance access (ChildBaseDamain.DomainResourceManager): key is a numeric id or a string key
		public string GetString(object key) {
			// Called on an instance but still reads the static manager and culture; a null key
			// throws NullReferenceException from ToString.
			return _resourceManager.GetString(key.ToString(), _cultureInfo);
		}

		/// <summary>
		/// Each key's value is its own qualified member name, so resource entries must carry
		/// exactly that name.
		/// </summary>
		public const string serverError = "DomainResourceManager.serverError";
		public const string prnGrpFormLoadingPrnRecords = "DomainResourceManager.prnGrpFormLoadingPrnRecords";
		public const string prnGrpFormLoadingArtRecords = "DomainResourceManager.prnGrpFormLoadingArtRecords";
		public const string prnGrpFormAddArtToPrnGrpArt = "DomainResourceManager.prnGrpFormAddArtToPrnGrpArt";
		public const string prnGrpFormAddNewPrnGrp = "DomainResourceManager.prnGrpFormAddNewPrnGrp";
		public const string prnGrpFormModifyExistPrnGrp = "DomainResourceManager.prnGrpFormModifyExistPrnGrp";
		public const string prnGrpFormRestoreExistPrnGrp = "DomainResourceManager.prnGrpFormRestoreExistPrnGrp";
		public const string prnGrpFormLoadingPrnGrpRecord = "DomainResourceManager.prnGrpFormLoadingPrnGrpRecord";
		public const string prnGrpFormAddPrnToPrnGrp = "DomainResourceManager.prnGrpFormAddPrnToPrnGrp";
		public const string prnGrpFormDeletePrnFromPrnGrp = "DomainResourceManager.prnGrpFormDeletePrnFromPrnGrp";
		public const string prnGrpFormLoadingPrnPrnGrpRecords = "DomainResourceManager.prnGrpFormLoadingPrnPrnGrpRecords";
		public const string prnGrpFormLoadingSareaRecords = "DomainResourceManager.prnGrpFormLoadingSareaRecords";

		/// <summary>
		/// Keys here carry the extra ".Sloggan." segment in their names.
		/// </summary>
		public static class Sloggan {
			public const string LoadingData_SLOGGAN = "DomainResourceManager.Sloggan.LoadingData_SLOGGAN";
			public const string RetrievingInformationFromDatabaseTable_SLOGGAN = "DomainResourceManager.Sloggan.RetrievingInformationFromDatabaseTable_SLOGGAN";
			public const string DeletingRecord_SLOGGAN = "DomainResourceManager.Sloggan.DeletingRecord_SLOGGAN";
			public const string RestoringRecord_SLOGGAN = "DomainResourceManager.Sloggan.RestoringRecord_SLOGGAN";
			public const string MissedImportClientAssemblyPath_SLOGGAN = "DomainResourceManager.Sloggan.MissedImportClientAssemblyPath_SLOGGAN";
			public const string MissedImportClientImplPath_SLOGGAN = "DomainResourceManager.Sloggan.MissedImportClientImplPath_SLOGGAN";
			public const string CannotCreateInstanceOfImportAssembly_SLOGGAN = "DomainResourceManager.Sloggan.CannotCreateInstanceOfImportAssembly_SLOGGAN";
		}
	}
}
