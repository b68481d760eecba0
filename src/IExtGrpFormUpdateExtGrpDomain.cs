/*
 * Delete removes one ExtGrp by id, and SetGroupParent pairs a group id with a parent group id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IExtGrpFormUpdateExtGrpDomain
	{
		void Delete(int extGrpId);
		void SetGroupParent(int grpId, int parentGrpId);
	}
}
