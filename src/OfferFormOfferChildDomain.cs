/*
 * Serves an offer list form with record counts, a display table of offers and soft deletion.
 * LoadData fills the private offerTable from the database. UpdateSource then patches that table
 * from the pending changes in ModificationManager's OFFER table instead of reloading it. Delete
 * merges the offer and SAREAOFFER rows into the shared mainDataSet and sets their DELFLAG to 1;
 * nothing is written to the database here. Permissions are checked against
 * PermissionObject.Activity for the current user. Each operation logs its call at debug level, and
 * logs and rethrows any exception.
 */
using System;
using System.Data;
using System.Data.OleDb;

using QuaneRen.Globals;
using QuaneRen.MP2003.SAManager.Domain;
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class OfferFormOfferChildDomain : ChildBaseDamain, 
		IOfferFormOfferDomain, IOfferFormShowOfferDomain, IOfferFormDeleteOfferDomain
	{
		#region Fields

		private Permissions			permissions;
		private DBManager			dbManager;
		/// <summary>
		/// This is the table the form shows. LoadData replaces it and UpdateSource edits it in
		/// place.
		/// </summary>
		private DataTable			offerTable;
		private string				message;

		#endregion

		#region ctor
		public OfferFormOfferChildDomain(DBManager dbManager, MainDataSet mainDataSet, 
			ICurrentSAUserPermissionsDomain userPermissions):base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.permissions = 
				new Permissions(userPermissions, PermissionObject.Activity);
			// Starts empty but named, so Source is usable before the first LoadData.
			this.offerTable = new DataTable(this.OfferTableName);
		}

		#endregion

		#region IOfferFormOfferDomain
		IPermissions IOfferFormOfferDomain.IPermissions
		{
			get
			{
				return this.permissions;
			}
		}

		/// <summary>
		/// The filter is inserted as raw WHERE text, so the caller must pass a complete, non-empty
		/// condition.
		/// </summary>
		int IOfferFormOfferDomain.GetNumberOfOfferRecords(string filter)
		{
			this.message = string.Format("GetNumberOfOfferRecords({0})", filter);
			Log.Write(this.message, Log.MessageType.Debug, this);

			try
			{
				string strSQL = string.Format(
					"SELECT COUNT(*) FROM {0} WHERE {1}",
					this.OfferTableName, filter);
			
				// Convert.ToInt32 turns the provider's scalar type for COUNT(*) into an int.
				return Convert.ToInt32(this.dbManager.GetScalar(strSQL));
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		/// <summary>
		/// Counts group rows of the offer whose DELFLAG is 0. The Art and Pack counts below follow
		/// the same pattern against their own tables.
		/// </summary>
		int IOfferFormOfferDomain.GetNumberOfNotDeletedGrpRecords(int offerId)
		{
			this.message = string.Format(
				"GetNumberOfNotDeletedGrpRecords({0})", offerId.ToString());
			Log.Write(this.message, Log.MessageType.Debug, this);

			try
			{
				string strSQL = string.Format(
					"SELECT COUNT(*) FROM {0} WHERE {1} = {2} AND {3} = 0",
					this.GrpTableName, this.GrpOfferIdColumnName,
					offerId.ToString(), this.GrpDelflagColumnName);
			
				return Convert.ToInt32(this.dbManager.GetScalar(strSQL));
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		int IOfferFormOfferDomain.GetNumberOfNotDeletedArtRecords(int offerId)
		{
			this.message = string.Format(
				"GetNumberOfNotDeletedArtRecords({0})", offerId.ToString());
			Log.Write(this.message, Log.MessageType.Debug, this);

			try
			{
				string strSQL = string.Format(
					"SELECT COUNT(*) FROM {0} WHERE {1} = {2} AND {3} = 0",
					this.ArtTableName, this.ArtOfferIdColumnName,
					offerId.ToString(), this.ArtDelflagColumnName);
			
				return Convert.ToInt32(this.dbManager.GetScalar(strSQL));
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		int IOfferFormOfferDomain.GetNumberOfNotDeletedPackRecords(int offerId)
		{
			this.message = string.Format(
				"GetNumberOfNotDeletedPackRecords({0})", offerId.ToString());
			Log.Write(this.message, Log.MessageType.Debug, this);

			try
			{
				string strSQL = string.Format(
					"SELECT COUNT(*) FROM {0} WHERE {1} = {2} AND {3} = 0",
					this.PackTableName, this.PackOfferIdColumnName,
					offerId.ToString(), this.PackDelflagColumnName);
			
				return Convert.ToInt32(this.dbManager.GetScalar(strSQL));
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		/// <summary>
		/// IShow and IDelete both return this object, exposing it under narrower interfaces.
		/// </summary>
		IOfferFormShowOfferDomain IOfferFormOfferDomain.IShow
		{
			get
			{
				return this;
			}
		}

		IOfferFormDeleteOfferDomain IOfferFormOfferDomain.IDelete
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IOfferFormShowOfferDomain
		int IOfferFormShowOfferDomain.LoadData(int count, string filter)
		{
			this.message = string.Format("LoadData({0},{1})", count.ToString(), filter);
			Log.Write(this.message, Log.MessageType.Debug, this);

			try
			{
				// The Started event is paired with the Finished event in the finally block, so the
				// interface sees the end even when loading fails.
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString("main.im.--offer-load--.text"));

				string fieldList = 
					string.Format("{0},{1},{2}",
					this.OfferOfferIdColumnName, 
					this.OfferOfferNameColumnName, 
					this.OfferDelflagColumnName);

				string strSQL;

				// A filter made only of whitespace counts as no filter. The count value is passed
				// to GetDir as its own argument, not placed into the SQL text.
				if (filter.Trim().Length == 0)
				{
					strSQL = string.Format(
						"SELECT {1} FROM {2} ORDER BY {3}",
						count.ToString(), fieldList, this.OfferTableName, 
						this.OfferOfferNameColumnName);
				}
				else
				{
					strSQL = string.Format(
						"SELECT {1} FROM {2} WHERE {3} ORDER BY {4}",
						count.ToString(), fieldList, this.OfferTableName, 
						filter, this.OfferOfferNameColumnName);
				}
				this.offerTable = this.dbManager.GetDir(strSQL, count);
				// The name is reset so Source keeps the offer table name whatever name GetDir
				// gives the result.
				this.offerTable.TableName = this.OfferTableName;

				return this.offerTable.Rows.Count;
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}

		bool IOfferFormShowOfferDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Debug, this);

			try
			{
				bool bSourceChanged = false;

				// GetChanges returns null when nothing is pending. Both null and an empty table
				// mean there is nothing to apply.
				MainDataSet.OFFERDataTable changesTable =
					(MainDataSet.OFFERDataTable)ModificationManager.GetInstance(
					).DataSet.OFFER.GetChanges();
			
				if ((changesTable == null) || (changesTable.Rows.Count == 0))
				{
					return bSourceChanged;
				}

				// Added rows are appended. Modified rows are renamed or removed. Rows in any other
				// state, such as Deleted, are skipped.
				foreach(MainDataSet.OFFERRow row in changesTable.Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
							DataRow newRow = this.offerTable.NewRow();
							newRow[this.OfferOfferIdColumnName] = row.OFFERID;
							newRow[this.OfferOfferNameColumnName] = row.OFFERNAME;
							newRow[this.OfferDelflagColumnName] = row.DELFLAG;
							this.offerTable.Rows.Add(newRow);
							bSourceChanged = true;
							break;
						case DataRowState.Modified:
							// The casts require DELFLAG to hold a short in both the Original and
							// the Current version.
							short valueDelflagOriginal = (short)row[this.OfferDelflagColumnName, DataRowVersion.Original];
							short valueDelflagCurrent = (short)row[this.OfferDelflagColumnName, DataRowVersion.Current];

							// Rows.Find requires offerTable to have a primary key on the offer id;
							// otherwise ADO.NET throws.
							DataRow modifiactedRow =
								this.offerTable.Rows.Find(row.OFFERID);

							// Only the pair 0 to 0 renames the shown row. Any other pair (0 to 1,
							// 1 to 1, 1 to 0) removes the row if it is shown.
							if ((valueDelflagOriginal == 0) && (valueDelflagCurrent == 0))
							{
								if (modifiactedRow != null)
								{
									modifiactedRow[this.OfferOfferNameColumnName] = row.OFFERNAME;
								}
							}
							else
							{
								if (modifiactedRow != null)
								{
									modifiactedRow.Delete();
								}
							}
							// This is set for every modified row, even one that is not currently
							// shown.
							bSourceChanged = true;
							break;
					}

				}
				if (bSourceChanged)
				{
					// AcceptChanges commits the edits, which also drops the rows marked by Delete,
					// so the table holds no pending state.
					this.offerTable.AcceptChanges();
				}
				return bSourceChanged;
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		System.Data.DataTable IOfferFormShowOfferDomain.Source
		{
			get
			{
				return this.offerTable;
			}
		}

		string IOfferFormShowOfferDomain.OfferIdColumnName
		{
			get
			{
				return this.OfferOfferIdColumnName;
			}
		}

		string IOfferFormShowOfferDomain.OfferNameColumnName
		{
			get
			{
				return this.OfferOfferNameColumnName;
			}
		}

		string IOfferFormShowOfferDomain.OfferDelflagColumnName
		{
			get
			{
				return this.OfferDelflagColumnName;
			}
		}

		string IOfferFormShowOfferDomain.OfferManualColumnName
		{
			get
			{
				return this.OfferOfferManualColumnName;
			}
		}


		#endregion

		#region IOfferFormDeleteOfferDomain
		void IOfferFormDeleteOfferDomain.Delete(int offerId)
		{
			this.message = string.Format("Delete({0})", offerId.ToString());
			Log.Write(this.message, Log.MessageType.Debug, this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString("main.im.--del_rec--.text"));
				string filter = 
					string.Format("{0} = {1}", this.OfferOfferIdColumnName, offerId.ToString());
				DataTable dirTable = 
					this.dbManager.GetDir(
					this.OfferTableName, filter, "", "", false);
				// The temporary table is cleared after each merge. The merged rows now live in
				// mainDataSet.
				this.mainDataSet.Merge(dirTable);
				dirTable.Clear();
				filter = string.Format("{0} = {1}", this.SareaOfferOfferIdColumnName, offerId);
				dirTable =
					this.dbManager.GetDir(this.SareaOfferTableName, filter, "", "", false);
				this.mainDataSet.Merge(dirTable);
				dirTable.Clear();

				MainDataSet.OFFERRow offerRow =
					this.mainDataSet.OFFER.FindByOFFERID(offerId);
				if (offerRow != null)
				{
					offerRow.DELFLAG = 1;
				}
				// Every row in mainDataSet.SAREAOFFER is marked, so that table is expected to hold
				// only this offer's links. ClearUsedMainDataSetTables empties it.
				foreach(MainDataSet.SAREAOFFERRow sareaOfferRow in
					this.mainDataSet.SAREAOFFER)
				{
					sareaOfferRow.DELFLAG = 1;
				}
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}

		}
		#endregion

		public override void ClearSource()
		{
			this.offerTable.Clear();
		}

		/// <summary>
		/// Empties the two shared tables that Delete fills.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.OFFER.Clear();
			this.mainDataSet.SAREAOFFER.Clear();
		}

	}
}
