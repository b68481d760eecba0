/*
 * Update contract whose only operation deletes one PrnScheme by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrnSchemeFormUpdatePrnSchemeDomain
	{
		void Delete(int prnSchemeId);
	}
}
