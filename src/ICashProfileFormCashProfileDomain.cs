/*
 * Contract a form uses for cash profiles: source-update and database-info events, a count of
 * non-deleted sarea records per profile, copying, permissions, and separate show, delete and
 * restore parts.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with cashProfile source
    /// </summary>
    public interface ICashProfileFormCashProfileDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        int GetNumberNotDeletedSareaRecords(int cashProfileId);
        /// <summary>
        /// Takes only the source profile's id and returns nothing, so the caller gets no id for the
        /// copy.
        /// </summary>
        void CreateCopy(int cashProfileId);
        IPermissions IPermissions { get; }

        ICashProfileFormShowCashProfileDomain IShowDomain { get; }
        ICashProfileFormDeleteCashProfileDomain IDeleteDomain { get; }
        ICashProfileFormRestoreCashProfileDomain IRestoreDomain { get; }

    }
}
