/*
 * Top-level SaUser profile form contract: Save and Clear the whole form, with a profile part, a
 * Pvg part and a database info event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserProfileFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        void Save();
        void Clear();

        IUpdateSaUserProfileFormSaUserProfileDomain ISaUserProfile { get; }
        IUpdateSaUserProfileFormSaUserPvgDomain ISaUserPvg { get; }
    }
}
