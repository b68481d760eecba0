// Stand-in for QuaneRen.MP2003.Globals.UserPermission.PermissionObject: the objects that SA user permissions are kept for.
namespace QuaneRen.MP2003.Globals.UserPermission
{
	public enum PermissionObject
	{
		SA_Nomenclature = 1,
		NOMENCLATURE_GROUP = 2,
		ModGrpGroup = 3,
		PropertyGrp = 4,
		groupProperty = 5,
		UnitObject = 6,
		TARE = 7,
		TaxGrp = 8,
		PriceLevel = 9,
		SDepartments = 10,
		Sarea = 11,
		Shop = 12,
		Hall = 13,
		CashProfile = 14,
		CashFirmForm = 15,
		Cashier = 16,
		Client = 17,
		ClntGrp = 18,
		DCard = 19,
		Discount = 20,
		DiscOffer = 21,
		PrnGrp = 22,
		PrintScheme = 23,
		MaintenanceOfPrinters = 24,
		ArtHotKeySet = 25,
		ArtHotKeysForm = 26,
		BinaryData = 27,
		StringConstant = 28,
		CheckComponent = 29,
		Activity = 30,
		History_HistoryFileKinds = 31,
		SaUserProfileObject = 32,
		SA_TOOLS = 33
	}
}
