// Stand-in for what the maker's device drivers have in common (QuaneRen.Devices): name, friendly name, default port, parameters.
namespace QuaneRen.Devices
{
	public interface IDevice
	{
		string DeviceName { get; }
		string DeviceFriendlyName { get; }
		Port DefaultPort { get; }
		Parameter[] Parameters { get; set; }
	}
}
