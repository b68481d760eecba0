/*
 * Mutable model of a TarifScheme: an id, a name, an int Period and a list of TarifDay entries.
 */
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class TarifScheme
	{
		#region > Fields <

		private int id;
		private string name;
		/// <summary>
		/// Stored as a bare int with no range check.
		/// </summary>
		private int period;
		/// <summary>
		/// Nothing here limits the list to one TarifDay per DayOfWeek, so duplicates are accepted.
		/// </summary>
		private List<TarifDay> tarifDays;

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

		public int Period
		{
			get { return period; }
			set { period = value; }
		}

		public List<TarifDay> TarifDays
		{
			get { return tarifDays; }
			set { tarifDays = value; }
		}

		#endregion > Properties <
	}
}
