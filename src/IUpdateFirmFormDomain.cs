/*
 * Groups the firm sub-domain behind Save, Clear and one database operation information event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateFirmFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IUpdateFirmFormFirmDomain IFirmDomain { get; }
	}
}
