/*
 * SPvg data is loaded for one cash profile id into a DataTable Source, and the names of its key
 * and value columns are exposed as strings.
 */
using System.Data;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormShowCashProfileSPvgDomain
	{
		void LoadDataIntoDataSet(int cashProfileId);

		DataTable Source { get; }
		string CashProfileSPvgKeyColumnName { get; }
		string CashProfileSPvgValueColumnName { get; }
	}
}
