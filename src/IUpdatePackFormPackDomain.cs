/*
 * Core pack sub-domain. It provides counts, name lookups for units, tares, offers and
 * PropertyGrps, and pack and price lookups. It also handles ExBarc backup and restore and hands
 * out show, modify and add parts.
 */
using System.Data.SqlClient;

using Microsoft.Win32;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePackFormPackDomain
    {
        int GetNumberOfNotDeletedUnitRecords();
        /// <summary>
        /// A read-only flag beside the backup pair; this contract does not state when its value
        /// changes.
        /// </summary>
        bool IsThereBackUp { get;}
        void BackUpExBarcTable();
        void RestoreExBarcTable();

        PackInfo GetPackInfo(int packId);

        string GetUnitName(int unitId);
        string GetTareName(int tareId);
        string GetOfferName(int offerId);
        string GetPropertyGrpName(int paropertyGrpId);
        /// <summary>
        /// Price data is keyed by pack id and PrcLevel id, matching the prcLevelId argument of Add
        /// and Modify.
        /// </summary>
        PackPrcInfo GetPackPrcInfo(int packId, int prcLevelId);
        int GetNumberOfNotDeletedExbarcs(int packId);

        IUpdatePackFormShowPackDomain IShow { get;}
        IUpdatePackFormModifyPackDomain IModify { get;}
        IUpdatePackFormAddPackDomain IAdd { get;}
    }
}
