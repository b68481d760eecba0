/*
 * Mutable model of a payment scheme: an id, a name and a PaymentSchemeItemList of its items.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class PaymentScheme
	{
		#region > Fields <

		private int id;
		private string name;
		/// <summary>
		/// Null until assigned. The setter stores the caller's list itself, so later changes to
		/// that list show here.
		/// </summary>
		private PaymentSchemeItemList paymentSchemeItems;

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

		public PaymentSchemeItemList PaymentSchemeItems
		{
			get { return paymentSchemeItems; }
			set { paymentSchemeItems = value; }
		}

		#endregion > Properties <
	}
}
