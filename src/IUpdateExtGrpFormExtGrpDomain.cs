/*
 * Pairs show and update sub-domains for ExtGrp records with an ExtGrpInfo lookup by group name
 * within one Sarea id. It raises source update start and finish events and a database operation
 * information event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateExtGrpFormExtGrpDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		ExtGrpInfo GetExtGrpInfo(string groupName, int sareaId);

		IUpdateExtGrpFormShowExtGrpDomain IShowDomain { get; }
		IUpdateExtGrpFormUpdateExtGrpDomain IUpdateDomain { get; }
	}
}
