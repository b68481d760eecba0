/*
 * Mutable model of a loyalty club. It ties together an id, a name, a PIN flag, the
 * AccumAccountType and BonusAccountType objects, a Currency and a ClientForm.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class LoyaltyClub
	{
		#region > Fields <

		private int id;
		private string name;
		private bool askPinCode;
		/// <summary>
		/// These hold references to AccountType objects, which are null until assigned. Changing
		/// one through a club changes it for everything that holds the same object.
		/// </summary>
		private AccountType accumAccountType;
		private AccountType bonusAccountType;
		private Currency currency;
		private ClientForm clientForm;

		#endregion > Fields <

		#region > Properties <

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public bool AskPinCode
		{
			get { return askPinCode; }
			set { askPinCode = value; }
		}

		public AccountType AccumAccountType
		{
			get { return accumAccountType; }
			set { accumAccountType = value; }
		}

		public AccountType BonusAccountType
		{
			get { return bonusAccountType; }
			set { bonusAccountType = value; }
		}

		public Currency Currency
		{
			get { return currency; }
			set { currency = value; }
		}

		public ClientForm ClientForm
		{
			get { return clientForm; }
			set { clientForm = value; }
		}

		#endregion > Properties <
	}
}
