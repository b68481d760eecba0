/*
 * Adds, soft-deletes, edits and lists disc offer records, staging rows in the shared dataset's
 * DISCOFFER table. Every write first reloads the stored row by DISCOFFERID, merges it so it
 * becomes DISCOFFER[0], changes that row and calls SaveData. Listing and building merge a query
 * result, map rows with Mapper.RowToObject, and clear DISCOFFER in a finally block so later writes
 * find an empty table. A failed write also clears the table before rethrowing, which keeps the
 * DISCOFFER[0] assumption valid for the next call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Object = QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public sealed class DiscOfferGate : BaseGate
    {
        public void Add(Object.DiscOffer discOffer)
        {
            try
            {
                // The new offer gets its key from GetLatestPrimatyKey before mapping, so the id
                // written to the row is also visible on the caller's object after Add.
                discOffer.Id = DBManagerInstance.GetLatestPrimatyKey(MainDataSetInstance.DISCOFFER.TableName, MainDataSetInstance.DISCOFFER.DISCOFFERIDColumn.ColumnName);
                MainDataSet.DISCOFFERRow row = this.MainDataSetInstance.DISCOFFER.NewDISCOFFERRow();
                // ObjectToRow fills the new row and returns it, which is why its result can be
                // passed straight to AddDISCOFFERRow.
                MainDataSetInstance.DISCOFFER.AddDISCOFFERRow(Mapper.ObjectToRow(discOffer, row));
                SaveData();
            }
            catch (Exception err)
            {
                QuaneRen.Globals.Log.Write(err, this);
                throw;
            }
        }

        public void Delete(Object.DiscOffer discOffer)
        {

            try
            {
                LoadDiscOffer(discOffer);
                // The row is kept and only flagged with 1; a missing id leaves DISCOFFER empty, so
                // this index throws, and the catch clears and rethrows.
                this.MainDataSetInstance.DISCOFFER[0].DELFLAG = 1;

                SaveData();
            }
            catch (Exception err)
            {
                QuaneRen.Globals.Log.Write(err, this);
                MainDataSetInstance.DISCOFFER.Clear();
                throw;
            }
        }

        public void Modify(Object.DiscOffer discOffer)
        {
            try
            {
                LoadDiscOffer(discOffer);
                // This copies every mapped field of the object onto the reloaded row, so values
                // the caller left unset overwrite stored ones as well.
                ModifyRestoreDiscOfferPart(discOffer);
                SaveData();
            }
            catch (Exception err)
            {
                QuaneRen.Globals.Log.Write(err, this);
                MainDataSetInstance.DISCOFFER.Clear();
                throw;
            }
        }

        public void Restore(Object.DiscOffer discOffer)
        {
            try
            {
                LoadDiscOffer(discOffer);
                // Restore runs exactly Modify's steps; the effect depends only on the object's
                // field values.
                ModifyRestoreDiscOfferPart(discOffer);
                SaveData();
            }
            catch (Exception err)
            {
                QuaneRen.Globals.Log.Write(err, this);
                MainDataSetInstance.DISCOFFER.Clear();
                throw;
            }
        }

        public List<Object.DiscOffer> GetDiscOfferObjects(bool loadDeleted, string discName)
        {
            try
            {
                // With loadDeleted true only flagged rows come back, with false only unflagged
                // ones.
                var condition = string.Format("{0} = {1}", MainDataSetInstance.DISCOFFER.DELFLAGColumn.ColumnName, loadDeleted ? 1 : 0);

                if (!string.IsNullOrEmpty(discName))
                {
                    // The name filters on the DISCOFFERNAME column as a prefix with doubled
                    // quotes, so "A'B" gives LIKE 'A''B%'; null or empty adds no filter.
                    condition += string.Format(" AND {0} LIKE '{1}%'", MainDataSetInstance.DISCOFFER.DISCOFFERNAMEColumn.ColumnName, discName.Replace("'", "''"));
                }

                var discOffers = GetDiscOfferTable(condition);
                var returnValue = new List<Object.DiscOffer>();

                this.MainDataSetInstance.Merge(discOffers);
                foreach(MainDataSet.DISCOFFERRow row in this.MainDataSetInstance.DISCOFFER)
                {
                    try
                    {
                        Object.DiscOffer discOffer = Mapper.RowToObject(row);
                        returnValue.Add(discOffer);
                    }
                    catch (Exception exception)
                    {
                        // Rows that fail mapping are logged and skipped rather than aborting the
                        // list.
                        QuaneRen.Globals.Log.Write(exception, this);
                    }
                }

                return returnValue;
            }
            catch (Exception err)
            {
                QuaneRen.Globals.Log.Write(err, this);
                throw;
            }
            finally
            {
                MainDataSetInstance.DISCOFFER.Clear();
            }
        }

        private Object.DiscOffer BuildDiscOfferPart(int discOfferId)
        {
            Object.DiscOffer returnValue = null;

            string condition = string.Format("{0} = {1}", MainDataSetInstance.DISCOFFER.DISCOFFERIDColumn.ColumnName, discOfferId);
            DataTable discOfferTable = GetDiscOfferTable(condition);

            if (discOfferTable.Rows.Count > 0)
            {
                try
                {
                    // The merged table holds only this id's rows, so index 0 is the match; the
                    // finally clears the table whether or not mapping succeeds.
                    this.MainDataSetInstance.Merge(discOfferTable);
                    returnValue = Mapper.RowToObject(MainDataSetInstance.DISCOFFER[0]);
                }
                finally
                {
                    MainDataSetInstance.DISCOFFER.Clear();
                }
            }

            return returnValue;
        }

        private void ModifyRestoreDiscOfferPart( Object.DiscOffer discOffer )
		{
            Mapper.ObjectToRow(discOffer, this.MainDataSetInstance.DISCOFFER[0]);
		}

        private void LoadDiscOffer(Object.DiscOffer discOffer)
        {
            // The id is inserted as a number, giving for example "<DISCOFFERID column> = 42".
            string expression = string.Format("{0} = {1}", MainDataSetInstance.DISCOFFER.DISCOFFERIDColumn.ColumnName, discOffer.Id);
            DataTable discOfferTable = GetDiscOfferTable(expression);

            if (discOfferTable.Rows.Count > 0)
            {
                this.MainDataSetInstance.Merge(discOfferTable);
            }
        }

        private DataTable GetDiscOfferTable(string condition)
        {
            DataTable returnValue;

            string sql = string.Format("SELECT * FROM {0} WHERE {1}", MainDataSetInstance.DISCOFFER.TableName, condition);
			returnValue = DBManagerInstance.GetDir( sql );
            // DataSet.Merge matches tables by name, so this renaming makes the rows land in the
            // typed DISCOFFER table.
            returnValue.TableName = MainDataSetInstance.DISCOFFER.TableName;

			return returnValue;
		}
	}
}
