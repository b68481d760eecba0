/*
 * Groups the ExtGrp sub-domain behind Save, Clear and one database operation information event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateExtGrpFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IUpdateExtGrpFormExtGrpDomain IExtGrpDomain { get; }
	}
}
