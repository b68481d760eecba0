/*
 * Groups the disc sub-domain and the value-and-condition form domain behind Save, Clear and one
 * database operation information event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;


		void Save();
		void Clear();

		IUpdateDiscFormDiscDomain IDiscDomain { get; }
		IUpdateDiscValAndCondFormDomain IUpdateDiscValAndCondFormDomain { get; }
	}
}
