/*
 * Update contract whose only operation deletes one ModGrp by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IModGrpFormUpdateModGrpDomain
	{
		void Delete(int modGrpId);
	}
}
