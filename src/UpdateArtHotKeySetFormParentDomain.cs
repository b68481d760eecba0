using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Parent domain of the hot key set edit form. It has a single child domain, and both clearing
    /// steps go to it.
    /// </summary>
    internal class UpdateArtHotKeySetFormParentDomain : ParentBaseDamain,
        IUpdateArtHotKeySetFormDomain
    {
        private UpdateArtHotKeySetFormArtHotKeySetChildDomain artHotKeySetChildDomain;

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public UpdateArtHotKeySetFormParentDomain(
            UpdateArtHotKeySetFormArtHotKeySetChildDomain artHotKeySetChildDomain
            )
        {
            this.artHotKeySetChildDomain = artHotKeySetChildDomain;
        }

        #region IUpdateArtHotKeySetFormDomain Members
        IUpdateArtHotKeySetFormArtHotKeySetDomain IUpdateArtHotKeySetFormDomain.IArtHotKeySetDomain
        {
            get { return artHotKeySetChildDomain; }
        }
        #endregion

        /// <summary>
        /// Очищает данные о текущей записи дочерних доменов.
        /// </summary>
        protected override void ClearDomainSources()
        {
            // This resets only the child's RecordWasFound flag.
            artHotKeySetChildDomain.ClearSource();
        }

        /// <summary>
        /// Очищает все используемые объекты MainDataSet дочерних доменов,
        /// кроме тех объектов, которые используются в родительском домене.
        /// </summary>
        protected override void ClearDomainsUsedMainDataSetTables()
        {
            // This empties ARTHOTKEYSET in the shared mainDataSet, and any unsaved additions or
            // renames are lost.
            artHotKeySetChildDomain.ClearUsedMainDataSetTables();
        }
    }
}
