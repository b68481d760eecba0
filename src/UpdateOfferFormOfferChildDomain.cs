/*
 * Reads, adds and edits a single offer record, keeping the working row in the shared typed
 * dataset's OFFER table. LoadData merges one offer from the database into mainDataSet and points
 * currentOfferRow at it, which Source then exposes; GetOfferInfo instead looks an offer up by name
 * and returns a detached OfferInfo snapshot. Add and Modify change only the in-memory OFFER table,
 * except that Modify on a manual offer also runs three database updates inside one transaction.
 * The object serves as its own show, add and modify interfaces, and ClearUsedMainDataSetTables
 * empties OFFER.
 */
using System;
using System.Text;
using System.Data;


using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.SAManager.Domain
{
  #region UpdateOfferFormOfferChildDomain

  internal class UpdateOfferFormOfferChildDomain : ChildBaseDamain
    , IUpdateOfferFormShowOfferDomain
    , IUpdateOfferFormOfferDomain
    , IUpdateOfferFormAddOfferDomain
    , IUpdateOfferFormModifyOfferDomain
  {
    private string message;
    private DBManager dbManager;
    /// <summary>
    /// The row shown on the form: a detached new row until LoadData finds the requested offer in
    /// mainDataSet.
    /// </summary>
    private DataRow currentOfferRow;

    public UpdateOfferFormOfferChildDomain(DBManager dbManager, MainDataSet mainDataSet)
      :base(mainDataSet)
    {
      this.dbManager = dbManager;
      // NewOFFERRow creates a row that is not yet in the table, so Source offers a blank row with
      // the OFFER schema before anything is loaded.
      currentOfferRow = mainDataSet.OFFER.NewOFFERRow();
    }

    #region IUpdateOfferFormOfferDomain members

    OfferInfo IUpdateOfferFormOfferDomain.GetOfferInfo(string offerName)
    {
      message = string.Format("GetOfferInfo({0})", offerName);
      Log.Write(message, Log.MessageType.Debug, this);
      DataTable offer = null;
      // Doubles each single quote so the name fits inside the quoted SQL literal below; Kid's Deal
      // becomes Kid''s Deal.
      offerName = offerName.Replace("'", "''");
      try
      {
        OfferInfo offerInfo = new OfferInfo();
        string whereClause = string.Format("{0} = '{1}'", OfferOfferNameColumnName, offerName);
        offer = dbManager.GetDir(OfferTableName, whereClause, "", "", false);
        // An unknown name is not an error: the caller gets RecordWasFound false and every other
        // field left at its default.
        if (offer.Rows.Count == 0)
        {
          offerInfo.RecordWasFound = false;
          return offerInfo;
        }
        // Only the first row is read if several offers share the name.
        DataRow offerRow = offer.Rows[0];
        offerInfo.RecordWasFound = true;
        offerInfo.OfferId = (int)offerRow[OfferOfferIdColumnName];
        // DBNull becomes null for each of the three optional offer links; the unboxing casts need
        // the column values to be boxed int.
        offerInfo.DiscOfferId = (!offerRow.IsNull(OfferDiscOfferIdColumnName)) ? (int?)offerRow[OfferDiscOfferIdColumnName] : (int?)null;
        offerInfo.BonusOfferId = (!offerRow.IsNull(OfferBonusOfferIdColumnName)) ? (int?)offerRow[OfferBonusOfferIdColumnName] : (int?)null;
        offerInfo.SaleOfferId = (!offerRow.IsNull(OfferSaleOfferIdColumnName)) ? (int?)offerRow[OfferSaleOfferIdColumnName] : (int?)null;
        offerInfo.OfferName = (string)offerRow[OfferOfferNameColumnName];
        // Flags are stored as short: 1 maps to true, and any other value, such as 0, maps to
        // false.
        offerInfo.OfferAutoAssign = (short)offerRow[OfferOfferAutoAssignColumnName] == 1;
        offerInfo.OfferManual = (short)offerRow[OfferOfferManualColumnName] == 1;
        offerInfo.OfferCode = (offerRow.IsNull(OfferOfferCodeColumnName)) ? null : (string)offerRow[OfferOfferCodeColumnName];
        offerInfo.Delflag = (short)offerRow[OfferDelflagColumnName] == 1;
        return offerInfo;
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
        throw;
      }
      finally
      {
        // The lookup table is only a temporary holder; it is cleared once the snapshot has been
        // built or the error logged.
        if (offer != null)
          offer.Clear();
      }
    }

    IUpdateOfferFormShowOfferDomain IUpdateOfferFormOfferDomain.IShow
    {
      get
      {
        return this;
      }
    }
    IUpdateOfferFormAddOfferDomain IUpdateOfferFormOfferDomain.IAdd
    {
      get
      {
        return this;
      }
    }
    IUpdateOfferFormModifyOfferDomain IUpdateOfferFormOfferDomain.IModify
    {
      get
      {
        return this;
      }
    }

    #endregion

    #region IUpdateOfferFormShowOfferDomain members

    void IUpdateOfferFormShowOfferDomain.LoadData(int offerId)
    {
      message = string.Format("LoadData({0})", offerId.ToString());
      Log.Write(message, Log.MessageType.Debug, this);
      DataTable offer = null;
      try
      {
        SendDBEventToInterface(EventEnum.UpdatingWasStarted);
        SendInfoEventToInterface(DomainResourceManager.GetString(852));
        string whereClause = string.Format("{0} = {1}", OfferOfferIdColumnName, offerId.ToString());
        offer = dbManager.GetDir(OfferTableName, whereClause, "", "", false);
        // Merge runs before the empty check, so even an empty result is merged; the row is then
        // looked up in the shared OFFER table, not in this temporary one.
        mainDataSet.Merge(offer);
        if (offer.Rows.Count == 0)
        {
          // No offer with this id: the form gets a fresh detached row instead of the row from the
          // previous load.
          currentOfferRow = mainDataSet.OFFER.NewOFFERRow();
          return;
        }
        DataRow offerRow = mainDataSet.OFFER.FindByOFFERID(offerId);
        // A failed find also falls back to a blank row, so Source is never null.
        if (offerRow == null)
          currentOfferRow = mainDataSet.OFFER.NewOFFERRow();
        else
          currentOfferRow = offerRow;
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
        throw;
      }
      finally
      {
        SendDBEventToInterface(EventEnum.UpdatingWasFinished);
        // Cleared only after the merge has copied its rows into mainDataSet.
        if (offer != null)
          offer.Clear();
      }
    }
    DataRow IUpdateOfferFormShowOfferDomain.Source
    {
      get
      {
        return currentOfferRow;
      }
    }
    string IUpdateOfferFormShowOfferDomain.OfferIdColumnName
    {
      get
      {
        return OfferOfferIdColumnName;
      }
    }
    string IUpdateOfferFormShowOfferDomain.OfferNameColumnName
    {
      get
      {
        return OfferOfferNameColumnName;
      }
    }
    string IUpdateOfferFormShowOfferDomain.OfferAutoAssignColumnName
    {
      get
      {
        return OfferOfferAutoAssignColumnName;
      }
    }
    string IUpdateOfferFormShowOfferDomain.OfferManualColumnName
    {
      get
      {
        return OfferOfferManualColumnName;
      }
    }
    string IUpdateOfferFormShowOfferDomain.DiscOfferIdColumnName
    {
      get
      {
        return OfferDiscOfferIdColumnName;
      }
    }
    string IUpdateOfferFormShowOfferDomain.BonusOfferIdColumnName
    {
      get
      {
        return OfferBonusOfferIdColumnName;
      }
    }
    string IUpdateOfferFormShowOfferDomain.SaleOfferIdColumnName
    {
      get
      {
        return OfferSaleOfferIdColumnName;
      }
    }
    string IUpdateOfferFormShowOfferDomain.OfferCodeColumnName
    {
      get
      {
        return OfferOfferCodeColumnName;
      }
    }
    string IUpdateOfferFormShowOfferDomain.DelflagColumnName
    {
      get
      {
        return OfferDelflagColumnName;
      }
    }
    #endregion

    #region IUpdateOfferFormAddOfferDomain members

    int IUpdateOfferFormAddOfferDomain.GetLatestPrimaryKey()
    {
      Log.Write("GetLatestPrimaryKey()", Log.MessageType.Debug, this);
      try
      {
        //Получение последнего primaryKey из основного источника данных
        return dbManager.GetLatestPrimatyKey(OfferTableName, OfferOfferIdColumnName);
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
        throw;
      }
    }
    void IUpdateOfferFormAddOfferDomain.Add(OfferInfo offerInfo)
    {
      Log.Write("Add(OfferInfo)", Log.MessageType.Debug, this);
      try
      {
        // Only the in-memory OFFER table receives the row; nothing is written to the database
        // here, and OfferId must come from the caller.
        MainDataSet.OFFERRow newOfferRow = mainDataSet.OFFER.NewOFFERRow();
        newOfferRow.OFFERID = offerInfo.OfferId;
        // Each missing optional link is stored as DBNull through the typed Set...Null methods
        // rather than left at a default value.
        if (!offerInfo.DiscOfferId.HasValue)
          newOfferRow.SetDISCOFFERIDNull();
        else
          newOfferRow.DISCOFFERID = offerInfo.DiscOfferId.Value;
        if (!offerInfo.BonusOfferId.HasValue)
          newOfferRow.SetBONUSOFFERIDNull();
        else
          newOfferRow.BONUSOFFERID = offerInfo.BonusOfferId.Value;
        if (!offerInfo.SaleOfferId.HasValue)
          newOfferRow.SetSALEOFFERIDNull();
        else
          newOfferRow.SALEOFFERID = offerInfo.SaleOfferId.Value;
        newOfferRow.OFFERNAME = offerInfo.OfferName;
        // Booleans are written back as 1 or 0 in the short flag columns, the reverse of the
        // mapping in GetOfferInfo.
        newOfferRow.OFFERAUTOASSIGN = (short)((offerInfo.OfferAutoAssign) ? 1 : 0);
        newOfferRow.OFFERMANUAL = (short)((offerInfo.OfferManual) ? 1 : 0);
        if (offerInfo.OfferCode == null)
          newOfferRow.SetOFFERCODENull();
        else
          newOfferRow.OFFERCODE = offerInfo.OfferCode;
        newOfferRow.DELFLAG = 0;
        newOfferRow.UPDATENUM = 0;
        // OFFERID is the key that FindByOFFERID searches, so adding an id already in the table
        // raises a constraint error, which is logged and rethrown.
        mainDataSet.OFFER.AddOFFERRow(newOfferRow);
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
        throw;
      }
    }
    #endregion

    #region IUpdateOfferFormModifyOfferDomain members

    void IUpdateOfferFormModifyOfferDomain.Modify(OfferInfo offerInfo)
    {
      Log.Write("Modify(OfferInfo)", Log.MessageType.Debug, this);
      try
      {
        SendInfoEventToInterface(DomainResourceManager.GetString(854));
        // This local shadows the field of the same name, so Modify changes the row Source returns
        // only when both refer to the same DataRow, as after LoadData for this offer.
        MainDataSet.OFFERRow currentOfferRow = mainDataSet.OFFER.FindByOFFERID(offerInfo.OfferId);
        // If the offer is not in mainDataSet nothing is edited in memory, yet the database work
        // for manual offers below still runs.
        if (currentOfferRow != null)
        {
          if (!offerInfo.DiscOfferId.HasValue)
            currentOfferRow.SetDISCOFFERIDNull();
          else 
            currentOfferRow.DISCOFFERID = offerInfo.DiscOfferId.Value;
          if (!offerInfo.BonusOfferId.HasValue)
            currentOfferRow.SetBONUSOFFERIDNull();
          else
            currentOfferRow.BONUSOFFERID = offerInfo.BonusOfferId.Value;
          if (!offerInfo.SaleOfferId.HasValue)
            currentOfferRow.SetSALEOFFERIDNull();
          else
            currentOfferRow.SALEOFFERID = offerInfo.SaleOfferId.Value;
          currentOfferRow.OFFERNAME = offerInfo.OfferName;
          currentOfferRow.OFFERAUTOASSIGN = (short)((offerInfo.OfferAutoAssign)? 1: 0);
          currentOfferRow.OFFERMANUAL = (short)((offerInfo.OfferManual) ? 1 : 0);
          if(offerInfo.OfferCode == null)
            currentOfferRow.SetOFFERCODENull();
          else
            currentOfferRow.OFFERCODE = offerInfo.OfferCode;
          // Saving an offer through Modify also clears its delete flag, restoring a soft-deleted
          // offer.
          currentOfferRow.DELFLAG = 0;
        }
        // For a manual offer, rows in the Grp, Art and Pack tables lose their link to it; with
        // OfferManual false, Modify edits memory only.
        if (offerInfo.OfferManual)
        {
          try
          {
            // The three updates run between BeginTransaction and EndTransaction; any exception
            // calls RollBackransaction and is rethrown to the outer handler, which logs it once.
            dbManager.BeginTransaction();
            //Обработаем группы
            SendInfoEventToInterface(DomainResourceManager.GetString(855));
            UpdateGrpTable(offerInfo.OfferId);
            //Обработаем артикулы
            SendInfoEventToInterface(DomainResourceManager.GetString(856));
            UpdateArtTable(offerInfo.OfferId);
            //Обработаем упаковки
            SendInfoEventToInterface(DomainResourceManager.GetString(857));
            UpdatePackTable(offerInfo.OfferId);
            dbManager.EndTransaction();
          }
          catch
          {
            dbManager.RollBackransaction();
            throw;
          }
        }
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
        throw;
      }
    }
    #endregion

    /// <summary>
    /// Empty because the current row lives in mainDataSet, where ClearUsedMainDataSetTables drops
    /// it.
    /// </summary>
    public override void ClearSource()
    {
    }
    public override void ClearUsedMainDataSetTables()
    {
      mainDataSet.OFFER.Clear();
    }

    /// <summary>
    /// Unlinks every Grp row from the given offer and stamps those rows with a fresh update number
    /// from UpdateDataPump.
    /// </summary>
    private void UpdateGrpTable(int offerId)
    {
      //Получим уникальный для этого загрузчика номер из таблицы загрузчиков
      int updateNum = dbManager.UpdateDataPump(GrpTableName);

      // With the column names reused as parameter names, the text reads UPDATE Grp SET OfferCol =
      // NULL, NumCol = {prefix}NumCol WHERE OfferCol = {prefix}OfferCol, so the two QueryParam
      // entries below must carry those same column names.
      string query = string.Format("UPDATE {0} SET {1} = NULL, {2} = {3}{2} WHERE {4} = {5}{4}"
                          , GrpTableName
                          , GrpOfferIdColumnName
                          , GrpUpdateNumColumnName, QueryParam.ParamsPref
                          , GrpOfferIdColumnName, QueryParam.ParamsPref);
      QueryParamCollection queryParams = new QueryParamCollection();
      // Values travel as strings: for offer 7 and update number 12, the parameters hold "12" and
      // "7".
      queryParams.Add(new QueryParam(GrpTableName, GrpUpdateNumColumnName, GrpUpdateNumColumnName, updateNum.ToString()));
      queryParams.Add(new QueryParam(GrpTableName, GrpOfferIdColumnName, GrpOfferIdColumnName, offerId.ToString()));
      PrepQuery prepQuery = new PrepQuery(query, queryParams);
      dbManager.ExecuteNonQuery(prepQuery);
    }
    /// <summary>
    /// Same pattern as UpdateGrpTable, applied to the Art table with its own update number from
    /// UpdateDataPump.
    /// </summary>
    private void UpdateArtTable(int offerId)
    {
      //Получим уникальный для этого загрузчика номер из таблицы загрузчиков
      int updateNum = dbManager.UpdateDataPump(ArtTableName);

      string query = string.Format("UPDATE {0} SET {1} = NULL, {2} = {3}{2} WHERE {4} = {5}{4}"
                          , ArtTableName
                          , ArtOfferIdColumnName
                          , ArtUpdateNumColumnName, QueryParam.ParamsPref
                          , ArtOfferIdColumnName, QueryParam.ParamsPref);
      QueryParamCollection queryParams = new QueryParamCollection();
      queryParams.Add(new QueryParam(ArtTableName, ArtUpdateNumColumnName, ArtUpdateNumColumnName, updateNum.ToString()));
      queryParams.Add(new QueryParam(ArtTableName, ArtOfferIdColumnName, ArtOfferIdColumnName, offerId.ToString()));
      PrepQuery prepQuery = new PrepQuery(query, queryParams);
      dbManager.ExecuteNonQuery(prepQuery);
    }
    /// <summary>
    /// Same pattern for the Pack table, which runs last of the three inside Modify's transaction.
    /// </summary>
    private void UpdatePackTable(int offerId)
    {
      //Получим уникальный для этого загрузчика номер из таблицы загрузчиков
      int updateNum = dbManager.UpdateDataPump(PackTableName);

      string query = string.Format("UPDATE {0} SET {1} = NULL, {2} = {3}{2} WHERE {4} = {5}{4}"
                          , PackTableName
                          , PackOfferIdColumnName
                          , PackUpdateNumColumnName, QueryParam.ParamsPref
                          , PackOfferIdColumnName, QueryParam.ParamsPref);
      QueryParamCollection queryParams = new QueryParamCollection();
      queryParams.Add(new QueryParam(PackTableName, PackUpdateNumColumnName, PackUpdateNumColumnName, updateNum.ToString()));
      queryParams.Add(new QueryParam(PackTableName, PackOfferIdColumnName, PackOfferIdColumnName, offerId.ToString()));
      PrepQuery prepQuery = new PrepQuery(query, queryParams);
      dbManager.ExecuteNonQuery(prepQuery);
    }
  }
  #endregion

}
