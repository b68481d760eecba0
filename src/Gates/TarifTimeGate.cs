/*
 * Saves single TarifTime records in the TRFTIME table through the shared MainDataSetInstance. Add
 * takes a new key and adds one row; Delete, Modify and Restore load the one row with the object's
 * Id, change it and call SaveData, and do nothing when no row has that Id. GetTarifTimes merges a
 * filtered query into the dataset, maps the rows and empties TRFTIME afterwards. Errors are logged
 * and rethrown.
 */
using QuaneRen.Globals;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using System;
using System.Collections.Generic;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public sealed class TarifTimeGate : BaseGate
    {
        /// <summary>
        /// Добавляет новую тарифная дата в бд.
        /// </summary>
        /// <param name="tarifTime">Новая тарифная дата с корректным! id.</param>
        public void Add(TarifTime tarifTime)
        {
            try
            {
                // Whatever Id the object carried is replaced by the key from GetLatestPrimatyKey
                // before the row is mapped.
                tarifTime.Id = DBManagerInstance.GetLatestPrimatyKey(MainDataSetInstance.TRFTIME.TableName, MainDataSetInstance.TRFTIME.TRFTIMEIDColumn.ColumnName);
                MainDataSet.TRFTIMERow tarifTimeWriter = MainDataSetInstance.TRFTIME.NewTRFTIMERow();
                MainDataSetInstance.TRFTIME.AddTRFTIMERow(Mapper.ObjectToRow(tarifTime, tarifTimeWriter));
                this.SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Удаляет(ставит DELFLAG = 1) тарифную дату в бд.
        /// </summary>
        /// <param name="tarifTime">Удляемая тарифная дата.</param>
        public void Delete(TarifTime tarifTime)
        {
            try
            {
                // Null when no row has this Id, in which case nothing is saved and no error is
                // raised.
                MainDataSet.TRFTIMERow tarifTimeWriter = LoadTrfTimeRecordIntoDataSet(tarifTime.Id);

                if (tarifTimeWriter != null)
                {
                    tarifTimeWriter.DELFLAG = 1;
                    this.SaveData();
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Изменяет тарифную дату в бд.
        /// </summary>
        /// <param name="tarifTime">Изменяемая тарифная дата.</param>
        public void Modify(TarifTime tarifTime)
        {
            try
            {
                MainDataSet.TRFTIMERow tarifTimeWriter = this.LoadTrfTimeRecordIntoDataSet(tarifTime.Id);

                if (tarifTimeWriter != null)
                {
                    // The mapper writes into the row already in the dataset, so SaveData picks up
                    // the change on that row.
                    tarifTimeWriter = Mapper.ObjectToRow(tarifTime, tarifTimeWriter);
                    this.SaveData();
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Восстанавливает тарифную дату в бд.
        /// </summary>
        /// <param name="tarifTime">Новая тарифная дата с корректным! id.</param>
        public void Restore(TarifTime tarifTime)
        {
            try
            {
                MainDataSet.TRFTIMERow tarifTimeWriter = this.LoadTrfTimeRecordIntoDataSet(tarifTime.Id);
                if (tarifTimeWriter != null)
                {
                    tarifTimeWriter = Mapper.ObjectToRow(tarifTime, tarifTimeWriter);
                    // DELFLAG is cleared after mapping, so the restored row is live whatever the
                    // mapper wrote there.
                    tarifTimeWriter.DELFLAG = 0;

                    this.SaveData();
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        #region GetObjects

        /// <summary>
        /// Получает список объектов удаленных или не удаленных
        /// тарифных дат из таблицы TRFTIME.
        /// </summary>
        /// <param name="loadDeleted">Загружать удаленные записи
        /// или не удаленнные.</param>
        /// <returns>Список объектов удаленных или не удаленных
        /// тарифных дат.</returns>
        public List<TarifTime> GetTarifTimes(bool loadDeleted)
        {
            try
            {
                // loadDeleted true loads rows with DELFLAG 1, false those with DELFLAG 0.
                string condition = string.Format(
                    "{0} = {1}"
                    , MainDataSetInstance.TRFTIME.DELFLAGColumn.ColumnName
                    , loadDeleted ? 1 : 0);
                DataTable dtable = this.LoadTable(condition);
                List<TarifTime> result = new List<TarifTime>();

                try
                {
                    MainDataSetInstance.Merge(dtable);

                    foreach (MainDataSet.TRFTIMERow row in MainDataSetInstance.TRFTIME)
                    {
                        result.Add(Mapper.RowToObject(row));
                    }
                }
                finally
                {
                    // Empties TRFTIME whether mapping succeeds or fails, so the next read starts
                    // from an empty table.
                    MainDataSetInstance.TRFTIME.Clear();
                }

                return result;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Определяет наличие ссылок на тарифную дату в тарифном диапазоне.
        /// </summary>
        /// <param name="tarifTimeId">ID тарифной даты.</param>
        /// <returns>True - если есть ссылки 
        /// False - если ссылок нет.</returns>
        public bool IsTarifTimeUsedByTarifDay(int tarifTimeId)
        {
            try
            {
                // Counts TRFDAYTRFTIME links not marked deleted that point at this time; any count
                // above zero means a tarif day still uses it.
                string query = string.Format("SELECT COUNT(*) FROM {0}"
                    , MainDataSetInstance.TRFDAYTRFTIME.TableName);
                query += string.Format(" WHERE {0} = 0 AND {1} = {2}"
                    , MainDataSetInstance.TRFDAYTRFTIME.DELFLAGColumn
                    , MainDataSetInstance.TRFDAYTRFTIME.TRFTIMEIDColumn
                    , tarifTimeId);
                int referenceAmount = Convert.ToInt32(DBManagerInstance.GetScalar(query));

                return referenceAmount != 0;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }
        #endregion

        #region Utility functions
        /// <summary>
        /// Merges the query result, then looks the row up by primary key in the dataset, returning
        /// null when it is absent.
        /// </summary>
        private MainDataSet.TRFTIMERow LoadTrfTimeRecordIntoDataSet(int id)
        {
            try
            {
                string condition = string.Format("{0} = {1}",
                    MainDataSetInstance.TRFTIME.TRFTIMEIDColumn.ColumnName, id.ToString());
                DataTable tarifTimeDataTable = this.LoadTable(condition);
                tarifTimeDataTable.TableName = MainDataSetInstance.TRFTIME.TableName;
                MainDataSetInstance.Merge(tarifTimeDataTable);

                return MainDataSetInstance.TRFTIME.FindByTRFTIMEID(id);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Builds a SELECT * FROM the TRFTIME table with the given condition and names the result
        /// after that table so Merge fills it.
        /// </summary>
        private DataTable LoadTable(string condition)
        {
            try
            {
                string query = string.Format("SELECT * FROM {0} WHERE {1}",
                    MainDataSetInstance.TRFTIME.TableName, condition);
                DataTable result = DBManagerInstance.GetDir(query);
                result.TableName = MainDataSetInstance.TRFTIME.TableName;

                return result;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }
        #endregion
    }
}
