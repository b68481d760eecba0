/*
 * Single-operation contract that deletes one PropertyGrp by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPropertyGrpFormDeletePropertyGrpDomain
	{
		void Delete(int propertyGrpId);
	}
}
