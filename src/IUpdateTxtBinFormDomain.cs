/*
 * Top-level TxtBin form contract: Save and Clear the whole form. It has three parts, for the
 * TxtBin itself, Sarea, and the SareaTxtBin links, plus a database info event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTxtBinFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        void Save();
        void Clear();

        IUpdateTxtBinFormTxtBinDomain ITxtBinDomain { get; }
        IUpdateTxtBinFormSareaDomain ISareaDomain { get; }
        IUpdateTxtBinFormSareaTxtBinDomain ISareaTxtBinDomain { get; }
    }
}
