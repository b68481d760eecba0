/*
 * Groups the domain objects behind the art hot key form. It holds one child domain and one
 * update-form parent domain, both passed in by the constructor, and hands them out through the
 * IArtHotKeyFormDomain properties. The two clearing overrides forward only to the child domain, so
 * they leave the update domain's data untouched.
 */
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    internal class ArtHotKeyFormParentDomain : ParentBaseDamain,
        IArtHotKeyFormDomain
    {
        private ArtHotKeyFormArtHotKeyChildDomain artHotKeyChildDomain;
        private UpdateArtHotKeyFormParentDomain updateArtHotKeyFormParentDomain;

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public ArtHotKeyFormParentDomain(
            ArtHotKeyFormArtHotKeyChildDomain artHotKeyChildDomain,
            UpdateArtHotKeyFormParentDomain updateArtHotKeyFormParentDomain
            )
        {
            this.artHotKeyChildDomain = artHotKeyChildDomain;
            this.updateArtHotKeyFormParentDomain = updateArtHotKeyFormParentDomain;
        }

        #region IArtHotKeyFormDomain Members
        /// <summary>
        /// This is an explicit interface implementation, so the child is reachable only through an
        /// IArtHotKeyFormDomain reference.
        /// </summary>
        IArtHotKeyFormArtHotKeyDomain IArtHotKeyFormDomain.IArtHotKeyDomain
        {
            get { return artHotKeyChildDomain; }
        }

        IUpdateArtHotKeyFormDomain IArtHotKeyFormDomain.IUpdateArtHotKeyFormDomain
        {
            get { return updateArtHotKeyFormParentDomain; }
        }
        #endregion

        /// <summary>
        /// Очищает данные о текущей записи дочерних доменов.
        /// </summary>
        protected override void ClearDomainSources()
        {
            // Only the child's own list is emptied; mainDataSet is handled separately by
            // ClearDomainsUsedMainDataSetTables.
            artHotKeyChildDomain.ClearSource();
        }

        /// <summary>
        /// Очищает все используемые объекты MainDataSet дочерних доменов,
        /// кроме тех объектов, которые используются в родительском домене.
        /// </summary>
        protected override void ClearDomainsUsedMainDataSetTables()
        {
            artHotKeyChildDomain.ClearUsedMainDataSetTables();
        }
    }
}
