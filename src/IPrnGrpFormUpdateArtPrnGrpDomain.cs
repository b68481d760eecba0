/*
 * Add and Delete take a PrnGrp id and Art ids. Both must assign the out parameter callSaveMethod
 * before returning.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrnGrpFormUpdateArtPrnGrpDomain
	{
		void Add(int prnGrpId, int[] artIds, out bool callSaveMethod);
		void Delete(int prnGrpId, int[] artIds, out bool callSaveMethod);
	}
}
