using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of art hot key sets
    /// </summary>
    public interface IArtHotKeySetFormShowArtHotKeySetDomain
    {
        /// <summary>
        /// Deleted and not-deleted sets load through separate calls, with no filter or row limit
        /// argument.
        /// </summary>
        void LoadNotDeletedData();
        void LoadDeletedData();

        bool UpdateSource();
        DataTable Source { get;}
        string ArtHotKeySetIdColumnName { get;}
        string ArtHotKeySetNameColumnName { get;}

    }
}
