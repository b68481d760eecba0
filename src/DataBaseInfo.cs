/*
 * Mutable class pairing a SystemType with a BaseVersion, both types coming from the imported
 * namespaces. It holds the two values without checking or combining them.
 */
using QuaneRen.MP2003.DBManager.Updater;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public class DataBaseInfo
    {
        #region > Declares <

        private SystemType systemType;
        private BaseVersion baseVersion;

        #endregion > Declares <

        #region > Properties <

        public SystemType SystemType
        {
            get { return systemType; }
            set { systemType = value; }
        }

        public BaseVersion BaseVersion
        {
            get { return baseVersion; }
            set { baseVersion = value; }
        }

        #endregion > Properties <
    }
}
