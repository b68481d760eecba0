/*
 * Mutable class holding one Prn record: id, name, a server name and port pair, and the deleted
 * flag. Being a class, it is shared by reference, so edits through one holder show in all.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public class PrnInfo
	{
		#region > Fields <

		private int prnId;
		private string prnName;
		private string prnSrvName;
		private int prnSrvPort;
		private bool delflag;

		#endregion > Fields <

		#region > Properties <

		public int PrnId
		{
			get { return prnId; }
			set { prnId = value; }
		}

		public string PrnName
		{
			get { return prnName; }
			set { prnName = value; }
		}

		public string PrnSrvName
		{
			get { return prnSrvName; }
			set { prnSrvName = value; }
		}

		public int PrnSrvPort
		{
			get { return prnSrvPort; }
			set { prnSrvPort = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
