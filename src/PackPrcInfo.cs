/*
 * Value type carrying one PackPrc record: a found flag, a pack id, three decimal prices, an
 * optional PackExtMinPrice, an optional TrfScheme id and a Delflag.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// As a struct it is copied on every assignment. default(PackPrcInfo) has RecordWasFound false,
	/// every price 0 and both nullable fields null.
	/// </summary>
	public struct PackPrcInfo
	{
		#region > Fields <

		private bool recordWasFound;
		private int packId;
		private decimal packMinPrice;
		private decimal packBonusMinPrice;
		private decimal packPrice;
		/// <summary>
		/// Nullable, unlike the other prices, so a missing value stays distinct from 0.
		/// </summary>
		private decimal? packExtMinPrice;
		/// <summary>
		/// Nullable, so a pack with no TrfScheme id stays distinct from id 0.
		/// </summary>
		private int? trfSchemeId;
		private bool delflag;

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

		public int PackId
		{
			get { return packId; }
			set { packId = value; }
		}

		public decimal PackMinPrice
		{
			get { return packMinPrice; }
			set { packMinPrice = value; }
		}

		public decimal PackBonusMinPrice
		{
			get { return packBonusMinPrice; }
			set { packBonusMinPrice = value; }
		}

		public decimal PackPrice
		{
			get { return packPrice; }
			set { packPrice = value; }
		}

		public decimal? PackExtMinPrice
		{
			get { return packExtMinPrice; }
			set { packExtMinPrice = value; }
		}

		public int? TrfSchemeId
		{
			get { return trfSchemeId; }
			set { trfSchemeId = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
