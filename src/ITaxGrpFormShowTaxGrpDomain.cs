/*
 * Fills a DataTable of tax groups through LoadRecordsIntoDataSet and names the id, name, rate,
 * type and delete-flag columns; it declares no UpdateSource.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ITaxGrpFormShowTaxGrpDomain
	{
		void LoadRecordsIntoDataSet();

		DataTable Source 										{get;}
		string TaxGrpIdColumnName						        {get;}
		string TaxGrpNameColumnName					            {get;}
		string TaxGrpRateColumnName						        {get;}
		string TaxGrpTypeColumnName						        {get;}
		string DelflagColumnName						        {get;}
	}
}
