/*
 * Numbers sub-contract with the four shared events, IPermissions, two counting methods, and
 * separate Show, Delete and Restore sub-contracts.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INumbersFormNumbersDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		int GetQuantityNotDeletedNumPropertyRecords(int numberId);
		/// <summary>
		/// Takes the same deleted-records flag and name-characters string as
		/// INumbersFormShowNumbersDomain.LoadData. A count can therefore be requested with the same
		/// arguments as a load.
		/// </summary>
		int GetQuantityNumbersRecords(bool loadDeletedRecords, string nameChars);

		IPermissions IPermissions { get; }
		INumbersFormShowNumbersDomain IShowDomain { get; }
		INumbersFormDeleteNumbersDomain IDeleteDomain { get; }
		INumbersFormRestoreNumbersDomain IRestoreDoamin { get; }
	}
}
