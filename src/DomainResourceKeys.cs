/*
 * Holds the keys that DomainResourceManager.GetString is given for messages of several forms:
 * string constants grouped by form in four classes, and int constants in one. The constants only
 * name values, so a value must match an entry that GetString can look up.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Keys of DomainResourceManager.GetString: Cashier group form.
	/// </summary>
	internal static class DomainResourceKeys
	{
		/// <summary>
		/// Each value is the class name and the constant name joined by a dot, e.g.
		/// DomainResourceKeys.CashierGrpDelete; renaming a constant keeps its value, while changing
		/// a value changes the key looked up. Being const, the values are copied into the code that
		/// uses them.
		/// </summary>
		public const string CashierGrpDataUpdate = "DomainResourceKeys.CashierGrpDataUpdate";
		public const string CashierGrpDelete = "DomainResourceKeys.CashierGrpDelete";
		public const string CashierGrpDirectoryLoading = "DomainResourceKeys.CashierGrpDirectoryLoading";
		public const string CashierGrpPvgDelete = "DomainResourceKeys.CashierGrpPvgDelete";
		public const string CashierGrpPvgDirectoryLoading = "DomainResourceKeys.CashierGrpPvgDirectoryLoading";
		public const string CashierGrpPvgRestore = "DomainResourceKeys.CashierGrpPvgRestore";
		public const string CashierPvgData = "DomainResourceKeys.CashierPvgData";
		public const string CashierPvgDataUpdate = "DomainResourceKeys.CashierPvgDataUpdate";
		public const string CashierPvgDirectoryLoading = "DomainResourceKeys.CashierPvgDirectoryLoading";
	}

	/// <summary>
	/// Keys of DomainResourceManager.GetString: Numbers and strings forms.
	/// </summary>
	internal static class StringResourcesKeys
	{
		/// <summary>
		/// Same pattern; the _1 ending is part of both the name and the key text.
		/// </summary>
		public const string NumbersForm_Domain_DeletedText_1 = "StringResourcesKeys.NumbersForm_Domain_DeletedText_1";
		public const string NumbersForm_Domain_DeletingText_1 = "StringResourcesKeys.NumbersForm_Domain_DeletingText_1";
		public const string NumbersForm_Domain_LoadingText_1 = "StringResourcesKeys.NumbersForm_Domain_LoadingText_1";
		public const string NumbersForm_Domain_RestoredText_1 = "StringResourcesKeys.NumbersForm_Domain_RestoredText_1";
		public const string UpdateNumbersForm_Domain_AddingText_1 = "StringResourcesKeys.UpdateNumbersForm_Domain_AddingText_1";
		public const string UpdateNumbersForm_Domain_LoadingText_1 = "StringResourcesKeys.UpdateNumbersForm_Domain_LoadingText_1";
		public const string UpdateNumbersForm_Domain_ModifyingText_1 = "StringResourcesKeys.UpdateNumbersForm_Domain_ModifyingText_1";
		public const string UpdateStringsForm_Domain_AddingText_1 = "StringResourcesKeys.UpdateStringsForm_Domain_AddingText_1";
		public const string UpdateStringsForm_Domain_LoadingText_1 = "StringResourcesKeys.UpdateStringsForm_Domain_LoadingText_1";
		public const string UpdateStringsForm_Domain_ModifyingText_1 = "StringResourcesKeys.UpdateStringsForm_Domain_ModifyingText_1";
	}

	/// <summary>
	/// Keys of DomainResourceManager.GetString: Hall forms.
	/// </summary>
	internal static class DomainResourceId
	{
		/// <summary>
		/// Same pattern, with DomainResourceId as the prefix.
		/// </summary>
		public const string AddingHallRecord = "DomainResourceId.AddingHallRecord";
		public const string ChangingDataInDataSet = "DomainResourceId.ChangingDataInDataSet";
		public const string LoadingHallData = "DomainResourceId.LoadingHallData";
		public const string LoadingHallRecord = "DomainResourceId.LoadingHallRecord";
		public const string LoadingSareaData = "DomainResourceId.LoadingSareaData";
		public const string LoadRecordIntoDataSet = "DomainResourceId.LoadRecordIntoDataSet";
		public const string ModifyingHallRecord = "DomainResourceId.ModifyingHallRecord";
		public const string RestoringHallRecord = "DomainResourceId.RestoringHallRecord";
	}

	/// <summary>
	/// Keys of DomainResourceManager.GetString: Hall and place forms.
	/// </summary>
	internal static class DomainMessageID
	{
		/// <summary>
		/// Same pattern, with DomainMessageID as the prefix.
		/// </summary>
		public const string LoadingPlacePrnSchemesFeedBack = "DomainMessageID.LoadingPlacePrnSchemesFeedBack";
		public const string LoadingPlacesFeedBack = "DomainMessageID.LoadingPlacesFeedBack";
		public const string LoadingPrnSchemesFeedBack = "DomainMessageID.LoadingPrnSchemesFeedBack";
		public const string LoadingSareasFeedBack = "DomainMessageID.LoadingSareasFeedBack";
	}

	/// <summary>
	/// Numeric ids of DomainResourceManager.GetString: property group forms.
	/// </summary>
	internal static class MessageDomainIdClass
	{
		/// <summary>
		/// Each name is an underscore plus its own value, so the id passed on is the number itself;
		/// the values come in three runs, 7050 to 7054, 7500 to 7503 and 7650 to 7652.
		/// </summary>
		public const int _7050 = 7050;
		public const int _7051 = 7051;
		public const int _7052 = 7052;
		public const int _7053 = 7053;
		public const int _7054 = 7054;
		public const int _7500 = 7500;
		public const int _7501 = 7501;
		public const int _7502 = 7502;
		public const int _7503 = 7503;
		public const int _7650 = 7650;
		public const int _7651 = 7651;
		public const int _7652 = 7652;
	}
}
