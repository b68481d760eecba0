/*
 * Reads and edits disc offer records for the disc offer update form. GetDiscOfferInfo and
 * GetPrcLevelInfo query tables through dbManager and return new info objects without touching the
 * data set. LoadRecordIntoDataSet merges one offer row into mainDataSet and copies it into the
 * stored discOfferInfo, which Source exposes. Add appends a new row to the DISCOFFER table, while
 * Modify edits only a row already merged there, so loading has to come first.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;

	internal class UpdateDiscOfferFormDiscOfferChildDomain : ChildBaseDamain, IUpdateDiscOfferFormDiscOfferDomain, IUpdateDiscOfferFormShowDiscOfferDomain, IUpdateDiscOfferFormAddDiscOfferDomain, IUpdateDiscOfferFormModifyDiscOfferDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Filled by LoadRecordIntoDataSet and returned by Source; the constructor sets
		/// RecordWasFound false, so Source shows no record before a load finds one.
		/// </summary>
		private DiscOfferInfo discOfferInfo;
		private string message;

		public UpdateDiscOfferFormDiscOfferChildDomain (DBManager dbManager, MainDataSet mainDataSet) : base (mainDataSet)
		{
			this.dbManager = dbManager;
			this.discOfferInfo = new DiscOfferInfo ();
			this.discOfferInfo.RecordWasFound = false;
		}

		/// <summary>
		/// Finds a disc offer by exact name and returns a new DiscOfferInfo; neither the stored
		/// discOfferInfo nor mainDataSet changes. Only the first matching row is read, and with no
		/// match RecordWasFound is false.
		/// </summary>
		DiscOfferInfo IUpdateDiscOfferFormDiscOfferDomain.GetDiscOfferInfo (string discOfferName)
		{
			message = string.Format ("GetDiscOfferInfo({0})", discOfferName);
			QuaneRen.Globals.Log.Write (message, QuaneRen.Globals.Log.MessageType.Informational, this);

			System.Data.DataTable dataTable = null;
			// Each single quote is doubled to keep the name inside the quoted filter value, e.g.
			// Joe's becomes Joe''s. A null name throws here, outside the try, so the log gets no
			// exception entry.
			discOfferName = discOfferName.Replace ("'", "''");
			
			try
			{
				string strFilter = string.Format ("{0} = '{1}'", DiscOfferDiscOfferNameColumnName, discOfferName);
				dataTable = this.dbManager.GetDir (DiscOfferTableName, strFilter, "", "", false);

				// This local hides the discOfferInfo field, so the result goes only to the caller.
				DiscOfferInfo discOfferInfo = new DiscOfferInfo ();
				if (dataTable != null && dataTable.Rows.Count != 0)
				{
					System.Data.DataRow row = dataTable.Rows[0];

					discOfferInfo.RecordWasFound = true;
					discOfferInfo.DiscOfferId = (int)row[DiscOfferDiscOfferIdColumnName];
					discOfferInfo.DiscOfferName = (string)row[DiscOfferDiscOfferNameColumnName];
					discOfferInfo.DiscOfferVal = (string)row[DiscOfferDiscOfferValColumnName];
					if (row.IsNull (DiscOfferDiscOfferCondColumnName))
					{
						discOfferInfo.SetDiscOfferCondNull ();
					}
					else
					{
						discOfferInfo.DiscOfferCond = (string)row[DiscOfferDiscOfferCondColumnName];
					}
					if (row.IsNull (DiscOfferDiscOfferTimeColumnName))
					{
						discOfferInfo.SetDiscOfferTimeNull ();
					}
					else
					{
						discOfferInfo.DiscOfferTime = (string)row[DiscOfferDiscOfferTimeColumnName];
					}
					if (row.IsNull (DiscOfferDiscOfferDateColumnName))
					{
						discOfferInfo.SetDiscOfferDateNull ();
					}
					else
					{
						discOfferInfo.DiscOfferDate = (string)row[DiscOfferDiscOfferDateColumnName];
					}
					// Flag columns are unboxed as short, so any other stored type throws; 1 gives
					// true, and 0 or any other number gives false.
					discOfferInfo.DiscOfferManualInp = ((short)row[DiscOfferDiscOfferMamualInpColumnName] == 1);
					discOfferInfo.Delflag = ((short)row[DiscOfferDelflagColumnName] == 1);
				}
				else
				{
					discOfferInfo.RecordWasFound = false;
				}
				return discOfferInfo;
			}
			catch (System.Exception exception)
			{
				// Logging then rethrowing keeps the original exception for the caller.
				QuaneRen.Globals.Log.Write (exception, this);
				throw;
			}
			finally
			{
				// Emptying the fetched table is safe at this point because the values are already
				// copied into the returned object.
				if (dataTable != null)
				{
					dataTable.Clear ();
				}
			}
		}

		/// <summary>
		/// Same steps as GetDiscOfferInfo, but for one price level found by numeric id; a null
		/// PrcLevelKey is marked null rather than cast.
		/// </summary>
		PrcLevelInfo IUpdateDiscOfferFormDiscOfferDomain.GetPrcLevelInfo (int prcLevelId)
		{
			message = string.Format ("GetPrcLevelInfo({0})", prcLevelId);
			QuaneRen.Globals.Log.Write (message, QuaneRen.Globals.Log.MessageType.Informational, this);
			
			System.Data.DataTable dataTable = null;
			
			try
			{
				// The int id goes into the filter without quotes, so e.g. 12 yields a filter of
				// the form column = 12.
				string strFilter = string.Format ("{0} = {1}", PrcLevelPrcLevelIdColumnName, prcLevelId);
				dataTable = this.dbManager.GetDir (PrcLevelTableName, strFilter, "", "", false);

				PrcLevelInfo prcLevelInfo = new PrcLevelInfo ();
				if (dataTable != null && dataTable.Rows.Count != 0)
				{
					System.Data.DataRow row = dataTable.Rows[0];

					prcLevelInfo.RecordWasFound = true;
					prcLevelInfo.PrcLevelId = (int)row[PrcLevelPrcLevelIdColumnName];
					prcLevelInfo.PrcLevelName = (string)row[PrcLevelPrcLevelNameColumnName];
					if (row.IsNull (PrcLevelPrcLevelKeyColumnName))
					{
						prcLevelInfo.SetPrcLevelKeyNull ();
					}
					else
					{
						prcLevelInfo.PrcLevelKey = (int)row[PrcLevelPrcLevelKeyColumnName];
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
				QuaneRen.Globals.Log.Write (exception, this);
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
		/// IShow, IAdd and IModify all return this object, so the three views share discOfferInfo
		/// and mainDataSet.
		/// </summary>
		IUpdateDiscOfferFormShowDiscOfferDomain IUpdateDiscOfferFormDiscOfferDomain.IShow
		{
			get
			{
				return this;
			}
		}

		IUpdateDiscOfferFormAddDiscOfferDomain IUpdateDiscOfferFormDiscOfferDomain.IAdd
		{
			get
			{
				return this;
			}
		}

		IUpdateDiscOfferFormModifyDiscOfferDomain IUpdateDiscOfferFormDiscOfferDomain.IModify
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Loads a disc offer by id into mainDataSet, then copies the typed row's values into
		/// discOfferInfo. When no row is returned, discOfferInfo keeps whatever it held before,
		/// including RecordWasFound.
		/// </summary>
		void IUpdateDiscOfferFormShowDiscOfferDomain.LoadRecordIntoDataSet(int discOfferId)
		{
			message = string.Format ("LoadRecordIntoDataSet({0})", discOfferId.ToString());
			QuaneRen.Globals.Log.Write(message, QuaneRen.Globals.Log.MessageType.Informational, this);
			
			System.Data.DataTable dataTable = null;
			
			try
			{
				// Started is sent before the query, and finally sends Finished on every exit, so
				// the two always arrive as a pair.
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("UpdateDiscOfferFormDiscOfferChildDomain.LoadingDiscOfferRecordByDiscOfferIdInfoText"));

				string strFilter = string.Format ("{0} = {1}", DiscOfferDiscOfferIdColumnName, discOfferId.ToString());
				dataTable = this.dbManager.GetDir (DiscOfferTableName, strFilter, "", "", false);
				
				if (dataTable != null && dataTable.Rows.Count != 0)
				{
					// The merge places the row in the DISCOFFER table, where FindByDISCOFFERID
					// reads it back and Modify can later find it.
					this.mainDataSet.Merge(dataTable);
					MainDataSet.DISCOFFERRow discOffer = mainDataSet.DISCOFFER.FindByDISCOFFERID(discOfferId);
					this.discOfferInfo.RecordWasFound = true;
					this.discOfferInfo.DiscOfferId = discOffer.DISCOFFERID;
					this.discOfferInfo.DiscOfferName = discOffer.DISCOFFERNAME;
					this.discOfferInfo.DiscOfferVal = discOffer.DISCOFFERVAL;
					if (discOffer.IsDISCOFFERCONDNull())
					{
						this.discOfferInfo.SetDiscOfferCondNull ();
					}
					else
					{
						this.discOfferInfo.DiscOfferCond = discOffer.DISCOFFERCOND;
					}
					if (discOffer.IsDISCOFFERTIMENull())
					{
						this.discOfferInfo.SetDiscOfferTimeNull ();
					}
					else
					{
						this.discOfferInfo.DiscOfferTime = discOffer.DISCOFFERTIME;
					}
					if (discOffer.IsDISCOFFERDATENull())
					{
						this.discOfferInfo.SetDiscOfferDateNull ();
					}
					else
					{
						this.discOfferInfo.DiscOfferDate = discOffer.DISCOFFERDATE;
					}
					// Typed short columns become booleans: 1 is true, everything else is false.
					this.discOfferInfo.DiscOfferManualInp = (discOffer.DISCOFFERMANUALINP == 1);
					this.discOfferInfo.Delflag = (discOffer.DELFLAG == 1);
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

		DiscOfferInfo IUpdateDiscOfferFormShowDiscOfferDomain.Source
		{
			get
			{
				return this.discOfferInfo;
			}
		}

		/// <summary>
		/// Creates a DISCOFFER row from the given info and adds it to mainDataSet; DELFLAG and
		/// UPDATENUM start at zero and the id comes from dbManager.
		/// </summary>
		void IUpdateDiscOfferFormAddDiscOfferDomain.Add(DiscOfferInfo discOfferInfo)
		{
			QuaneRen.Globals.Log.Write ("Add(DiscOfferInfo)", QuaneRen.Globals.Log.MessageType.Informational, this);

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("UpdateDiscOfferFormDiscOfferChildDomain.AddingInfoText"));
				// The returned value becomes DISCOFFERID exactly as given, without any change
				// here.
				int latestPrimatyKey = this.dbManager.GetLatestPrimatyKey (DiscOfferTableName, DiscOfferDiscOfferIdColumnName);
				MainDataSet.DISCOFFERRow discOfferRow = this.mainDataSet.DISCOFFER.NewDISCOFFERRow();
				discOfferRow.DISCOFFERID = latestPrimatyKey;
				discOfferRow.DISCOFFERNAME = discOfferInfo.DiscOfferName;
				discOfferRow.DISCOFFERVAL = discOfferInfo.DiscOfferVal;
				if (discOfferInfo.IsDiscOfferCondNull)
				{
					discOfferRow.SetDISCOFFERCONDNull ();
				}
				else
				{
					discOfferRow.DISCOFFERCOND = discOfferInfo.DiscOfferCond;
				}
				if (discOfferInfo.IsDiscOfferTimeNull)
				{
					discOfferRow.SetDISCOFFERTIMENull ();
				}
				else
				{
					discOfferRow.DISCOFFERTIME = discOfferInfo.DiscOfferTime;
				}
				if (discOfferInfo.IsDiscOfferDateNull)
				{
					discOfferRow.SetDISCOFFERDATENull ();
				}
				else
				{
					discOfferRow.DISCOFFERDATE = discOfferInfo.DiscOfferDate;
				}
				// The boolean is stored as short, 1 for true and 0 for false, which is how the
				// loads above decode it.
				discOfferRow.DISCOFFERMANUALINP = (short)(discOfferInfo.DiscOfferManualInp ? 1 : 0);
				discOfferRow.DELFLAG = 0;
				discOfferRow.UPDATENUM = 0;
				// DISCOFFERID is the table's key, so adding an id that is already present throws;
				// the exception is logged and rethrown.
				this.mainDataSet.DISCOFFER.AddDISCOFFERRow(discOfferRow);
			}
			catch	(System.Exception exception)
			{
				QuaneRen.Globals.Log.Write (exception, this);
				throw;
			}
		}

		/// <summary>
		/// Rewrites the editable columns of an offer row already in mainDataSet, matched by
		/// DiscOfferId; the id, DELFLAG and UPDATENUM are kept.
		/// </summary>
		void IUpdateDiscOfferFormModifyDiscOfferDomain.Modify(DiscOfferInfo discOfferInfo)
		{
			QuaneRen.Globals.Log.Write ("Modify(DiscOfferInfo)", QuaneRen.Globals.Log.MessageType.Informational, this);
			
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("UpdateDiscOfferFormDiscOfferChildDomain.ModifyInfoText"));
				MainDataSet.DISCOFFERRow discOfferRow = this.mainDataSet.DISCOFFER.FindByDISCOFFERID(discOfferInfo.DiscOfferId);
				// A row that was never loaded into mainDataSet is not found, so the call then
				// changes nothing and raises no error.
				if (discOfferRow != null)
				{
					discOfferRow.DISCOFFERNAME = discOfferInfo.DiscOfferName;
					discOfferRow.DISCOFFERVAL = discOfferInfo.DiscOfferVal;
					if (discOfferInfo.IsDiscOfferCondNull)
					{
						discOfferRow.SetDISCOFFERCONDNull ();
					}
					else
					{
						discOfferRow.DISCOFFERCOND = discOfferInfo.DiscOfferCond;
					}
					if (discOfferInfo.IsDiscOfferTimeNull)
					{
						discOfferRow.SetDISCOFFERTIMENull ();
					}
					else
					{
						discOfferRow.DISCOFFERTIME = discOfferInfo.DiscOfferTime;
					}
					if (discOfferInfo.IsDiscOfferDateNull)
					{
						discOfferRow.SetDISCOFFERDATENull ();
					}
					else
					{
						discOfferRow.DISCOFFERDATE = discOfferInfo.DiscOfferDate;
					}
					discOfferRow.DISCOFFERMANUALINP = (short)(discOfferInfo.DiscOfferManualInp ? 1 : 0);
				}
			}
			catch (System.Exception exception)
			{
				QuaneRen.Globals.Log.Write (exception, this);
				throw;
			}
		}
		
		/// <summary>
		/// Resets only the found flag; the other discOfferInfo values stay until a later load
		/// replaces them.
		/// </summary>
		public override void ClearSource()
		{
			this.discOfferInfo.RecordWasFound = false;			
		}

		/// <summary>
		/// Clears every row of the DISCOFFER table in mainDataSet, whether it was loaded, added or
		/// modified.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.DISCOFFER.Clear ();
		}
	}
}
