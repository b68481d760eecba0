/*
 * Describes the tare list: a domain raising change notifications, answering two int count queries,
 * and exposing permissions plus show, delete and restore sub-domains.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	#region Interfaces
	public interface ITareFormTareDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		
		int GetQuantityNotDeletedPackRecords(int tareId);
		/// <summary>
		/// Mirrors the flag and filter arguments of IShowDomain.LoadData, without its quantity.
		/// </summary>
		int GetQuantityTareRecords(bool loadDeletedRecords, string nameChars);

		IPermissions IPermissions                            {get;}
		ITareFormShowTareDomain IShowDomain                  {get;}
		ITareFormDeleteTareDomain IDeleteDomain              {get;}
		ITareFormRestoreTareDomain IRestoreDoamin			 {get;}
	}
	#endregion
}
