// Stand-in for QuaneRen.Globals.Units.Percent, the maker's percent value.
namespace QuaneRen.Globals.Units
{
	public struct Percent
	{
		private readonly uint value;

		public Percent(uint value)
		{
			this.value = value;
		}

		public override string ToString()
		{
			return value.ToString();
		}
	}
}
