using System.Collections.Generic;

using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.MP2003.SAManager.Presentation.Forms;
using QuaneRen.Market.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateHallFormUpdatePlaceDomain
    {
        void Add(List<PlaceInfo> placesInfo);
        void Modify(PlaceInfo placeInfo);
        void Delete(PlaceInfo placeInfo);
    }
}
