/*
 * Loads one client form row by id and maps it to a ClientForm object. The shared MainDataSet's
 * CLNTFORM table serves as a temporary staging area for the row.
 */
using System;
using System.Data;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public sealed class ClientFormGate : BaseGate
    {
        /// <summary>
        /// Returns null when no row has the given id. The row is merged into MainDataSet so Mapper
        /// can work on a typed row. The finally block clears the table even when mapping throws, so
        /// no row stays in the shared data set.
        /// </summary>
        public ClientForm GetCutClientFormObject(int clientFormId)
        {
            ClientForm result = null;
            string condition = String.Format("{0} = {1}",
                MainDataSetInstance.CLNTFORM.CLNTFORMIDColumn.ColumnName,
                clientFormId);
            DataTable clientFormTable = GetClientFormTable(condition);
            if (clientFormTable.Rows.Count != 0)
            {
                try
                {
                    MainDataSetInstance.Merge(clientFormTable);
                    // Index 0 is the first row of the whole table, so CLNTFORM must be empty
                    // before the merge or an older row would be mapped.
                    result = Mapper.RowToObject(MainDataSetInstance.CLNTFORM[0]);
                }
                finally
                {
                    MainDataSetInstance.CLNTFORM.Clear();
                }
            }
            return result;
        }

        private DataTable GetClientFormTable(string condition)
        {
            string query = String.Format("SELECT * FROM {0} WHERE {1}",
                MainDataSetInstance.CLNTFORM.TableName,
                condition);

            DataTable clientFormTable = DBManagerInstance.GetDir(query);
            // Giving the result CLNTFORM's name lets DataSet.Merge match it to that table instead
            // of adding a new one.
            clientFormTable.TableName = MainDataSetInstance.CLNTFORM.TableName;
            return clientFormTable;
        }
    }
}
