/*
 * Takes an int quantity and loads not-deleted companies into a DataTable with named id, name and
 * tax number columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntFormShowCompanyDomain
	{
		string CompanyIdColumnName { get; }
		string CompanyNameColumnName { get; }
		string CompanyTaxIdentNumColumnName { get; }

		void LoadNotDeletedData(int quantity);

		DataTable Source { get; }
	}
}
