/*
 * Looks up a single offer by id in the database and copies it into an OfferInfo, and hands callers
 * the offer-choosing domain it was given. Nothing is kept in the shared DataSet, so both clear
 * overrides do nothing.
 */
using System;
using System.Data;
using QuaneRen.Globals;


namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateNomenclatureFormOfferChildDomain: ChildBaseDamain,
		IUpdateNomenclatureFormOfferDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Passed in through the constructor and returned as is by IChooseOfferFormDomain.
		/// </summary>
		private ChooseOfferFormParentDomain chooseOfferFormParentDomain;

		public UpdateNomenclatureFormOfferChildDomain(DBManager dbManager, 
			MainDataSet mainDataSet, 
			ChooseOfferFormParentDomain chooseOfferFormParentDomain): 
			base(mainDataSet) 
		{
			this.dbManager = dbManager;
			this.chooseOfferFormParentDomain = chooseOfferFormParentDomain;
		}

		#region IUpdateNomenclatureFormOfferDomain Members
		/// <summary>
		/// A missing offer gives RecordWasFound false, with the remaining fields at their defaults.
		/// The nullable ids and OfferCode map database nulls to null. OfferAutoAssign and Delflag
		/// are true only when the stored short is exactly 1. Errors are logged and rethrown.
		/// </summary>
		OfferInfo IUpdateNomenclatureFormOfferDomain.GetOfferInfo(int offerId)
		{
			string message = string.Format("GetOfferInfo({0})", offerId.ToString());
			Log.Write(message, Log.MessageType.Debug, this);

			string condition = String.Format("{0} = {1}", OfferOfferIdColumnName, offerId.ToString());
			
			DataTable tblOffer = null;
			
			try
			{
				// Only the first returned row is read.
				tblOffer = this.dbManager.GetDir(OfferTableName, condition, "", "", false);
				OfferInfo offerInfo = new OfferInfo();

				if (tblOffer == null || tblOffer.Rows.Count == 0 || tblOffer.Rows[0] == null)
				{
					offerInfo.RecordWasFound = false;
				}
				else
				{
					DataRow offerRow = tblOffer.Rows[0];
					offerInfo.RecordWasFound = true;
					offerInfo.OfferId = (int) offerRow[OfferOfferIdColumnName];
					if (offerRow.IsNull(OfferDiscOfferIdColumnName))
					{
						offerInfo.DiscOfferId = null;
					}
					else
					{
						offerInfo.DiscOfferId = (int) offerRow[OfferDiscOfferIdColumnName];
					}
					if (offerRow.IsNull(OfferBonusOfferIdColumnName))
					{
						offerInfo.BonusOfferId = null;
					}
					else
					{
						offerInfo.BonusOfferId = (int) offerRow[OfferBonusOfferIdColumnName];
					}
					if (offerRow.IsNull(OfferSaleOfferIdColumnName))
					{
						offerInfo.SaleOfferId = null;
					}
					else
					{
						offerInfo.SaleOfferId = (int) offerRow[OfferSaleOfferIdColumnName];
					}
					offerInfo.OfferName = (string) offerRow[OfferOfferNameColumnName];
					offerInfo.OfferAutoAssign = ((short) offerRow[OfferOfferAutoAssignColumnName] == 1 ? true : false);
					if (offerRow.IsNull(OfferOfferCodeColumnName))
					{
						offerInfo.OfferCode = null;
					}
					else
					{
						offerInfo.OfferCode = (string) offerRow[OfferOfferCodeColumnName];
					}
					offerInfo.Delflag = ((short) offerRow[OfferDelflagColumnName] == 1 ? true : false);
				}
				return offerInfo;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this); 
				throw;
			}
			finally
			{
				if (tblOffer != null)
				{
					// Cleared in finally, after its values have been copied into offerInfo, on
					// every exit path.
					tblOffer.Clear();
				}
			}
		}

		IChooseOfferFormDomain IUpdateNomenclatureFormOfferDomain.IChooseOfferFormDomain
		{
			get
			{
				return this.chooseOfferFormParentDomain;
			}
		}
		#endregion
		
		public override void ClearSource()
		{
		}

		public override void ClearUsedMainDataSetTables()
		{
		}

	}
	
}
