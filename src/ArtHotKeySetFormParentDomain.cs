/*
 * Groups the domain objects behind the art hot key set form. It holds the list child domain and
 * the update-form parent domain given to the constructor and exposes them through
 * IArtHotKeySetFormDomain. The two clearing overrides reach only the list child, so the update
 * form's data is not cleared by them.
 */
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    internal class ArtHotKeySetFormParentDomain : ParentBaseDamain,
        IArtHotKeySetFormDomain
    {
        private ArtHotKeySetFormArtHotKeySetChildDomain artHotKeySetChildDomain;
        private UpdateArtHotKeySetFormParentDomain updateArtHotKeySetFormParentDomain;

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public ArtHotKeySetFormParentDomain(
            ArtHotKeySetFormArtHotKeySetChildDomain artHotKeySetChildDomain,
            UpdateArtHotKeySetFormParentDomain updateArtHotKeySetFormParentDomain
            )
        {
            this.artHotKeySetChildDomain = artHotKeySetChildDomain;
            this.updateArtHotKeySetFormParentDomain = updateArtHotKeySetFormParentDomain;
        }

        #region IArtHotKeySetFormDomain Members
        /// <summary>
        /// This is an explicit interface implementation, so the child is visible only through an
        /// IArtHotKeySetFormDomain reference.
        /// </summary>
        IArtHotKeySetFormArtHotKeySetDomain IArtHotKeySetFormDomain.IArtHotKeySet
        {
            get { return artHotKeySetChildDomain; }
        }

        IUpdateArtHotKeySetFormDomain IArtHotKeySetFormDomain.IUpdateArtHotKeySetFormDomain
        {
            get { return updateArtHotKeySetFormParentDomain; }
        }
        #endregion

        /// <summary>
        /// Очищает данные о текущей записи дочерних доменов.
        /// </summary>
        protected override void ClearDomainSources()
        {
            artHotKeySetChildDomain.ClearSource();
        }

        /// <summary>
        /// Очищает все используемые объекты MainDataSet дочерних доменов,
        /// кроме тех объектов, которые используются в родительском домене.
        /// </summary>
        protected override void ClearDomainsUsedMainDataSetTables()
        {
            // This clears the child's ARTHOTKEYSET table in mainDataSet, which drops any pending
            // delete or restore made there.
            artHotKeySetChildDomain.ClearUsedMainDataSetTables();
        }
    }
}
