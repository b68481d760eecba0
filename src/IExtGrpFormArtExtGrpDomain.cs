/*
 * Carries the same four events as the other ExtGrp form parts. It splits access into two getters:
 * IShowDomain for loading rows, and IUpdateDomain for Add and Delete calls that take an ExtGrp id
 * and Art ids.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IExtGrpFormArtExtGrpDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IExtGrpFormShowArtExtGrpDomain IShowDomain { get;} 
		IExtGrpFormUpdateArtExtGrpDomain IUpdateDomain { get;} 
	}
}
