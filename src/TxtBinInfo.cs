/*
 * Mutable class for one TxtBin record: id, a TxtBinCls number, text, a key string and the deleted
 * flag. No checks are made, so any value, including null strings, is stored and returned as given.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public class TxtBinInfo
	{
		#region > Fields <

		private int txtBinId;
		private int txtBinCls;
		private string txtBinText;
		private string txtBinKey;
		private bool delflag;

		#endregion > Fields <

		#region > Properties <

		public int TxtBinId
		{
			get { return txtBinId; }
			set { txtBinId = value; }
		}

		public int TxtBinCls
		{
			get { return txtBinCls; }
			set { txtBinCls = value; }
		}

		public string TxtBinText
		{
			get { return txtBinText; }
			set { txtBinText = value; }
		}

		public string TxtBinKey
		{
			get { return txtBinKey; }
			set { txtBinKey = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
