// Stand-in for QuaneRen.MP2003.DBManager.Updater.SystemType: the kind of database server.
namespace QuaneRen.MP2003.DBManager.Updater
{
	public enum SystemType
	{
		Unknown,
		PostgreSQL
	}
}
