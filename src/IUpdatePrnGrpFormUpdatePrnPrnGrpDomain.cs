
/*
 * Each call adds or deletes several Prns for one PrnGrp, with the Prns passed as an int array.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnGrpFormUpdatePrnPrnGrpDomain
    {
        void Add(int prnGrpId, int[] prnIds);
        void Delete(int prnGrpId, int[] prnIds);
    }
}
