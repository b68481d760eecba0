/*
 * Top-level unit form contract: Save and Clear the form, with one unit part and a database info
 * event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateUnitFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        void Save();
        void Clear();

        IUpdateUnitFormUnitDomain IUnitDomain { get; }
    }
}
