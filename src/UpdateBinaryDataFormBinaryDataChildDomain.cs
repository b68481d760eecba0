/*
 * Keeps one binary-data record editable in memory. LoadRecordIntoDataSet reads a row by id from
 * the database, merges it into the shared MainDataSet and copies its fields into binaryDataInfo,
 * which Source then returns. Add and Modify change only rows in that data set, not the database.
 * The name lookup reads the database but fills a separate result and leaves the stored state
 * alone. Modify finds a row only after LoadRecordIntoDataSet or Add has put it into the data set,
 * and the three domain properties all return this same object.
 */
using System;
using System.Text;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.SAManager;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// The UpdateBinaryDataFormBinaryDataChildDomain for domain layer
	/// </summary>
	internal class UpdateBinaryDataFormBinaryDataChildDomain : ChildBaseDamain, IUpdateBinaryDataFormShowBinaryDataDomain, IUpdateBinaryDataFormAddBinaryDataDomain, IUpdateBinaryDataFormModifyBinaryDataDomain, IUpdateBinaryDataFormBinaryDataDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Holds the state of the last record loaded by LoadRecordIntoDataSet and returned by
		/// Source; the name lookup uses its own local copy and never touches it.
		/// </summary>
		private BinaryDataInfo binaryDataInfo;

		public UpdateBinaryDataFormBinaryDataChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Starts with RecordWasFound false, so Source reports no record until a load succeeds.
			this.binaryDataInfo.RecordWasFound = false;
		}

		#region members of IUpdateBinaryDataFormBinaryDataDomain
		
		/// <summary>
		/// Makes querys to the database and gets BinaryDataInfo structure
		/// </summary>
		/// <param name="binaryDataName">The name of binary data</param>
		/// <returns>BinaryDataInfo structure</returns>
		BinaryDataInfo IUpdateBinaryDataFormBinaryDataDomain.GetBinaryDataInfoByBinaryDataName(string binaryDataName)
		{
			string p = String.Format("GetBinaryDataInfoByStringName({0})", binaryDataName);
			Log.Write(p, Log.MessageType.Trace, this);

			// Doubling single quotes keeps the name inside the quoted SQL literal, so a'b becomes
			// a''b.
			binaryDataName = binaryDataName.Replace("'", "''");
			
			DataTable newData = null;
			BinaryDataInfo binaryDataInfo; 
			binaryDataInfo = new BinaryDataInfo();
			// There is no catch here, so errors propagate without being logged, but the finally
			// still clears the fetched table.
			try
			{
				string where = String.Format("{0} = '{1}'", BinaryDataBinaryDataNameColumnName, binaryDataName);
				newData = dbManager.GetDir(BinaryDataTableName, where, "", "", false);
				// Only the first matching row is read; with no rows the result has RecordWasFound
				// false and its other fields as new BinaryDataInfo() left them.
				if (newData == null || newData.Rows.Count == 0 || newData.Rows[0] == null)
				{
					binaryDataInfo.RecordWasFound = false;
				}
				else
				{
					DataRow row = newData.Rows[0];
					binaryDataInfo.RecordWasFound = true; 
					binaryDataInfo.BinaryDataId = (int)row[BinaryDataBinaryDataIdColumnName];
					binaryDataInfo.BinaryDataName = (string) row[BinaryDataBinaryDataNameColumnName];
					if (row.IsNull(BinaryDataBinaryDataValueColumnName))
					{
						binaryDataInfo.SetBinaryDataValueNull();
					}
					else
					{
						binaryDataInfo.BinaryDataValue = (byte[]) row[BinaryDataBinaryDataValueColumnName];
					}
					// Delflag is true only for the value 1; 0 or any other number gives false.
					binaryDataInfo.Delflag = ((short) row[BinaryDataDelflagColumnName] == 1);
				}
				
				return binaryDataInfo;
			}
			finally
			{
				if (newData != null)
				{
					newData.Clear();
				}
			}
		}
		
		IUpdateBinaryDataFormShowBinaryDataDomain IUpdateBinaryDataFormBinaryDataDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		
		IUpdateBinaryDataFormAddBinaryDataDomain IUpdateBinaryDataFormBinaryDataDomain.IAddDomain
		{
			get
			{
				return this;
			}
		}
		
		IUpdateBinaryDataFormModifyBinaryDataDomain IUpdateBinaryDataFormBinaryDataDomain.IModifyDomain
		{
			get
			{
				return this;
			}
		}

		#endregion
		
		#region members of IUpdateBinaryDataFormShowBinaryDataDomain
		
		/// <summary>
		/// Makes querys to the database and  loads record into data table
		/// </summary>
		/// <param name="binaryDataId">The primary key value</param>
		void IUpdateBinaryDataFormShowBinaryDataDomain.LoadRecordIntoDataSet(int binaryDataId)
		{
			string p = String.Format("LoadRecordIntoDataSet({0})", binaryDataId.ToString());
			Log.Write(p, Log.MessageType.Trace, this);
			
			DataTable newData = null;
			try
			{
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
					
				this.SendInfoEventToInterface(DomainResourceManager.GetString(15000));
				string where = String.Format("{0} = {1}", BinaryDataBinaryDataIdColumnName, binaryDataId.ToString());
				newData = dbManager.GetDir(BinaryDataTableName, where, "", "", false);
				// The row is merged into the shared MainDataSet so that Modify can later find it
				// by id; when nothing matches, binaryDataInfo keeps its previous contents.
				if (newData != null && newData.Rows.Count != 0)
				{
					mainDataSet.Merge(newData);
					MainDataSet.BINARYDATARow row = mainDataSet.BINARYDATA.FindByBINARYDATAID(binaryDataId);
					binaryDataInfo.RecordWasFound = true;
					binaryDataInfo.BinaryDataId = row.BINARYDATAID;
					binaryDataInfo.BinaryDataName = row.BYNARYDATANAME;
					if (row.IsBINARYDATAVALUENull())
					{
						binaryDataInfo.SetBinaryDataValueNull();
					}	
					else
					{
						binaryDataInfo.BinaryDataValue = row.BINARYDATAVALUE;
					}
					binaryDataInfo.Delflag = (row.DELFLAG == 1);
				}
				return;
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				// UpdatingWasFinished is sent on every exit from the try, matching the
				// UpdatingWasStarted sent at its top.
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);

				if (newData != null)
				{
					newData.Clear();
				}
			}
		}

		/// <summary>
		/// Returns BinaryData Info structure
		/// </summary>
		BinaryDataInfo IUpdateBinaryDataFormShowBinaryDataDomain.Source
		{
			get
			{
				return this.binaryDataInfo;
			}
		}
		
		#endregion

		#region members of IUpdateBinaryDataFormAddBinaryDataDomain
		
		/// <summary>
		/// Inserts a record into a data set
		/// </summary>
		/// <param name="binaryDataName">Binary data name</param>
		/// <param name="binaryDataValue">Binary data value</param>
		void IUpdateBinaryDataFormAddBinaryDataDomain.Add(string binaryDataName, byte[] binaryDataValue)
		{
			string p = String.Format("Add({0},{1})", binaryDataName, binaryDataValue);
			Log.Write(p, Log.MessageType.Trace, this);
			
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString(15001));

				// The new id is taken from dbManager before the row exists; the row is only added
				// to the data set here, not written to the database.
				int newBinaryDataId = dbManager.GetLatestPrimatyKey(BinaryDataTableName, BinaryDataBinaryDataIdColumnName); 

				MainDataSet.BINARYDATARow row = mainDataSet.BINARYDATA.NewBINARYDATARow();
				row.BINARYDATAID = newBinaryDataId;
				row.BYNARYDATANAME = binaryDataName;
				// A null value leaves BINARYDATAVALUE unset instead of assigning it.
				if (binaryDataValue != null)
				{
					row.BINARYDATAVALUE = binaryDataValue;
				}
				row.DELFLAG = 0;
				// New rows start as not deleted, with UPDATENUM 0.
				row.UPDATENUM = 0;
				mainDataSet.BINARYDATA.AddBINARYDATARow(row);
			}
			catch (Exception exc)
			{
				// RejectChanges on the whole data set also undoes any other pending edits in
				// mainDataSet, not just this row.
				mainDataSet.RejectChanges();
				Log.Write(exc, this);
				throw;
			}
		}
		
		#endregion

		#region members of IUpdateBinaryDataFormModifyBinaryDataDomain
		
		/// <summary>
		/// Modifies a record in a data set
		/// </summary>
		/// <param name="binaryDataId">The primary key value</param>
		/// <param name="binaryDataName">Binary data name</param>
		/// <param name="binaryDataValue">Binary data value</param>
		void IUpdateBinaryDataFormModifyBinaryDataDomain.Modify(int binaryDataId, string binaryDataName, byte[] binaryDataValue)
		{
			string p = String.Format("Modify({0},{1},{2})", binaryDataId.ToString(), binaryDataName, binaryDataValue);
			Log.Write(p, Log.MessageType.Trace, this);
				
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString(15002));
				MainDataSet.BINARYDATARow row = this.mainDataSet.BINARYDATA.FindByBINARYDATAID(binaryDataId);
				// If the row was not first loaded by LoadRecordIntoDataSet or added by Add, the
				// call does nothing; DELFLAG is never changed here.
				if (row != null)
				{
					row.BYNARYDATANAME = binaryDataName;
					// A null value sets the stored value to DB null, unlike Add, which simply
					// leaves it unset.
					if (binaryDataValue == null)
					{
						row.SetBINARYDATAVALUENull();
					}
					else
					{
						row.BINARYDATAVALUE = binaryDataValue;
					}
				}
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}
		#endregion

		#region members of ChildBaseDamain

		public override void ClearSource()
		{
			// Only the found flag is reset; the other fields keep their last values.
			this.binaryDataInfo.RecordWasFound = false;
		}

		public override void ClearUsedMainDataSetTables()
		{
			// Removes every row of the shared BINARYDATA table, pending changes included.
			this.mainDataSet.BINARYDATA.Clear();
		}

		#endregion
	}
}
