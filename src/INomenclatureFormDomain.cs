/*
 * Top-level nomenclature contract with Save, Clear and one information event. Seven getters cover
 * the group, Art, Prclevel and pack sub-contracts, the Art searching contract, and two update
 * contracts.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INomenclatureFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();
		
		INomenclatureFormGroupDomain IGroupDomain { get; }
		INomenclatureFormArtDomain IArtDomain { get; }
		INomenclatureFormPrclevelDomain IPrcLevelDomain { get; }
		INomenclatureFormPackDomain IPackDomain { get; }
		IArtSearchingFormDomain IArtSearchingFormDomain { get; }
		IUpdateGroupFormDomain IUpdateGroupFormDomain { get;} 
		IUpdateNomenclatureFormDomain IUpdateNomenclatureFormDomain { get; }
	}
}
