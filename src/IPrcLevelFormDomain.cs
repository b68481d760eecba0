/*
 * Top-level Prclevel contract with Save, Clear, one information event, and getters for the
 * Prclevel and update sub-contracts.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrcLevelFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IPrcLevelFormPrcLevelDomain IPrcLevelDomain { get; }
		IUpdatePrcLevelFormDomain IUpdatePrcLevelFormDomain { get;} 
	}
}
