/*
 * Loads the non-deleted ArtHotKeySet records into Source and names its id and name columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormShowArtHotKeySetDomain
    {        
        void LoadNotDeletedData();

        DataTable Source { get; }
        string ArtHotKeySetIdColumnName { get; }
        string ArtHotKeySetNameColumnName { get; }
    }
}
