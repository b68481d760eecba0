/*
 * LoadData takes a row count and a filter string and returns an int. Source exposes the id, name,
 * delflag and manual column names.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IOfferFormShowOfferDomain
	{
        int LoadData(int count, string filter);
		bool UpdateSource();
		DataTable Source { get;}
		string OfferIdColumnName { get;}
		string OfferNameColumnName { get;}
		string OfferDelflagColumnName { get;}
		string OfferManualColumnName { get;}
	}
}
