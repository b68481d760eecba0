/*
 * Declares writing changes to an existing group, taking the whole GroupInfo as input.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateGroupFormModifyGroupDomain
    {
        void Modify(GroupInfo groupInfo);
    }
}
