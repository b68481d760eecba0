
/*
 * Declares checking whether a place id exists in a hall and reading that hall's maximum place id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePlaceFormPlaceDomain
    {
        bool IsTherePlace(int hallId, int placeId);
        int GetMaxPlaceId(int hallId);
    }
}
