/*
 * Bundles IShow, IAdd and IModify sub-domains for disc records. It has lookups of DiscInfo by name
 * and PrcLevelInfo by id, plus source update start and finish events and a database operation
 * information event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscFormDiscDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		DiscInfo GetDiscInfo(string discName);
		PrcLevelInfo GetPrcLevelInfo(int prcLevelId);

		IUpdateDiscFormShowDiscDomain IShow { get; }
		IUpdateDiscFormAddDiscDomain IAdd { get; }
		IUpdateDiscFormModifyDiscDomain IModify { get; }
	}
}
