/*
 * Looks up ExBarcInfo either by body string or by int id, and exposes add and modify sub-domains
 * through IAdd and IModify.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateExBarcFormExBarcDomain
	{
		ExBarcInfo GetExBarcInfo(string exBarcBody);
		ExBarcInfo GetExBarcInfo(int exBarcId);

		IUpdateExBarcFormAddExBarcDomain IAdd { get; } 
		IUpdateExBarcFormModifyExBarcDomain IModify { get; } 
	}
}
