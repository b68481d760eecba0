/*
 * Group sub-contract with the four shared events and IPermissions. GetGrpIdByArtId maps an Art id
 * to a group id, and Show and Delete sub-contracts are reached through separate getters.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INomenclatureFormGroupDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IPermissions IPermissions { get; }

		int GetGrpIdByArtId(int artId);

		INomenclatureFormShowGroupDomain IShowDomain { get; }
		INomenclatureFormDeleteGroupDomain IDeleteDomain { get; }
	}
}
