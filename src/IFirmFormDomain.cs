/*
 * Top-level firm contract with Save, Clear, one information event, and getters for the firm and
 * update sub-contracts.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IFirmFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IFirmFormFirmDomain IFirmDomain { get; }
		IUpdateFirmFormDomain IUpdateFirmFormDomain { get;} 
	}
}
