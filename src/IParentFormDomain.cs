/*
 * Parent contract with Clear and getters for the firm and Sarea sub-contracts. It has no Save.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IParentFormDomain
	{
		void Clear();

		IParentFormFirmDomain IFirmDomain { get; }
		IParentFormSareaDomain ISareaDomain { get; }
	}
}
