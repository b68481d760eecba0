/*
 * Declares restoring a group from a GroupInfo passed by the caller.
 */
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateGroupFormRestoreGroupDomain
    {
        void Restore(GroupInfo groupInfo);
    }
}
