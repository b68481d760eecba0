/*
 * Provides tax groups to the nomenclature form in two ways. GetTaxGrpInfo fetches the full record
 * for one id on demand. LoadNotDeletedData loads a list of undeleted groups, with id and name
 * only, into a private table exposed as Source. The list is built like the price-level list but
 * has no ORDER BY, so rows come in whatever order the database returns.
 */
using System;
using System.Data;
using QuaneRen.Globals;


namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateNomenclatureFormTaxGrpChildDomain: ChildBaseDamain,
		IUpdateNomenclatureFormShowTaxGrpDomain,
		IUpdateNomenclatureFormTaxGrpDomain
	{
		private DataTable taxGrpTable;
		private DBManager dbManager;

		public UpdateNomenclatureFormTaxGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet): base(mainDataSet) 
		{
			this.dbManager = dbManager;
			
			this.taxGrpTable = new DataTable(TaxGrpTableName);
		}

		#region IUpdateNomenclatureFormTaxGrpDomain Members
		TaxGrpInfo IUpdateNomenclatureFormTaxGrpDomain.GetTaxGrpInfo(int taxGrpId)
		{
			string message = string.Format("GetTaxGrpInfo({0})", taxGrpId.ToString());
			Log.Write(message, Log.MessageType.Debug, this);

			DataTable tblTaxGrp = null;
			TaxGrpInfo taxGrpInfo = new TaxGrpInfo();
			// Starts as not found so an empty query result can be returned as is.
			taxGrpInfo.RecordWasFound = false;
			
			try
			{
				string condition = String.Format("{0} = {1}", TaxGrpTaxGrpIdColumnName, taxGrpId.ToString());
				tblTaxGrp = this.dbManager.GetDir(TaxGrpTableName, condition, "", "", false);
				if (tblTaxGrp.Rows.Count == 0)
				{
					return taxGrpInfo;
				}

				DataRow taxGrpRow = tblTaxGrp.Rows[0];
				taxGrpInfo.RecordWasFound = true;
				taxGrpInfo.TaxGrpId = (int) taxGrpRow[TaxGrpTaxGrpIdColumnName];
				if (taxGrpRow.IsNull(TaxGrpTaxGrpNameColumnName))
				{
					taxGrpInfo.SetTaxGrpNameNull();
				}
				else
				{
					taxGrpInfo.TaxGrpName = (string) taxGrpRow[TaxGrpTaxGrpNameColumnName];
				}
				// Convert.ToInt32 accepts any numeric column type, unlike the direct casts around
				// it. If the rate arrives as a decimal, it is rounded to the nearest even integer,
				// so 12.5 becomes 12 and 13.5 becomes 14.
				taxGrpInfo.TaxGrpRate = Convert.ToInt32(taxGrpRow[TaxGrpTaxGrpRateColumnName]);
				taxGrpInfo.TaxGrpType = (int) taxGrpRow[TaxGrpTaxGrpTypeColumnName];
				// Only a stored value of exactly 1 counts as deleted.
				taxGrpInfo.Delflag = ((short) taxGrpRow[TaxGrpDelflagColumnName] == 1 ? true : false);

				return taxGrpInfo;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this); 
				throw;
			}
			finally
			{
				if (tblTaxGrp != null)
				{
					// Cleared after its values have been copied into taxGrpInfo, on every exit
					// path.
					tblTaxGrp.Clear();
				}
			}
		}
		
		IUpdateNomenclatureFormShowTaxGrpDomain IUpdateNomenclatureFormTaxGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		#endregion
		
		#region IUpdateNomenclatureFormShowTaxGrpDomain Members
		void IUpdateNomenclatureFormShowTaxGrpDomain.LoadNotDeletedData()
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);

			try
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString("strLoadingTaxes"));

				string selectFeilds = String.Format("{0},{1}", TaxGrpTaxGrpIdColumnName, TaxGrpTaxGrpNameColumnName);
				string condition = String.Format("{0} = 0", TaxGrpDelflagColumnName);
				string sqlStatement = string.Format("SELECT {0} FROM {1} WHERE {2}", selectFeilds, TaxGrpTableName, condition);

				// The old table is emptied before being replaced by the one GetDir returns, so
				// references taken from Source earlier see no rows.
				this.taxGrpTable.Clear();
				this.taxGrpTable = this.dbManager.GetDir(sqlStatement);
				// Named explicitly so the table carries the tax group table name whatever name
				// GetDir gave it.
				this.taxGrpTable.TableName = TaxGrpTableName;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this); 
				throw;
			}
			finally
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}

		DataTable IUpdateNomenclatureFormShowTaxGrpDomain.Source
		{
			get
			{
				return this.taxGrpTable;
			}
		}

		string IUpdateNomenclatureFormShowTaxGrpDomain.TaxGrpIdColumnName
		{
			get
			{
				return TaxGrpTaxGrpIdColumnName;
			}
		}

		string IUpdateNomenclatureFormShowTaxGrpDomain.TaxGrpNameColumnName
		{
			get
			{
				return TaxGrpTaxGrpNameColumnName;
			}
		}
		#endregion

		/// <summary>
		/// Empties the current list in place, and the table object stays the same.
		/// </summary>
		public override void ClearSource()
		{
			this.taxGrpTable.Clear();
		}

		public override void ClearUsedMainDataSetTables()
		{
		}

	}
	
}
