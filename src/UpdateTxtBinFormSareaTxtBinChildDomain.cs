using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// The UpdateTxtBinForm sareaTxtBin child domain class.
	/// </summary>
	internal class UpdateTxtBinFormSareaTxtBinChildDomain : ChildBaseDamain, IUpdateTxtBinFormSareaTxtBinDomain, IUpdateTxtBinFormUpdateSareaTxtBinDomain, IUpdateTxtBinFormShowSareaTxtBinDomain
	{
		/// <summary>
		/// Holds the SareaTxtBin source table.
		/// </summary>
		private DataTable		sareaTxtBinTable;
		
		/// <summary>
		/// Holds the database manager.
		/// </summary>
		private DBManager		dbManager;
						
		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="dbManager">The interface to the database.</param>
		/// <param name="mainDataSet">The reference to the main data set.</param>
		public UpdateTxtBinFormSareaTxtBinChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager		= dbManager;
			
			// Null until LoadNotDeletedRecords(int) runs.
			this.sareaTxtBinTable	= null;
		}
		
		#region IUpdateTxtBinFormSareaTxtBinDomain Member
		
		/// <summary>
		/// An interface to the showDomain.
		/// </summary>
		IUpdateTxtBinFormShowSareaTxtBinDomain IUpdateTxtBinFormSareaTxtBinDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		
		/// <summary>
		/// An interface to the updateChildDomain.
		/// </summary>
		IUpdateTxtBinFormUpdateSareaTxtBinDomain IUpdateTxtBinFormSareaTxtBinDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}
		
		#endregion
		
		#region IUpdateTxtBinFormUpdateSareaTxtBinDomain Member
		
		/// <summary>
		/// Adds a SareaTxtBin record to the SareaTxtBin DataSet table.
		/// </summary>
		/// <param name="txtBinId">The related txtBin Id.</param>
		/// <param name="sareaIds">An array containing the sarea Id.</param>
		void IUpdateTxtBinFormUpdateSareaTxtBinDomain.Add(int txtBinId, int[] sareaIds)
		{
			string txtMethodParams = string.Format("Add({0},Int32[] sareaIds)", txtBinId.ToString());
			QuaneRen.Globals.Log.Write(txtMethodParams, QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(10151));
				
				// One row is added per entry, and an empty array adds nothing. Rows go only into
				// mainDataSet.SAREATXTBIN, with sareaId first, txtBinId second and DELFLAG 0.
				for (int i = 0; i < sareaIds.Length; ++i)
				{
					mainDataSet.SAREATXTBIN.AddSAREATXTBINRow(sareaIds[i], 
																txtBinId,
																Convert.ToInt16(false),
																0);
				}
			}
			catch (Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
		}
		
		/// <summary>
		/// Adds SareaTxtBin records marked as deleted (DELFLAG set) to the SareaTxtBin DataSet table.
		/// </summary>
		/// <param name="txtBinId">The related txtBin Id.</param>
		/// <param name="sareaIds">An array containing the sareaIds.</param>
		void IUpdateTxtBinFormUpdateSareaTxtBinDomain.Delete(int txtBinId, int[] sareaIds)
		{
			string txtMethodParams = string.Format("Delete({0},Int32[] sareaIds)", txtBinId.ToString());
			QuaneRen.Globals.Log.Write(txtMethodParams, QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(10152));
				
				for (int i = 0; i < sareaIds.Length; ++i)
				{
					// Deletion adds new rows with DELFLAG 1 rather than editing loaded ones;
					// Convert.ToInt16(true) is 1. The loaded sareaTxtBinTable is left untouched.
					mainDataSet.SAREATXTBIN.AddSAREATXTBINRow(sareaIds[i], 
																txtBinId,
																Convert.ToInt16(true),
																0);
				}
			}
			catch (Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
		}
		
		#endregion
		
		#region IUpdateTxtBinFormShowSareaTxtBinDomain Member
		
		/// <summary>
		/// Loads all records of TABLE SAREATXTBIN, with a txtBinId = txtBinId parameter and with delflag = 0, into a DataTable.
		/// </summary>
		/// <param name="txtBinId">The txtBin Id.</param>
		void IUpdateTxtBinFormShowSareaTxtBinDomain.LoadNotDeletedRecords(int txtBinId)
		{
			string txtMethodParams = string.Format("LoadNotDeletedRecords({0})", txtBinId.ToString());
			QuaneRen.Globals.Log.Write(txtMethodParams, QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				
				SendInfoEventToInterface(DomainResourceManager.GetString(10153) );
								
				// Example: txtBinId 7 gives "<txtBinId column> = 7 AND <delflag column> = 0", so
				// only links not flagged as deleted are loaded.
				string selectCondition	= string.Format("{0} = {1} AND {2} = 0",	SareaTxtBinTxtBinIdColumnName, txtBinId.ToString(),
																					SareaTxtBinDelflagColumnName);
				
				// Each call replaces the previous table; nothing is merged into mainDataSet here.
				sareaTxtBinTable = dbManager.GetDir(SareaTxtBinTableName, selectCondition, "", "", false) as DataTable;
			}
			catch(Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
			finally
			{
				// Sent from finally so the interface always receives the finished event after the
				// started one.
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}
		
		/// <summary>
		/// Gets the source SareaTxtBin DataTable.
		/// </summary>
		DataTable IUpdateTxtBinFormShowSareaTxtBinDomain.Source
		{
			get
			{
				return sareaTxtBinTable;
			}
		}
		
		/// <summary>
		/// Gets the name of the column SareaId in TABLE SAREATXTBIN.
		/// </summary>
		string IUpdateTxtBinFormShowSareaTxtBinDomain.SareaId
		{
			get
			{
				// Returns the column name, not a value.
				return SareaTxtBinSareaIdColumnName;
			}
		}
		
		/// <summary>
		/// Gets the name of the column txtBinId in TABLE SAREATXTBIN.
		/// </summary>
		string IUpdateTxtBinFormShowSareaTxtBinDomain.TxtBinId
		{
			get
			{
				return SareaTxtBinTxtBinIdColumnName;
			}
		}
		
		#endregion
		
		#region ChildBaseDamain Members

		/// <summary>
		/// Clears the source DataViews and the source DataTables.
		/// </summary>
		public override void ClearSource()
		{
			sareaTxtBinTable = null;
		}

		/// <summary>
		/// Clears DataSet tables used by the domain and his child domains.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			// Clears the rows added by Add and Delete along with any other SAREATXTBIN rows in
			// mainDataSet.
			mainDataSet.SAREATXTBIN.Clear();
		}

		#endregion
	}
}
