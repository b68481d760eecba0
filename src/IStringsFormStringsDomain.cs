/*
 * Describes the Strings list: a domain raising change notifications, answering two int count
 * queries, and exposing permissions plus show, delete and restore sub-domains.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	#region Interfaces
	public interface IStringsFormStringsDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		
		int GetQuantityNotDeletedStrPropertyRecords(int stringId);
		/// <summary>
		/// Takes the same deleted flag and name-character filter as IShowDomain.LoadData, without
		/// its quantity.
		/// </summary>
		int GetQuantityStringsRecords(bool loadDeletedRecords, string nameChars);

		IPermissions IPermissions                                                                  {get;}
		IStringsFormShowStringsDomain IShowDomain                                          {get;}
		IStringsFormDeleteStringsDomain IDeleteDomain                                      {get;}
		IStringsFormRestoreStringsDomain IRestoreDoamin									   {get;}
	}
	#endregion
}
