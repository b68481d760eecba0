/*
 * Describes the SDept list of an SDept form: a domain raising change notifications and exposing
 * permissions plus show and update sub-domains. Its show part loads SDept rows into a DataTable
 * and names id, name, SArea id and delete-flag columns.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISDeptFormSDeptDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		
		ISDeptFormShowSDeptDomain IShowDomain               {get;}
		ISDeptFormUpdateSDeptDomain IUpdateDomain			{get;}
		IPermissions IPermissions                           {get;}
	}

	public interface ISDeptFormShowSDeptDomain
	{
		void LoadData();
		bool UpdateSource();

		DataTable Source					        {get;}
		string SDeptSDeptIdColumnName               {get;}
		string SDeptSDeptNameColumnName             {get;}
		string SDeptSAreaIdColumnName               {get;}
		string SDeptDelflagColumnName               {get;}
	}
}
