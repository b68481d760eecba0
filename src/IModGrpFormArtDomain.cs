/*
 * Declares four events and a read-only IShowDomain getter. The Art loading members sit on the type
 * that getter returns.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IModGrpFormArtDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IModGrpFormShowArtDomain IShowDomain { get;} 
	}
}
