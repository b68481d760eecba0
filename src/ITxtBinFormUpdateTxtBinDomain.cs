/*
 * Deletes one TxtBin record, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ITxtBinFormUpdateTxtBinDomain
	{
		void Delete(int txtBinId);
	}
}
