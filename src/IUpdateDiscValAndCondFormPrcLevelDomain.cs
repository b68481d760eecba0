/*
 * Exposes a PrcLevel show sub-domain with a database operation information event. Of the start and
 * finish pair, only the finish event is declared.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscValAndCondFormPrcLevelDomain
	{
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IUpdateDiscValAndCondFormShowPrcLevelDomain IShowDomain { get; }
	}
}
