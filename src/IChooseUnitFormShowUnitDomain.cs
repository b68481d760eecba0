using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of unit
    /// </summary>
    public interface IChooseUnitFormShowUnitDomain
    {
        /// <summary>
        /// Takes a quantity; no method here loads deleted units.
        /// </summary>
        void LoadNotDeletedData(int quantity);
        DataTable Source{get;}
        string UnitIdColumnName { get;}
        string UnitNameColumnName { get;}
    }
}
