/*
 * Base for gate classes. Each gate grabs the DBManager instance and the shared MainDataSet when it
 * is built and hands them to subclasses, which query the database and merge results into that data
 * set. SaveData logs the call and passes it on to DomainsManager.
 */
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public abstract class BaseGate
    {
        #region > Fields <

        private readonly DBManager dBManagerInstance;
        private readonly MainDataSet mainDataSetInstance;

        #endregion > Fields <

        /// <summary>
        /// Both references are fetched once here and kept for the gate's lifetime.
        /// MainDataSetHolder returns the same data set to every caller, so all gates share it.
        /// </summary>
        protected BaseGate()
        {
            dBManagerInstance = DBManager.GetInstance();
            mainDataSetInstance = MainDataSetHolder.GetInstance();
        }

        #region > Properties <

        protected DBManager DBManagerInstance
        {
            get { return dBManagerInstance; }
        }

        protected MainDataSet MainDataSetInstance
        {
            get { return mainDataSetInstance; }
        }

        #endregion > Properties <

        /// <summary>
        /// Saving goes through DomainsManager, not through this gate's own DBManager.
        /// </summary>
        protected void SaveData()
        {
            Log.Write("SaveData()", Log.MessageType.Debug, this);
            DomainsManager.GetInstance().SaveData();
        }
    }
}
