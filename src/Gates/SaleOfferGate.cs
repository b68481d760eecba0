/*
 * Persists and lists sale offers, using the shared dataset's SALEOFFER table as a one-row or
 * result-sized workspace. Writes reload the stored row by SALEOFFERID, merge it in as
 * SALEOFFER[0], apply the change and call SaveData. Reads map merged rows to SaleOffer objects and
 * clear SALEOFFER afterwards, as failed writes do, so the next write's row lands at index 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Object=QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
	public sealed class SaleOfferGate : BaseGate
	{
		public void Add( Object.SaleOffer saleOffer )
		{
			try
			{
				// The key comes from GetLatestPrimatyKey and is assigned before mapping, so the
				// mapped row and the caller's object share it.
				saleOffer.Id = DBManagerInstance.GetLatestPrimatyKey( MainDataSetInstance.SALEOFFER.TableName, MainDataSetInstance.SALEOFFER.SALEOFFERIDColumn.ColumnName );
                MainDataSet.SALEOFFERRow row = this.MainDataSetInstance.SALEOFFER.NewSALEOFFERRow();
                MainDataSetInstance.SALEOFFER.AddSALEOFFERRow(Mapper.ObjectToRow(saleOffer, row));
                SaveData();
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
				throw;
			}
		}

		public void Delete( Object.SaleOffer saleOffer )
		{
			
			try
			{
				LoadSaleOffer( saleOffer );
				// This marks the row as deleted instead of removing it; with no row for the id,
				// the index throws and the catch clears and rethrows.
				this.MainDataSetInstance.SALEOFFER[ 0 ].DELFLAG = 1;
		
				SaveData();
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
				MainDataSetInstance.SALEOFFER.Clear();
				throw;
			}
		}

		public void Modify( Object.SaleOffer saleOffer )
		{			
			try
			{
				LoadSaleOffer( saleOffer );
				// The mapper overwrites the loaded row with the object's values, and SaveData then
				// stores that row.
				ModifyRestoreSaleOfferPart( saleOffer );
				SaveData();
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
				MainDataSetInstance.SALEOFFER.Clear();
				throw;
			}
		}

		public void Restore( Object.SaleOffer saleOffer )
		{
			try
			{
				LoadSaleOffer( saleOffer );
				// These are the same steps as Modify, so only the object's contents distinguish a
				// restore.
				ModifyRestoreSaleOfferPart( saleOffer );
				SaveData();
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
				MainDataSetInstance.SALEOFFER.Clear();
				throw;
			}
		}

        public List<Object.SaleOffer> GetSaleOfferObjects(bool loadDeleted)
		{
			try
			{
                // There is no name filter here, and a single flag value is selected: false returns
                // active offers, true only deleted ones.
                var condition = string.Format("{0} = {1}", MainDataSetInstance.SALEOFFER.DELFLAGColumn.ColumnName, loadDeleted ? 1 : 0);
                var saleOffers = GetSaleOfferTable(condition);
				var returnValue = new List<Object.SaleOffer>();

				this.MainDataSetInstance.Merge( saleOffers );
                foreach(MainDataSet.SALEOFFERRow row in this.MainDataSetInstance.SALEOFFER)
				{
					try
					{
                        Object.SaleOffer saleOffer = Mapper.RowToObject(row);
                        returnValue.Add(saleOffer);
					}
                    catch(Exception exception)
					{
                        // A row that fails mapping is logged and omitted, so the other offers are
                        // still returned.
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
				MainDataSetInstance.SALEOFFER.Clear();
			}
		}

		private Object.SaleOffer BuildSaleOfferPart( int saleOfferId )
		{
			// The result stays null when no row has this id; the finally empties SALEOFFER even if
			// mapping fails.
			Object.SaleOffer returnValue = null;

			string condition = string.Format( "{0} = {1}", MainDataSetInstance.SALEOFFER.SALEOFFERIDColumn.ColumnName, saleOfferId );
			DataTable saleOfferTable = GetSaleOfferTable( condition );

			if( saleOfferTable.Rows.Count > 0 )
			{
				try
				{
					this.MainDataSetInstance.Merge( saleOfferTable );
                    returnValue = Mapper.RowToObject(MainDataSetInstance.SALEOFFER[0]);
				}
				finally
				{
					MainDataSetInstance.SALEOFFER.Clear();
				}
			}

			return returnValue;
		}

		private void ModifyRestoreSaleOfferPart( Object.SaleOffer saleOffer )
		{
            Mapper.ObjectToRow(saleOffer, this.MainDataSetInstance.SALEOFFER[0]);
		}

		private void LoadSaleOffer( Object.SaleOffer saleOffer )
		{
			// The numeric id is formatted straight into the condition, for example "<SALEOFFERID
			// column> = 12".
			string expression = string.Format( "{0} = {1}", MainDataSetInstance.SALEOFFER.SALEOFFERIDColumn.ColumnName, saleOffer.Id );
            DataTable saleOfferTable = GetSaleOfferTable( expression );

            if( saleOfferTable.Rows.Count > 0 )
			{
                this.MainDataSetInstance.Merge( saleOfferTable );
			}
		}

		private DataTable GetSaleOfferTable( string condition )
		{
			DataTable returnValue;

			string sql = string.Format( "SELECT * FROM {0} WHERE {1}", MainDataSetInstance.SALEOFFER.TableName, condition );
			returnValue = DBManagerInstance.GetDir( sql );
			// Renaming the result lets DataSet.Merge place the rows into the typed SALEOFFER
			// table.
			returnValue.TableName = MainDataSetInstance.SALEOFFER.TableName;

			return returnValue;
		}

	}
}
