/*
 * Immutable id and name pair for a price level, fixed by the constructor and read through get-only
 * properties.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class PriceLevel
	{
		#region > Fields <

		private readonly int id;
		private readonly string name;

		#endregion > Fields <

		public PriceLevel(int id, string name)
		{
			this.id = id;
			this.name = name;
		}

		#region > Properties <

		public int Id
		{
			get { return id; }
		}

		public string Name
		{
			get { return name; }
		}

		#endregion > Properties <
	}
}
