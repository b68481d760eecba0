/*
 * Single-operation contract that deletes one firm by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IFirmFormDeleteFirmDomain
	{
		void Delete(int firmId);
	}
}
