/*
 * Bundles show, add and modify sub-domains for SysLog profiles with GetLatesttSysLogProfileId. It
 * also has two MethodInvoker events for the start and finish of a source update, and an event
 * carrying database operation information.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormSysLogProfileDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		int GetLatesttSysLogProfileId();

		IUpdateCashProfileFormShowSysLogProfileDomain IShowDomain { get; }
		IUpdateCashProfileFormAddSysLogProfileDomain IAddDomain { get; }
		IUpdateCashProfileFormModifySysLogProfileDomain IModifyDomain { get; }
	}
}
