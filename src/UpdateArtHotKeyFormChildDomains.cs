/*
 * Three classes each load one kind of record through DBManager and hold the result in a field,
 * which callers read back through an explicitly implemented Source property: a single article, the
 * packs of an article, and the hot key sets. Callers must call a load method first and then read
 * Source, because Source only returns the field that the last load filled or replaced. Each outer
 * interface's IShow or IShowDomain property returns the same instance, so both interfaces share
 * one state. The article and pack loads send a started event before their query, and every load
 * that sends events sends the finished event in a finally block, so it fires even when the query
 * throws.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateArtHotKeyFormArtChildDomain : ChildBaseDamain,
		IUpdateArtHotKeyFormShowArtDomain,
		IUpdateArtHotKeyFormArtDomain
	{
		/// <summary>
		/// One ArtInfo instance is reused for every load, so any reference taken from Source sees
		/// later loads overwrite its values.
		/// </summary>
		private ArtInfo artInfo;
		private DBManager dbManager;

		private string message;

		public   UpdateArtHotKeyFormArtChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			:base(mainDataSet)
		{
			this.dbManager = dbManager;

			this.artInfo = new ArtInfo();
			// Marked as not found so that reading Source before any load reports no record.
			this.artInfo.RecordWasFound = false;
		}


		#region Implementation of IUpdateArtHotKeyFormShowArtDomain

		void IUpdateArtHotKeyFormShowArtDomain.LoadNotDeletedRecordById(int artId)
		{
			this.message = string.Format("LoadNotDeletedRecordById({0})", artId.ToString());
			Log.Write(this.message, Log.MessageType.Info, this);

			// For artId 15 this builds "<ArtId column> = 15 AND <Delflag column> = 0", so rows
			// with a nonzero delete flag are never loaded.
			string condition = string.Format("{0} = {1} AND {2} = 0", ArtArtIdColumnName, artId.ToString(), ArtDelflagColumnName);
			this.LoadArtRecord(condition);
		}

		void IUpdateArtHotKeyFormShowArtDomain.LoadNotDeletedRecordByCode(int artCode)
		{
			this.message = string.Format("LoadNotDeletedRecordByCode({0})", artCode.ToString());
			Log.Write(this.message, Log.MessageType.Info, this);

			string condition = string.Format("{0} = {1} AND {2} = 0", ArtArtCodeColumnName, artCode.ToString(), ArtDelflagColumnName);
			this.LoadArtRecord(condition);
		}

		ArtInfo IUpdateArtHotKeyFormShowArtDomain.Source
		{
			get
			{
				return this.artInfo;
			}
		}

		#endregion

		#region Implementation of IUpdateArtHotKeyFormArtDomain

		IUpdateArtHotKeyFormShowArtDomain IUpdateArtHotKeyFormArtDomain.IShow
		{
			get
			{
				// Returning this means the outer interface and the show interface act on the same
				// artInfo.
				return this;
			}
		}

		#endregion

		
		public override void ClearSource()
		{
			// Only the flag is reset; the other fields keep the last loaded values, so readers
			// must check RecordWasFound before using them.
			this.artInfo.RecordWasFound = false;
		}

		public override void ClearUsedMainDataSetTables()
		{
			
		}

		/// <summary>
		/// Passes the filter to GetDir and copies the first matching row into artInfo. Any
		/// exception is logged and rethrown.
		/// </summary>
		private void LoadArtRecord(string condition)
		{
			this.message = string.Format("LoadArtRecord({0})", condition);
			Log.Write(this.message, Log.MessageType.Info, this);

			DataTable dataTable = null;
			try
			{
				// Посылаем событие о начале выполнении запроса.
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);

				this.SendInfoEventToInterface(DomainResourceManager.GetString(2600));

				// Выполняем запрос.
				dataTable = this.dbManager.GetDir(ArtTableName, condition, "", "", false);


				// A null or empty result counts as not found, and the fields from the previous
				// load are left as they were.
				if (dataTable == null || dataTable.Rows.Count == 0) 
				{
					this.artInfo.RecordWasFound = false;
				}
				else
				{
					// If the condition matches several rows, only the first is used.
					DataRow dataRow = dataTable.Rows[0];

					this.artInfo.RecordWasFound = true;
					this.artInfo.ArtId		= (int)dataRow[ArtArtIdColumnName];
					this.artInfo.GrpId		= (int)dataRow[ArtGrpIdColumnName];

					// Nullable columns are tested with IsNull first, because casting a DBNull
					// value to int or string would throw InvalidCastException.
					if (dataRow.IsNull(ArtOfferIdColumnName))
					{
						this.artInfo.OfferId = null;
					}
					else
					{
						this.artInfo.OfferId = (int)dataRow[ArtOfferIdColumnName];
					}
					this.artInfo.TaxGrpId	= (int)dataRow[ArtTaxGrpIdColumnName];
					this.artInfo.ArtName	= dataRow[ArtArtNameColumnName].ToString();
					if (dataRow.IsNull(ArtArtSNameColumnName))
					{
						this.artInfo.ArtSName = null;
					}
					else
					{
						this.artInfo.ArtSName = (string)dataRow[ArtArtSNameColumnName];
					}
					if (dataRow.IsNull(ArtModGrpIdColumnName))
					{
						this.artInfo.ModGrpId = null;
					}
					else
					{
						this.artInfo.ModGrpId = (int)dataRow[ArtModGrpIdColumnName];
					}
					this.artInfo.ArtCode	= (int)dataRow[ArtArtCodeColumnName];
					// Delflag is read as a short, and only the value 1 maps to true.
					this.artInfo.Delflag		= (short)dataRow[ArtDelflagColumnName] == 1;
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
				// The table is cleared only after its values have been copied into artInfo, so
				// nothing kept afterwards still refers to its rows.
				if (dataTable != null) dataTable.Clear();
			}
		}


	}


	internal class UpdateArtHotKeyFormPackChildDomain : ChildBaseDamain,
		IUpdateArtHotKeyFormShowPackDomain,
		IUpdateArtHotKeyFormPackDomain
	{
		/// <summary>
		/// Each LoadRecord replaces this field with the table that GetDir returns, and ClearSource
		/// empties whichever table is current at that point.
		/// </summary>
		private DataTable packTable;
		private DBManager dbManager;

		private string message;

		public   UpdateArtHotKeyFormPackChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			: base(mainDataSet)
		{
			this.dbManager			= dbManager;

			this.packTable				= new DataTable(PackTableName);
		}

		#region Implementation of IUpdateArtHotKeyFormShowPackDomain
		void IUpdateArtHotKeyFormShowPackDomain.LoadRecord(int artId)
		{
			this.message = string.Format("LoadRecord({0})", artId.ToString());
			Log.Write(this.message, Log.MessageType.Info, this);

			try
			{
				// Посылаем событие о начале выполнении запроса.
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2650));

				// Выполняем запрос.
				string selectionString	 = string.Format("{0},{1}", PackPackIdColumnName, PackPackNameColumnName);
				string whereString		 = string.Format("{0} = {1} AND {2} = 0", PackArtIdColumnName, artId.ToString(), PackDelflagColumnName);
				// For artId 7 this builds "SELECT <PackId column>,<PackName column> FROM <Pack
				// table> WHERE <ArtId column> = 7 AND <Delflag column> = 0". The two selected
				// columns are the ones that PackIdColumnName and PackNameColumnName report.
				string selectCommandText = string.Format("SELECT {0} FROM {1} WHERE {2}", selectionString, PackTableName, whereString);
				this.packTable = this.dbManager.GetDir(selectCommandText);
				// The table returned by GetDir is renamed so that Source keeps the same table name
				// the constructor gave it.
				this.packTable.TableName = PackTableName;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		DataTable IUpdateArtHotKeyFormShowPackDomain.Source 
		{
			get {return this.packTable;}
		}

		string IUpdateArtHotKeyFormShowPackDomain.PackIdColumnName
		{
			get {return PackPackIdColumnName;}
		}

		string IUpdateArtHotKeyFormShowPackDomain.PackNameColumnName
		{
			get {return PackPackNameColumnName;}
		}
		#endregion

		#region Implementation of IUpdateArtHotKeyFormPackDomain
		IUpdateArtHotKeyFormShowPackDomain IUpdateArtHotKeyFormPackDomain.IShowDomain
		{
			get {return this;}
		}

		/// <summary>
		/// Each call builds a new PackInfo and sends no events. The filter has no delete-flag test,
		/// so deleted packs are returned as well, with Delflag set to true.
		/// </summary>
		PackInfo IUpdateArtHotKeyFormPackDomain.GetPackInfo(int packId)
		{
			this.message = string.Format("GetPackInfo({0})", packId.ToString());
			Log.Write(this.message, Log.MessageType.Info, this);

			DataTable dataTable = null;
			PackInfo packInfo = new PackInfo();
			
			try
			{
				// Выполняем запрос.
				string condition = string.Format("{0} = {1}", PackPackIdColumnName, packId.ToString());
				dataTable = this.dbManager.GetDir(PackTableName, condition, "", "", false);

				// Unlike the article lookup, the flag here is inverted: RecordWasNotFound is true
				// when no row matched.
				if (dataTable == null || dataTable.Rows.Count == 0) 
				{
					packInfo.RecordWasNotFound = true;
				}
				else
				{
					DataRow dataRow = dataTable.Rows[0];

					packInfo.RecordWasNotFound = false;
					packInfo.PackId		= (int)dataRow[PackPackIdColumnName];
					packInfo.ArtId		= (int)dataRow[PackArtIdColumnName];
					if (dataRow.IsNull(PackBarcIdColumnName))
					{
						packInfo.BarcId = null;
					}
					else
					{
						packInfo.BarcId = (int)dataRow[PackBarcIdColumnName];
					}
					if (dataRow.IsNull(PackTareIdColumnName))
					{
						packInfo.TareId = null;
					}
					else
					{
						packInfo.TareId = (int)dataRow[PackTareIdColumnName];
					}
					if (dataRow.IsNull(PackOfferIdColumnName))
					{
						packInfo.OfferId = null;
					}
					else
					{
						packInfo.OfferId = (int)dataRow[PackOfferIdColumnName];
					}
					packInfo.UnitId			= (int)dataRow[PackUnitIdColumnName];
					if (dataRow.IsNull(PackPackNameColumnName))
					{
						packInfo.PackName = null;
					}
					else
					{
						packInfo.PackName = (string)dataRow[PackPackNameColumnName];
					}
					packInfo.PackQuantity	= (int)dataRow[PackPackQuantColumnName];
					packInfo.QuanMask		= (int)dataRow[PackQuantMaskColumnName];
					packInfo.PackDType		= (int)dataRow[PackPackDTypeColumnName];
					packInfo.PackShelfLife	= (int)dataRow[PackPackShelfLifeColumnName];
					// IsDefault and Delflag are both stored as shorts, and only the value 1 maps
					// to true.
					packInfo.IsDefault		= (short)dataRow[PackIsDefaultColumnName] == 1;
					packInfo.Delflag		= (short)dataRow[PackDelflagColumnName] == 1;
				}
				return packInfo;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				// This runs after the return value is built, and packInfo already holds its own
				// copies of the row values, so clearing the table does not affect it.
				if (dataTable != null) dataTable.Clear();
			}
		}
		#endregion

		public override void ClearSource()
		{
			// This empties the rows of the current table but keeps the table object, so Source
			// still returns a non-null table afterwards.
			this.packTable.Clear();
		}

		public override void ClearUsedMainDataSetTables()
		{
			
		}
	}


	internal class UpdateArtHotKeyFormArtHotKeySetChildDomain : ChildBaseDamain,
		IUpdateArtHotKeyFormArtHotKeySetDomain,
		IUpdateArtHotKeyFormShowArtHotKeySetDomain
	{
		/// <summary>
		/// Replaced on each load by the table that GetDir returns.
		/// </summary>
		private DataTable artHotKeySetTable;
		private DBManager dbManager;

		public   UpdateArtHotKeyFormArtHotKeySetChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			: base(mainDataSet)
		{
			this.dbManager			= dbManager;

			this.artHotKeySetTable	= new DataTable(ArtHotKeySetTableName);
		}

		#region Implementation of IUpdateArtHotKeyFormShowArtHotKeySetDomain
		/// <summary>
		/// Loads every hot key set whose delete flag is 0, with no other filter. Only the finished
		/// event is sent, and it is sent even when the query throws.
		/// </summary>
		void IUpdateArtHotKeyFormShowArtHotKeySetDomain.LoadNotDeletedRecords()
		{
			Log.Write("LoadNotDeletedRecords()", Log.MessageType.Info, this);

			try
			{
				// Выполняем запрос.
				string condition = string.Format("{0} = 0", ArtHotKeySetDelflagColumnName);
				this.artHotKeySetTable = this.dbManager.GetDir(ArtHotKeySetTableName, condition, "", "", false);
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		DataTable IUpdateArtHotKeyFormShowArtHotKeySetDomain.Source 
		{
			get {return this.artHotKeySetTable;}
		}

		/// <summary>
		/// Returns a column name for binding the table, not an id value.
		/// </summary>
		string IUpdateArtHotKeyFormShowArtHotKeySetDomain.ArtHotKeySetId
		{
			get {return ArtHotKeyArtHotKeySetIdColumnName;}
		}

		string IUpdateArtHotKeyFormShowArtHotKeySetDomain.ArtHotKeySetName
		{
			get {return ArtHotKeySetArtHotKeySetNameColumnName;}
		}
		#endregion

		#region Implementation of IUpdateArtHotKeyFormArtHotKeySetDomain
		IUpdateArtHotKeyFormShowArtHotKeySetDomain IUpdateArtHotKeyFormArtHotKeySetDomain.IShow
		{
			get {return this;}
		}
		#endregion

		/// <summary>
		/// Empties the current table's rows while keeping the table object that Source returns.
		/// </summary>
		public override void ClearSource()
		{
			this.artHotKeySetTable.Clear();
		}

		public override void ClearUsedMainDataSetTables()
		{
			
		}

	}
}
