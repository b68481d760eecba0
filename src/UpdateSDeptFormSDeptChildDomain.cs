/*
 * Reads and edits SDEPT records. GetSDeptInfo queries the database by name and returns an
 * SDeptInfo, or null. LoadRecordIntoDataSet merges one record by id into the shared MainDataSet
 * and caches it for Source. Add, Modify and Restore only change rows in mainDataSet.SDEPT and
 * write nothing to the database here. Modify and Restore change only rows already in that table,
 * so LoadRecordIntoDataSet must run for the same id first.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for UpdateSDeptFormSDeptChildDomain.
	/// </summary>
	internal class UpdateSDeptFormSDeptChildDomain : ChildBaseDamain, IUpdateSDeptFormSDeptDomain, 
	                                                 IUpdateSDeptFormUpdateSDeptDomain, IUpdateSDeptFormShowSDeptDomain
	{
		#region Attributes

		/// <summary>
		/// Cached copy of the record last loaded by LoadRecordIntoDataSet; null when nothing was
		/// found or after ClearSource.
		/// </summary>
		private SDeptInfo sDeptInfo;
		
		private DBManager dbManager;

		#endregion
		
		#region Constructor
		
		public UpdateSDeptFormSDeptChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;

			this.sDeptInfo = null;
		}

		#endregion
		
		#region IUpdateSDeptFormSDepDomain Memebers

		SDeptInfo IUpdateSDeptFormSDeptDomain.GetSDeptInfo(string sDeptName)
		{
			string methodCaption = string.Format( "GetSDeptInfo({0})", sDeptName );
			Log.Write(methodCaption, Log.MessageType.TraceInfo, this);

			DataTable sDeptTable = null;
			SDeptInfo sDeptInfo = null;
			try
			{
				// Doubling single quotes keeps the name inside the quoted literal: A'B becomes
				// A''B.
				sDeptName = sDeptName.Replace("'", "''");
				string whereCondition = string.Format
					( "{0} = '{1}'"
					, this.SDeptSDeptNameColumnName
					, sDeptName
					);
				sDeptTable = this.dbManager.GetDir
					( this.SDeptTableName
					, whereCondition
					, ""
					, ""
					, false
					);
				// Only the first matching row is used. Because the condition has no deletion
				// filter, a deleted record still matches and comes back with Delflag true.
				if( sDeptTable != null && sDeptTable.Rows.Count != 0)
				{
					DataRow sDeptRow = sDeptTable.Rows[0];
					sDeptInfo = new SDeptInfo();
					sDeptInfo.SDeptId = (int)sDeptRow[this.SDeptSDeptIdColumnName];
					sDeptInfo.SAreaId = (int)sDeptRow[this.SDeptSareaIdColumnName];
					sDeptInfo.SDeptName = (string)sDeptRow[this.SDeptSDeptNameColumnName];
					// The cast requires the deletion flag column to hold short values.
					sDeptInfo.Delflag = ((short)sDeptRow[this.SDeptDelflagColumnName] == RecordDBDomain.Deleted);
				}

				return sDeptInfo;
			}
			
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				sDeptTable = null;
			}
		}

		IUpdateSDeptFormUpdateSDeptDomain IUpdateSDeptFormSDeptDomain.IUpdateDomain
		{
			get{ return this; }
		}

		IUpdateSDeptFormShowSDeptDomain IUpdateSDeptFormSDeptDomain.IShowDomain
		{
			get{ return this; }
		}

		#endregion
		
		#region IUpdateSDeptFormUpdateSDepDomain Memebers

		void IUpdateSDeptFormUpdateSDeptDomain.Add(SDeptInfo sDeptInfo)
		{
			Log.Write("Add(SDeptInfo sDeptInfo)", Log.MessageType.TraceInfo, this);

			try
			{
				this.SendInfoEventToInterface ( DomainResourceManager.GetString(3300)	);
				// The new key comes from dbManager before the row is added.
				int sDeptId = dbManager.GetLatestPrimatyKey( SDeptTableName, SDeptSDeptIdColumnName);
				// The new row is flagged not deleted and stays pending in SDEPT with a zero last
				// value.
				mainDataSet.SDEPT.AddSDEPTRow ( sDeptId
					, sDeptInfo.SAreaId
					, sDeptInfo.SDeptName
					, RecordDBDomain.NotDeleted
					, 0
					);
			}
			
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		void IUpdateSDeptFormUpdateSDeptDomain.Modify(SDeptInfo sDeptInfo)
		{
			Log.Write("Modify(SDeptInfo sDeptInfo)", Log.MessageType.TraceInfo, this);

			try
			{
				this.SendInfoEventToInterface ( DomainResourceManager.GetString(3302)	);
				MainDataSet.SDEPTRow sDeptRow = mainDataSet.SDEPT.FindBySDEPTID(sDeptInfo.SDeptId);
				// If the id was never loaded into the data set, the call changes nothing and does
				// not throw.
				if( sDeptRow != null )
				{
					sDeptRow.SDEPTNAME = sDeptInfo.SDeptName;
					sDeptRow.SAREAID = sDeptInfo.SAreaId;			
				}
			}
			
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		void IUpdateSDeptFormUpdateSDeptDomain.Restore(SDeptInfo sDeptInfo)
		{
			Log.Write("Restore(SDeptInfo sDeptInfo)", Log.MessageType.TraceInfo, this);

			try
			{
				this.SendInfoEventToInterface ( DomainResourceManager.GetString(3303)	);
				MainDataSet.SDEPTRow sDeptRow = mainDataSet.SDEPT.FindBySDEPTID(sDeptInfo.SDeptId);
				if( sDeptRow != null )
				{
					sDeptRow.SDEPTNAME = sDeptInfo.SDeptName;
					sDeptRow.SAREAID = sDeptInfo.SAreaId;			
					// Restore differs from Modify only by clearing the deletion flag.
					sDeptRow.DELFLAG = RecordDBDomain.NotDeleted;
				}
			}
			
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		#endregion

		#region IUpdateSDeptFormShowSDepDomain Memebers

		void IUpdateSDeptFormShowSDeptDomain.LoadRecordIntoDataSet(int sDeptId)
		{
			string methodCaption = string.Format
				( "LoadRecordIntoDataSet({0})"
				, sDeptId.ToString()
				);
			Log.Write(methodCaption, Log.MessageType.TraceInfo, this);

			DataTable sDeptTable = null;
			try
			{
				this.SendDBEventToInterface( EventEnum.UpdatingWasStarted );
				this.SendInfoEventToInterface( DomainResourceManager.GetString(3301) );

				string whereCondition = string.Format
					( "{0} = {1}"
					, SDeptSDeptIdColumnName
					, sDeptId.ToString()
					);
				sDeptTable = this.dbManager.GetDir
					( SDeptTableName
					, whereCondition
					, ""
					, ""
					, false
					);
				if( sDeptTable != null && sDeptTable.Rows.Count != 0)
				{
					// Merging puts the row into SDEPT, so FindBySDEPTID here, and Modify or
					// Restore later, can find it.
					this.mainDataSet.Merge(sDeptTable);
					MainDataSet.SDEPTRow sDeptRow = this.mainDataSet.SDEPT.FindBySDEPTID(sDeptId);
					this.sDeptInfo = new SDeptInfo();
					this.sDeptInfo.SDeptId = sDeptRow.SDEPTID;
					this.sDeptInfo.SAreaId = sDeptRow.SAREAID;
					this.sDeptInfo.SDeptName = sDeptRow.SDEPTNAME;
					this.sDeptInfo.Delflag = (sDeptRow.DELFLAG == RecordDBDomain.Deleted);
				}
				else
				{
					// When no row matches, Source returns null.
					this.sDeptInfo = null;
				}
			}
      
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
      
			finally
			{
				sDeptTable = null;
				// Sent in finally, so the finished event follows the started event even when
				// loading fails.
				this.SendDBEventToInterface( EventEnum.UpdatingWasFinished );
			}
		}

		SDeptInfo IUpdateSDeptFormShowSDeptDomain.Source
		{
			get{ return this.sDeptInfo; }
		}
		
		#endregion

		#region ISModelDomain

		/// <summary>
		/// Метод для очистки deаactive объекта, который создаётся и
		/// инициализируется методом InitializeNewModelDomain
		/// </summary>
		public override void ClearSource()
		{
			this.sDeptInfo = null;
		}

		/// <summary>
		/// Метод для очистки данных из таблиц типизированного множества данных,
		/// которые используются процессом. Вызов метода актуален для модели
		/// ассинхронного выполнения.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			// Clearing SDEPT drops every row in it, including changes from Add, Modify or Restore
			// that have not been saved.
			this.mainDataSet.SDEPT.Clear();
		}

		#endregion
	}
}
