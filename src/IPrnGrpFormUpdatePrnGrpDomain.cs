/*
 * Update contract whose only operation deletes one PrnGrp by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrnGrpFormUpdatePrnGrpDomain
	{
		void Delete(int prnGrpId);
	}
}
