/*
 * Describes the group side of an SDept form: a domain raising change notifications and a show
 * sub-domain that loads groups, with no arguments, into a DataTable and can write changes back.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISDeptFormGrpDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		ISDeptFormShowGrpDomain IShowDomain			    {get;}
	}

	public interface ISDeptFormShowGrpDomain
	{
		void LoadData();
		bool UpdateSource();

		DataTable Source 												  				{get;}
		/// <summary>
		/// Besides id and name, the group table has a parent group id column and a delete-flag
		/// column, each reached by the name returned here.
		/// </summary>
		string ParentGrpIdColumnName                                                    {get;}
		string GrpIdColumnName                                                          {get;}
		string GrpNameColumnName                                                        {get;}
		string GrpDelflagColumnName                                                     {get;}
	}
}
