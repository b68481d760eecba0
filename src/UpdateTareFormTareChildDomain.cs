/*
 * Supports a form that adds or edits one tare record. It can look a record up by exact name
 * directly in the database, or load a record by id into the shared main data set and a TareInfo
 * snapshot. Additions and edits are written into the main data set's TARE table. Modify only acts
 * on a row that LoadRecordIntoDataSet has already merged into the main data set. Neither Add nor
 * Modify sends anything to the database itself; the changes stay pending in the main data set.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateTareFormTareChildDomain :
		ChildBaseDamain,
		IUpdateTareFormShowTareDomain,
			IUpdateTareFormAddTareDomain,
			IUpdateTareFormModifyTareDomain,
			IUpdateTareFormTareDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Snapshot filled by LoadRecordIntoDataSet and returned by Source; RecordWasFound starts
		/// false, and ClearSource resets only that flag, leaving the other fields as they were.
		/// </summary>
		private TareInfo tareInfo;

		#region Costructor

		public UpdateTareFormTareChildDomain(
			DBManager dbManager,
			MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.tareInfo = new TareInfo();
			this.tareInfo.RecordWasFound = false;
		}

		#endregion

		#region IUpdateTareFormTareDomain members

		TareInfo IUpdateTareFormTareDomain.GetTareInfo(string tareName)
		{
			string messageLogString = string.Format("GetTareInfo({0})", tareName);

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			DataTable dataTable = null;

			// Doubles single quotes so the exact-match literal can hold names such as O'B; the
			// whole name must match, not a prefix.
			tareName = tareName.Replace("'", "''");

			try
			{
				string filterExpression = string.Format("{0} = '{1}'",
					this.TareTareNameColumnName,
					tareName);

				dataTable = this.dbManager.GetDir(
					this.TareTableName,
					filterExpression,
					string.Empty, string.Empty,
					false);

				// A fresh TareInfo is built on each call, so this lookup never touches the Source
				// snapshot; if several rows share the name, only the first row returned is used.
				TareInfo tmpTareInfo = new TareInfo();

				if ((dataTable != null) && (dataTable.Rows.Count != 0))
				{
					DataRow tareTableRow = dataTable.Rows[0];

					tmpTareInfo.RecordWasFound = true;
					tmpTareInfo.TareId = (int)tareTableRow[this.TareTareIdColumnName];

					if (tareTableRow.IsNull(this.TareTareNameColumnName))
					{
						tmpTareInfo.SetTareNameNull();
					}
					else
					{
						tmpTareInfo.TareName = (string)tareTableRow[this.TareTareNameColumnName];
					}

					tmpTareInfo.TareWeight = (int)tareTableRow[this.TareTareWeightColumnName];
					// A stored flag of 1 maps to true; any other value maps to false.
					tmpTareInfo.Delflag = (short)tareTableRow[this.TareDelflagColumnName] == 1;
				}
				else
				{
					tmpTareInfo.RecordWasFound = false;
				}

				return tmpTareInfo;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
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

		IUpdateTareFormShowTareDomain IUpdateTareFormTareDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateTareFormAddTareDomain IUpdateTareFormTareDomain.IAddDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateTareFormModifyTareDomain IUpdateTareFormTareDomain.IModifyDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IUpdateTareFormShowTareDomain members

		void IUpdateTareFormShowTareDomain.LoadRecordIntoDataSet(int tareId)
		{
			string messageLogString = string.Format("LoadRecordIntoDataSet({0})", tareId.ToString());

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			DataTable dataTable = null;

			try
			{
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_UPDATETAREFORM_DOMAIN_LOADING_TARE_RECORD"));

				string filterExpression = string.Format("{0} = {1}",
					this.TareTareIdColumnName,
					tareId.ToString());

				dataTable = this.dbManager.GetDir(
					this.TareTableName,
					filterExpression,
					string.Empty, string.Empty,
					false);

				// When no row has this id, nothing is merged and the snapshot keeps its previous
				// contents, including RecordWasFound.
				if ((dataTable != null) && (dataTable.Rows.Count != 0))
				{
					// Merge puts the database row into the main data set so the typed row can be
					// read back here and later edited by Modify.
					mainDataSet.Merge(dataTable);

					MainDataSet.TARERow tareRow =
						this.mainDataSet.TARE.FindByTAREID(tareId);

					this.tareInfo.RecordWasFound = true;
					this.tareInfo.TareId = tareRow.TAREID;

					if (tareRow.IsTARENAMENull())
					{
						this.tareInfo.SetTareNameNull();
					}
					else
					{
						this.tareInfo.TareName = tareRow.TARENAME;
					}

					this.tareInfo.TareWeight = tareRow.TAREWEIGHT;
					this.tareInfo.Delflag = tareRow.DELFLAG == 1;
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);

				if (dataTable != null)
				{
					dataTable.Clear();
				}
			}
		}

		TareInfo IUpdateTareFormShowTareDomain.Source
		{
			get
			{
				return this.tareInfo;
			}
		}

		#endregion

		#region IUpdateTareFormAddTareDomain members

		void IUpdateTareFormAddTareDomain.Add(TareInfo tareInfo)
		{
			Log.Write("Add(TareInfo)", Log.MessageType.Debug, this);

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_UPDATETAREFORM_DOMAIN_ADDING_TARE_RECORD"));

				// The value returned by GetLatestPrimatyKey is used unchanged as the new row's id.
				int latestPrimatyKeyValue =
					this.dbManager.GetLatestPrimatyKey(this.TareTableName, this.TareTareIdColumnName);

				MainDataSet.TARERow tareRow = this.mainDataSet.TARE.NewTARERow();

				tareRow.TAREID = latestPrimatyKeyValue;

				if (tareInfo.IsTareNameNull)
				{
					tareRow.SetTARENAMENull();
				}
				else
				{
					tareRow.TARENAME = tareInfo.TareName;
				}

				tareRow.TAREWEIGHT = tareInfo.TareWeight;
				// New records always start live, with DELFLAG 0 and UPDATENUM 0.
				tareRow.DELFLAG = 0;
				tareRow.UPDATENUM = 0;

				mainDataSet.TARE.AddTARERow(tareRow);
			}
			catch (Exception e)
			{
				// RejectChanges rolls back every pending change in the whole main data set, not
				// only this new row.
				mainDataSet.RejectChanges();
				Log.Write(e, this);
				throw;
			}
		}

		#endregion

		#region IUpdateTareFormModifyTareDomain members

		void IUpdateTareFormModifyTareDomain.Modify(TareInfo tareInfo)
		{
			Log.Write("Modify(TareInfo)", Log.MessageType.Debug, this);

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_UPDATETAREFORM_DOMAIN_MODIFYING_TARE_RECORD"));

				// Only name and weight are changed, while id and deleted flag stay as they are; if
				// the id is not in the main data set, the call does nothing.
				MainDataSet.TARERow tareRow = mainDataSet.TARE.FindByTAREID(tareInfo.TareId);

				if (tareRow != null)
				{
					if (tareInfo.IsTareNameNull)
					{
						tareRow.SetTARENAMENull();
					}
					else
					{
						tareRow.TARENAME = tareInfo.TareName;
					}

					tareRow.TAREWEIGHT = tareInfo.TareWeight;
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		#endregion

		#region ChildBaseDamain members

		public override void ClearSource()
		{
			this.tareInfo.RecordWasFound = false;
		}

		public override void ClearUsedMainDataSetTables()
		{
			// Empties the main data set's TARE table, the one that LoadRecordIntoDataSet and Add
			// fill.
			this.mainDataSet.TARE.Clear();
		}

		#endregion
	}
}
