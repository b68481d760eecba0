/*
 * Art sub-contract of the nomenclature form. It holds the four shared events, IPermissions, two
 * counts and one id lookup, and separate Show, Delete and Modify sub-contracts.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INomenclatureFormArtDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;
		
		IPermissions IPermissions { get; }

		/// <summary>
		/// Both counts take a group id, so callers can ask how many not-deleted Art and group
		/// records one group holds.
		/// </summary>
		int GetNumberNotDeletedArtRecords(int groupId);
		int GetNumberNotDeletedGrpRecords(int groupId);
		/// <summary>
		/// Maps a string code to an int Art id. An int return has no null, so any not-found value
		/// is up to the implementation.
		/// </summary>
		int GetArtIdByExBarcCode(string exBarcCode);
		
		INomenclatureFormShowArtDomain IShowDomain { get; }
		INomenclatureFormDeleteArtDomain IDeleteDomain { get; }
		INomenclatureFormModifyArtDomain IModifyDomain { get; }
	}
}
