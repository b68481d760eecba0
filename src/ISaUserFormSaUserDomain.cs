/*
 * Describes the SaUser list: a domain raising change notifications and exposing permissions, show
 * and delete sub-domains. Its show part has separate loads for deleted and not-deleted rows and a
 * write-back UpdateSource, and it names three columns.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISaUserFormSaUserDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		IPermissions IPermissions			        {get;}
		ISaUserFormShowSaUserDomain IShow			{get;}
		ISaUserFormDeleteSaUserDomain IDelete       {get;}
	}

	public interface ISaUserFormShowSaUserDomain
	{
		void LoadNotDeletedData();
		void LoadDeletedData();
		bool UpdateSource();

		DataTable Source 										{get;}
		string SaUserIdColumnName						        {get;}
		string SaUserNameColumnName					            {get;}
		string SaaUserDisabledColumnName					    {get;}
	}
}
