/*
 * Loads the not-deleted sarea rows, id and name only, into a private DataTable that the form reads
 * through IShow and Source. Each load replaces that table, so ClearSource empties whichever table
 * is current; nothing in the shared dataset is touched.
 */
using System;
using System.Text;
using System.Data;


using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
  #region UpdateOfferFormSareaChildDomain

  internal class UpdateOfferFormSareaChildDomain : ChildBaseDamain
      , IUpdateOfferFormSareaDomain
      , IUpdateOfferFormShowSareaDomain
  {
    private DBManager dbManager;
    private DataTable sareaTable;
    public UpdateOfferFormSareaChildDomain(DBManager dbManager, MainDataSet mainDataSet):base(mainDataSet)
    {
      this.dbManager = dbManager;
      // Starts empty so Source and ClearSource work before the first load.
      sareaTable = new DataTable(SareaTableName);
    }
    #region IUpdateOfferFormSareaDomain members
    IUpdateOfferFormShowSareaDomain IUpdateOfferFormSareaDomain.IShow
    {
      get
      {
        return this;
      }
    }
    #endregion

    #region IUpdateOfferFormShowSareaDomain members
    void IUpdateOfferFormShowSareaDomain.LoadNotDeletedData()
    {
      Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);
      try
      {
        SendDBEventToInterface(EventEnum.UpdatingWasStarted);
        SendInfoEventToInterface(DomainResourceManager.GetString(851));
        string selectColumns = string.Format("{0},{1}", SareaSareaIdColumnName, SareaSareaNameColumnName);
        // Only rows with delete flag 0 are listed.
        string whereCluase = string.Format("{0} = 0", SareaDelflagColumnName);
        string sqlQuery = string.Format("SELECT {0} FROM {1} WHERE {2}", selectColumns, SareaTableName, whereCluase);
        // Unlike the disc and bonus loaders, no row count is passed to GetDir here.
        sareaTable = dbManager.GetDir(sqlQuery);
        // The table from GetDir replaces the one made in the constructor, so it is given the same
        // table name again.
        sareaTable.TableName = SareaTableName;
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
        throw;
      }
      finally
      {
        // Always sends the finished event, pairing the started one even when the load throws.
        SendDBEventToInterface(EventEnum.UpdatingWasFinished);
      }
    }
    DataTable IUpdateOfferFormShowSareaDomain.Source
    {
      get
      {
        return sareaTable;
      }
    }
    string IUpdateOfferFormShowSareaDomain.SareaIdColumnName
    {
      get
      {
        return SareaSareaIdColumnName;
      }
    }
    string IUpdateOfferFormShowSareaDomain.SareaNameColumnName
    {
      get
      {
        return SareaSareaNameColumnName;
      }
    }
    #endregion

    public override void ClearSource()
    {
      sareaTable.Clear();
    }
    public override void ClearUsedMainDataSetTables()
    {
    }
  }
  #endregion
}
