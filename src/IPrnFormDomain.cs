/*
 * Top-level Prn contract with Save, Clear, one information event, and Prn and update getters.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrnFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IPrnFormPrnDomain IPrnDomain { get; }
		IUpdatePrnFormDomain IUpdatePrnFormDomain { get; } 
	}
}
