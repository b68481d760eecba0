/*
 * Declares adding a group, passed whole as a GroupInfo object.
 */
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateGroupFormAddGroupDomain
    {
        void Add(GroupInfo groupInfo);
    }
}
