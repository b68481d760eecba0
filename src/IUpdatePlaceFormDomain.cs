/*
 * Top-level contract for the place form: place, PrnScheme and Art searching sub-domains, with no
 * Save or Clear.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePlaceFormDomain
    {
        IUpdatePlaceFormPlaceDomain IPlaceDomain { get; }
        IUpdatePlaceFormPrnSchemeDomain IPrnSchemeDomain { get; }
        IArtSearchingFormDomain IArtSearchingDomain { get; }
    }
}
