/*
 * Adds or deletes links between one PrnScheme id and a batch of PrnGrp ids.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnSchemeFormUpdatePrnGrpPrnSchemeDomain
    {
        void Add(int prnSchemeId, int[] prnGrpIds);
        void Delete(int prnSchemeId, int[] prnGrpIds);
    }
}
