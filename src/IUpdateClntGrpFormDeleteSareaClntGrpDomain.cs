/*
 * Deletes the link between a Clnt group id and a Sarea id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormDeleteSareaClntGrpDomain
	{
		void Delete(int clntGrpId, int sareaId);
	}
}
