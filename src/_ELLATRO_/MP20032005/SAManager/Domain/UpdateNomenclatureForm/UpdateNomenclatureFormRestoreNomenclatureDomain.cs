using System.Data.SqlClient;

using Microsoft.Win32;
using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.Market.DriverAccess;
using QuaneRen.Market.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNomenclatureFormRestoreNomenclatureDomain
    {
        void RestoreArt(ArtInfo artInfo);
    }
}
