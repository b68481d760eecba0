/*
 * Mutable model of a client form: an id, a name, an order number, a flag for Sarea use, an
 * optional active date range, its items and its Sareas. ClientFormGate builds one through Mapper
 * from a single CLNTFORM row.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class ClientForm
	{
		#region > Fields <

		private int id;
		private string name;
		private int orderNum;
		private bool useSarea;
		/// <summary>
		/// Both bounds are nullable, so either may be unset. Nothing here checks that ActiveFrom
		/// comes before ActiveTo.
		/// </summary>
		private DateTime? activeFrom;
		private DateTime? activeTo;
		/// <summary>
		/// Both lists start null, so callers must assign them before adding entries.
		/// </summary>
		private List<ClientFormItem> clientFormItems;
		private List<SareaInformation> sareas;

		#endregion > Fields <

		#region > Properties <

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public int OrderNum
		{
			get { return orderNum; }
			set { orderNum = value; }
		}

		public bool UseSarea
		{
			get { return useSarea; }
			set { useSarea = value; }
		}

		public DateTime? ActiveFrom
		{
			get { return activeFrom; }
			set { activeFrom = value; }
		}

		public DateTime? ActiveTo
		{
			get { return activeTo; }
			set { activeTo = value; }
		}

		public List<ClientFormItem> ClientFormItems
		{
			get { return clientFormItems; }
			set { clientFormItems = value; }
		}

		public List<SareaInformation> Sareas
		{
			get { return sareas; }
			set { sareas = value; }
		}

		#endregion > Properties <
	}
}
