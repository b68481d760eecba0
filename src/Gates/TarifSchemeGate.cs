/*
 * Saves TarifScheme objects across three tables, TRFSCHEME, TRFDAY for each of its days and
 * TRFDAYTRFTIME linking a day to TRFTIME rows, using the shared typed dataset MainDataSetInstance.
 * Writes load the scheme's rows into that dataset, change them and call SaveData once; a failure
 * is logged, the three tables are cleared and the exception is rethrown. Deleting only sets
 * DELFLAG to 1, and Modify and Restore reconcile stored rows against the object's days and times.
 * Reads merge a query result into the dataset, map rows to objects and clear the table in a
 * finally block.
 */
using QuaneRen.Globals;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public sealed class TarifSchemeGate : BaseGate
    {
        /// <summary>
        /// Добавляет новую тарифную схему в бд.
        /// </summary>
        /// <param name="tarifScheme">Новая тарифная схема.</param>
        public void Add(TarifScheme tarifScheme)
        {
            try
            {
                // The new key is put on tarifScheme before any row is mapped, since every row
                // below is built from this object.
                tarifScheme.Id = DBManagerInstance.GetLatestPrimatyKey(MainDataSetInstance.TRFSCHEME.TableName, MainDataSetInstance.TRFSCHEME.TRFSCHEMEIDColumn.ColumnName);
                MainDataSet.TRFSCHEMERow tarifSchemeWriter = MainDataSetInstance.TRFSCHEME.NewTRFSCHEMERow();
                MainDataSetInstance.TRFSCHEME.AddTRFSCHEMERow(Mapper.ObjectToRow(tarifScheme, tarifSchemeWriter));

                // One TRFDAY row per day and one TRFDAYTRFTIME row per time of that day; no
                // TRFTIME row is added here, so the times are expected to exist already.
                foreach (TarifDay tarifDay in tarifScheme.TarifDays)
                {
                    MainDataSet.TRFDAYRow tarifDayWriter = MainDataSetInstance.TRFDAY.NewTRFDAYRow();
                    MainDataSetInstance.TRFDAY.AddTRFDAYRow(Mapper.ObjectsToRow(tarifScheme, tarifDay, tarifDayWriter));

                    foreach (TarifTime trfTimeObj in tarifDay.TarifTimes)
                    {
                        MainDataSet.TRFDAYTRFTIMERow tarifTimeWriter = MainDataSetInstance.TRFDAYTRFTIME.NewTRFDAYTRFTIMERow();
                        MainDataSetInstance.TRFDAYTRFTIME.AddTRFDAYTRFTIMERow(Mapper.ObjectsToRow(tarifScheme, tarifDay, trfTimeObj, tarifTimeWriter));
                    }
                }

                // One SaveData call writes the scheme, day and link rows together.
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                // Clearing drops the rows added or changed before the failure, which would
                // otherwise stay in the shared dataset for the next operation.
                MainDataSetInstance.TRFSCHEME.Clear();
                MainDataSetInstance.TRFDAY.Clear();
                MainDataSetInstance.TRFDAYTRFTIME.Clear();

                throw;
            }
        }

        /// <summary>
        /// Удаляет(ставит DELFLAG = 1) тарифную схему в бд.
        /// </summary>
        /// <param name="tarifScheme">Удаляемая тарифная схема.</param>
        public void Delete(TarifScheme tarifScheme)
        {
            try
            {
                // Loads the scheme row and every day and link row of the scheme, including ones
                // already marked deleted.
                this.LoadTrfScheme(tarifScheme);
                this.LoadTrfDays(tarifScheme.Id);
                this.LoadTrfDayTrfTimes(tarifScheme.Id);

                // If no scheme row has this Id the indexer throws and the catch block clears and
                // rethrows. Every TRFDAY and TRFDAYTRFTIME row in the dataset is then marked, so
                // those tables must hold only this scheme's rows; TRFTIME rows are left as they
                // are.
                MainDataSetInstance.TRFSCHEME[0].DELFLAG = 1;

                foreach (MainDataSet.TRFDAYRow tarifDayReader in MainDataSetInstance.TRFDAY)
                {
                    tarifDayReader.DELFLAG = 1;
                }

                foreach (MainDataSet.TRFDAYTRFTIMERow trfDayTrfTimeReader in MainDataSetInstance.TRFDAYTRFTIME)
                {
                    trfDayTrfTimeReader.DELFLAG = 1;
                }

                this.SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MainDataSetInstance.TRFSCHEME.Clear();
                MainDataSetInstance.TRFDAY.Clear();
                MainDataSetInstance.TRFDAYTRFTIME.Clear();

                throw;
            }
        }
        
        /// <summary>
        /// Изменяет тарифную схему в бд
        /// </summary>
        /// <param name="tarifScheme">Новая тарифная схема.</param>
        public void Modify(TarifScheme tarifScheme)
        {
            try
            {
                // Every stored row is loaded, deleted or not, so the reconcile steps below find
                // and rewrite it instead of adding a second row for the same key.
                this.LoadTrfScheme(tarifScheme);
                this.LoadTrfDays(tarifScheme.Id);
                this.LoadTrfDayTrfTimes(tarifScheme.Id);

                // Scheme row first, then days, then links; each step works on the rows loaded
                // above.
                this.ModifyRestoreTrfSchemePart(tarifScheme);
                this.ModifyRestoreTrfDayPart(tarifScheme);
                this.ModifyRestoreTrfDayTrfTimesPart(tarifScheme);

                this.SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MainDataSetInstance.TRFSCHEME.Clear();
                MainDataSetInstance.TRFDAY.Clear();
                MainDataSetInstance.TRFDAYTRFTIME.Clear();

                throw;
            }
        }
        
        /// <summary>
        /// Восстанавливает тарифную схему в бд
        /// </summary>
        /// <param name="tarifScheme">Новая тарифная схема.</param>
        public void Restore(TarifScheme tarifScheme)
        {
            try
            {
                // Runs the same load and reconcile steps as Modify.
                this.LoadTrfScheme(tarifScheme);
                this.LoadTrfDays(tarifScheme.Id);
                this.LoadTrfDayTrfTimes(tarifScheme.Id);

                this.ModifyRestoreTrfSchemePart(tarifScheme);
                this.ModifyRestoreTrfDayPart(tarifScheme);
                this.ModifyRestoreTrfDayTrfTimesPart(tarifScheme);

                this.SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MainDataSetInstance.TRFSCHEME.Clear();
                MainDataSetInstance.TRFDAY.Clear();
                MainDataSetInstance.TRFDAYTRFTIME.Clear();

                throw;
            }
        }

        #region GetObjects
        /// <summary>
        /// Получает список объектов(без ассоциаций) удаленных или не удаленных
        /// тарифных схем из таблицы TRFSCHEME.
        /// </summary>
        /// <param name="loadDeleted">Загружать удаленные записи
        /// или не удаленнные.</param>
        /// <returns>Объекта без ассоциаций
        /// удаленных или не удаленных тарифных схем.</returns>
        public List<TarifScheme> GetCutTarifSchemeObjects(bool loadDeleted)
        {
            try
            {
                // loadDeleted true gives the condition DELFLAG = 1, false gives DELFLAG = 0, using
                // the dataset's column name.
                string condition = string.Format(
                    "{0} = {1}"
                    , MainDataSetInstance.TRFSCHEME.DELFLAGColumn.ColumnName
                    , loadDeleted ? 1 : 0);
                DataTable dTrfScheme = GetTarifSchemeTable(condition);
                List<TarifScheme> result = new List<TarifScheme>();
                // Merged rows are read back as typed rows; the finally block empties TRFSCHEME
                // again whether mapping succeeds or not.
                MainDataSetInstance.Merge(dTrfScheme);

                foreach (MainDataSet.TRFSCHEMERow tarifSchemeReader in MainDataSetInstance.TRFSCHEME)
                {
                    result.Add(Mapper.RowToObject(tarifSchemeReader));
                }

                return result;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                MainDataSetInstance.TRFSCHEME.Clear();
            }
        }

        /// <summary>
        /// Получает полноценный объект тарифной схемы.
        /// </summary>
        /// <param name="tarifSchemeId">Id полноценного объекта.</param>
        /// <returns>Полноценный объект тарифной схемы.</returns>
        public TarifScheme GetFullTarifSchemeObject(int tarifSchemeId)
        {
            try
            {
                // Null when no scheme row has this id; times are built after days because
                // BuildTarifTimePart walks the TarifDays list that BuildTarifDayPart fills.
                TarifScheme tarifScheme = this.BuildTarifSchemePart(tarifSchemeId);

                if (tarifScheme != null)
                {
                    this.BuildTarifDayPart(tarifScheme);
                    this.BuildTarifTimePart(tarifScheme);
                }

                return tarifScheme;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                throw;
            }
        }

        /// <summary>
        /// Возвращает объект тарифной схемы, определенный своим именем.
        /// </summary>
        /// <param name="tarifSchemeName">Имя тарифной схемы.</param>
        /// <returns>Объект тарифной схемы.</returns>
        public TarifScheme GetCutTarifSchemeObject(string tarifSchemeName)
        {
            // Single quotes in the name are doubled, so a'b becomes the literal 'a''b' in the
            // condition. A null name fails at Replace before the try block, so that error is not
            // logged here.
            string condition = string.Format(
                    "{0} = '{1}'"
                    , MainDataSetInstance.TRFSCHEME.TRFSCHEMENAMEColumn.ColumnName
                    , tarifSchemeName.Replace("'", "''"));
            DataTable dTrfScheme = this.GetTarifSchemeTable(condition);

            try
            {
                MainDataSetInstance.Merge(dTrfScheme);

                // Null when nothing matches; with several matches the first row is used.
                if (MainDataSetInstance.TRFSCHEME.Count == 0)
                {
                    return null;
                }

                return Mapper.RowToObject(MainDataSetInstance.TRFSCHEME[0]);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                MainDataSetInstance.TRFSCHEME.Clear();
            }
        }

        /// <summary>
        /// Определяет наличие ссылок на тарифную диаграмму ценового агрегата.
        /// </summary>
        /// <param name="tarifSchemeId">ID тарифной диаграммы.</param>
        /// <returns>True - если есть ссылки 
        /// False - если ссылок нет.</returns>
        public bool IsTarifSchemeUsedByPackPrc(int tarifSchemeId)
        {
            try
            {
                // Counts PACKPRC rows not marked deleted whose TRFSCHEMEID equals the id; any
                // count above zero means the scheme is in use. The DataColumn objects are
                // formatted through their ToString, which gives the column name when the column
                // has no Expression.
                string query = string.Format("SELECT COUNT(*) FROM {0}"
                    , MainDataSetInstance.PACKPRC.TableName);
                query += string.Format(" WHERE {0} = 0 AND {1} = {2}"
                    , MainDataSetInstance.PACKPRC.DELFLAGColumn
                    , MainDataSetInstance.PACKPRC.TRFSCHEMEIDColumn
                    , tarifSchemeId);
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

        #region GetTarifSchemes private

        /// <summary>
        /// Получает головную часть объекта тарифной схемы.
        /// </summary>
        /// <param name="tarifSchemeId">Id тарифной схемы.</param>
        private TarifScheme BuildTarifSchemePart(int tarifSchemeId)
        {
            // Returns null and leaves the dataset untouched when the query finds no row; otherwise
            // maps the first row and clears TRFSCHEME in finally.
            TarifScheme tarifScheme = null;
            string condition = string.Format("{0} = {1}"
                , MainDataSetInstance.TRFSCHEME.TRFSCHEMEIDColumn.ColumnName
                , tarifSchemeId);
            DataTable dTrfScheme = this.GetTarifSchemeTable(condition);
            
            if (dTrfScheme.Rows.Count != 0)
            {
                try
                {
                    MainDataSetInstance.Merge(dTrfScheme);
                    tarifScheme = Mapper.RowToObject(MainDataSetInstance.TRFSCHEME[0]);
                }
                finally
                {
                    MainDataSetInstance.TRFSCHEME.Clear();
                }
            }
            return tarifScheme;
        }

        private void BuildTarifDayPart(TarifScheme tarifScheme)
        {
            // All day rows of the scheme are fetched, but only those with DELFLAG 0 go into a
            // fresh TarifDays list, replacing any list the object had.
            string condition = string.Format(
                "{0} = {1}", MainDataSetInstance.TRFDAY.TRFSCHEMEIDColumn.ColumnName, tarifScheme.Id);
            DataTable dTarifDay = this.GetTarifDayTable(condition);
            
            try
            {
                MainDataSetInstance.Merge(dTarifDay);
                tarifScheme.TarifDays = new List<TarifDay>();
                foreach (MainDataSet.TRFDAYRow tarifDayReader in MainDataSetInstance.TRFDAY)
                {
                    if (tarifDayReader.DELFLAG == 0)
                    {
                        tarifScheme.TarifDays.Add(Mapper.RowToObject(tarifDayReader));
                    }
                }
            }
            finally
            {
                MainDataSetInstance.TRFDAY.Clear();
            }
        }

        /// <summary>
        /// Runs one query per day. For a day whose DayOfWeek casts to 2 in scheme 7, the inner
        /// select takes TRFTIMEID from link rows with day 2, scheme 7 and DELFLAG 0, and the outer
        /// one loads those TRFTIME rows; time rows with a non-zero DELFLAG are then skipped too.
        /// </summary>
        private void BuildTarifTimePart(TarifScheme tarifScheme)
        {
            //TRFTIME
            string tarifTimeTable = MainDataSetInstance.TRFTIME.TableName;
            //TRFDAY(join)TRFTIME
            string tarifDayTarifTimeTable = MainDataSetInstance.TRFDAYTRFTIME.TableName;
            //TRFTIME
            //- columns
            string tarifTimeIdColumn = MainDataSetInstance.TRFTIME.TRFTIMEIDColumn.ColumnName;
            //TRFDAY(join)TRFTIME
            //- columns
            string tarifTimeId_joinTarifDayTarifTimeColumn = MainDataSetInstance.TRFDAYTRFTIME.TRFTIMEIDColumn.ColumnName;
            string dayOfWeek_joinTarifDayTarifTimeColumn = MainDataSetInstance.TRFDAYTRFTIME.TRFDAYOFWEEKColumn.ColumnName;
            string schemeId_joinTarifDayTarifTimeColumn = MainDataSetInstance.TRFDAYTRFTIME.TRFSCHEMEIDColumn.ColumnName;
            string trfDayTrfTimeDeleted_joinTable = MainDataSetInstance.TRFDAYTRFTIME.DELFLAGColumn.ColumnName;

            foreach (TarifDay tarifDay in tarifScheme.TarifDays)
            {
                StringBuilder query = new StringBuilder();
                //берет ссылки на соотвествующие тарифные таймы
                //тарифного дня
                query.AppendFormat("SELECT * FROM {0} WHERE TRFTIMEID IN (", tarifTimeTable);
                query.AppendFormat("SELECT {0} FROM {1} ", tarifTimeId_joinTarifDayTarifTimeColumn, tarifDayTarifTimeTable);
                query.AppendFormat("WHERE {0} = {1} AND {2} = {3} AND {4} = 0)"
                    , dayOfWeek_joinTarifDayTarifTimeColumn, (int)tarifDay.DayOfWeek
                    , schemeId_joinTarifDayTarifTimeColumn, tarifScheme.Id
                    , trfDayTrfTimeDeleted_joinTable);

                DataTable dTrfTime = DBManagerInstance.GetDir(query.ToString());
                // Naming the result after the dataset table makes Merge add the rows to TRFTIME
                // rather than to a new table.
                dTrfTime.TableName = tarifTimeTable;

                try
                {
                    MainDataSetInstance.Merge(dTrfTime);
                    tarifDay.TarifTimes = new List<TarifTime>();

                    foreach (MainDataSet.TRFTIMERow tarifTimeReader in MainDataSetInstance.TRFTIME)
                    {
                        if (tarifTimeReader.DELFLAG == 0)
                        {
                            tarifDay.TarifTimes.Add(Mapper.RowToObject(tarifTimeReader));
                        }
                    }
                }
                finally
                {
                    // Emptied after every day, so one day's times do not show up in the next day's
                    // list.
                    MainDataSetInstance.TRFTIME.Clear();
                }
            }
        }
        #endregion

        #region Модификация и Восстановление TarifScheme private

        private void ModifyRestoreTrfSchemePart(TarifScheme scheme)
        {
            // Needs the scheme row loaded by LoadTrfScheme at index 0.
            Mapper.ObjectToRow(scheme, MainDataSetInstance.TRFSCHEME[0]);
        }

        /// <summary>
        /// Rows are matched to days by TRFDAYOFWEEK alone, which works because only this scheme's
        /// days were loaded. Example: stored days 1 and 2, object days 2 and 3: row 1 gets DELFLAG
        /// 1, row 2 is rewritten from day 2, and a new row is added for day 3.
        /// </summary>
        private void ModifyRestoreTrfDayPart(TarifScheme scheme)
        {
            //объекты в объекте тарифной схемы
            List<TarifDay> objs = scheme.TarifDays;
            //строки в объекте тарифной схемы
            //1)объект не пускан
            //2)объект не существует не обновляем
            //3)объект существует но не удален обновляем
            //4)объект существует но удален обнобновляем 
            foreach (MainDataSet.TRFDAYRow dayRow in MainDataSetInstance.TRFDAY)
            {
                TarifDay day = objs.Find(tarifDay => (int)tarifDay.DayOfWeek == dayRow.TRFDAYOFWEEK);
                if (day == null)
                {
                    dayRow.DELFLAG = 1;
                }
                else
                {
                    Mapper.ObjectsToRow(scheme, day, dayRow);
                }
            }
            //объекты в объетке тарифной схемы
            foreach (TarifDay obj in objs)
            {
                // Looked up by day and scheme id; rows rewritten in the loop above are found here,
                // so only days without any stored row get a new one.
                MainDataSet.TRFDAYRow trfDayRow = MainDataSetInstance.TRFDAY.FindByTRFDAYOFWEEKTRFSCHEMEID(
                    (int)obj.DayOfWeek, scheme.Id);
                if (trfDayRow == null)
                {
                    MainDataSetInstance.TRFDAY.AddTRFDAYRow(Mapper.ObjectsToRow(
                        scheme, obj, MainDataSetInstance.TRFDAY.NewTRFDAYRow()));
                }
            }
        }

        /// <summary>
        /// Same reconciliation keyed by day and time id. Example: stored links (day 1, time 10) and
        /// (day 1, time 11), object day 1 holding times 11 and 12: the link to 10 gets DELFLAG 1,
        /// the link to 11 is rewritten, and a link to 12 is added. Every link of a day missing from
        /// the object is marked deleted.
        /// </summary>
        private void ModifyRestoreTrfDayTrfTimesPart(TarifScheme scheme)
        {
            //объекты в объекте тарифной схемы по дням
            List<TarifDay> objs = scheme.TarifDays;
            //строки в объекте тарифной схемы по дням
            //1)объект не пускан
            //2)объект не существует не обновляем
            //3)объект существует но не удален обновляем
            //4)объект существует но удален обнобновляем 
            foreach (MainDataSet.TRFDAYTRFTIMERow row in MainDataSetInstance.TRFDAYTRFTIME)
            {
                TarifDay day = objs.Find(tarifDay => (int)tarifDay.DayOfWeek == row.TRFDAYOFWEEK);
                if (day == null)
                {
                    row.DELFLAG = 1;
                }
                else
                {
                    TarifTime time = day.TarifTimes.Find(tarifTime => tarifTime.Id == row.TRFTIMEID);
                    if (time == null)
                    {
                        //диапазон в том дне обьекте отсутсвует - на удалении
                        row.DELFLAG = 1;
                    }
                    else
                    {
                        //диапозон в этом дне существует ваше добро на обновление
                        Mapper.ObjectsToRow(scheme, day, time, row);
                    }
                }
            }
            //объекты в объекте тарифной схемы по дням
            foreach (TarifDay day in objs)
            {
                foreach (TarifTime time in day.TarifTimes)
                {
                    MainDataSet.TRFDAYTRFTIMERow trfDayTrfTimeRow = MainDataSetInstance.TRFDAYTRFTIME.FindByTRFDAYOFWEEKTRFSCHEMEIDTRFTIMEID(
                        (int)day.DayOfWeek, scheme.Id, time.Id);
                    if (trfDayTrfTimeRow == null)
                    {
                        MainDataSetInstance.TRFDAYTRFTIME.AddTRFDAYTRFTIMERow(Mapper.ObjectsToRow(
                            scheme, day, time, MainDataSetInstance.TRFDAYTRFTIME.NewTRFDAYTRFTIMERow()));
                    }
                }
            }
        }

        #endregion

        #region LoadTarifScheme
        /// <summary>
        /// The Load methods merge only when the query returned rows and do not clear the tables
        /// first, so rows already in the dataset stay alongside the loaded ones.
        /// </summary>
        private void LoadTrfScheme(TarifScheme tarifScheme)
        {
            string condition = string.Format("{0} = {1}"
                , MainDataSetInstance.TRFSCHEME.TRFSCHEMEIDColumn.ColumnName
                , tarifScheme.Id);
            DataTable dTrfScheme = this.GetTarifSchemeTable(condition);

            if (dTrfScheme.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(dTrfScheme);
            }
        }

        private void LoadTrfDays(int trfSchemeId)
        {
            string condition = string.Format("{0} = {1}",
                MainDataSetInstance.TRFDAY.TRFSCHEMEIDColumn.ColumnName, trfSchemeId);
            DataTable dTrfDay = this.GetTarifDayTable(condition);

            if (dTrfDay.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(dTrfDay);
            }
        }

        private void LoadTrfDayTrfTimes(int trfSchemeId)
        {
            string condition = string.Format("{0} = {1}",
                MainDataSetInstance.TRFDAYTRFTIME.TRFSCHEMEIDColumn.ColumnName, trfSchemeId);
            DataTable dTrfDayTrfTime = this.GetTarifDayTarifTimeTable(condition);

            if (dTrfDayTrfTime.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(dTrfDayTrfTime);
            }
        }
        #endregion

        #region GetTables
        /// <summary>
        /// Each GetTables method pastes the condition text after WHERE and names the result after
        /// the dataset table so that Merge fills the typed table.
        /// </summary>
        private DataTable GetTarifSchemeTable(string condition)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1}",
                MainDataSetInstance.TRFSCHEME.TableName, condition);
            DataTable dTrfScheme = DBManagerInstance.GetDir(query);
            dTrfScheme.TableName = MainDataSetInstance.TRFSCHEME.TableName;

            return dTrfScheme;
        }

        private DataTable GetTarifDayTable(string condition)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1}",
                MainDataSetInstance.TRFDAY.TableName, condition);
            DataTable dTrfDay = DBManagerInstance.GetDir(query);
            dTrfDay.TableName = MainDataSetInstance.TRFDAY.TableName;

            return dTrfDay;
        }

        private DataTable GetTarifDayTarifTimeTable(string condition)
        {
            string query = string.Format("SELECT * FROM {0} WHERE {1}",
                MainDataSetInstance.TRFDAYTRFTIME.TableName, condition);
            DataTable dTrfDayTrfTime = DBManagerInstance.GetDir(query);
            dTrfDayTrfTime.TableName = MainDataSetInstance.TRFDAYTRFTIME.TableName;

            return dTrfDayTrfTime;
        }
        #endregion
    }
}
