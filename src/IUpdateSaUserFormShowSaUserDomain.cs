/*
 * Loads one SaUser record by id and exposes it as SaUserInfo.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserFormShowSaUserDomain
    {
        void LoadRecordIntoDataSet(int saUserId);
        SaUserInfo Source { get; }
    }
}
