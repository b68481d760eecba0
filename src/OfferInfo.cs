/*
 * Mutable value record for an offer: id, name, code, optional links to a discount, bonus and sale
 * offer, auto-assign and manual flags, deletion flag and RecordWasFound. The three links are
 * nullable ints, and nothing here requires any of them to be set or limits how many are.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct OfferInfo
	{
		#region > Declares <
		private bool recordWasFound;

		private int   offerId;
		private int?  discOfferId;
		private int?  bonusOfferId;
		private int?  saleOfferId;
		private string offerName;
		private bool   offerAutoAssign;
		/// <summary>
		/// OfferAutoAssign and OfferManual are independent bools. Both may be true or both false,
		/// since no property checks one against the other.
		/// </summary>
		private bool   offerManual;
		private string offerCode;
		private bool   delflag;
		#endregion > Declares <

		#region > Properties <

		/// <summary>
		/// Был ли определен (найден) рекорд
		/// </summary>
		public bool RecordWasFound
		{
		    get { return recordWasFound; }
		    set { recordWasFound = value; }
		}

		public int OfferId
		{
		    get { return offerId; }
		    set { offerId = value; }
		}

		public int? DiscOfferId
		{
		    get { return discOfferId; }
		    set { discOfferId = value; }
		}

		public int? BonusOfferId
		{
		    get { return bonusOfferId; }
		    set { bonusOfferId = value; }
		}

		public int? SaleOfferId
		{
		    get { return saleOfferId; }
		    set { saleOfferId = value; }
		}

		public string OfferName
		{
		    get { return offerName; }
		    set { offerName = value; }
		}

		public bool OfferAutoAssign
		{
		    get { return offerAutoAssign; }
		    set { offerAutoAssign = value; }
		}

		public bool OfferManual
		{
		    get { return offerManual; }
		    set { offerManual = value; }
		}

		public string OfferCode
		{
		    get { return offerCode; }
		    set { offerCode = value; }
		}

		public bool Delflag
		{
		    get { return delflag; }
		    set { delflag = value; }
		}

		#endregion > Properties <
	}
}
