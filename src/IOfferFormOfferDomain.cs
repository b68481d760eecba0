/*
 * Offer sub-contract with the four shared events, IPermissions, four counting methods, and
 * separate Show and Delete sub-contracts.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IOfferFormOfferDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		/// <summary>
		/// Takes a filter string like IOfferFormShowOfferDomain.LoadData, so a count can be asked
		/// for with the same filter as a load.
		/// </summary>
		int GetNumberOfOfferRecords(string filter); 
		/// <summary>
		/// These three counts each take one offer id and return not-deleted group, Art and pack
		/// record counts for it.
		/// </summary>
		int GetNumberOfNotDeletedGrpRecords(int offerId);
		int GetNumberOfNotDeletedArtRecords(int offerId);
		int GetNumberOfNotDeletedPackRecords(int offerId);

		IPermissions IPermissions {get;}
		IOfferFormShowOfferDomain IShow { get; }
		IOfferFormDeleteOfferDomain IDelete { get; }
	}
}
