/*
 * Bundles IShow, IAdd and IModify sub-domains for firms with a FirmInfo lookup by firm name. It
 * raises source update start and finish events and a database operation information event.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateFirmFormFirmDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		FirmInfo GetFirmInfo(string firmName);

		IUpdateFirmFormShowFirmDomain IShow { get; }
		IUpdateFirmFormAddFirmDomain IAdd { get; }
		IUpdateFirmFormModifyFirmDomain IModify { get; }
	}
}
