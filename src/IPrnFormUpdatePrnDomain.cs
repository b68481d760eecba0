/*
 * Update contract whose only operation deletes one Prn by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrnFormUpdatePrnDomain
	{
		void Delete(int prnId);
	}
}
