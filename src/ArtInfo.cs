/*
 * Mutable value record for an article: id, group id, tax group id, optional offer and
 * modifier-group ids, full and short names, numeric code and deletion flag. The offer and modifier
 * group are nullable ints, so their absence is null rather than a sentinel number.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct ArtInfo
	{
		#region > Declares <

		private bool recordWasFound;

		private int   artId;
		private int   grpId;
		private int?  offerId;
		private int   taxGrpId;
		private int?  modGrpId;

		private string artName;
		private string artSName;
		private int artCode;

		private bool delflag;

		#endregion > Declares <

		/// <summary>
		/// Chaining to this() zeroes every field first, so fields not passed here start as 0, false
		/// or null. For example, new ArtInfo(5, 1001, "Tea") has GrpId 0, OfferId null and
		/// RecordWasFound false.
		/// </summary>
		public ArtInfo(int artId, int artCode, string artName) : this()
		{
			this.artId = artId;
			this.artCode = artCode;
			this.artName = artName;
		}
	
		#region > Properties <

		/// <summary>
		/// Был ли определен (найден) рекорд
		/// </summary>
		public bool RecordWasFound
		{
			get { return recordWasFound; }
			set { recordWasFound = value; }
		}

		public int ArtId
		{
			get { return artId; }
			set { artId = value; }
		}

		public int GrpId
		{
			get { return grpId; }
			set { grpId = value; }
		}

		public int? OfferId
		{
			get { return offerId; }
			set { offerId = value; }
		}

		public int TaxGrpId
		{
			get { return taxGrpId; }
			set { taxGrpId = value; }
		}

		public string ArtName
		{
			get { return artName; }
			set { artName = value; }
		}

		public int? ModGrpId
		{
			get { return modGrpId; }
			set { modGrpId = value; }
		}

		public string ArtSName
		{
			get { return artSName; }
			set { artSName = value; }
		}

		public int ArtCode
		{
			get { return artCode; }
			set { artCode = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
