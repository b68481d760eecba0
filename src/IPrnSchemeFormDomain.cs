/*
 * Top-level PrnScheme contract with Save, Clear and one information event. It has getters for the
 * PrnScheme and update sub-contracts.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrnSchemeFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IPrnSchemeFormPrnSchemeDomain IPrnSchemeDomain { get; }
		IUpdatePrnSchemeFormDomain IUpdatePrnSchemeFormDomain { get; } 
	}
}
