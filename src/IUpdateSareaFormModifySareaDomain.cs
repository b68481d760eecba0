/*
 * Modifies a Sarea from a whole SareaInfo.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormModifySareaDomain
    {
        void Modify(SareaInfo sareaInfo);
    }
}
