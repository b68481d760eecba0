/*
 * Mutable value record for a discount offer, laid out like DiscInfo: id, name, value, optional
 * condition, time and date, manual-input and deletion flags, and RecordWasFound. It has no
 * constructor, so instances start from the default with id 0 and every reference field null.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct DiscOfferInfo
	{
		#region > Declares <
		private int discOfferId;
		private string discOfferName;
		private string discOfferVal;
		/// <summary>
		/// Condition, time and date are kept as object so each can be null on its own;
		/// SetDiscOfferCondNull and its siblings clear them.
		/// </summary>
		private object discOfferCond;
		private object discOfferTime;
		private object discOfferDate;
		private bool discOfferManualInp;
		private bool delflag;
		private bool recordWasFound;
		#endregion > Declares <

		#region > Properties <
		public int DiscOfferId
		{
		    get { return discOfferId; }
		    set { discOfferId = value; }
		}

		public string DiscOfferName
		{
		    get { return discOfferName; }
		    set { discOfferName = value; }
		}

		public string DiscOfferVal
		{
		    get { return discOfferVal; }
		    set { discOfferVal = value; }
		}

		public string DiscOfferCond
		{
		    get
		    {
		        try
		        {
		            // A null stored object casts to a null string, so the getter returns null for
		            // an unset condition.
		            return ((string)(this.discOfferCond));
		        }
		
		        catch (System.NullReferenceException e)
		        {
		            throw new DirInfoException("Cannot get value because it is null.", e);
		        }
		    }
		
		    set
		    {
		        this.discOfferCond = value;
		    }
		}

		public string DiscOfferTime
		{
		    get
		    {
		        try
		        {
		            return ((string)(this.discOfferTime));
		        }
		
		        catch (System.NullReferenceException e)
		        {
		            throw new DirInfoException("Cannot get value because it is null.", e);
		        }
		    }
		
		    set
		    {
		        this.discOfferTime = value;
		    }
		}

		public string DiscOfferDate
		{
		    get
		    {
		        try
		        {
		            return ((string)(this.discOfferDate));
		        }
		
		        catch (System.NullReferenceException e)
		        {
		            throw new DirInfoException("Cannot get value because it is null.", e);
		        }
		    }
		
		    set
		    {
		        this.discOfferDate = value;
		    }
		}

		public bool DiscOfferManualInp
		{
		    get { return discOfferManualInp; }
		    set { discOfferManualInp = value; }
		}

		public bool Delflag
		{
		    get { return delflag; }
		    set { delflag = value; }
		}

		/// <summary>
		/// Был ли определен (найден) рекорд
		/// </summary>
		public bool RecordWasFound
		{
		    get { return recordWasFound; }
		    set { recordWasFound = value; }
		}

		/// <summary>
		/// Reads the field directly rather than going through the string getter.
		/// </summary>
		public bool IsDiscOfferCondNull
		{
		    get { return (this.discOfferCond == null); }
		}

		/// <summary>
		/// Clears the field on this instance only; called on a copy of the struct, it clears just
		/// the copy.
		/// </summary>
		public void SetDiscOfferCondNull()
		{
		    this.discOfferCond = null;
		}
		
		public bool IsDiscOfferTimeNull
		{
		    get { return (this.discOfferTime == null); }
		}
		
		public void SetDiscOfferTimeNull()
		{
		    this.discOfferTime = null;
		}
		
		public bool IsDiscOfferDateNull
		{
		    get { return (this.discOfferDate == null); }
		}
		
		public void SetDiscOfferDateNull()
		{
		    this.discOfferDate = null;
		}

		#endregion > Properties <
	}
}
