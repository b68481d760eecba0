/*
 * Top-level PropertyGrp contract with Save, Clear and one information event. It has getters for
 * the PropertyGrp and update sub-contracts.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPropertyGrpFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IPropertyGrpFormPropertyGrpDomain IPropertyGrpDomain { get; }
		IUpdatePropertyGrpFormDomain IUpdatePropertyGrpFormDomain { get;} 
	}
}
