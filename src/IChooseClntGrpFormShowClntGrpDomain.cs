using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of clntGrp 
    /// </summary>
    public interface IChooseClntGrpFormShowClntGrpDomain
    {
        /// <summary>
        /// Takes a quantity; no method here loads deleted groups.
        /// </summary>
        void LoadNotDeletedData(int quantity);
        DataTable Source{get;}
        string ClntGrpIdColumnName { get;}
        string ClntGrpNameColumnName { get;}
    }
}
