/*
 * Mutable record for one ExtGrp entry: its id, the Sarea id it belongs to, an optional parent
 * ExtGrp id, a name, picture bytes and a Delflag. Every property reads and writes its field
 * directly, with no checks.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public class ExtGrpInfo
	{
		#region > Fields <

		private int extGrpId;
		private int sareaId;
		/// <summary>
		/// Nullable, so a group with no parent id stays distinct from one whose parent id is 0.
		/// </summary>
		private int? parentExtGrpId;
		private string extGrpName;
		/// <summary>
		/// The array is kept and returned as the same reference, so a caller changing its bytes
		/// changes this object too.
		/// </summary>
		private byte[] extGrpPicture;
		private bool delflag;

		#endregion > Fields <

		#region > Properties <

		public int ExtGrpId
		{
			get { return extGrpId; }
			set { extGrpId = value; }
		}

		public int SareaId
		{
			get { return sareaId; }
			set { sareaId = value; }
		}

		public int? ParentExtGrpId
		{
			get { return parentExtGrpId; }
			set { parentExtGrpId = value; }
		}

		public string ExtGrpName
		{
			get { return extGrpName; }
			set { extGrpName = value; }
		}

		public byte[] ExtGrpPicture
		{
			get { return extGrpPicture; }
			set { extGrpPicture = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
