/*
 * Builds the list of active price levels. The list covers either all levels or those available to
 * one SAREA id, with that SAREA's default level placed first. Each path builds an SQL query and
 * passes it to the string overload of GetPriceLevelList. That overload runs the query, merges the
 * result into the PRCLEVEL table of the base class's dataset, and maps every row to a PriceLevel.
 * The default level comes from the PRCLEVELID column of the SAREA row. The other levels come from
 * the SAREAPRC link table joined to PRCLEVEL.
 */
using System;
using System.Data;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public sealed class PriceLevelGate : BaseGate
    {
        /// <summary>
        /// With no id, every active level is returned. With an id, the default level (if any) comes
        /// first and the linked levels follow. For example, a default of 3 and linked levels 1, 3
        /// and 7 give 3, 1, 7.
        /// </summary>
        public PriceLevel[] GetPriceLevelList(int? sareaId)
        {
            List<PriceLevel> prcLevelList = new List<PriceLevel>();
            if (!sareaId.HasValue)
            {
                prcLevelList.AddRange(GetAllPriceLevelList());
            }
            else
            {
                PriceLevel defaultPriceLevel = GetDefaultPriceLevel(sareaId.Value);
                if (defaultPriceLevel != null)
                {
                    prcLevelList.Add(defaultPriceLevel);
                }
                foreach (PriceLevel priceLevel in GetPriceLevelListForSarea(sareaId.Value))
                {
                    // Skips the linked level that has the default's id, so the default appears
                    // only once.
                    if (defaultPriceLevel == null || defaultPriceLevel.Id != priceLevel.Id)
                    {
                        prcLevelList.Add(priceLevel);
                    }
                }                
            }
            return prcLevelList.ToArray();
        }

        private PriceLevel[] GetPriceLevelListForSarea(int sareaId)
        {
            // Placeholder {8}, the ACTIVE value, is used twice. Both the link row and the price
            // level must be active, and the link row must match the given SAREA id.
            string condition = String.Format("{0}.{2} = {3} and {0}.{4} = {1}.{5} and {0}.{6} = {8} and {1}.{7} = {8}",
                MainDataSetInstance.SAREAPRC.TableName,
                MainDataSetInstance.PRCLEVEL.TableName,
                MainDataSetInstance.SAREAPRC.SAREAIDColumn.ColumnName,
                sareaId,
                MainDataSetInstance.SAREAPRC.PRCLEVELIDColumn.ColumnName,
                MainDataSetInstance.PRCLEVEL.PRCLEVELIDColumn.ColumnName,
                MainDataSetInstance.PRCLEVEL.DELFLAGColumn.ColumnName,
                MainDataSetInstance.SAREAPRC.DELFLAGColumn.ColumnName,
                (int)EntityFlaging.EntityDeleteStatus.ACTIVE
            );

            // Selects only PRCLEVEL columns from the two-table join, so the result has the same
            // shape as PRCLEVEL and can be merged into it.
            string query = String.Format("SELECT {0}.* FROM {0},{1} WHERE {2}", 
                MainDataSetInstance.PRCLEVEL.TableName,
                MainDataSetInstance.SAREAPRC.TableName,
                condition);

            return GetPriceLevelList(query);
        }

        /// <summary>
        /// Returns null when the SAREA is missing or not active, or when its default level is
        /// missing or not active.
        /// </summary>
        private PriceLevel GetDefaultPriceLevel(int sareaId)
        {
            string condition = String.Format("{0} = {1} and {2} = {3}",
                    MainDataSetInstance.SAREA.DELFLAGColumn.ColumnName, (int)EntityFlaging.EntityDeleteStatus.ACTIVE,
                    MainDataSetInstance.SAREA.SAREAIDColumn.ColumnName, sareaId);

            string query = String.Format("SELECT * FROM {0} WHERE {1}",
                MainDataSetInstance.SAREA.TableName,
                condition);

            DataTable dataTable = DBManagerInstance.GetDir(query);
            dataTable.TableName = MainDataSetInstance.SAREA.TableName;
            if (dataTable.Rows.Count > 0)
            {
                // The default level id is read from the first SAREA row through its PRCLEVELID
                // column. That level is then queried again with an ACTIVE filter.
                condition = String.Format("{0} = {1} and {2} = {3}",
                    MainDataSetInstance.PRCLEVEL.PRCLEVELIDColumn.ColumnName, Convert.ToInt32(dataTable.Rows[0][MainDataSetInstance.SAREA.PRCLEVELIDColumn.ColumnName]),
                    MainDataSetInstance.PRCLEVEL.DELFLAGColumn.ColumnName, (int)EntityFlaging.EntityDeleteStatus.ACTIVE);

                query = String.Format("SELECT * FROM {0} WHERE {1}", MainDataSetInstance.PRCLEVEL.TableName, condition);
                PriceLevel[] prcLevelList = GetPriceLevelList(query);
                if (prcLevelList.Length > 0) return prcLevelList[0];
            }
            return null;
        }

        private PriceLevel[] GetAllPriceLevelList()
        {
            string condition = String.Format("{0} = {1}",
                    MainDataSetInstance.PRCLEVEL.DELFLAGColumn.ColumnName, (int)EntityFlaging.EntityDeleteStatus.ACTIVE);

            string query = String.Format("SELECT * FROM {0} WHERE {1}", 
                MainDataSetInstance.PRCLEVEL.TableName, condition);

            return GetPriceLevelList(query);
        }

        /// <summary>
        /// Overload selected by the string argument. PRCLEVEL is cleared before the merge rather
        /// than after, so rows from an earlier query never appear in this result. The rows from
        /// this query stay in the table when the method returns.
        /// </summary>
        private PriceLevel[] GetPriceLevelList(string query)
        {
            List<PriceLevel> prcLevelList = new List<PriceLevel>();

            DataTable dataTable = DBManagerInstance.GetDir(query);
            dataTable.TableName = MainDataSetInstance.PRCLEVEL.TableName;
            MainDataSetInstance.PRCLEVEL.Clear();
            MainDataSetInstance.Merge(dataTable);
            foreach (MainDataSet.PRCLEVELRow row in MainDataSetInstance.PRCLEVEL)
            {
                prcLevelList.Add(Mapper.RowToObject(row));
            }
            
            return prcLevelList.ToArray();
        }
    }
}
