/*
 * Declares changing a PrcLevel, chosen by id, to a new name and key.
 */
using System.Data.SqlClient;


namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrcLevelFormModifyPrcLevelDomain
    {
        void Modify(int prcLevelId, string prcLevelName, int prcLevelKey);
    }
}
