/*
 * Add and Delete take an ExtGrp id and Art ids. Both must assign the out parameter callSaveMethod
 * before returning.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IExtGrpFormUpdateArtExtGrpDomain
	{
		void Add(int extGrpId, int[] artIds, out bool callSaveMethod);
		void Delete(int extGrpId, int[] artIds, out bool callSaveMethod);
	}
}
