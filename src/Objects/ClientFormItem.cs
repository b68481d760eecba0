/*
 * Mutable model of one entry of a ClientForm: an id, the item text, an OrderNum and an IsRequired
 * flag.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class ClientFormItem
	{
		#region > Fields <

		private int id;
		private string item;
		/// <summary>
		/// OrderNum is only stored; nothing here sorts by it.
		/// </summary>
		private int orderNum;
		private bool isRequired;

		#endregion > Fields <

		#region > Properties <

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public string Item
		{
			get { return item; }
			set { item = value; }
		}

		public int OrderNum
		{
			get { return orderNum; }
			set { orderNum = value; }
		}

		public bool IsRequired
		{
			get { return isRequired; }
			set { isRequired = value; }
		}

		#endregion > Properties <
	}
}
