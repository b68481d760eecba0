/*
 * Prclevel sub-contract with the four shared events and IPermissions. It adds two counts per
 * Prclevel id and separate Show, Delete and Restore sub-contracts.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrcLevelFormPrcLevelDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IPermissions IPermissions {get;}

		/// <summary>
		/// Each count takes one Prclevel id and returns an int for not-deleted Sarea and PackPrc
		/// records respectively.
		/// </summary>
		int GetNumberNotDeletedSareaRecords(int prcLevelId);
		int GetNumberNotDeletedPackPrcRecords(int prcLevelId);
		IPrcLevelFormShowPrcLevelDomain IShowDomain { get; }
		IPrcLevelFormDeletePrcLevelDomain IDeleteDomain { get; }
		IPrcLevelFormRestorePrcLevelDomain IRestoreDomain { get; }
	}
}
