/*
 * Settings for one DayOfWeek: a decimal Price and a list of TarifTime entries.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class TarifDay
	{
		#region > Fields <

		private DayOfWeek dayOfWeek;
		private decimal price;
		/// <summary>
		/// Null until assigned. Nothing here checks that the times are ordered or that they do not
		/// overlap.
		/// </summary>
		private List<TarifTime> tarifTimes;

		#endregion > Fields <

		#region > Properties <

		public DayOfWeek DayOfWeek
		{
			get { return dayOfWeek; }
			set { dayOfWeek = value; }
		}

		public decimal Price
		{
			get { return price; }
			set { price = value; }
		}

		public List<TarifTime> TarifTimes
		{
			get { return tarifTimes; }
			set { tarifTimes = value; }
		}

		#endregion > Properties <
	}
}
