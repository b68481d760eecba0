/*
 * Mutable record of a company: its id and group id, full and short names, certificate, registry
 * and tax numbers, mail and juridical addresses, phones, an optional purchase price level and a
 * VAT flag. Every property is a plain pass-through with no validation or formatting.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class Company
	{
		#region > Fields <

		private int id;
		/// <summary>
		/// A plain int, not nullable, so every company carries a group id, which is 0 until set.
		/// </summary>
		private int companyGrpId;
		private string name;
		private string shortName;
		private string certificateNumber;
		private string mailAddress;
		private string juridicalAddress;
		/// <summary>
		/// A single string, so several phone numbers must share it in whatever format the caller
		/// uses.
		/// </summary>
		private string phones;
		private string registryNumber;
		private string taxIdentNumber;
		/// <summary>
		/// Nullable, so an unset purchase price level stays distinct from level 0.
		/// </summary>
		private int? purchasePriceLevel;
		private bool payVat;

		#endregion > Fields <

		#region > Properties <

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public int CompanyGrpId
		{
			get { return companyGrpId; }
			set { companyGrpId = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string ShortName
		{
			get { return shortName; }
			set { shortName = value; }
		}

		public string CertificateNumber
		{
			get { return certificateNumber; }
			set { certificateNumber = value; }
		}

		public string MailAddress
		{
			get { return mailAddress; }
			set { mailAddress = value; }
		}

		public string JuridicalAddress
		{
			get { return juridicalAddress; }
			set { juridicalAddress = value; }
		}

		public string Phones
		{
			get { return phones; }
			set { phones = value; }
		}

		public string RegistryNumber
		{
			get { return registryNumber; }
			set { registryNumber = value; }
		}

		public string TaxIdentNumber
		{
			get { return taxIdentNumber; }
			set { taxIdentNumber = value; }
		}

		public int? PurchasePriceLevel
		{
			get { return purchasePriceLevel; }
			set { purchasePriceLevel = value; }
		}

		public bool PayVat
		{
			get { return payVat; }
			set { payVat = value; }
		}

		#endregion > Properties <
	}
}
