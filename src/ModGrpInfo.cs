/*
 * Mutable record for one ModGrp: an id, a name and a Delflag, with pass-through properties and no
 * validation.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public class ModGrpInfo
	{
		#region > Fields <

		private int modGrpId;
		private string modGrpName;
		/// <summary>
		/// False on a new instance until it is set.
		/// </summary>
		private bool delflag;

		#endregion > Fields <

		#region > Properties <

		public int ModGrpId
		{
			get { return modGrpId; }
			set { modGrpId = value; }
		}

		public string ModGrpName
		{
			get { return modGrpName; }
			set { modGrpName = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
