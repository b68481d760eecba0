/*
 * One entry of a PaymentScheme, pairing a Currency and an AccountType with an OrderKey string.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class PaymentSchemeItem
	{
		#region > Fields <

		private Currency currency;
		private AccountType accountType;
		/// <summary>
		/// A string, so if it is compared as text, "10" sorts before "9".
		/// </summary>
		private string orderKey;

		#endregion > Fields <

		#region > Properties <

		public Currency Currency
		{
			get { return currency; }
			set { currency = value; }
		}

		public AccountType AccountType
		{
			get { return accountType; }
			set { accountType = value; }
		}

		public string OrderKey
		{
			get { return orderKey; }
			set { orderKey = value; }
		}

		#endregion > Properties <
	}
}
