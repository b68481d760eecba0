/*
 * Pairs a ClientFormItem (Parent) with a client id and a result string.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class ClientFormItemResult
	{
		#region > Fields <

		/// <summary>
		/// Holds a reference to the item itself, not a copy, so changes to that item show through
		/// Parent.
		/// </summary>
		private ClientFormItem parent;
		private int clntId;
		private string result;

		#endregion > Fields <

		#region > Properties <

		public ClientFormItem Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		public int ClntId
		{
			get { return clntId; }
			set { clntId = value; }
		}

		public string Result
		{
			get { return result; }
			set { result = value; }
		}

		#endregion > Properties <
	}
}
