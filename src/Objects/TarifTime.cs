/*
 * One timed entry of a TarifDay: an id, a name, a begin and an end DateTime, and a decimal price.
 */
using System;

namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class TarifTime
	{
		#region > Fields <

		private int id;
		private string name;
		/// <summary>
		/// Full DateTime values are stored. Nothing here checks that BeginTime is before EndTime or
		/// strips the date part.
		/// </summary>
		private DateTime beginTime;
		private DateTime endTime;
		private decimal price;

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

		public DateTime BeginTime
		{
			get { return beginTime; }
			set { beginTime = value; }
		}

		public DateTime EndTime
		{
			get { return endTime; }
			set { endTime = value; }
		}

		public decimal Price
		{
			get { return price; }
			set { price = value; }
		}

		#endregion > Properties <
	}
}
