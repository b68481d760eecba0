/*
 * Returns a Barc table through a method instead of a property, with the id and name column names
 * as properties.
 */
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePackFormShowPackDomain
    {
        DataTable GetBarcTable();
        string BarcIdColumnName { get;}
        string BarcNameColumnName { get; }
    }
}
