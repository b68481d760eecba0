/*
 * Top-level hall contract with Save, Clear, one information event, and getters for the hall and
 * update sub-contracts.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IHallFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IHallFormHallDomain IHallDomain { get; }
		IUpdateHallFormDomain IUpdateHallFormDomain { get;} 
	}
}
