using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of clntGrp
    /// </summary>
    public interface IClntGrpFormShowClntGrpDomain
    {
        /// <summary>
        /// Quantity comes before the manual-only flag here; swapped arguments do not compile,
        /// because bool and int do not convert to each other.
        /// </summary>
        void LoadNotDeletedData(int quantity, bool showOnlyManual);
        void LoadDeletedData(int quantity, bool showOnlyManual);
        bool UpdateSource();

        DataTable Source { get; }
        string ClntGrpIdColumnName { get;}
        string ClntGrpNameColumnName { get;}
    }
}
