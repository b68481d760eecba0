/*
 * Mutable class holding one PrnGrp record: its id, its name and whether it is marked deleted.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public class PrnGrpInfo
	{
		#region > Fields <

		private int prnGrpId;
		private string prnGrpName;
		private bool delflag;

		#endregion > Fields <

		#region > Properties <

		public int PrnGrpId
		{
			get { return prnGrpId; }
			set { prnGrpId = value; }
		}

		public string PrnGrpName
		{
			get { return prnGrpName; }
			set { prnGrpName = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
