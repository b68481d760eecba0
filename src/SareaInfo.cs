/*
 * Mutable class for the entity keyed by SareaId. It holds a name and address; firm, price level
 * and cashier profile ids; optional hot-key set, warehouse and print scheme ids; an optional
 * ask-PIN setting; currency; a deletion flag; and four receipt text fields. Being a class, one
 * instance is shared by every holder, so a change through any reference is seen by all.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public class SareaInfo
	{
		#region > Fields <

		private int     sareaId;
		private int?    artHotKeySetId;
		private int     prcLevelId;

		private string   sareaName;
		private string   sareaAddr;
		private int      firmId;
		private int      cashierProfileId;
		private bool     delflag;

		private int?	 warehouseId;
		private int?     prnSchemeId;
		/// <summary>
		/// Nullable like FirmInfo.AskPinCode. Null, true and false are stored as given, and nothing
		/// here falls back to the firm's setting.
		/// </summary>
		private bool?    askPinCode;

		/// <summary>
		/// Currency reference, null until set; it is not taken from FirmInfo.Currency here.
		/// </summary>
		private Objects.Currency    currency;

		//Реквизиты чека

		private string   receiptHeader;
		/// <summary>
		/// Header, footer, first header and end footer are independent strings, each null until set
		/// and none derived from another.
		/// </summary>
		private string   receiptFooter;
		private string   receiptFirstHeader;

		private string   receiptEndFooter;

		#endregion > Fields <
				
		#region > Properties <

		public int SareaId
		{
			get { return sareaId; }
			set { sareaId = value; }
		}

		public int PrcLevelId
		{
			get { return prcLevelId; }
			set { prcLevelId = value; }
		}

		public int CashierProfileId
		{
			get { return cashierProfileId; }
			set { cashierProfileId = value; }
		}

		public int? ArtHotKeySetId
		{
			get { return artHotKeySetId; }
			set { artHotKeySetId = value; }
		}

		public int FirmId
		{
			get { return firmId; }
			set { firmId = value; }
		}
	
		public string SareaName
		{
			get { return sareaName; }
			set { sareaName = value; }
		}

		public string SareaAddr
		{
			get { return sareaAddr; }
			set { sareaAddr = value; }
		}

		public int? WarehouseId
		{
			get { return warehouseId; }
			set { warehouseId = value; }
		}

		public int? PrnSchemeId
		{
			get { return prnSchemeId; }
			set { prnSchemeId = value; }
		}

		public bool? AskPinCode
		{
			get { return askPinCode; }
			set { askPinCode = value; }
		}

		public Objects.Currency Currency
		{
			get { return currency; }
			set { currency = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		public string ReceiptHeader
		{
			get { return receiptHeader; }
			set { receiptHeader = value; }
		}

		public string ReceiptFooter
		{
			get { return receiptFooter; }
			set { receiptFooter = value; }
		}

		public string ReceiptFirstHeader
		{
			get { return receiptFirstHeader; }
			set { receiptFirstHeader = value; }
		}
		public string ReceiptEndFooter
		{
			get { return receiptEndFooter; }
			set { receiptEndFooter = value; }
		}

		#endregion > Properties <
	}
}
