// Stand-in for QuaneRen.MP2003.DBManager.Updater.BaseVersion: a database version; its callers read only the major part, Hi.
namespace QuaneRen.MP2003.DBManager.Updater
{
	public class BaseVersion
	{
		public BaseVersion(ushort hi, ushort lo)
		{
			Hi = hi;
		}

		public ushort Hi { get; private set; }
	}
}
