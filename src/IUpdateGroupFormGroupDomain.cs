/*
 * Declares the group form's offer and group lookups, its show, add, modify and restore parts, and
 * three events.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateGroupFormGroupDomain
    {
        /// <summary>
        /// MethodInvoker is a parameterless void delegate, so subscribers to the two updating
        /// events receive no data.
        /// </summary>
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        OfferInfo GetOfferInfo(int offerId);
        /// <summary>
        /// Groups are looked up by name here, while offers are looked up by id.
        /// </summary>
        GroupInfo GetGroupInfo(string groupName);

        IUpdateGroupFormShowGroupDomain IShowDomain { get;}

        IUpdateGroupFormAddGroupDomain IAddDomain { get; }

        IUpdateGroupFormModifyGroupDomain IModifyDomain { get;}

        IUpdateGroupFormRestoreGroupDomain IRestoreDomain { get;}
    }
}
