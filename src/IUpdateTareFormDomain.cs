/*
 * Top-level tare form contract: Save and Clear the form, with one tare part and a database info
 * event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTareFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        void Save();
        void Clear();

        IUpdateTareFormTareDomain ITareDomain { get; }
    }
}
