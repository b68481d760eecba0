/*
 * Gathers five sub-contracts behind one object, next to Save, Clear and one InfoEventHandler
 * event. Unlike its sub-contracts, it declares no MethodInvoker events.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IExtGrpFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IExtGrpFormExtGrpDomain IExtGrpDomain { get; }
		IExtGrpFormGrpDomain IGrpDomain { get; }
		IExtGrpFormArtDomain IArtDomain { get; }
		IExtGrpFormArtExtGrpDomain IArtExtGrpDomain { get; }
		IUpdateExtGrpFormDomain IUpdateExtGrpFormDomain { get; }
	}
}
