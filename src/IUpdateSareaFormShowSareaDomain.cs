/*
 * Loads one Sarea by id and exposes it as SareaInfo. It also exposes a separate list of Currency
 * objects through CurrencySource.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.SAManager.Domain;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormShowSareaDomain
    {
        void LoadRecordIntoDataSet(int sareaId);
        SareaInfo Source { get; }        
        List<Currency> CurrencySource { get; }


    }
}
