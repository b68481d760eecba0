/*
 * Child domain for the Barc update form, one object serving the show, add and modify interfaces.
 * GetBarcInfo and GetBarcMaskInfo read a row straight from the database into a new BarcInfo
 * without touching MainDataSet. LoadRecordIntoDataSet merges one row into MainDataSet.BARC and
 * copies it into the kept barcInfo that Source returns. Add and Modify change only
 * MainDataSet.BARC rows, not the database directly.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateBarcFormBarcChildDomain :
		ChildBaseDamain,
		IUpdateBarcFormShowBarcDomain,
			IUpdateBarcFormAddBarcDomain,
			IUpdateBarcFormModifyBarcDomain,
			IUpdateBarcFormBarcDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Record loaded by LoadRecordIntoDataSet and returned by Source; RecordWasFound false
		/// means none is loaded.
		/// </summary>
		private BarcInfo barcInfo;

		#region Costructor

		public UpdateBarcFormBarcChildDomain(
			DBManager dbManager,
			MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.barcInfo = new BarcInfo();
			this.barcInfo.RecordWasFound = false;
		}

		#endregion

		#region IUpdateBarcFormBarcDomain members

		BarcInfo IUpdateBarcFormBarcDomain.GetBarcInfo(string barcName)
		{
			Log.Write(string.Format("GetBarcInfo({0})", barcName), Log.MessageType.Debug, this);
			return this.GetBarcInfo(this.BarcBarcNameColumnName, barcName);
		}

		BarcInfo IUpdateBarcFormBarcDomain.GetBarcMaskInfo(string barcMask)
		{
			Log.Write(string.Format("GetBarcMaskInfo({0})", barcMask), Log.MessageType.Debug, this);
			return this.GetBarcInfo(this.BarcBarcMaskColumnName, barcMask);
		}

		/// <summary>
		/// Shared lookup for both Get methods. It builds the filter column = 'value' and copies the
		/// first matching row into a new BarcInfo. With no row, RecordWasFound is false and the
		/// other fields keep their defaults. Errors are logged and rethrown.
		/// </summary>
		private BarcInfo GetBarcInfo(string columnName, string value)
		{
			DataTable dataTable = null;

			// Doubling each quote keeps the value inside the quoted literal: a'b becomes a''b in
			// the filter.
			value = value.Replace("'", "''");

			try
			{
				string filterExpression = string.Format("{0} = '{1}'",
					columnName,
					value);

				dataTable = this.dbManager.GetDir(
					this.BarcTableName,
					filterExpression,
					string.Empty, string.Empty,
					false);

				BarcInfo tmpBarcInfo = new BarcInfo();

				if ((dataTable != null) && (dataTable.Rows.Count != 0))
				{
					DataRow barcTableRow = dataTable.Rows[0];

					tmpBarcInfo.RecordWasFound = true;
					tmpBarcInfo.BarcId = (int)barcTableRow[this.BarcBarcIdColumnName];

					// The name column may be null, so it is tested before the cast; mask and
					// prefix length are cast directly.
					if (barcTableRow.IsNull(this.BarcBarcNameColumnName))
					{
						tmpBarcInfo.SetBarcNameNull();
					}
					else
					{
						tmpBarcInfo.BarcName = (string)barcTableRow[this.BarcBarcNameColumnName];
					}

					tmpBarcInfo.BarcMasc = (string)barcTableRow[this.BarcBarcMaskColumnName];
					tmpBarcInfo.PrefixLen = (int)barcTableRow[this.BarcPrefixLenColumnName];
					// DELFLAG is read as a short, and only 1 maps to true.
					tmpBarcInfo.Delflag = (short)barcTableRow[this.BarcDelflagColumnName] == 1;
				}
				else
				{
					tmpBarcInfo.RecordWasFound = false;
				}

				return tmpBarcInfo;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				// The fetched table only carries values, so its rows are cleared once they are
				// copied out.
				if (dataTable != null)
				{
					dataTable.Clear();
				}
			}
		}

		IUpdateBarcFormShowBarcDomain IUpdateBarcFormBarcDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateBarcFormAddBarcDomain IUpdateBarcFormBarcDomain.IAddDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateBarcFormModifyBarcDomain IUpdateBarcFormBarcDomain.IModifyDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IUpdateBarcFormShowBarcDomain members

		void IUpdateBarcFormShowBarcDomain.LoadRecordIntoDataSet(int barcId)
		{
			string messageLogString = string.Format("LoadRecordIntoDataSet({0})", barcId.ToString());

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			DataTable dataTable = null;

			try
			{
				// Started here and Finished in finally, so listeners get a matching pair even when
				// loading fails.
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_UPDATEBARCFORM_DOMAIN_LOADING_BARC_RECORD"));

				string filterExpression = string.Format("{0} = {1}",
					this.BarcBarcIdColumnName,
					barcId.ToString());

				dataTable = this.dbManager.GetDir(
					this.BarcTableName,
					filterExpression,
					string.Empty, string.Empty,
					false);

				// With no row found, barcInfo is left as it was, so Source may still report an
				// earlier record.
				if ((dataTable != null) && (dataTable.Rows.Count != 0))
				{
					// After the merge the row is read back from MainDataSet.BARC, so barcInfo is
					// filled from the typed row held there.
					mainDataSet.Merge(dataTable);

					MainDataSet.BARCRow barcRow =
						this.mainDataSet.BARC.FindByBARCID(barcId);

					this.barcInfo.RecordWasFound = true;
					this.barcInfo.BarcId = barcRow.BARCID;

					if (barcRow.IsBARCNAMENull())
					{
						this.barcInfo.SetBarcNameNull();
					}
					else
					{
						this.barcInfo.BarcName = barcRow.BARCNAME;
					}

					this.barcInfo.BarcMasc = barcRow.BARCMASK;
					this.barcInfo.PrefixLen = barcRow.PREFIXLEN;
					this.barcInfo.Delflag = barcRow.DELFLAG == 1;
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

		BarcInfo IUpdateBarcFormShowBarcDomain.Source
		{
			get
			{
				return this.barcInfo;
			}
		}

		#endregion

		#region IUpdateBarcFormAddBarcDomain members

		void IUpdateBarcFormAddBarcDomain.Add(string barcName, string barcMask, int prefixLen)
		{
			string messageLogString = string.Format("Add({0},{1},{2})", barcName, barcMask, prefixLen.ToString());

			Log.Write(messageLogString, Log.MessageType.Debug, this);

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_UPDATEBARCFORM_DOMAIN_ADDING_BARC_RECORD"));

				// The new BARCID comes from GetLatestPrimatyKey for this table and key column and
				// is used as returned.
				int latestPrimatyKeyValue =
					this.dbManager.GetLatestPrimatyKey(this.BarcTableName, this.BarcBarcIdColumnName);

				MainDataSet.BARCRow barcRow = this.mainDataSet.BARC.NewBARCRow();

				barcRow.BARCID = latestPrimatyKeyValue;
				barcRow.BARCNAME = barcName;
				barcRow.BARCMASK = barcMask;
				barcRow.PREFIXLEN = prefixLen;
				// New rows start as not deleted, RecordDBDomain.NotDeleted being 0.
				barcRow.DELFLAG = 0;

				mainDataSet.BARC.AddBARCRow(barcRow);
			}
			catch (Exception e)
			{
				// On failure every pending change in the whole MainDataSet is rolled back, not
				// only this row.
				mainDataSet.RejectChanges();
				Log.Write(e, this);
				throw;
			}
		}

		#endregion

		#region IUpdateBarcFormModifyBarcDomain members

		void IUpdateBarcFormModifyBarcDomain.Modify(int barcId, string barcName, string barcMask, int prefixLen)
		{
			string messageLogString = string.Format("Modify({0},{1},{2},{3})", barcId.ToString(), barcName, barcMask, prefixLen.ToString());

			Log.Write(messageLogString, Log.MessageType.Debug, this);

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_UPDATEBARCFORM_DOMAIN_MODIFYING_BARC_RECORD"));

				MainDataSet.BARCRow barcRow = mainDataSet.BARC.FindByBARCID(barcId);

				// An id not present in MainDataSet.BARC is ignored without error, and DELFLAG is
				// never changed here.
				if (barcRow != null)
				{
					barcRow.BARCNAME = barcName;
					barcRow.BARCMASK = barcMask;
					barcRow.PREFIXLEN = prefixLen;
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
			// Only the flag is reset; the other fields of barcInfo keep their old values.
			this.barcInfo.RecordWasFound = false;
		}

		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.BARC.Clear();
		}

		#endregion
	}
}
