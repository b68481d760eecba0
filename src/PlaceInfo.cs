/*
 * Mutable holder for one place record. It carries position, size, font and view settings, an
 * optional picture, nullable color, PrnScheme and tariff values, and the deleted flag. It is a
 * class, so every holder of a reference sees the same changes, and no property checks its value.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public class PlaceInfo
	{
		#region > Fields <

		private int placeId;
		private int hallId;
		private string placeName;
		private int placeX;
		private int placeY;
		private int placeSizeX;
		private int placeSizeY;
		private int placeFontSize;
		private int placeViewType;
		/// <summary>
		/// The getter and setter pass the same array reference, so changing its bytes changes this
		/// object's picture too.
		/// </summary>
		private byte[] placePicture;
		/// <summary>
		/// Nullable ints keep a missing database value apart from zero.
		/// </summary>
		private int? placeColor;
		private int? placeFontColor;
		private int? placeFontBackColor;
		private int? prnSchemeId;
		private int? placeTariff;
		/// <summary>
		/// Mirrors the DELFLAG column as a bool rather than its 0/1 short.
		/// </summary>
		private bool delflag;

		#endregion > Fields <

		#region > Properties <

		public int PlaceId
		{
			get { return placeId; }
			set { placeId = value; }
		}

		public int HallId
		{
			get { return hallId; }
			set { hallId = value; }
		}

		public string PlaceName
		{
			get { return placeName; }
			set { placeName = value; }
		}

		public int PlaceX
		{
			get { return placeX; }
			set { placeX = value; }
		}

		public int PlaceY
		{
			get { return placeY; }
			set { placeY = value; }
		}

		public int PlaceSizeX
		{
			get { return placeSizeX; }
			set { placeSizeX = value; }
		}

		public int PlaceSizeY
		{
			get { return placeSizeY; }
			set { placeSizeY = value; }
		}

		public int PlaceFontSize
		{
			get { return placeFontSize; }
			set { placeFontSize = value; }
		}

		public int PlaceViewType
		{
			get { return placeViewType; }
			set { placeViewType = value; }
		}

		public byte[] PlacePicture
		{
			get { return placePicture; }
			set { placePicture = value; }
		}

		public int? PlaceColor
		{
			get { return placeColor; }
			set { placeColor = value; }
		}

		public int? PlaceFontColor
		{
			get { return placeFontColor; }
			set { placeFontColor = value; }
		}

		public int? PlaceFontBackColor
		{
			get { return placeFontBackColor; }
			set { placeFontBackColor = value; }
		}

		public int? PrnSchemeId
		{
			get { return prnSchemeId; }
			set { prnSchemeId = value; }
		}

		public int? PlaceTariff
		{
			get { return placeTariff; }
			set { placeTariff = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
