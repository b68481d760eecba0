/*
 * Reads one article row by id straight from the database and packs its id, code and name into an
 * ArtInfo.
 */
using System;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public sealed class CashProfileGate : BaseGate
    {
        public ArtInfo GetArticleInformation(int artId)
        {
            string artName = string.Empty;
            int artCode = 0;
            // artId is an int, so formatting it into the SQL text can only insert digits and a
            // sign.
            string sql = string.Format("SELECT * FROM {0} WHERE {1}={2}",
                MainDataSetInstance.ART.TableName,
                MainDataSetInstance.ART.ARTIDColumn.ColumnName,
                artId);
            DataTable artTable = DBManagerInstance.GetDir(sql);
            // If no row matches, the result still carries the requested id, with an empty name and
            // code 0. If several rows match, only the first is read.
            if (artTable.Rows.Count > 0)
            {
                artName = (string)artTable.Rows[0][MainDataSetInstance.ART.ARTNAMEColumn.ColumnName];
                artCode = Convert.ToInt32(artTable.Rows[0][MainDataSetInstance.ART.ARTCODEColumn.ColumnName]);
            }

            return new ArtInfo(artId, artCode, artName);
        }
    }
}
