/*
 * Bundles the four child domains of the hot-key edit form behind one interface, giving out each
 * child through its own facet property. The clearing hooks reach only the hot-key, art and pack
 * children; the hot-key set child is not part of either hook. The children share one MainDataSet
 * only when the caller builds them with the same instance.
 */
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    internal class UpdateArtHotKeyFormParentDomain
        : ParentBaseDamain,
            IUpdateArtHotKeyFormDomain
    {
        private UpdateArtHotKeyFormArtHotKeyChildDomain artHotKeyChildDomain; 
        private UpdateArtHotKeyFormArtChildDomain artChildDomain;
        private UpdateArtHotKeyFormPackChildDomain packChildDomain;
        private UpdateArtHotKeyFormArtHotKeySetChildDomain artHotKeySetChildDomain;


        public UpdateArtHotKeyFormParentDomain(
            UpdateArtHotKeyFormArtHotKeyChildDomain artHotKeyChildDomain,
            UpdateArtHotKeyFormArtChildDomain artChildDomain,
            UpdateArtHotKeyFormPackChildDomain packChildDomain,
            UpdateArtHotKeyFormArtHotKeySetChildDomain artHotKeySetChildDomain)
        {
            this.artHotKeyChildDomain = artHotKeyChildDomain;
            this.artChildDomain = artChildDomain;
            this.packChildDomain = packChildDomain;
            this.artHotKeySetChildDomain = artHotKeySetChildDomain;
        }


        IUpdateArtHotKeyFormArtHotKeyDomain IUpdateArtHotKeyFormDomain.IArtHotKeyDomain
        {
            get { return artHotKeyChildDomain; }
        }

        IUpdateArtHotKeyFormArtDomain IUpdateArtHotKeyFormDomain.IArtDomain
        {
            get { return artChildDomain; }
        }

        IUpdateArtHotKeyFormPackDomain IUpdateArtHotKeyFormDomain.IPackDomain
        {
            get { return packChildDomain; }
        }

        IUpdateArtHotKeyFormArtHotKeySetDomain IUpdateArtHotKeyFormDomain.IArtHotKeySetDomain
        {
            get { return artHotKeySetChildDomain; }
        }


        /// <summary>
        /// Resets each child's own display data: for the hot-key child, just its found flag.
        /// </summary>
        protected override void ClearDomainSources()
        {
            artHotKeyChildDomain.ClearSource();
            artChildDomain.ClearSource();
            packChildDomain.ClearSource();
        }
        /// <summary>
        /// Clears the shared MainDataSet tables each child uses, including ARTHOTKEY with any
        /// pending add, modify or restore edits.
        /// </summary>
        protected override void ClearDomainsUsedMainDataSetTables()
        {
            artHotKeyChildDomain.ClearUsedMainDataSetTables();
            artChildDomain.ClearUsedMainDataSetTables();
            packChildDomain.ClearUsedMainDataSetTables();
        }
    }
}
