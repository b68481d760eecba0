/*
 * Keeps the sarea-to-offer links for one offer in the shared dataset's SAREAOFFER table and edits
 * them there. LoadData merges an offer's links from the database into mainDataSet, Source returns
 * the whole shared SAREAOFFER table, and Add and Delete change only those in-memory rows. Add
 * inserts or updates by the sarea and offer pair, while Delete drops rows added since loading and
 * soft-deletes loaded ones. ClearUsedMainDataSetTables empties SAREAOFFER, which also discards any
 * edits not yet saved.
 */
using System;
using System.Text;
using System.Data;


using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.SAManager.Domain
{
  #region UpdateOfferFormSareaOfferChildDomain

  internal class UpdateOfferFormSareaOfferChildDomain : ChildBaseDamain
    , IUpdateOfferFormSareaOfferDomain
    , IUpdateOfferFormShowSareaOfferDomain
    , IUpdateOfferFormAddSareaOfferDomain
    , IUpdateOfferFormDeleteSareaOfferDomain
  {
    private DBManager dbManager;
    private string message;
    public UpdateOfferFormSareaOfferChildDomain(DBManager dbManager, MainDataSet mainDataSet):base(mainDataSet)
    {
      this.dbManager = dbManager;
    }

    #region IUpdateOfferFormSareaOfferDomain members
    IUpdateOfferFormShowSareaOfferDomain IUpdateOfferFormSareaOfferDomain.IShow
    {
      get
      {
        return this;
      }
    }
    IUpdateOfferFormAddSareaOfferDomain IUpdateOfferFormSareaOfferDomain.IAdd
    {
      get
      {
        return this;
      }
    }
    IUpdateOfferFormDeleteSareaOfferDomain IUpdateOfferFormSareaOfferDomain.IDelete
    {
      get
      {
        return this;
      }
    }
    #endregion

    #region IUpdateOfferFormShowSareaOfferDomain members

    void IUpdateOfferFormShowSareaOfferDomain.LoadData(int offerId)
    {
      message = string.Format("LoadData({0})", offerId.ToString());
      Log.Write(message, Log.MessageType.Debug, this);
      DataTable offer = null;
      try
      {
        SendDBEventToInterface(EventEnum.UpdatingWasStarted);
        SendInfoEventToInterface(DomainResourceManager.GetString(853));
        string whereClause = string.Format("{0} = {1}", SareaOfferOfferIdColumnName, offerId.ToString());
        offer = dbManager.GetDir(SareaOfferTableName, whereClause, "", "", false);
        // The merged rows land in mainDataSet.SAREAOFFER, the table Source returns; the temporary
        // table is cleared in finally.
        mainDataSet.Merge(offer);
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
        throw;
      }
      finally
      {
        SendDBEventToInterface(EventEnum.UpdatingWasFinished);
        if (offer != null)
          offer.Clear();
      }
    }
    DataTable IUpdateOfferFormShowSareaOfferDomain.Source
    {
      get
      {
        // This is the shared table, so it holds links from every offer merged since the last
        // ClearUsedMainDataSetTables, not only the last one loaded.
        return mainDataSet.SAREAOFFER;
      }
    }
    string IUpdateOfferFormShowSareaOfferDomain.SareaIdColumnName
    {
      get
      {
        return SareaOfferSareaIdColumnName;
      }
    }
    string IUpdateOfferFormShowSareaOfferDomain.OfferIdColumnName
    {
      get
      {
        return SareaOfferOfferIdColumnName;
      }
    }
    string IUpdateOfferFormShowSareaOfferDomain.DiscOfferIdColumnName
    {
      get
      {
        return SareaOfferDiscOfferIdColumnName;
      }
    }
    string IUpdateOfferFormShowSareaOfferDomain.BonusOfferIdColumnName
    {
      get
      {
        return SareaOfferBonusOfferIdColumnName;
      }
    }
    string IUpdateOfferFormShowSareaOfferDomain.SaleOfferIdColumnName
    {
      get
      {
        return SareaOfferSaleOfferIdColumnName;
      }
    }
    string IUpdateOfferFormShowSareaOfferDomain.DelflagColumnName
    {
      get
      {
        return SareaOfferDelflagColumnName;
      }
    }

    #endregion

    #region UpdateOfferFormAddSareaOfferDomain members
    void IUpdateOfferFormAddSareaOfferDomain.Add(int sareaId, int offerId, int? discOfferId, int? bonusOfferId, int? saleOfferId)
    {
      message = string.Format("Add({0},{1},{2})", sareaId.ToString(), offerId.ToString(), discOfferId.ToString());
      Log.Write(message, Log.MessageType.Debug, this);
      // The pair (sareaId, offerId) is the row key, so one sarea and offer pair has at most one
      // link row.
      MainDataSet.SAREAOFFERRow currentRow = mainDataSet.SAREAOFFER.FindBySAREAIDOFFERID(sareaId, offerId);
      // No existing link: a new row is added with delete flag 0 and update number 0.
      if (currentRow == null)
      {
        MainDataSet.SAREAOFFERRow newRow = mainDataSet.SAREAOFFER.NewSAREAOFFERRow();
        newRow.SAREAID = sareaId;
        newRow.OFFERID = offerId;
        newRow.DELFLAG = 0;
        newRow.UPDATENUM = 0;
        // Optional ids without a value become DBNull; Convert.ToInt32 is reached only when
        // HasValue is true.
        if (!discOfferId.HasValue)
          newRow.SetDISCOFFERIDNull();
        else
          newRow.DISCOFFERID = Convert.ToInt32(discOfferId);
        if (!bonusOfferId.HasValue)
          newRow.SetBONUSOFFERIDNull();
        else
          newRow.BONUSOFFERID = Convert.ToInt32(bonusOfferId);
        if (!saleOfferId.HasValue)
          newRow.SetSALEOFFERIDNull();
        else
          newRow.SALEOFFERID = Convert.ToInt32(saleOfferId);
        mainDataSet.SAREAOFFER.AddSAREAOFFERRow(newRow);
      }
      else
      {
        // Existing link: the row is edited between BeginEdit and EndEdit so the changes apply
        // together, and DELFLAG is reset to 0, so adding a soft-deleted link again restores it.
        currentRow.BeginEdit();
        if (!discOfferId.HasValue)
          currentRow.SetDISCOFFERIDNull();
        else
          currentRow.DISCOFFERID = Convert.ToInt32(discOfferId);
        if (!bonusOfferId.HasValue)
          currentRow.SetBONUSOFFERIDNull();
        else
          currentRow.BONUSOFFERID = Convert.ToInt32(bonusOfferId);
        if (!saleOfferId.HasValue)
          currentRow.SetSALEOFFERIDNull();
        else
          currentRow.SALEOFFERID = Convert.ToInt32(saleOfferId);
        currentRow.DELFLAG = 0;
        currentRow.EndEdit();
      }
    }
    #endregion

    #region UpdateOfferFormDeleteSareaOfferDomain members
    void IUpdateOfferFormDeleteSareaOfferDomain.Delete(int sareaId, int offerId)
    {
      message = string.Format("Delete({0},{1})", sareaId.ToString(), offerId.ToString());
      Log.Write(message, Log.MessageType.Debug, this);
      MainDataSet.SAREAOFFERRow currentRow = mainDataSet.SAREAOFFER.FindBySAREAIDOFFERID(sareaId, offerId);
      // An unknown pair is ignored, and Deleted or Detached rows fall through the switch
      // untouched.
      if (currentRow != null)
        switch (currentRow.RowState)
        {
          case DataRowState.Added:
            // Calling Delete on a row in the Added state removes it from the table, so an add
            // followed by a delete leaves nothing behind.
            currentRow.Delete();
            break;
          case DataRowState.Unchanged:
          case DataRowState.Modified:
            // Loaded rows are kept and flagged instead; setting DELFLAG moves an Unchanged row to
            // Modified.
            currentRow.DELFLAG = 1;
            break;
        }
    }
    #endregion

    /// <summary>
    /// Empty because all rows live in mainDataSet.SAREAOFFER, which ClearUsedMainDataSetTables
    /// clears.
    /// </summary>
    public override void ClearSource()
    {
    }
    public override void ClearUsedMainDataSetTables()
    {
      mainDataSet.SAREAOFFER.Clear();
    }
  }
  #endregion
}
