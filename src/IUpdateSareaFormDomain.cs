/*
 * Top-level Sarea form contract: Save and Clear the whole form. Eight parts cover the Sarea
 * itself, firm, warehouse, ArtHotKeySet, CashProfile, Prclevel, SareaPrc and PrnScheme. One event
 * carries database operation info.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        void Save();
        void Clear();

        IUpdateSareaFormSareaDomain ISareaDomain { get; }
        IUpdateSareaFormFirmDomain IFirmDomain { get; }
        IUpdateSareaFormWarehouseDomain IWarehouseDomain { get; }
        IUpdateSareaFormArtHotKeySetDomain IArtHotKeySetDomain { get; }
        IUpdateSareaFormCashProfileDomain ICashProfileDomain { get; }
        IUpdateSareaFormPrclevelDomain IPrclevelDomain { get; }
        IUpdateSareaFormSareaPrcDomain ISareaPrcDomain { get; }
        IUpdateSareaFormPrnSchemeDomain IPrnSchemeDomain { get; }
    }
}
