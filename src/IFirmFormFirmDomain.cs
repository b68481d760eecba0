/*
 * Groups the firm operations: the four shared events, IPermissions, and separate Show, Delete and
 * Restore sub-contracts.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IFirmFormFirmDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		/// <summary>
		/// Returns an int count for one firm id, computed by the implementation.
		/// </summary>
		int GetNumberNotDeletedSareas(int firmId);

		IPermissions IPermissions {get;}
		IFirmFormShowFirmDomain IShow { get; }
		IFirmFormDeleteFirmDomain IDelete { get; }
		IFirmFormRestoreFirmDomain IRestore { get; }
	}
}
