/*
 * Gathers five sub-contracts behind one object with Save, Clear and one InfoEventHandler event. It
 * declares no MethodInvoker events itself.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrnGrpFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IPrnGrpFormPrnGrpDomain IPrnGrpDomain { get; }
        IPrnGrpFormGrpDomain IGrpDomain { get; }
        IPrnGrpFormArtDomain IArtDomain { get; }
        IPrnGrpFormArtPrnGrpDomain IArtPrnGrpDomain { get; }
		IUpdatePrnGrpFormDomain IUpdatePrnGrpFormDomain { get;} 
	}
}
