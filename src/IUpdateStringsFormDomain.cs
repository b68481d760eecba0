/*
 * Top-level strings form contract: Save and Clear the whole form, with one strings part and a
 * database info event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateStringsFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        void Save();
        void Clear();

        IUpdateStringsFormStringsDomain IStringsDomain { get; }
    }
}
