/*
 * Gathers five sub-contracts behind one object with Save, Clear and one InfoEventHandler event. It
 * declares no MethodInvoker events itself.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IModGrpFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IModGrpFormModGrpDomain IModGrpDomain { get; }
		IModGrpFormGrpDomain IGrpDomain { get; }
		IModGrpFormArtDomain IArtDomain { get; }
		IModGrpFormArtModGrpDomain IArtModGrpDomain { get; }
		IUpdateModGrpFormDomain IUpdateModGrpFormDomain { get;} 
	}
}
