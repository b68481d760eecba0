/*
 * Mutable record for one hall: its id, Sarea id and name, a full and a mini picture as byte
 * arrays, an optional sort key, a fast key string, an optional PrnScheme id and a Delflag.
 * Properties pass values straight to their fields with no checks.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public class HallInfo
	{
		#region > Fields <

		private int hallId;
		private int sareaId;
		private string hallName;
		/// <summary>
		/// Both picture arrays are stored by reference, so changes to a caller's array show up
		/// here.
		/// </summary>
		private byte[] hallPicture;
		private byte[] hallMiniPicture;
		/// <summary>
		/// Nullable, so an unset sort key stays distinct from a sort key of 0.
		/// </summary>
		private int? hallSortKey;
		private string hallFastKey;
		/// <summary>
		/// Nullable: null means no PrnScheme id is set, rather than id 0.
		/// </summary>
		private int? prnSchemeId;
		private bool delflag;

		#endregion > Fields <

		#region > Properties <

		public int HallId
		{
			get { return hallId; }
			set { hallId = value; }
		}

		public int SareaId
		{
			get { return sareaId; }
			set { sareaId = value; }
		}

		public string HallName
		{
			get { return hallName; }
			set { hallName = value; }
		}

		public byte[] HallPicture
		{
			get { return hallPicture; }
			set { hallPicture = value; }
		}

		public byte[] HallMiniPicture
		{
			get { return hallMiniPicture; }
			set { hallMiniPicture = value; }
		}

		public int? HallSortKey
		{
			get { return hallSortKey; }
			set { hallSortKey = value; }
		}

		public string HallFastKey
		{
			get { return hallFastKey; }
			set { hallFastKey = value; }
		}

		public int? PrnSchemeId
		{
			get { return prnSchemeId; }
			set { prnSchemeId = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
