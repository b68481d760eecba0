/*
 * Loads the not-deleted disc offers, id and name only, into a private DataTable for the form's
 * show interface. IShow returns this object itself, so one instance serves both interfaces. Each
 * LoadNotDeletedData call swaps in a new table from GetDir, Source exposes the current one and
 * ClearSource empties it. The id and name column names handed out for binding are read from the
 * typed dataset's DISCOFFER table.
 */
using System;
using System.Text;
using System.Data;


using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
  #region UpdateOfferFormDiscOfferChildDomain

  internal class UpdateOfferFormDiscOfferChildDomain : ChildBaseDamain
      , IUpdateOfferFormDiscOfferDomain
      , IUpdateOfferFormShowDiscOfferDomain
  {
    private DBManager dbManager;
    private DataTable discOfferTable;
    public UpdateOfferFormDiscOfferChildDomain(DBManager dbManager, MainDataSet mainDataSet):base(mainDataSet)
    {
      this.dbManager = dbManager;
      // Created empty and named after the table so Source is never null and ClearSource can run
      // before the first load.
      discOfferTable = new DataTable(DiscOfferTableName);
    }
    #region IUpdateOfferFormDiscOfferDomain members
    IUpdateOfferFormShowDiscOfferDomain IUpdateOfferFormDiscOfferDomain.IShow
    {
      get
      {
        return this;
      }
    }
    #endregion

    #region IUpdateOfferFormShowDiscOfferDomain members

    void IUpdateOfferFormShowDiscOfferDomain.LoadNotDeletedData(int count)
    {
      string message = string.Format("LoadNotDeletedData({0})", count.ToString());
      Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);
      try
      {
        SendDBEventToInterface(EventEnum.UpdatingWasStarted);
        SendInfoEventToInterface(DomainResourceManager.GetString(850));
        string selectColumns = string.Format("{0},{1}", DiscOfferDiscOfferIdColumnName, DiscOfferDiscOfferNameColumnName);
        // Only rows whose delete flag equals 0 are selected, so soft-deleted disc offers stay out
        // of the list.
        string whereCluase = string.Format("{0} = 0", DiscOfferDelflagColumnName);
        string sqlQuery = string.Format("SELECT {1} FROM {2} WHERE {3}"
                                        , count.ToString()
                                        , selectColumns
                                        , DiscOfferTableName
                                        , whereCluase);
        discOfferTable = dbManager.GetDir(sqlQuery, count);
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
        throw;
      }
      finally
      {
        // Runs on success and failure alike, pairing the started event sent at the top of the try
        // block.
        SendDBEventToInterface(EventEnum.UpdatingWasFinished);
      }
    }
    DataTable IUpdateOfferFormShowDiscOfferDomain.Source
    {
      get
      {
        return discOfferTable;
      }
    }
    string IUpdateOfferFormShowDiscOfferDomain.DiscOfferIdColumnName
    {
      get
      {
        return mainDataSet.DISCOFFER.DISCOFFERIDColumn.ColumnName;
      }
    }
    string IUpdateOfferFormShowDiscOfferDomain.DiscOfferNameColumnName
    {
      get
      {
        return mainDataSet.DISCOFFER.DISCOFFERNAMEColumn.ColumnName;
      }
    }

    #endregion

    public override void ClearSource()
    {
      discOfferTable.Clear();
    }
    public override void ClearUsedMainDataSetTables()
    {
    }
  }
  #endregion
}
