/*
 * Reads and edits disc records for the disc update form. GetDiscInfo and GetPrcLevelInfo query
 * tables through dbManager and return new info objects, leaving the data set alone.
 * LoadRecordIntoDataSet merges one disc row into mainDataSet and copies it into the stored
 * discInfo, which Source returns. Add and Modify write to the DISC table of mainDataSet; Modify
 * only finds rows already there, so a record must be loaded first.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;

	internal class UpdateDiscFormDiscChildDomain : ChildBaseDamain, IUpdateDiscFormDiscDomain, IUpdateDiscFormShowDiscDomain, IUpdateDiscFormAddDiscDomain, IUpdateDiscFormModifyDiscDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Filled by LoadRecordIntoDataSet and returned by Source; it starts with RecordWasFound
		/// false, so Source reports nothing until a load finds a row.
		/// </summary>
		private DiscInfo discInfo;
		private string message;

		public UpdateDiscFormDiscChildDomain (DBManager dbManager, MainDataSet mainDataSet) : base (mainDataSet)
		{
			this.dbManager = dbManager;
			this.discInfo = new DiscInfo ();
			this.discInfo.RecordWasFound = false;
		}

		/// <summary>
		/// Looks up a disc by exact name and returns a new DiscInfo. The stored discInfo and
		/// mainDataSet are left untouched. If several rows match, only the first is read; if none
		/// match, RecordWasFound is false.
		/// </summary>
		DiscInfo IUpdateDiscFormDiscDomain.GetDiscInfo(string discName)
		{
			message = string.Format("GetDiscInfo({0})", discName);
			QuaneRen.Globals.Log.Write(message, QuaneRen.Globals.Log.MessageType.Informational, this);

			System.Data.DataTable dataTable = null;
			// Single quotes are doubled so the name stays inside the quoted filter literal, e.g.
			// O'Neil becomes O''Neil. A null name throws here, before the try, so it is not
			// logged.
			discName = discName.Replace("'", "''");

			try
			{
				string strFilter = string.Format("{0} = '{1}'", DiscDiscNameColumnName, discName);
				dataTable = this.dbManager.GetDir(DiscTableName, strFilter, "", "", false);
				// This local hides the discInfo field, so the lookup result is never stored on the
				// object.
				DiscInfo discInfo = new DiscInfo();
				if (dataTable != null && dataTable.Rows.Count != 0)
				{
					System.Data.DataRow row = dataTable.Rows[0];

					discInfo.RecordWasFound = true;
					discInfo.DiscId = (int) row[DiscDiscIdColumnName];
					discInfo.DiscName = (string) row[DiscDiscNameColumnName];
					discInfo.DiscVal = (string) row[DiscDiscValColumnName];
					if (row.IsNull(DiscDiscCondColumnName))
					{
						discInfo.SetDiscCondNull();
					}
					else
					{
						discInfo.DiscCond = (string) row[DiscDiscCondColumnName];
					}
					if (row.IsNull(DiscDiscTimeColumnName))
					{
						discInfo.SetDiscTimeNull();
					}
					else
					{
						discInfo.DiscTime = (string) row[DiscDiscTimeColumnName];
					}
					if (row.IsNull(DiscDiscDateColumnName))
					{
						discInfo.SetDiscDateNull();
					}
					else
					{
						discInfo.DiscDate = (string) row[DiscDiscDateColumnName];
					}
					// The flag columns are unboxed as short, so the stored type must be exactly
					// short; 1 maps to true and any other value, e.g. 0 or 2, to false.
					discInfo.DiscManualInp = ((short)row[DiscDiscManualInpColumnName] == 1);
					discInfo.Delflag = ((short)row[DiscDelflagColumnName] == 1);
				}
				else
				{
					discInfo.RecordWasFound = false;
				}
				return discInfo;
			}
			catch (System.Exception exception)
			{
				// The exception is logged and rethrown unchanged, so callers still see the
				// failure.
				QuaneRen.Globals.Log.Write(exception, this);
				throw;
			}
			finally
			{
				if (dataTable != null)
				{
					dataTable.Clear ();
				}
			}
		}

		/// <summary>
		/// Follows the same steps as GetDiscInfo, but finds a price level by numeric id; a null
		/// PrcLevelKey is marked null instead of being cast.
		/// </summary>
		PrcLevelInfo IUpdateDiscFormDiscDomain.GetPrcLevelInfo(int prcLevelId)
		{
			message = string.Format("GetPrcLevelInfo({0})", prcLevelId);
			QuaneRen.Globals.Log.Write(message, QuaneRen.Globals.Log.MessageType.Informational, this);

			System.Data.DataTable dataTable = null;

			try
			{
				// The id is inserted unquoted, so no escaping is needed; e.g. 5 gives a filter of
				// the form column = 5.
				string strFilter = string.Format("{0} = {1}", PrcLevelPrcLevelIdColumnName, prcLevelId);
				dataTable = this.dbManager.GetDir(PrcLevelTableName, strFilter, "", "", false);
				PrcLevelInfo prcLevelInfo = new PrcLevelInfo();
				if (dataTable != null && dataTable.Rows.Count != 0)
				{
					System.Data.DataRow row = dataTable.Rows[0];

					prcLevelInfo.RecordWasFound = true;
					prcLevelInfo.PrcLevelId = (int) row[PrcLevelPrcLevelIdColumnName];
					prcLevelInfo.PrcLevelName = (string) row[PrcLevelPrcLevelNameColumnName];
					if (row.IsNull(PrcLevelPrcLevelKeyColumnName))
					{
						prcLevelInfo.SetPrcLevelKeyNull();
					}
					else
					{
						prcLevelInfo.PrcLevelKey = (int) row[PrcLevelPrcLevelKeyColumnName];
					}
					prcLevelInfo.Delflag = ((short)row[PrcLevelDelflagColumnName] == 1);
				}
				else
				{
					prcLevelInfo.RecordWasFound = false;
				}
				return prcLevelInfo;
			}
			catch (System.Exception exception)
			{
				QuaneRen.Globals.Log.Write(exception, this);
				throw;
			}
			finally
			{
				if (dataTable != null)
				{
					dataTable.Clear();
				}
			}
		}


		/// <summary>
		/// All three sub-views return this same object, so they share discInfo and mainDataSet.
		/// </summary>
		IUpdateDiscFormShowDiscDomain IUpdateDiscFormDiscDomain.IShow
		{
			get
			{
				return this;
			}
		}

		IUpdateDiscFormAddDiscDomain IUpdateDiscFormDiscDomain.IAdd
		{
			get
			{
				return this;
			}
		}

		IUpdateDiscFormModifyDiscDomain IUpdateDiscFormDiscDomain.IModify
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Loads one disc by id into mainDataSet and copies its values into discInfo. If no row
		/// comes back, discInfo keeps its previous values, RecordWasFound included.
		/// </summary>
		void IUpdateDiscFormShowDiscDomain.LoadRecordIntoDataSet(int discId)
		{
			message = string.Format ("LoadRecordIntoDataSet({0})", discId.ToString());
			QuaneRen.Globals.Log.Write(message, QuaneRen.Globals.Log.MessageType.Informational, this);
			
			System.Data.DataTable dataTable = null;
			
			try
			{
				// The started event pairs with the finished event in finally, which is sent even
				// when the query or merge throws.
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("UpdateDiscFormDiscChildDomain.LoadingDiscRecordByDiscOfferIdInfoText"));

				string strFilter = string.Format ("{0} = {1}", DiscDiscIdColumnName, discId.ToString());
				dataTable = this.dbManager.GetDir (DiscTableName, strFilter, "", "", false);
				
				if (dataTable != null && dataTable.Rows.Count != 0)
				{
					// Merging puts the row into the DISC table, so it can be read back by key here
					// and edited later by Modify.
					this.mainDataSet.Merge (dataTable);
					MainDataSet.DISCRow discRow = this.mainDataSet.DISC.FindByDISCID(discId);
					this.discInfo.RecordWasFound = true;
					this.discInfo.DiscId = discRow.DISCID;
					this.discInfo.DiscName = discRow.DISCNAME;
					this.discInfo.DiscVal = discRow.DISCVAL;
					if (discRow.IsDISCCONDNull())
					{
						this.discInfo.SetDiscCondNull ();
					}
					else
					{
						this.discInfo.DiscCond = discRow.DISCCOND;
					}
					if (discRow.IsDISCTIMENull())
					{
						this.discInfo.SetDiscTimeNull ();
					}
					else
					{
						this.discInfo.DiscTime = discRow.DISCTIME;
					}
					if (discRow.IsDISCDATENull())
					{
						this.discInfo.SetDiscDateNull ();
					}
					else
					{
						this.discInfo.DiscDate = discRow.DISCDATE;
					}
					this.discInfo.DiscManualInp = (discRow.DISCMANUALINP == 1);
					this.discInfo.Delflag = (discRow.DELFLAG == 1);
				}
			}
			catch (System.Exception exception)
			{
				QuaneRen.Globals.Log.Write (exception, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
				if (dataTable != null)
				{
					dataTable.Clear ();
				}
			}
		}

		DiscInfo IUpdateDiscFormShowDiscDomain.Source
		{
			get
			{
				return this.discInfo;
			}
		}

		/// <summary>
		/// Builds a DISC row from the given info and adds it to mainDataSet only. The key comes
		/// from dbManager, and the delete flag and update count start at zero.
		/// </summary>
		void IUpdateDiscFormAddDiscDomain.Add(DiscInfo discInfo)
		{
			QuaneRen.Globals.Log.Write ("Add(DiscInfo)", QuaneRen.Globals.Log.MessageType.Informational, this);

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("UpdateDiscFormDiscChildDomain.AddingInfoText"));
				int latestPrimatyKey = this.dbManager.GetLatestPrimatyKey (DiscTableName, DiscDiscIdColumnName);
				MainDataSet.DISCRow discRow = this.mainDataSet.DISC.NewDISCRow();
				discRow.DISCID = latestPrimatyKey;
				discRow.DISCNAME = discInfo.DiscName;
				discRow.DISCVAL = discInfo.DiscVal;
				if (discInfo.IsDiscCondNull)
				{
					discRow.SetDISCCONDNull ();
				}
				else
				{
					discRow.DISCCOND = discInfo.DiscCond;
				}
				if (discInfo.IsDiscTimeNull)
				{
					discRow.SetDISCTIMENull ();
				}
				else
				{
					discRow.DISCTIME = discInfo.DiscTime;
				}
				if (discInfo.IsDiscDateNull)
				{
					discRow.SetDISCDATENull ();
				}
				else
				{
					discRow.DISCDATE = discInfo.DiscDate;
				}
				// Booleans are stored as short, true as 1 and false as 0, matching how loads read
				// them back.
				discRow.DISCMANUALINP = (short)(discInfo.DiscManualInp ? 1 : 0);
				discRow.DELFLAG = 0;
				discRow.UPDATENUM = 0;
				// The typed table is keyed on DISCID, so a row with an id already present makes
				// this throw; the exception is logged and rethrown.
				this.mainDataSet.DISC.AddDISCRow(discRow);
			}
			catch (System.Exception exception)
			{
				QuaneRen.Globals.Log.Write (exception, this);
				throw;
			}
		}

		/// <summary>
		/// Overwrites the editable columns of a disc row already in mainDataSet, matched by DiscId;
		/// DISCID, DELFLAG and UPDATENUM stay as they are.
		/// </summary>
		void IUpdateDiscFormModifyDiscDomain.Modify(DiscInfo discInfo)
		{
			QuaneRen.Globals.Log.Write ("Modify(DiscInfo)", QuaneRen.Globals.Log.MessageType.Informational, this);
			
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("UpdateDiscFormDiscChildDomain.ModifyInfoText"));
				MainDataSet.DISCRow discRow = this.mainDataSet.DISC.FindByDISCID(discInfo.DiscId);
				// If the row was never loaded into mainDataSet, nothing changes and no error is
				// raised.
				if (discRow != null)
				{
					discRow.DISCNAME = discInfo.DiscName;
					discRow.DISCVAL = discInfo.DiscVal;
					if (discInfo.IsDiscCondNull)
					{
						discRow.SetDISCCONDNull ();
					}
					else
					{
						discRow.DISCCOND = discInfo.DiscCond;
					}
					if (discInfo.IsDiscTimeNull)
					{
						discRow.SetDISCTIMENull ();
					}
					else
					{
						discRow.DISCTIME = discInfo.DiscTime;
					}
					if (discInfo.IsDiscDateNull)
					{
						discRow.SetDISCDATENull ();
					}
					else
					{
						discRow.DISCDATE = discInfo.DiscDate;
					}
					discRow.DISCMANUALINP = (short)(discInfo.DiscManualInp ? 1 : 0);
				}
			}
			catch (System.Exception exception)
			{
				QuaneRen.Globals.Log.Write (exception, this);
				throw;
			}
		}
		
		/// <summary>
		/// Only the found flag is reset; the other discInfo values remain until the next successful
		/// load.
		/// </summary>
		public override void ClearSource()
		{
			this.discInfo.RecordWasFound = false;
		}

		/// <summary>
		/// Empties the whole DISC table of mainDataSet, so loaded, added and modified rows are all
		/// dropped.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.DISC.Clear ();
		}
	}
}
