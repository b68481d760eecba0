/*
 * Two kinds with fixed integer codes: Anonym is 0, Normal is 1.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public enum ClntGrpType
    {
        Anonym = 0,
        Normal = 1
    }
}
