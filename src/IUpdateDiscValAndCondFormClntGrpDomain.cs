/*
 * Maps a list of Clnt group ids to a SortedList keyed by int with string values.
 */
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscValAndCondFormClntGrpDomain
	{
		SortedList <int, string> GetClntGrpInfo(List<int> clntGrpsId);
	}
}
