/*
 * Exposes a single ExBarc sub-domain, with no Save, Clear or events declared.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateExBarcFormDomain
	{
		IUpdateExBarcFormExBarcDomain IExBarcDomain { get; } 
	}
}
