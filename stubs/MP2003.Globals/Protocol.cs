// Stand-in for QuaneRen.MP2003.Globals.CashDesk.Protocol: the DELFLAG values of the cash desk tables.
namespace QuaneRen.MP2003.Globals.CashDesk
{
	public static class Protocol
	{
		public static class DelFlagValue
		{
			public const short ActiveField = 0;
			public const short DeleteField = 1;
		}
	}
}
