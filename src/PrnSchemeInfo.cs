/*
 * Mutable class holding one PrnScheme record: its id, its name and whether it is marked deleted,
 * all freely settable.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public class PrnSchemeInfo
	{
		#region > Fields <

		private int prnSchemeId;
		private string prnSchemeName;
		private bool delflag;

		#endregion > Fields <

		#region > Properties <

		public int PrnSchemeId
		{
			get { return prnSchemeId; }
			set { prnSchemeId = value; }
		}

		public string PrnSchemeName
		{
			get { return prnSchemeName; }
			set { prnSchemeName = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
