/*
 * Top-level SaUser form contract: Save and Clear the whole form, with SaUser and profile parts and
 * a database info event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        void Save();
        void Clear();

        IUpdateSaUserFormSaUserDomain ISaUser { get; }
        IUpdateSaUserFormSaUserProfileDomain ISaUserProfile { get; }
    }
}
