/*
 * Backs the form that adds and edits a single price level. LoadDataIntoDataSet merges the chosen
 * PRCLEVEL row into mainDataSet and copies its fields into a PrcLevelInfo that the form reads
 * through Source. Modify then changes that merged row, and Add creates a new row in the same
 * table. All facets are this one object, so they share prcLevelInfo and mainDataSet, where changes
 * stay pending while the database is only read.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;
	using System.Data;
	using Log = QuaneRen.Globals.Log;

	/// <summary>
	/// Реализует операции доступа к db формой, которая добавляет и изменяет
	/// наценку.
	/// </summary>
	internal class UpdatePrcLevelFormPrcLevelChildDomain:ChildBaseDamain,
		IUpdatePrcLevelFormModifyPrcLevelDomain,
		IUpdatePrcLevelFormAddPrcLevelDomain,
		IUpdatePrcLevelFormShowPrcLevelDomain,
		IUpdatePrcLevelFormPrcLevelDomain
	{
	#region Fields

		/// <summary>
		/// Объект взаимодействия с базой данных.
		/// </summary>
		private DBManager		dbManager;

		/// <summary>
		/// Структура с данными о выбранной наценке.
		/// </summary>
		private	PrcLevelInfo	prcLevelInfo;

	#endregion

		#region Constructors

		/// <summary>
		/// RecordWasFound starts false, so Source reports no record until a load succeeds.
		/// </summary>
		public UpdatePrcLevelFormPrcLevelChildDomain
		(
			DBManager	dbManager,
			MainDataSet	mainDataSet
		):base( mainDataSet )
		{
			this.dbManager = dbManager;

			this.prcLevelInfo = new PrcLevelInfo();

			this.prcLevelInfo.RecordWasFound = false;
		}
		
		#endregion

	#region IUpdatePrcLevelFormPrcLevelDomain Members

		IUpdatePrcLevelFormShowPrcLevelDomain IUpdatePrcLevelFormPrcLevelDomain.IShowDomain
		{
			get 
			{
				return this;
			}
		}

		IUpdatePrcLevelFormAddPrcLevelDomain IUpdatePrcLevelFormPrcLevelDomain.IAddDomain
		{
			get 
			{
				return this;
			}
		}

		IUpdatePrcLevelFormModifyPrcLevelDomain IUpdatePrcLevelFormPrcLevelDomain.IModifyDomain
		{
			get 
			{
				return this;
			}
		}

	#endregion

	#region IUpdatePrcLevelFormShowPrcLevelDomain Members

		void IUpdatePrcLevelFormShowPrcLevelDomain.LoadDataIntoDataSet(int prcLevelId)
		{
			string eventDesrc =
				string.Format("LoadDataIntoDataSet({0})", prcLevelId.ToString());

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);

			DataTable loadedDataTemp = null;
			
			try
			{	
				this.SendDBEventToInterface
					(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				
				this.SendInfoEventToInterface( DomainResourceManager.GetString(5802) );			

				// Selects the row by id alone, whatever its delete flag.
				string whereClause =
					string.Format
					(
						"{0} = {1}", this.PrcLevelPrcLevelIdColumnName,
						prcLevelId.ToString()
					);

				loadedDataTemp = 
					this.dbManager.GetDir
					(	
						this.PrcLevelTableName,
						whereClause, "", "", false
					);							

				// When no row comes back, prcLevelInfo is left as it was, so RecordWasFound keeps
				// its previous value, e.g. false after ClearSource.
				if ( loadedDataTemp == null || loadedDataTemp.Rows.Count == 0 ) return;

				this.mainDataSet.Merge(loadedDataTemp);

				// Find relies on the merge having put the row with this id into
				// mainDataSet.PRCLEVEL.
				MainDataSet.PRCLEVELRow loadedPrcLevelRow =
					this.mainDataSet.PRCLEVEL.FindByPRCLEVELID(prcLevelId);

				this.prcLevelInfo.RecordWasFound = true;
				
				this.prcLevelInfo.PrcLevelId = loadedPrcLevelRow.PRCLEVELID;

				this.prcLevelInfo.PrcLevelName = loadedPrcLevelRow.PRCLEVELNAME;

				// A database NULL key is carried over as a null key in prcLevelInfo, because
				// reading PRCLEVEL KEY from a typed row holding NULL would throw.
				if ( loadedPrcLevelRow.IsPRCLEVELKEYNull() )
				{
					this.prcLevelInfo.SetPrcLevelKeyNull();
				}
				else
				{
					this.prcLevelInfo.PrcLevelKey = loadedPrcLevelRow.PRCLEVELKEY;
				}

				// A DELFLAG of 1 maps to true; any other value maps to false.
				this.prcLevelInfo.Delflag	= loadedPrcLevelRow.DELFLAG == 1;				
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);

				throw;
			}
			finally
			{
				// Finished is sent in finally, paired with Started, even after the early return.
				this.SendDBEventToInterface
					(ChildBaseDamain.EventEnum.UpdatingWasFinished);				

				if ( loadedDataTemp != null ) loadedDataTemp.Clear();
			}
		}

		PrcLevelInfo IUpdatePrcLevelFormShowPrcLevelDomain.Source
		{
			get 
			{
				return this.prcLevelInfo;
			}
		}
		
		string IUpdatePrcLevelFormShowPrcLevelDomain.PrcLevelIdColumnName 
		{
			get
			{
				return this.PrcLevelPrcLevelIdColumnName;		
			}
		}
		
		string IUpdatePrcLevelFormShowPrcLevelDomain.PrcLevelNameColumnName
		{
			get 
			{		
				return this.PrcLevelPrcLevelNameColumnName;
			}
		}

		string	IUpdatePrcLevelFormShowPrcLevelDomain.PrcLevelKeyColumnName 
		{
			get 
			{
				return this.PrcLevelPrcLevelKeyColumnName;
			}
		}

	#endregion
	
	#region IUpdatePrcLevelFormAddPrcLevelDomain member methods
		
		void IUpdatePrcLevelFormAddPrcLevelDomain.Add
			(string prcLevelName, int prcLevelKey)
		{
			string eventDesrc =
				string.Format
				(
					"Add({0},{1})",
					prcLevelName,
					prcLevelKey.ToString()
				);

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);

			try
			{
				this.SendInfoEventToInterface( DomainResourceManager.GetString(5801) );			

				MainDataSet.PRCLEVELRow addedRow = this.mainDataSet.PRCLEVEL.NewPRCLEVELRow();

				// The new id comes from GetLatestPrimatyKey for the PRCLEVEL id column, read
				// before the row is added.
				addedRow.PRCLEVELID = 
					this.dbManager.GetLatestPrimatyKey
					(	
						this.PrcLevelTableName,
						this.PrcLevelPrcLevelIdColumnName
					);

				addedRow.PRCLEVELNAME = prcLevelName;
				
				addedRow.PRCLEVELKEY = prcLevelKey;

				// A new price level starts not deleted and with update number 0.
				addedRow.DELFLAG = 0;

				addedRow.UPDATENUM = 0;

				this.mainDataSet.PRCLEVEL.AddPRCLEVELRow(addedRow);
			}
			catch (Exception ex)
			{
				// RejectChanges on the whole data set reverts every pending change in mainDataSet,
				// not only this new row.
				this.mainDataSet.RejectChanges();

				Log.Write(ex, this);

				throw;
			}
		}
	
	#endregion

	#region IUpdatePrcLevelFormModifyPrcLevelDomain member methods

		void IUpdatePrcLevelFormModifyPrcLevelDomain.Modify
			(int prcLevelId , string prcLevelName, int prcLevelKey)
		{
			string eventDesrc =
				string.Format
				(
					"Modify({0},{1},{2})",
					prcLevelId.ToString(),
					prcLevelName,
					prcLevelKey.ToString()
				);
			
			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);

			try
			{
				this.SendInfoEventToInterface( DomainResourceManager.GetString(5800) );			

				MainDataSet.PRCLEVELRow modifidedRow = 
					this.mainDataSet.PRCLEVEL.FindByPRCLEVELID(prcLevelId);

				// A price level not first loaded into mainDataSet, e.g. through
				// LoadDataIntoDataSet, is ignored without error.
				if ( modifidedRow != null )
				{
					modifidedRow.PRCLEVELNAME = prcLevelName;

					modifidedRow.PRCLEVELKEY = prcLevelKey;
				}
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);

				throw;
			}
		}	

	#endregion

	#region Override methods

		/// <summary>
		/// Only the found flag is reset; the other fields keep their values until the next
		/// successful load.
		/// </summary>
		public override void ClearSource()
		{
			this.prcLevelInfo.RecordWasFound = false;
		}

		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.PRCLEVEL.Clear();
		}

	#endregion
	}
}
