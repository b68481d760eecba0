/*
 * Finds input-device drivers by loading every .dll in the application's base directory and
 * creating each exported type that implements a driver interface, matched by the interface's
 * simple name. Instances are cached per interface name in driversCash, so the directory is scanned
 * once per interface and every later caller gets the same driver objects. GetDriversObjects hands
 * those objects to code that opens devices. GetAvailableDriversInfo and GetDriverInfo describe
 * them as InputDeviceDriverInfo records built from each driver's name, friendly name, default port
 * and parameters.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;

using QuaneRen.Globals;
using QuaneRen.Devices;
using QuaneRen.MP2003.SAManager.Domain;
using QuaneRen.Devices.InputDevices.BarcodeScaners;
using QuaneRen.Devices.InputDevices.CardReaders;
using QuaneRen.Devices.InputDevices.TMKeyReaders;
using QuaneRen.Devices.InputDevices.ProximityReaders;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class InputDeviceDriversManager 
	{
        /// <summary>
        /// Keyed by interface name; each value is the ArrayList of driver instances found for that
        /// name, filled once and never refreshed.
        /// </summary>
        private Hashtable driversCash;

        public InputDeviceDriversManager()
        {
            driversCash = new Hashtable();
        }

        /// <summary>
        /// Concatenates the five device types in a fixed order: barcode scanners, card readers, TM
        /// readers, proximity readers, then remote devices.
        /// </summary>
        public InputDeviceDriverInfo[] GetAvailableDriversInfo()
        {
            ArrayList al = new ArrayList();
            InputDeviceDriverInfo[] driversInfo = GetAvailableDriversInfo(InputDeviceType.BarCodeScaner);
            al.AddRange(driversInfo);
            driversInfo = GetAvailableDriversInfo(InputDeviceType.CardReader);
            al.AddRange(driversInfo);
            driversInfo = GetAvailableDriversInfo(InputDeviceType.TMReader);
            al.AddRange(driversInfo);
            driversInfo = GetAvailableDriversInfo(InputDeviceType.ProximityCardReader);
            al.AddRange(driversInfo);
            driversInfo = GetAvailableDriversInfo(InputDeviceType.RemoteDevice);
            al.AddRange(driversInfo);
            return (InputDeviceDriverInfo[])al.ToArray(typeof(InputDeviceDriverInfo));
        }

        /// <summary>
        /// Returns the first driver of the type whose DeviceName equals deviceName under
        /// case-sensitive string.Compare. If nothing matches, it throws
        /// InputDeviceDriversManagerException with the name formatted into the message.
        /// </summary>
        public InputDeviceDriverInfo GetDriverInfo(InputDeviceType deviceType, string deviceName)
        {
            InputDeviceDriverInfo[] idi = GetAvailableDriversInfo(deviceType);
            InputDeviceDriverInfo res = null;
            foreach (InputDeviceDriverInfo did in idi) 
            {
                if (string.Compare(did.DeviceName, deviceName) == 0) 
                {
                    res = did;
                    break;
                }
            }
            if (res == null) 
            {
                string s = DomainResourceManager.GetString("keyDriverError");
                s = string.Format(s, deviceName);
                throw new InputDeviceDriversManagerException(s);
            }
            return res;
        }

        /// <summary>
        /// Maps each device type to the name of its driver interface; this method also serves
        /// RemoteDevice, which DeviceManagerDomain.InitialiseDevice rejects.
        /// </summary>
        public object[] GetDriversObjects(InputDeviceType deviceType)
        {
            switch (deviceType)
            {
                case InputDeviceType.BarCodeScaner:
                     return GetAvailableDriversObjects(typeof(IBarcodeScaner).Name);
                case InputDeviceType.CardReader:
                     return GetAvailableDriversObjects(typeof(ICardReader).Name);
                case InputDeviceType.TMReader:
                     return GetAvailableDriversObjects(typeof(ITMKeyReader).Name);
                case InputDeviceType.ProximityCardReader:
                     return GetAvailableDriversObjects(typeof(IProximityReader).Name);
                case InputDeviceType.RemoteDevice:
                     return GetAvailableDriversObjects(typeof(QuaneRen.Devices.InputDevices.RemoteDevices.IRemoteDevice).Name);
                default:
                     string s = DomainResourceManager.GetString("keyDriverTypeIsNotGuided");
                     throw new InputDeviceDriversManagerException(s);
            }
        }

        private InputDeviceDriverInfo[] GetAvailableDriversInfo(InputDeviceType deviceType)
        {
            ArrayList al = new ArrayList();
            switch (deviceType)
            {
                case InputDeviceType.BarCodeScaner:
                    object[] drivers = GetAvailableDriversObjects(typeof(IBarcodeScaner).Name);
                    // These locals are declared in the first case, but C# scopes them to the whole
                    // switch block, so the later cases assign them without redeclaring.
                    string deviceName;
                    string deviceFriendlyName;
                    Port defaultPort;
                    Parameter[] parameters;
                    InputDeviceDriverInfo did;
                    foreach (IBarcodeScaner sd in drivers)
                    {
                        deviceName = sd.DeviceName;
                        deviceFriendlyName = sd.DeviceFriendlyName;
                        defaultPort = sd.DefaultPort;
                        parameters = sd.Parameters;
                        // The Parameters array is stored as the driver returns it, not cloned.
                        did = new InputDeviceDriverInfo(deviceName, deviceFriendlyName, deviceType, defaultPort, parameters);
                        al.Add(did);
                    }
                    break;
                case InputDeviceType.CardReader:
                    drivers = GetAvailableDriversObjects(typeof(ICardReader).Name);
                    foreach (ICardReader sd in drivers)
                    {
                        deviceName = sd.DeviceName;
                        deviceFriendlyName = sd.DeviceFriendlyName;
                        defaultPort = sd.DefaultPort;
                        parameters = sd.Parameters;
                        did = new InputDeviceDriverInfo(deviceName, deviceFriendlyName, deviceType, defaultPort, parameters);
                        al.Add(did);
                    }
                    break;
                case InputDeviceType.TMReader:
                    drivers = GetAvailableDriversObjects(typeof(ITMKeyReader).Name);
                    foreach (ITMKeyReader sd in drivers)
                    {
                        deviceName = sd.DeviceName;
                        deviceFriendlyName = sd.DeviceFriendlyName;
                        defaultPort = sd.DefaultPort;
                        parameters = sd.Parameters;
                        did = new InputDeviceDriverInfo(deviceName, deviceFriendlyName, deviceType, defaultPort, parameters);
                        al.Add(did);
                    }
                    break;
                case InputDeviceType.ProximityCardReader:
                    drivers = GetAvailableDriversObjects(typeof(IProximityReader).Name);
                    foreach (IProximityReader sd in drivers)
                    {
                        deviceName = sd.DeviceName;
                        deviceFriendlyName = sd.DeviceFriendlyName;
                        defaultPort = sd.DefaultPort;
                        parameters = sd.Parameters;
                        did = new InputDeviceDriverInfo(deviceName, deviceFriendlyName, deviceType, defaultPort, parameters);
                        al.Add(did);
                    }
                    break;
                case InputDeviceType.RemoteDevice:
                    drivers = GetAvailableDriversObjects(typeof(QuaneRen.Devices.InputDevices.RemoteDevices.IRemoteDevice).Name);
                    foreach (QuaneRen.Devices.InputDevices.RemoteDevices.IRemoteDevice sd in drivers)
                    {
                        deviceName = sd.DeviceName;
                        deviceFriendlyName = sd.DeviceFriendlyName;
                        defaultPort = sd.DefaultPort;
                        parameters = sd.Parameters;
                        did = new InputDeviceDriverInfo(deviceName, deviceFriendlyName, deviceType, defaultPort, parameters);
                        al.Add(did);
                    }
                    break;
                default:
                    {
                    string s = DomainResourceManager.GetString("keyDriverTypeIsNotGuided");
                    throw new InputDeviceDriversManagerException(s);
                    }
            }
            return (InputDeviceDriverInfo[])al.ToArray(typeof(InputDeviceDriverInfo));
        }
        
        /// <summary>
        /// The first call for a name loads each *.dll with Assembly.LoadFile and creates, through
        /// its parameterless constructor, each exported type for which GetInterface finds an
        /// interface of that simple name. A dll that fails to load, or a type that fails to
        /// construct, is logged, and the remaining types of that assembly are skipped. Later calls
        /// skip the scan entirely.
        /// </summary>
        private object[] GetAvailableDriversObjects(string interfaceName)
        {
            DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);

            if (!driversCash.ContainsKey(interfaceName))
            {
                ArrayList al = new ArrayList();
                FileInfo[] sources = di.GetFiles("*.dll");
                foreach (FileInfo fi in sources)
                {
                    try
                    {
                        Assembly assembly = Assembly.LoadFile(fi.FullName);
                        Type[] interfaces = assembly.GetExportedTypes();
                        foreach (Type type in interfaces)
                            if (type.GetInterface(interfaceName) != null)
                                al.Add(Activator.CreateInstance(type));
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, null);
                    }
                }
                driversCash.Add(interfaceName, al);
            }

            // ArrayList.ToArray copies the list but not its elements, so every caller shares the
            // same driver instances.
            return ((ArrayList)driversCash[interfaceName]).ToArray();
        }
	}
}
