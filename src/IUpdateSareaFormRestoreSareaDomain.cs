/*
 * Restores a Sarea from a whole SareaInfo.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormRestoreSareaDomain
    {
        void Restore(SareaInfo sareaInfo);
    }
}
