/*
 * Groups the Clnt, Clnt group and company sub-domains and a property group chooser behind Save,
 * Clear and one database operation information event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IUpdateClntFormClntDomain IClntDomain { get; }
		IUpdateClntFormClntGrpDomain IClntGrpDomain { get; }
		IUpdateClntFormCompanyDomain ICompanyDomain { get; }

		IChoosePropertyGrpFormDomain IChoosePropertyGrpFormDomain { get; }

	}
}
