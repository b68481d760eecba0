/*
 * Maintains warehouse records and lists them either all together or per firm through the
 * FIRMWAREHOUSE link table. Each write reloads the warehouse by WAREHOUSEID into the shared
 * WAREHOUSE table, edits WAREHOUSE[0] and calls SaveData. Reads merge query results into that
 * table, map every row, and clear it in a finally block. Unlike the other list methods of these
 * gates, a single row that fails to map here aborts the whole list with a logged, rethrown
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Object=QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
	public sealed class WarehouseGate : BaseGate
	{
		public void Add( Object.Warehouse warehouse )
		{
			try
			{
				// The generated key is stored on the object first, so Mapper writes it into the
				// new row and the caller sees it afterwards.
				warehouse.Id = DBManagerInstance.GetLatestPrimatyKey( MainDataSetInstance.WAREHOUSE.TableName, MainDataSetInstance.WAREHOUSE.WAREHOUSEIDColumn.ColumnName );
				MainDataSet.WAREHOUSERow row = this.MainDataSetInstance.WAREHOUSE.NewWAREHOUSERow();
				MainDataSetInstance.WAREHOUSE.AddWAREHOUSERow( Mapper.ObjectToRow( warehouse, row ) );
				SaveData();
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
				throw;
			}
		}

		public void Delete( Object.Warehouse warehouse )
		{
			try
			{
				LoadWarehouse( warehouse );
				// Setting the flag to 1 hides the warehouse from loadDeleted false queries while
				// keeping the row; a missing id makes this index throw.
				this.MainDataSetInstance.WAREHOUSE[ 0 ].DELFLAG = 1;
		
				SaveData();
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
				MainDataSetInstance.WAREHOUSE.Clear();
				throw;
			}
		}

		public void Modify( Object.Warehouse warehouse )
		{
			try
			{
				LoadWarehouse( warehouse );
				// The object's mapped fields replace those of the reloaded row before saving.
				ModifyRestoreWarehouse( warehouse );
				SaveData();
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
				MainDataSetInstance.WAREHOUSE.Clear();
				throw;
			}
		}

		public void Restore( Object.Warehouse warehouse )
		{
			try
			{
				LoadWarehouse( warehouse );
				// These are the same steps as Modify; the passed object's values decide the
				// outcome.
				ModifyRestoreWarehouse( warehouse );
				SaveData();
			}
			catch(Exception err)
			{
				QuaneRen.Globals.Log.Write( err, this );
				MainDataSetInstance.WAREHOUSE.Clear();
				throw;
			}
		}

		public List<Object.Warehouse> GetWarehouseObjects( bool loadDeleted )
		{
			try
			{
				var condition = string.Format( "{0} = {1}", MainDataSetInstance.WAREHOUSE.DELFLAGColumn.ColumnName, loadDeleted ? 1 : 0 );
				var warehouses = GetWarehouseTable( condition );
				var returnValue = new List<Object.Warehouse>();

				this.MainDataSetInstance.Merge( warehouses );
				foreach( MainDataSet.WAREHOUSERow row in this.MainDataSetInstance.WAREHOUSE )
				{
					// There is no per-row catch, so one mapping failure ends the loop and reaches
					// the outer catch.
					var warehouse = Mapper.RowToObject( row );
					returnValue.Add( warehouse );
				}

				return returnValue;
			}
			catch( Exception err )
			{
				QuaneRen.Globals.Log.Write( err, this );
				throw;
			}
			finally
			{
				this.MainDataSetInstance.WAREHOUSE.Clear();
			}
		}

		public List<Object.Warehouse> GetWarehouseObjectsByFirm( int firmId, bool loadDeleted )
		{
			try
			{
				// The query joins warehouses to their firm links and applies one flag value {8} to
				// both tables. For firmId 5 and loadDeleted false, it returns warehouses with flag
				// 0 linked to firm 5 by a link with flag 0. With true, both the warehouse and its
				// link must have flag 1.
				var sql = string.Format(
					"SELECT {0}.* FROM {0}, {1} WHERE {0}.{2} = {1}.{3} AND {1}.{4} = {5} AND {0}.{6} = {8} AND {1}.{7} = {8}",
					MainDataSetInstance.WAREHOUSE.TableName,
					MainDataSetInstance.FIRMWAREHOUSE.TableName,
					MainDataSetInstance.WAREHOUSE.WAREHOUSEIDColumn.ColumnName,
					MainDataSetInstance.FIRMWAREHOUSE.WAREHOUSEIDColumn.ColumnName,
					MainDataSetInstance.FIRMWAREHOUSE.FIRMIDColumn.ColumnName,
					firmId,
					MainDataSetInstance.WAREHOUSE.DELFLAGColumn.ColumnName,
					MainDataSetInstance.FIRMWAREHOUSE.DELFLAGColumn.ColumnName,
					loadDeleted ? 1 : 0 );
				var warehouses = DBManagerInstance.GetDir( sql );
				// Selecting only the warehouse columns and renaming the table makes the joined
				// result merge into the typed WAREHOUSE table.
				warehouses.TableName = MainDataSetInstance.WAREHOUSE.TableName;
				var returnValue = new List<Object.Warehouse>();

				this.MainDataSetInstance.Merge( warehouses );
				foreach( MainDataSet.WAREHOUSERow row in this.MainDataSetInstance.WAREHOUSE )
				{
					Object.Warehouse warehouse = Mapper.RowToObject( row );
					returnValue.Add( warehouse );
				}

				return returnValue;
			}
			catch( Exception err )
			{
				QuaneRen.Globals.Log.Write( err, this );
				throw;
			}
			finally
			{
				MainDataSetInstance.WAREHOUSE.Clear();
			}
		}

		private Object.Warehouse BuildWarehouse( int warehouseId )
		{
			// The result stays null when no row has this id; otherwise the merged row is mapped,
			// and WAREHOUSE is cleared in the finally.
			Object.Warehouse returnValue = null;

			string expression = string.Format( "{0} = {1}", MainDataSetInstance.WAREHOUSE.WAREHOUSEIDColumn.ColumnName, warehouseId );
			DataTable warehouseTable = GetWarehouseTable( expression );

			if( warehouseTable.Rows.Count > 0 )
			{
				try
				{
					this.MainDataSetInstance.Merge( warehouseTable );
					returnValue = Mapper.RowToObject( MainDataSetInstance.WAREHOUSE[ 0 ] );
				}
				finally
				{
					MainDataSetInstance.WAREHOUSE.Clear();
				}
			}

			return returnValue;
		}

		private void ModifyRestoreWarehouse( Object.Warehouse warehouse )
		{
			Mapper.ObjectToRow( warehouse, this.MainDataSetInstance.WAREHOUSE[ 0 ] );
		}

		private void LoadWarehouse( Object.Warehouse warehouse )
		{
			string expression = string.Format( "{0} = {1}", MainDataSetInstance.WAREHOUSE.WAREHOUSEIDColumn.ColumnName, warehouse.Id );
			// When nothing matches, nothing is merged and WAREHOUSE stays empty, so the caller's
			// WAREHOUSE[0] access throws.
			DataTable warehouseTable = GetWarehouseTable( expression );

			if( warehouseTable.Rows.Count > 0 )
			{
				this.MainDataSetInstance.Merge( warehouseTable );
			}
		}

		private DataTable GetWarehouseTable( string condition )
		{
			DataTable returnValue;

			string sql = string.Format( "SELECT * FROM {0} WHERE {1}", MainDataSetInstance.WAREHOUSE.TableName, condition );
			returnValue = DBManagerInstance.GetDir( sql );
			// DataSet.Merge matches by table name, so this renaming routes the rows into the
			// WAREHOUSE table.
			returnValue.TableName = MainDataSetInstance.WAREHOUSE.TableName;

			return returnValue;
		}
	}
}
