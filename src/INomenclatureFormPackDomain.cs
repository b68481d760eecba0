/*
 * Pack sub-contract with the four shared events and an IShowDomain getter. GetPackIdByArtId maps
 * an Art id to one int pack id.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INomenclatureFormPackDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		int GetPackIdByArtId(int artId);

		INomenclatureFormShowPackDomain IShowDomain { get; }		
	}
}
