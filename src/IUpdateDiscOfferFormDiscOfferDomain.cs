/*
 * Bundles IShow, IAdd and IModify sub-domains for disc offers. It has lookups of DiscOfferInfo by
 * name and PrcLevelInfo by id, plus source update start and finish events and a database operation
 * information event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscOfferFormDiscOfferDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		DiscOfferInfo GetDiscOfferInfo(string discOfferName);

		PrcLevelInfo GetPrcLevelInfo(int prcLevelId);

		IUpdateDiscOfferFormShowDiscOfferDomain IShow { get; }
		IUpdateDiscOfferFormAddDiscOfferDomain IAdd { get; }
		IUpdateDiscOfferFormModifyDiscOfferDomain IModify { get; }
	}
}
