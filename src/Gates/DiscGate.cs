/*
 * Stores and reads disc records through the shared dataset's DISC table, which serves as a scratch
 * area. Writes select the target row by id, merge it into DISC, change DISC[0] and call SaveData.
 * Reads merge a query result, map each row to a Disc, and then empty DISC in a finally block. Each
 * write assumes its row is DISC[0], so reads, builds and failed writes all clear DISC before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Object=QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
	public sealed class DiscGate : BaseGate
	{
        public void Add(Object.Disc disc)
		{
			try
			{
                // The key from GetLatestPrimatyKey for the DISC table and DISCID column is set on
                // the object before mapping, so both the new row and the caller's Disc carry it.
                disc.Id = DBManagerInstance.GetLatestPrimatyKey(MainDataSetInstance.DISC.TableName, MainDataSetInstance.DISC.DISCIDColumn.ColumnName);
                MainDataSet.DISCRow row = this.MainDataSetInstance.DISC.NewDISCRow();
                MainDataSetInstance.DISC.AddDISCRow(Mapper.ObjectToRow(disc, row));
                SaveData();
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
				throw;
			}
		}

        public void Delete(Object.Disc disc)
		{
			
			try
			{
                LoadDisc(disc);
                // This is a soft delete: the row stays and only its flag becomes 1, so it drops
                // out of GetDiscObjects(false). If no row matched the id, DISC[0] throws, and the
                // catch clears DISC and rethrows.
                this.MainDataSetInstance.DISC[0].DELFLAG = 1;
		
				SaveData();
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
                MainDataSetInstance.DISC.Clear();
				throw;
			}
		}

        public void Modify(Object.Disc disc)
		{			
			try
			{
                LoadDisc(disc);
                ModifyRestoreDiscPart(disc);
				SaveData();
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
                MainDataSetInstance.DISC.Clear();
				throw;
			}
		}

        public void Restore(Object.Disc disc)
		{
			try
			{
                LoadDisc(disc);
                // These are the same steps as Modify, and the stored row takes whatever values the
                // passed object holds.
                ModifyRestoreDiscPart(disc);
				SaveData();
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
                MainDataSetInstance.DISC.Clear();
				throw;
			}
		}

        public List<Object.Disc> GetDiscObjects(bool loadDeleted, string discName)
		{
			try
			{
                // Only one flag value is selected: false yields non-deleted rows and true yields
                // only deleted ones, never both.
                var condition = string.Format("{0} = {1}", MainDataSetInstance.DISC.DELFLAGColumn.ColumnName, loadDeleted ? 1 : 0);

                if (!string.IsNullOrEmpty(discName))
                {
                    // Quotes are doubled for the SQL literal and the trailing % makes this a
                    // prefix match, so O'Ne becomes LIKE 'O''Ne%'.
                    condition += string.Format(" AND {0} LIKE '{1}%'", MainDataSetInstance.DISC.DISCNAMEColumn.ColumnName, discName.Replace("'", "''"));
                }

                var discs = GetDiscTable(condition);
                var returnValue = new List<Object.Disc>();

				this.MainDataSetInstance.Merge( discs );
                foreach(MainDataSet.DISCRow row in this.MainDataSetInstance.DISC)
				{
					try
					{
                        Object.Disc disc = Mapper.RowToObject(row);
                        returnValue.Add(disc);
					}
                    catch (Exception exception)
					{
                        // A row that fails to map is logged and left out, so the list can be
                        // shorter than the query result instead of the whole call failing.
                        QuaneRen.Globals.Log.Write(exception, this);
					}
				}

				return returnValue;
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
				throw;
			}
			finally
			{
                MainDataSetInstance.DISC.Clear();
			}
		}

        private Object.Disc BuildDiscPart(int discId)
		{
            // The result stays null when no row has the id; otherwise the merged row is mapped,
            // and DISC is emptied even if mapping throws.
            Object.Disc returnValue = null;

            string condition = string.Format("{0} = {1}", MainDataSetInstance.DISC.DISCIDColumn.ColumnName, discId);
            DataTable discTable = GetDiscTable(condition);

            if (discTable.Rows.Count > 0)
			{
				try
				{
                    this.MainDataSetInstance.Merge(discTable);
                    returnValue = Mapper.RowToObject(MainDataSetInstance.DISC[0]);
				}
				finally
				{
                    MainDataSetInstance.DISC.Clear();
				}
			}

			return returnValue;
		}

        private void ModifyRestoreDiscPart(Object.Disc disc)
		{
            Mapper.ObjectToRow(disc, this.MainDataSetInstance.DISC[0]);
		}

        private void LoadDisc(Object.Disc disc)
		{
            string expression = string.Format("{0} = {1}", MainDataSetInstance.DISC.DISCIDColumn.ColumnName, disc.Id);
            DataTable discTable = GetDiscTable(expression);

            if (discTable.Rows.Count > 0)
			{
                this.MainDataSetInstance.Merge(discTable);
			}
		}

        private DataTable GetDiscTable(string condition)
		{
			DataTable returnValue;

            string sql = string.Format("SELECT * FROM {0} WHERE {1}", MainDataSetInstance.DISC.TableName, condition);
			returnValue = DBManagerInstance.GetDir( sql );
            // Renaming the result lets DataSet.Merge match it to the typed DISC table by name.
            returnValue.TableName = MainDataSetInstance.DISC.TableName;

			return returnValue;
		}
	}
}
