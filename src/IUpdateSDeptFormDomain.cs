/*
 * Top-level SDept form contract: Save and Clear the whole form, with an SDept part, an SArea part
 * and a database info event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSDeptFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        void Save();
        void Clear();

        IUpdateSDeptFormSDeptDomain ISDeptDomain { get; }
        IUpdateSDeptFormSAreaDomain ISAreaDomain { get; }
    }
}
