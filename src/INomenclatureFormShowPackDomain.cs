/*
 * LoadData accepts a null Prclevel id, but UpdateSource takes non-nullable Art and Prclevel ids.
 * Callers therefore need concrete values to refresh.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INomenclatureFormShowPackDomain
	{
		void LoadData(int artId, int? prclevelid);
		bool UpdateSource(int currentArtId, int currentPrcLevelId);
		DataTable Source { get;}
		string SourceName { get;}
		string PackPackNameColumnName { get;}
		string PackIsDefaultColumnName { get;}
		string PackPrcPackPriceColumnName { get;}
	}
}
