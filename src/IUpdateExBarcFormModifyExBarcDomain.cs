/*
 * Modifies an ExBarc from a whole ExBarcInfo object.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateExBarcFormModifyExBarcDomain
	{
		void ModifyExBarc(ExBarcInfo exbarcInfo);
	}
}
