/*
 * Interfaces for the domain side of ArtHotKeyForm. The top-level one offers Save and Clear, an
 * event for database operation messages and two sub-interfaces; the show part loads deleted or
 * not-deleted data into Source and gives the column names the form reads from it, and the delete
 * part removes an entry by its id.
 */
using QuaneRen.Globals;
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    //фасад для ArtHotKeyForm
    public interface IArtHotKeyFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        void Save();
        void Clear();

        IArtHotKeyFormArtHotKeyDomain IArtHotKeyDomain { get; }
        IUpdateArtHotKeyFormDomain IUpdateArtHotKeyFormDomain { get; }
    }

    public interface IArtHotKeyFormShowArtHotKeyDomain
    {
        void LoadNotDeletedData();
        void LoadDeletedData();

        bool UpdateSource();

        DataTable Source { get; }

        /// <summary>
        /// These names let the form read columns of Source without knowing the table's schema.
        /// </summary>
        string ArtHotKeyIdColumnName { get; }
        string ArtHotKeyStrokeColumnName { get; }
        string ArtHotKeySetNameColumnName { get; }
        string ArtNameColumnName { get; }
        string ArtCodeColumnName { get; }
        string PackNameColumnName { get; }
    }

    public interface IArtHotKeyFormDeleteArtHotKeyDomain
    {
        void Delete(int artHotKeyId);
    }
}
