/*
 * Top-level Numbers contract with Save, Clear, one information event, and getters for the Numbers
 * and update sub-contracts.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INumbersFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		INumbersFormNumbersDomain INumbersDomain { get; }
		IUpdateNumbersFormDomain IUpdateNumbersFormDomain { get;} 
	}
}
