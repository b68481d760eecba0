/*
 * Declares deleting a pack by its integer id. The void return reports no outcome.
 */
using System.Data.SqlClient;

using Microsoft.Win32;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNomenclatureFormDeleteNomenclatureDomain
    {
        void DeletePack(int packId);
    }
}
