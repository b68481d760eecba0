/*
 * Add takes a list of places in one call, while Modify and Delete each act on a single PlaceInfo.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateHallFormUpdatePlaceDomain
    {
        void Add(List<PlaceInfo> placesInfo);
        void Modify(PlaceInfo placeInfo);
        void Delete(PlaceInfo placeInfo);
    }
}
