/*
 * Contract for searching articles: LookForArt and CountArts take the same field, filter text and
 * deleted flag, with LookForArt also taking a top limit, while Source and its three column-name
 * properties expose the resulting table.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with article source
    /// </summary>
    public interface IArtSearchingFormDomain
    {
        /// <summary>
        /// The update events carry no arguments, so handlers must read Source themselves.
        /// </summary>
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        void Clear();
        bool UpdateSource();
        int LookForArt( ArtSearchFields field, string filterText, bool lookForDeleted, int top);
        int CountArts( ArtSearchFields field, string filterText, bool lookForDeleted);
        DataTable Source { get;}
        string ArtIdColumnName { get;}
        string ArtCodeColumnName { get;}
        string ArtNameColumnName { get; }

    }
}
