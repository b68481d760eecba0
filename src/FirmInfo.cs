/*
 * Mutable value record for a firm. It holds id, name, address, document prefix, tax, registry and
 * certificate numbers, phones, mail address, an optional ask-PIN setting, deletion flag and
 * RecordWasFound. It also holds references to a Currency, a LoyaltyClub and a list of Warehouse
 * objects. Because it is a struct holding references, copying it copies the list reference, not
 * the list.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct FirmInfo 
	{
		#region > Fields <
		private bool recordWasFound;
		private string firmName;
		private string firmAddress;
		private string docPrefix;
		private int firmId;
		private bool delflag;

		private string taxIdentNum; 
		private string registryNum; 
		private string phones; 
		private string mailAddr; 
		private string certificateNum;
		/// <summary>
		/// Nullable, so null is distinct from false; the struct stores null, true or false as given
		/// and resolves null to neither.
		/// </summary>
		private bool?         askPinCode;

		private Objects.Currency currency;
		private Objects.LoyaltyClub loyaltyClub;
		/// <summary>
		/// Null on a default instance. The property hands back this same list, so adding through
		/// Warehouses changes the list that every copy of the struct sees.
		/// </summary>
		private System.Collections.Generic.List<Objects.Warehouse> warehouses;

		#endregion > Fields <
		#region > Properties <

		/// <summary>
		/// Был ли определен (найден) рекорд
		/// </summary>
		public bool RecordWasFound
		{
			get { return recordWasFound; }
			set { recordWasFound = value; }
		}

		public int FirmId
		{
			get { return firmId; }
			set { firmId = value; }
		}

		public string FirmName
		{
			get { return firmName; }
			set { firmName = value; }
		}

		public string FirmAddress
		{
			get { return firmAddress; }
			set { firmAddress = value; }
		}

		public string DocPrefix
		{
			get { return  docPrefix; }
			set { docPrefix = value; }
		}

		public string TaxIdentNum 
		{
			get { return taxIdentNum; }
			set { taxIdentNum = value; }
		}

		public string RegistryNum 
		{
			get { return registryNum; }
			set { registryNum = value; }
		}

		public string Phones 
		{
			get { return phones; }
			set { phones = value; }
		}

		public string MailAddr 
		{
			get { return mailAddr; }
			set { mailAddr = value; }
		}

		public string CertificateNum
		{
			get { return certificateNum; }
			set { certificateNum = value; }
		}

		public                  bool?      AskPinCode
		{
			get { return askPinCode; }
			set { askPinCode = value; }
		}

		public Objects.Currency                                     Currency
		{
			get { return currency; }
			set { currency = value; }
		}

		public Objects.LoyaltyClub                                  LoyaltyClub
		{
			get { return loyaltyClub; }
			set { loyaltyClub = value; }
		}

		public System.Collections.Generic.List<Objects.Warehouse>   Warehouses
		{
			get { return warehouses; }
			set { warehouses = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
