/*
 * Loads the not-deleted bonus offers, as id and name pairs, into a private DataTable that the form
 * reads through the show interface. The class serves as its own show interface, so IShow returns
 * this same object. Each LoadNotDeletedData call replaces the table, Source returns whichever
 * table is current, and ClearSource empties it. The column names handed out for binding come from
 * the typed dataset's BONUSOFFER table, while the query uses the base-class constants.
 */
using System;
using System.Text;
using System.Data;


using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
  #region UpdateOfferFormBonusOfferChildDomain

  internal class UpdateOfferFormBonusOfferChildDomain : ChildBaseDamain
      , IUpdateOfferFormBonusOfferDomain
      , IUpdateOfferFormShowBonusOfferDomain
  {
    private DBManager dbManager;
    private DataTable bonusOfferTable;
    public UpdateOfferFormBonusOfferChildDomain(DBManager dbManager, MainDataSet mainDataSet):base(mainDataSet)
    {
      this.dbManager = dbManager;
      // Starts as an empty, named table so Source and ClearSource work before any load.
      bonusOfferTable = new DataTable(BonusOfferTableName);
    }
    #region IUpdateOfferFormBonusOfferDomain members
    IUpdateOfferFormShowBonusOfferDomain IUpdateOfferFormBonusOfferDomain.IShow
    {
      get
      {
        return this;
      }
    }
    #endregion

    #region IUpdateOfferFormShowBonusOfferDomain members

    void IUpdateOfferFormShowBonusOfferDomain.LoadNotDeletedData(int count)
    {
      string message = string.Format("LoadNotDeletedData({0})", count.ToString());
      Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);
      try
      {
        // The finished event sits in finally, so every started event is matched even when the
        // query or GetDir throws.
        SendDBEventToInterface(EventEnum.UpdatingWasStarted);
        SendInfoEventToInterface(DomainResourceManager.GetString(858));
        string selectColumns = string.Format("{0},{1}", BonusOfferBonusOfferIdColumnName, BonusOfferBonusOfferNameColumnName);
        string whereCluase = string.Format("{0} = 0", BonusOfferDelflagColumnName);
        string sqlQuery = string.Format("SELECT {1} FROM {2} WHERE {3}"
                                        , count.ToString()
                                        , selectColumns
                                        , BonusOfferTableName
                                        , whereCluase);
        // Replaces the reference instead of filling the old table, so a caller still holding the
        // previous Source keeps the old rows.
        bonusOfferTable = dbManager.GetDir(sqlQuery, count);
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
        throw;
      }
      finally
      {
        SendDBEventToInterface(EventEnum.UpdatingWasFinished);
      }
    }
    DataTable IUpdateOfferFormShowBonusOfferDomain.Source
    {
      get
      {
        return bonusOfferTable;
      }
    }
    string IUpdateOfferFormShowBonusOfferDomain.BonusOfferIdColumnName
    {
      get
      {
        return mainDataSet.BONUSOFFER.BONUSOFFERIDColumn.ColumnName;
      }
    }
    string IUpdateOfferFormShowBonusOfferDomain.BonusOfferNameColumnName
    {
      get
      {
        return mainDataSet.BONUSOFFER.BONUSOFFERNAMEColumn.ColumnName;
      }
    }

    #endregion

    public override void ClearSource()
    {
      bonusOfferTable.Clear();
    }
    public override void ClearUsedMainDataSetTables()
    {
    }
  }
  #endregion
}
