/*
 * Adds a Sarea from SareaInfo and reports the latest Sarea id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormAddSareaDomain
    {
        int GetLatestSareaId();
        void Add(SareaInfo sareaInfo);
    }
}
