/*
 * Loads the non-deleted SaUser profiles into Source and names its id and name columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserFormShowSaUserProfileDomain
    {
        void LoadNotDeletedData();

        DataTable Source { get; }
        string SaUserProfileIdColumnName { get; }
        string SaUserProfileNameColumnName { get; }
    }
}
