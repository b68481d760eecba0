/*
 * Mutable value record for a discount: id, name, value string, optional condition, time and date
 * strings, manual-input and deletion flags, and RecordWasFound. Each of the three optional strings
 * sits in an object field paired with an IsXNull check and a SetXNull reset, so absence is tracked
 * per field.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct DiscInfo
	{

		#region > Declares <
		private int discId;
		private string discName;
		private string discVal;
		/// <summary>
		/// These object fields hold a string or null, and the string-typed setters store the value
		/// as given.
		/// </summary>
		private object discCond;
		private object discTime;
		private object discDate;
		private bool discManualInp;
		private bool delflag;
		private bool recordWasFound;
		#endregion > Declares <

		/// <summary>
		/// this() zeroes the struct first, so only id and name get set. For example, new
		/// DiscInfo(3, "Staff") leaves DiscVal and the three optional fields null and every flag
		/// false.
		/// </summary>
		public DiscInfo(int discId, string discName) : this()
		{
			this.discId = discId;
			this.discName = discName;
		}

		#region > Properties <
		public int DiscId
		{
		  get { return discId; }
		  set { discId = value; }
		}

		public string DiscName
		{
		  get { return discName; }
		  set { discName = value; }
		}

		public string DiscVal
		{
		  get { return discVal; }
		  set { discVal = value; }
		}

		public string DiscCond
		{
		  get
		  {
		    try
		    {
		        // A null object cast to string gives null, so an unset condition reads back as
		        // null. IsDiscCondNull answers the same question directly.
		        return ((string)(this.discCond));
		    }
		
		    catch (System.NullReferenceException e)
		    {
		        throw new DirInfoException("Cannot get value because it is null.", e);
		    }
		  }
		
		  set
		  {
		    this.discCond = value;
		  }
		}

		public string DiscTime
		{
		  get
		  {
		    try
		    {
		        return ((string)(this.discTime));
		    }
		
		    catch (System.NullReferenceException e)
		    {
		        throw new DirInfoException("Cannot get value because it is null.", e);
		    }
		  }
		
		  set
		  {
		    this.discTime = value;
		  }
		}

		public string DiscDate
		{
		  get
		  {
		    try
		    {
		        return ((string)(this.discDate));
		    }
		
		    catch (System.NullReferenceException e)
		    {
		        throw new DirInfoException("Cannot get value because it is null.", e);
		    }
		  }
		
		  set
		  {
		    this.discDate = value;
		  }
		}
		
		public bool DiscManualInp
		{
		  get { return discManualInp; }
		  set { discManualInp = value; }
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

		public bool IsDiscCondNull
		{
		  get { return (this.discCond == null); }
		}
		
		public void SetDiscCondNull()
		{
		  this.discCond = null;
		}
		
		public bool IsDiscTimeNull
		{
		  get { return (this.discTime == null); }
		}
		
		public void SetDiscTimeNull()
		{
		  this.discTime = null;
		}
		
		public bool IsDiscDateNull
		{
		  get { return (this.discDate == null); }
		}
		
		public void SetDiscDateNull()
		{
		  this.discDate = null;
		}

		#endregion > Properties <

	}
}
