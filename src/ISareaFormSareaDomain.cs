/*
 * Describes the SArea list: a domain raising change notifications and exposing permissions, show
 * and delete sub-domains. Its show part loads deleted or not-deleted rows into a DataTable and
 * names the SArea id and name columns.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISareaFormSareaDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		IPermissions IPermissions			        {get;}
		ISareaFormShowSareaDomain IShow			    {get;}
		ISareaFormDeleteSareaDomain IDelete         {get;}
	}

	public interface ISareaFormShowSareaDomain
	{
		void LoadNotDeletedData();
		void LoadDeletedData();
		bool UpdateSource();

		DataTable Source 										{get;}
		string SareaIdColumnName						        {get;}
		string SareaNameColumnName					            {get;}
		/// <summary>
		/// Each SArea row also carries firm id and firm name columns.
		/// </summary>
		string FirmIdColumnName					                {get;}
		string FirmNameColumnName					            {get;}
	}
}
