// Stand-in for QuaneRen.Devices.DeviceType and DeviceInfo: finds a driver of this library by device type and name.
using System;
using QuaneRen.Devices.InputDevices.BarcodeScaners;
using QuaneRen.Devices.InputDevices.CardReaders;
using QuaneRen.Devices.InputDevices.ProximityReaders;
using QuaneRen.Devices.InputDevices.RemoteDevices;
using QuaneRen.Devices.InputDevices.TMKeyReaders;

namespace QuaneRen.Devices
{
	public enum DeviceType
	{
		BarCodeScaner,
		CardReader,
		TMReader,
		ProximityCardReader,
		RemoteDevice
	}

	public static class DeviceInfo
	{
		public static IDevice GetDriver(DeviceType type, string deviceName)
		{
			Type driverInterface = GetDriverInterface(type);
			foreach (Type driverType in typeof(DeviceInfo).Assembly.GetExportedTypes())
			{
				if (driverType.IsClass && !driverType.IsAbstract && driverInterface.IsAssignableFrom(driverType))
				{
					IDevice driver = (IDevice)Activator.CreateInstance(driverType);
					if (driver.DeviceName == deviceName)
						return driver;
				}
			}
			throw new DeviceException(string.Format("No {0} driver named '{1}'.", type, deviceName));
		}

		private static Type GetDriverInterface(DeviceType type)
		{
			switch (type)
			{
				case DeviceType.BarCodeScaner:
					return typeof(IBarcodeScaner);
				case DeviceType.CardReader:
					return typeof(ICardReader);
				case DeviceType.TMReader:
					return typeof(ITMKeyReader);
				case DeviceType.ProximityCardReader:
					return typeof(IProximityReader);
				default:
					return typeof(IRemoteDevice);
			}
		}
	}
}
