/*
 * Loads the Pvg records of one profile into Source and names its key and value columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserProfileFormShowSaUserPvgDomain
    {
        void LoadDataIntoDataSet(int profileId);

        DataTable Source { get; }
        string SaUserPvgKeyColumnName { get; }
        string SaUserPvgValueColumnName { get; }
    }
}
