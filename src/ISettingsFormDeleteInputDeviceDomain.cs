/*
 * Deletes one input device, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISettingsFormDeleteInputDeviceDomain
	{
		void Delete(int deviceId);
	}
}
