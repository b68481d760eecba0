// Stand-in for QuaneRen.MP2003.DBManager.Updater.BaseVersion: a database version "hi.lo".
namespace QuaneRen.MP2003.DBManager.Updater
{
	public class BaseVersion
	{
		public BaseVersion(ushort hi, ushort lo)
		{
			Hi = hi;
			Lo = lo;
		}

		public ushort Hi { get; set; }

		public ushort Lo { get; set; }

		public override string ToString()
		{
			return string.Format("{0}.{1}", Hi, Lo);
		}
	}
}
