/*
 * Declares how to load one firm by id or start a new one, and exposes that firm with the currency,
 * loyalty club and warehouse lists.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateFirmFormShowFirmDomain
    {
        /// <summary>
        /// The id is taken here only; Source takes no key and returns whatever firm the
        /// implementing object currently holds.
        /// </summary>
        void LoadRecordIntoDataSet(int firmId);
        void AddNew();

        FirmInfo Source { get;}
        List<Currency> CurrencySource { get; }
        List<LoyaltyClub> LoyaltyClubSource { get; }
        List<Warehouse> WarehouseSource { get; }

    }
}
