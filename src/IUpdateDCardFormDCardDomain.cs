/*
 * Bundles show, add, modify and restore sub-domains for DCard records. GetData returns a DataTable
 * for a condition string and GetClntName takes a Clnt id, and the type raises source update start
 * and finish events and a database operation information event.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDCardFormDCardDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		DataTable GetData(string condition);
		string GetClntName(int clntId);

		IUpdateDCardFormShowDCardDomain IShowDomain { get; }
		IUpdateDCardFormAddDCardDomain IAddDomain { get; }
		IUpdateDCardFormModifyDCardDomain IModifyDomain { get; }
		IUpdateDCardFormRestoreDCardDomain IRestoreDomain { get; }
	}
}
