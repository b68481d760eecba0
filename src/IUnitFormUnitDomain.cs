/*
 * Describes the unit domain: change notifications, an int query for pack records tied to a unit
 * id, and permissions, show, delete and restore sub-domains.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUnitFormUnitDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		
		int GetNumberNotDeletedPackRecords(int unitId);

		IPermissions IPermissions                      {get;}
		IUnitFormShowUnitDomain IShowDomain            {get;}
		IUnitFormDeleteUnitDomain IDeleteDomain        {get;}
		IUnitFormRestoreUnitDomain IRestoreDoamin	   {get;}
	}
}
