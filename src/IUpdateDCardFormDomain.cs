/*
 * Groups the DCard sub-domain and a Clnt chooser behind Save, Clear and one database operation
 * information event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDCardFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IUpdateDCardFormDCardDomain IDCardDomain { get; }
		IChooseClntFormDomain IChooseClntFormDomain { get; }
	}
}
