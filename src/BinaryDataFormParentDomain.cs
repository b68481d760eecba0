/*
 * Builds a parent domain from a binary-data child domain and an update domain, and hands each out
 * only through explicit IBinaryDataFormDomain properties. The two cleanup overrides pass the base
 * class's clear requests on to the binary-data child alone.
 */
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    internal class BinaryDataFormParentDomain : ParentBaseDamain, IBinaryDataFormDomain
    {
        private BinaryDataFormBinaryDataChildDomain binaryDataChildDomain;
        private UpdateBinaryDataFormParentDomain updateBinaryDataFormDomain;

        /// <summary>
        /// Both collaborators are stored as given and returned unchanged by the interface
        /// properties; no null check is made.
        /// </summary>
        public BinaryDataFormParentDomain(BinaryDataFormBinaryDataChildDomain binaryDataChildDomain, UpdateBinaryDataFormParentDomain updateBinaryDataFormDomain)
        {
            this.binaryDataChildDomain = binaryDataChildDomain;
            this.updateBinaryDataFormDomain = updateBinaryDataFormDomain;
        }

        #region IBinaryDataFormDomain Members

        IBinaryDataFormBinaryDataDomain IBinaryDataFormDomain.IBinaryDataDomain
        {
            get
            {
                return binaryDataChildDomain;
            }
        }

        IUpdateBinaryDataFormDomain IBinaryDataFormDomain.IUpdateBinaryDataFormDomain
        {
            get
            {
                return this.updateBinaryDataFormDomain;
            }
        }

        #endregion

        protected override void ClearDomainSources()
        {
            binaryDataChildDomain.ClearSource();
        }

        protected override void ClearDomainsUsedMainDataSetTables()
        {
            binaryDataChildDomain.ClearUsedMainDataSetTables();
        }
    }
}
