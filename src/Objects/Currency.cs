/*
 * Mutable record of a currency: an id, a name, a decimal rate, a short name and an abbreviature.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class Currency
	{
		#region > Fields <

		private int id;
		private string name;
		/// <summary>
		/// As a decimal, the rate keeps exact decimal digits. Nothing here rejects a zero or
		/// negative rate.
		/// </summary>
		private decimal rate;
		private string shortName;
		private string abbreviature;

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

		public decimal Rate
		{
			get { return rate; }
			set { rate = value; }
		}

		public string ShortName
		{
			get { return shortName; }
			set { shortName = value; }
		}

		public string Abbreviature
		{
			get { return abbreviature; }
			set { abbreviature = value; }
		}

		#endregion > Properties <
	}
}
