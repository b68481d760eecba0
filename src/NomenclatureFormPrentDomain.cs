/*
 * Collects the nomenclature form's four child domains and three other form domains, all passed in
 * by the constructor, and hands each one out typed as the interface INomenclatureFormDomain asks
 * for. No domain is created here, so the same instances are shared with whatever built this
 * object. The base class's two clearing hooks reach only the four child domains. The update-group,
 * update-nomenclature and art-searching domains are handed out but never touched by these
 * overrides.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for NomenclatureFormPrentDomain.
	/// </summary>
	internal class NomenclatureFormPrentDomain : ParentBaseDamain, INomenclatureFormDomain
	{
		// Children Domains
		NomenclatureFormGroupChildDomain groupChildDomain = null;
		NomenclatureFormArtChildDomain artChildDomain = null;
		NomenclatureFormPrclevelChildDomain prclevelChildDomain = null;
		NomenclatureFormPackChildDomain packChildDomain = null;
		// другие Domians
		UpdateGroupFormParentDomain updateGroupFormParentDomain = null;
		UpdateNomenclatureFormParentDomain updateNomenclatureFormParentDomain = null;
		ArtSearchingFormDomain artSearchingFormDomain = null;

		/// <summary>Конструктор</summary>
		public NomenclatureFormPrentDomain(
			NomenclatureFormGroupChildDomain groupChildDomain,
			NomenclatureFormArtChildDomain artChildDomain, 
			NomenclatureFormPrclevelChildDomain prclevelChildDomain, 
			NomenclatureFormPackChildDomain packChildDomain,
			UpdateGroupFormParentDomain updateGroupFormParentDomain,
			UpdateNomenclatureFormParentDomain updateNomenclatureFormParentDomain,
			ArtSearchingFormDomain artSearchingFormDomain)
		{
			// Arguments are stored without a null check. A null one is returned as-is by its
			// getter, or throws when a clearing override calls through it.
			this.groupChildDomain = groupChildDomain;
			this.artChildDomain = artChildDomain;
			this.prclevelChildDomain = prclevelChildDomain;
			this.packChildDomain = packChildDomain;
			this.updateGroupFormParentDomain = updateGroupFormParentDomain;
			this.updateNomenclatureFormParentDomain = updateNomenclatureFormParentDomain;
			this.artSearchingFormDomain = artSearchingFormDomain;
		}

		#region Members of INomenclatureFormDomain
		/// <summary>Реализация свойства IGroupDomain интерфейса INomenclatureFormDomain</summary>
		INomenclatureFormGroupDomain INomenclatureFormDomain.IGroupDomain
		{
			get
			{
				// Callers reach the group's show and delete views and its permissions through this
				// interface's own properties. Each of those returns this same object.
				return this.groupChildDomain;
			}
		}
		/// <summary>Реализация свойства IArtDomain интерфейса INomenclatureFormDomain</summary>
		INomenclatureFormArtDomain INomenclatureFormDomain.IArtDomain
		{
			get
			{
				return this.artChildDomain;
			}
		}
		/// <summary>Реализация свойства IPrcLevelDomain интерфейса INomenclatureFormDomain</summary>
		INomenclatureFormPrclevelDomain INomenclatureFormDomain.IPrcLevelDomain
		{
			get
			{
				return this.prclevelChildDomain;
			}
		}
		/// <summary>Реализация свойства IPackDomain интерфейса INomenclatureFormDomain</summary>
		INomenclatureFormPackDomain INomenclatureFormDomain.IPackDomain
		{
			get
			{
				return this.packChildDomain;
			}
		}
		/// <summary>Реализация свойства IUpdateGroupFormDomain интерфейса INomenclatureFormDomain</summary>
		IUpdateGroupFormDomain INomenclatureFormDomain.IUpdateGroupFormDomain
		{
			get
			{
				return this.updateGroupFormParentDomain;
			}
		}
		/// <summary>Реализация свойства IUpdateNomenclatureFormDomain интерфейса INomenclatureFormDomain</summary>
		IUpdateNomenclatureFormDomain INomenclatureFormDomain.IUpdateNomenclatureFormDomain
		{
			get
			{
				return this.updateNomenclatureFormParentDomain;
			}
		}
		/// <summary>Реализация свойства IArtSearchingFormDomain интерфейса INomenclatureFormDomain</summary>
		IArtSearchingFormDomain INomenclatureFormDomain.IArtSearchingFormDomain
		{
			get
			{
				return this.artSearchingFormDomain;
			}
		}
		#endregion

		#region Members of ParentDomain
		/// <summary>Переопределение метода родителтского класса ParentDomain</summary>
		protected override void ClearDomainSources() 
		{
			// For the group child this sets its table to null instead of emptying it. Its Source
			// then returns null until its LoadData runs again.
			this.groupChildDomain.ClearSource();
			this.artChildDomain.ClearSource();
			this.prclevelChildDomain.ClearSource();
			this.packChildDomain.ClearSource();
		}
		/// <summary>Переопределение метода родителтского класса ParentDomain</summary>
		protected override void ClearDomainsUsedMainDataSetTables() 
		{
			// The group child clears MainDataSet.GRP here. This drops the rows its Delete merged
			// in and set to DELFLAG = 1.
			this.groupChildDomain.ClearUsedMainDataSetTables();
			this.artChildDomain.ClearUsedMainDataSetTables();
			this.prclevelChildDomain.ClearUsedMainDataSetTables();
			this.packChildDomain.ClearUsedMainDataSetTables();
		}
		#endregion
	}
}
