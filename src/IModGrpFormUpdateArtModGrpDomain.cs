/*
 * Add and Delete take a ModGrp id and Art ids. Both must assign the out parameter callSaveMethod
 * before returning.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IModGrpFormUpdateArtModGrpDomain
	{
		void Add(int modGrpId, int[] artIds, out bool callSaveMethod);
		void Delete(int modGrpId, int[] artIds, out bool callSaveMethod);
	}
}
