using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// The UpdateTxtBinForm txtBin child domain class.
	/// </summary>
	internal class UpdateTxtBinFormTxtBinChildDomain : ChildBaseDamain, IUpdateTxtBinFormTxtBinDomain, IUpdateTxtBinFormUpdateTxtBinDomain, IUpdateTxtBinFormShowTxtBinDomain
	{
		/// <summary>
		/// Holds the TxtBinInfo.
		/// </summary>
		private TxtBinInfo			txtBinInfo;
		
		/// <summary>
		/// Holds the database manager.
		/// </summary>
		private DBManager			dbManager;
						
		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="dbManager">The interface to the database.</param>
		/// <param name="mainDataSet">The reference to the main data set.</param>
		public UpdateTxtBinFormTxtBinChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager		= dbManager;
			
			// txtBinInfo stays null until LoadRecordIntoDataSet finds a record. Source returns
			// null until then and after a lookup that finds nothing.
			this.txtBinInfo	= null;
		}
		
		#region IUpdateTxtBinFormTxtBinDomain Member
		
		/// <summary>
		/// An interface to the showDomain.
		/// </summary>
		IUpdateTxtBinFormShowTxtBinDomain IUpdateTxtBinFormTxtBinDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		
		/// <summary>
		/// An interface to the updateChildDomain.
		/// </summary>
		IUpdateTxtBinFormUpdateTxtBinDomain IUpdateTxtBinFormTxtBinDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}
		
		#endregion
		
		#region IUpdateTxtBinFormUpdateTxtBinDomain Member

		/// <summary>
		/// Gets the latest save TxtBinId number.
		/// </summary>
		/// <returns>Returns the latest save TxtBinId number or 0 if no TxtBinId number exist yet.</returns>
		int IUpdateTxtBinFormUpdateTxtBinDomain.GetLatestTxtBinId()
		{
			QuaneRen.Globals.Log.Write("GetLatestTxtBinId()", QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				// Per the contract above, 0 means no TXTBIN record exists yet.
				return dbManager.GetLatestPrimatyKey(TxtBinTableName, TxtBinTxtBinIdColumnName);
			}
			catch(Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
		}

		/// <summary>
		/// Adds a TXTBIN record to the TXTBIN DataSet table.
		/// </summary>
		/// <param name="txtBinInfo">The txtBin data.</param>
		void IUpdateTxtBinFormUpdateTxtBinDomain.Add(TxtBinInfo txtBinInfo)
		{
			QuaneRen.Globals.Log.Write("Add(TxtBinInfo)", QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(10200));
				
				// Adds a new row with DELFLAG 0. Here the row is added only to mainDataSet.TXTBIN.
				mainDataSet.TXTBIN.AddTXTBINRow(txtBinInfo.TxtBinId,
												txtBinInfo.TxtBinCls,
												txtBinInfo.TxtBinText,
												txtBinInfo.TxtBinKey,
												Convert.ToInt16(false),
												0);
			}
			catch(Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
		}

		/// <summary>
		/// Modifies the TXTBIN record in the TXTBIN DataSet table.
		/// </summary>
		/// <param name="txtBinInfo">The txtBin data.</param>
		void IUpdateTxtBinFormUpdateTxtBinDomain.Modify(TxtBinInfo txtBinInfo)
		{
			QuaneRen.Globals.Log.Write("Modify(TxtBinInfo)", QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(10201));
				
				// The row must already be in mainDataSet, normally via LoadRecordIntoDataSet;
				// otherwise FindByTXTBINID returns null and the call changes nothing.
				MainDataSet.TXTBINRow rowTxtBin = mainDataSet.TXTBIN.FindByTXTBINID(txtBinInfo.TxtBinId);
				if (rowTxtBin != null)
				{
					// DELFLAG is left as it is; only Restore clears it.
					rowTxtBin.TXTBINTEXT = txtBinInfo.TxtBinText;
					rowTxtBin.TXTBINCLS	 = txtBinInfo.TxtBinCls;
					rowTxtBin.TXTBINKEY  = txtBinInfo.TxtBinKey;
				}
			}
			catch(Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
		}

		/// <summary>
		/// Restores the deleted TXTBIN record in the TXTBIN DataSet table.
		/// </summary>
		/// <param name="txtBinInfo">The txtBin data.</param>
		void IUpdateTxtBinFormUpdateTxtBinDomain.Restore(TxtBinInfo txtBinInfo)
		{
			QuaneRen.Globals.Log.Write("Restore(TxtBinInfo)", QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(10202));
				
				MainDataSet.TXTBINRow rowTxtBin = mainDataSet.TXTBIN.FindByTXTBINID(txtBinInfo.TxtBinId);
				if (rowTxtBin != null)
				{
					rowTxtBin.TXTBINTEXT = txtBinInfo.TxtBinText;
					rowTxtBin.TXTBINCLS  = txtBinInfo.TxtBinCls;
					rowTxtBin.TXTBINKEY  = txtBinInfo.TxtBinKey;
					// Convert.ToInt16(false) is 0, the same not-deleted value that Add uses.
					rowTxtBin.DELFLAG    = Convert.ToInt16(false);
				}
			}
			catch(Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
		}
		
		#endregion
		
		#region IUpdateTxtBinFormShowTxtBinDomain Member
		
		/// <summary>
		/// Loads data of one txtBin record (TXTBIN::txtBinId = id) into the table memory.
		/// </summary>
		void IUpdateTxtBinFormShowTxtBinDomain.LoadRecordIntoDataSet(int txtBinId)
		{
			string txtMethodParams = string.Format("LoadRecordIntoDataSet({0})", txtBinId.ToString());
			QuaneRen.Globals.Log.Write(txtMethodParams, QuaneRen.Globals.Log.MessageType.Method, this);
						
			DataTable txtBinTable = null;
			
			try
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				
				SendInfoEventToInterface(DomainResourceManager.GetString(10203) );
				
				string selectCondition = string.Format("{0} = {1}", TxtBinTxtBinIdColumnName, txtBinId.ToString());
				
				txtBinTable = dbManager.GetDir(TxtBinTableName, selectCondition, "", "", false) as DataTable;

				// A missing record is not an error: txtBinInfo becomes null and nothing is merged.
				if (txtBinTable != null && txtBinTable.Rows.Count > 0)
				{
					mainDataSet.Merge(txtBinTable);
					
					// The merged table held the row with this id, so this lookup is expected to
					// succeed.
					MainDataSet.TXTBINRow txtBinRow = mainDataSet.TXTBIN.FindByTXTBINID(txtBinId);
					
					txtBinInfo = new TxtBinInfo();
					
					txtBinInfo.TxtBinId    = txtBinRow.TXTBINID;
					txtBinInfo.TxtBinKey   = txtBinRow.TXTBINKEY;
					txtBinInfo.TxtBinText  = txtBinRow.TXTBINTEXT;
					txtBinInfo.TxtBinCls   = txtBinRow.TXTBINCLS;
					// Only DELFLAG 1 counts as deleted; any other value reads as false.
					txtBinInfo.Delflag	   = txtBinRow.DELFLAG == 1;
				}
				else
				{
					txtBinInfo = null;
				}
			}
			catch(Exception e)
			{
				// If GetDir or Merge throws, txtBinInfo keeps the value from the previous load.
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
				
				txtBinTable = null;
			}
		}
		/// <summary>
		/// Gets the loaded TxtBinInfo.
		/// </summary>
		TxtBinInfo IUpdateTxtBinFormShowTxtBinDomain.Source
		{
			get
			{
				return txtBinInfo;
			}
		}
		
		#endregion
				
		#region ChildBaseDamain Members

		/// <summary>
		/// Clears the source DataViews and the source DataTables.
		/// </summary>
		public override void ClearSource()
		{
			txtBinInfo = null;
		}

		/// <summary>
		/// Clears DataSet tables used by the domain and his child domains.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			// Removes every TXTBIN row in mainDataSet, including rows added by Add or edited by
			// Modify and Restore.
			mainDataSet.TXTBIN.Clear();
		}

		#endregion
	}
}
