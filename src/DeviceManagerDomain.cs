/*
 * Turns configured input devices into open drivers and relays what they read as typed events.
 * StartScaningDevices reads device rows and their parameters from the database into the shared
 * MainDataSet, builds InputDevice descriptions from them, and opens the matching driver objects
 * supplied by InputDeviceDriversManager. It then registers those drivers in inputDevices and
 * starts a background polling loop, emptying the settings tables once initialisation is over. The
 * loop calls CheckMessage on each registered driver about every 100 ms under thisLock, and each
 * driver's StringDataInputed is routed by device type to one of four events. StopScaningDevices
 * sets the stop flag, waits for the loop to end, then closes and unregisters the drivers; errors
 * are logged and reported through ErrorOccured rather than thrown.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Data;
using System.IO;

using QuaneRen.Devices.InputDevices;
using QuaneRen.Devices.InputDevices.BarcodeScaners;
using QuaneRen.Devices.InputDevices.CardReaders;
using QuaneRen.Devices.InputDevices.TMKeyReaders;
using QuaneRen.Devices.InputDevices.ProximityReaders;
using QuaneRen.Globals;
using QuaneRen.Devices;
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public class DeviceManagerDomain: IDeviceManagerDomain
	{
		private DBManager dbManager; 
        /// <summary>
        /// Shared data set; its two device tables hold rows only between LoadDevicesSettings and
        /// UnloadDevicesSettings.
        /// </summary>
        private MainDataSet mainDataSet;
        /// <summary>
        /// Maps each opened driver object (the key) to its InputDevice. Keying by driver lets
        /// driver_StringDataInputed find the device type from the event sender, and adding a second
        /// device for the same driver instance makes Hashtable.Add throw ArgumentException.
        /// </summary>
        private Hashtable inputDevices;
        /// <summary>
        /// IAsyncResult of the asynchronous ScanDevices call; StopScaningDevices waits on its
        /// handle.
        /// </summary>
        private IAsyncResult scanRes;
        private Object thisLock;
        /// <summary>
        /// True whenever no polling loop should run; written under thisLock and read by
        /// ScanDevices, which exits as soon as it sees true.
        /// </summary>
        private Boolean scanningComplete;
        private InputDeviceDriversManager inputDeviceDriversManager;
        /// <summary>
        /// Passed to each barcode scanner's Open, so a new value takes effect only at the next
        /// StartScaningDevices.
        /// </summary>
        private string barcCodeScanerPrefix;


		internal DeviceManagerDomain(InputDeviceDriversManager inputDeviceDriversManager, DBManager dbManager, MainDataSet mainDataSet)
		{
            this.mainDataSet = mainDataSet;
            this.dbManager = dbManager;
            inputDevices = new Hashtable();
            scanRes = null;
            thisLock = new Object();
            scanningComplete = true;
            this.inputDeviceDriversManager = inputDeviceDriversManager;
            barcCodeScanerPrefix = "";
        }

        #region IDeviceManagerDomain Members

        /// <summary>
        /// A call while a scan is already running skips everything except the finally block, so
        /// drivers are not opened a second time. Devices that fail to initialise are reported one
        /// by one and left out, and the loop starts even if none opened.
        /// </summary>
        void IDeviceManagerDomain.StartScaningDevices()
        {
            try
            {
                if (scanningComplete)
                {
                    LoadDevicesSettings();
                    InputDevice[] devices = GetUsedDevicesList();
                    InitialiseDevices(devices);
                    // The flag is cleared before the loop starts, so the loop's first check does
                    // not exit at once.
                    lock (thisLock)
                    {
                        scanningComplete = false;
                    }
                    MethodInvoker mi = new MethodInvoker(ScanDevices);
                    // MethodInvoker.BeginInvoke runs ScanDevices on a thread-pool thread; the
                    // IAsyncResult is kept for the wait in StopScaningDevices.
                    scanRes = mi.BeginInvoke(null, null);
                }
            }
            catch (Exception ex)
            {
                // Failures while loading settings or listing devices end up here; per-device
                // failures are already caught inside InitialiseDevices.
                Log.Write(ex, this);
                string message = DomainResourceManager.GetString("keyDeviceScanError");
                message = string.Format("{0} {1}", message, ex.Message);
                RaiseErrorOccured(message);
            }
            finally
            {
                // Runs on every path, including when a scan was already active, so the settings
                // tables never stay filled; by this point the opened drivers already hold their
                // parameters.
                UnloadDevicesSettings();
            }
        }

        /// <summary>
        /// Does nothing unless a loop was started and has not yet ended. Drivers are closed only
        /// after WaitOne returns, so Close never overlaps a CheckMessage call on the polling
        /// thread.
        /// </summary>
        void IDeviceManagerDomain.StopScaningDevices()
        {
            if (!scanningComplete && scanRes != null && !scanRes.IsCompleted)
            {
                lock (thisLock)
                {
                    scanningComplete = true;
                }
                scanRes.AsyncWaitHandle.WaitOne();
                UninitialiseDevices();
            }
        }

        /// <summary>
        /// Offers a keystroke to the registered drivers one at a time, in the Hashtable's
        /// enumeration order, which is unspecified. It stops at the first driver that returns true,
        /// and holding thisLock keeps it from interleaving with a polling pass.
        /// </summary>
        void IDeviceManagerDomain.OnKeyDown(char symbol)
        {
            lock (thisLock)
            {
                IDictionaryEnumerator driverEnumerator = inputDevices.GetEnumerator();
                while (driverEnumerator.MoveNext())
                {
                    IDeviceMessage driver = (IDeviceMessage)driverEnumerator.Key;
                    bool catched = driver.OnKeyDown(symbol);
                    if (catched == true) 
                    {
                        return;
                    }
                }
            }
        }

        string IDeviceManagerDomain.BarcCodeScanerPrefix
        {
            set { barcCodeScanerPrefix = value; }
        }

        #endregion

        /// <summary>
        /// Each event is implemented explicitly over a private delegate field, so subscribers can
        /// attach only through IDeviceManagerDomain.
        /// </summary>
        event InfoEventHandler IDeviceManagerDomain.BarcodeScanerDataWereReceived
        {
            add { barcodeScanerDataWereReceived += value; }
            remove { barcodeScanerDataWereReceived -= value; }
        }
        event InfoEventHandler IDeviceManagerDomain.CardReaderDataWereReceived
        {
            add { cardReaderDataWereReceived += value; }
            remove { cardReaderDataWereReceived -= value; }
        }
        event InfoEventHandler IDeviceManagerDomain.TMKeyReaderDataWereReceived
        {
            add { tMKeyReaderDataWereReceived += value; }
            remove { tMKeyReaderDataWereReceived -= value; }
        }
        event InfoEventHandler IDeviceManagerDomain.ProximityCardReaderDataWereReceived
        {
            add { procximityCardReaderDataWereReceived += value; }
            remove { procximityCardReaderDataWereReceived -= value; }
        }
        event InfoEventHandler IDeviceManagerDomain.ErrorOccured
        {
            add { this.errorOccured += value; }
            remove { this.errorOccured -= value; }
        }

        private InfoEventHandler barcodeScanerDataWereReceived;
        private InfoEventHandler cardReaderDataWereReceived;
        private InfoEventHandler tMKeyReaderDataWereReceived;
        private InfoEventHandler procximityCardReaderDataWereReceived;
        private InfoEventHandler errorOccured;

        /// <summary>
        /// Each Raise method wraps the text in InfoEventArgs and invokes its delegate only when
        /// there are subscribers. Handlers run on whichever thread the driver raised
        /// StringDataInputed from.
        /// </summary>
        private void RaiseBarcodeScanerDataWereReceived(string message)
        {
            if (barcodeScanerDataWereReceived != null) 
            {
                InfoEventArgs eventArgs = new InfoEventArgs(message);
                barcodeScanerDataWereReceived.Invoke(this, eventArgs);
            }
        }
        private void RaiseCardReaderDataWereReceived(string message)
        {
             if (cardReaderDataWereReceived != null) 
             {
                 InfoEventArgs eventArgs = new InfoEventArgs(message);
                 cardReaderDataWereReceived.Invoke(this, eventArgs);
             }
        }
        private void RaiseTMKeyReaderDataWereReceived(string message)
        {
             if (tMKeyReaderDataWereReceived != null) 
             {
                 InfoEventArgs eventArgs = new InfoEventArgs(message);
                 tMKeyReaderDataWereReceived.Invoke(this, eventArgs);
             }
        }
        private void RaiseProximityCardReaderDataWereReceived(string message)
        {
             if (procximityCardReaderDataWereReceived != null) 
             {
                 InfoEventArgs eventArgs = new InfoEventArgs(message);
                 procximityCardReaderDataWereReceived.Invoke(this, eventArgs);
             }
        }
        private void RaiseErrorOccured(string message)
        {
          if (errorOccured != null) 
          {
             InfoEventArgs eventArgs = new InfoEventArgs(message);
             errorOccured.Invoke(this, eventArgs);
          }
        }

        /// <summary>
        /// Replaces the contents of LOCALSAMGRDEVICE and LOCALSAMGRDEVICEPARAM with fresh rows from
        /// the database, clearing each table first and then merging the fetched table into
        /// mainDataSet. Both tables must be filled before GetUsedDevicesList and
        /// GetDeviceParameters read them.
        /// </summary>
        private void LoadDevicesSettings()
        {
            // Device
            DataTable deviceTable = dbManager.GetDir(mainDataSet.LOCALSAMGRDEVICE.TableName, "", "", "", false);
            mainDataSet.LOCALSAMGRDEVICE.Clear();
            mainDataSet.Merge(deviceTable);
            deviceTable.Clear();
            // DevisParam
            mainDataSet.LOCALSAMGRDEVICEPARAM.Clear();
            deviceTable = dbManager.GetDir(mainDataSet.LOCALSAMGRDEVICEPARAM.TableName, "", "", "", false);
            mainDataSet.Merge(deviceTable);
            deviceTable.Clear();
        }

        private void UnloadDevicesSettings()
        {
            // Device
            mainDataSet.LOCALSAMGRDEVICE.Clear();
            mainDataSet.LOCALSAMGRDEVICEPARAM.Clear();
        }

        /// <summary>
        /// Builds one InputDevice per LOCALSAMGRDEVICE row. A row whose type or port cannot be
        /// parsed, or whose port type is neither COM nor USB, is logged and left out, while the
        /// other rows continue.
        /// </summary>
        private InputDevice[] GetUsedDevicesList()
        {
            ArrayList inputDevices = new ArrayList();
            foreach (MainDataSet.LOCALSAMGRDEVICERow drLocalSamgrDevice in mainDataSet.LOCALSAMGRDEVICE)
            {
                try
                {
                    int deviceId = drLocalSamgrDevice.LOCALSAMGRDEVICEID;
                    string deviceName = drLocalSamgrDevice.DEVICENAME;
                    // Enum.Parse ignores case here, so a stored "com" parses as PortType.COM; an
                    // unknown name throws ArgumentException, which the catch below logs.
                    InputDeviceType inputDeviceType = (InputDeviceType)Enum.Parse(typeof(InputDeviceType), drLocalSamgrDevice.DEVICETYPE, true);
                    PortType portType = (PortType)Enum.Parse(typeof(PortType), drLocalSamgrDevice.PORTTYPE, true);
                    Port devicesPort = null;
                    switch (portType)
                    {
                        case PortType.COM:
                            {
                                // Only COM ports carry a port number; a USB port is built from the
                                // type alone.
                                devicesPort = new Port((PortType)Enum.Parse(typeof(PortType), drLocalSamgrDevice.PORTTYPE, true), drLocalSamgrDevice.PORTNUMBER);
                                break;
                            }
                        case PortType.USB:
                            {
                                devicesPort = new Port((PortType)Enum.Parse(typeof(PortType), drLocalSamgrDevice.PORTTYPE, true));
                                break;
                            }
                        default:
                            {
                                string s = DomainResourceManager.GetString("keyInputDeviceWithDefinitPortTypeNotCreated");
                                throw new SaManagerDomainException(s);
                            }
                    }
                    
                    InputDevice deviceInfo = new InputDevice(deviceId, deviceName, inputDeviceType, devicesPort);
                    inputDevices.Add(deviceInfo);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                }
            }
            return (InputDevice[])inputDevices.ToArray(typeof(InputDevice));
        }

        /// <summary>
        /// Initialises each device on its own: a failure raises ErrorOccured with a localized
        /// message naming the device, and the loop moves on. For a FileNotFoundException the
        /// reported file name is appended to the message.
        /// </summary>
        private void InitialiseDevices(InputDevice[] devices)
        {
            foreach (InputDevice drivInfo in devices)
            {
                try
                {
                    InitialiseDevice(drivInfo);
                }
                catch (SaManagerDomainException e)
                {
                    Log.Write(e, this);
                    RaiseErrorOccured(e.Message); 
                }
                catch (FileNotFoundException fe)
                {
                    Log.Write(fe, this);
                    string message = DomainResourceManager.GetString("keyDeviceInitialiseError");
                    message = string.Format(message, drivInfo.Name);
                    message += DomainResourceManager.GetString("keyDriverForDeviceNotFound");
                    message += fe.FileName;
                    RaiseErrorOccured(message);
                }
                catch (Exception e)
                {
                    Log.Write(e, this);
                    string message = DomainResourceManager.GetString("keyDeviceInitialiseError");
                    message = string.Format(message, drivInfo.Name);
                    message += e.Message;
                    RaiseErrorOccured(message); 
                }
            }
        }

        /// <summary>
        /// Picks the first driver of the device's type whose DeviceName equals the configured name
        /// (case-sensitive string.Compare), then applies the stored parameters, opens the driver
        /// and registers it. A DeviceException from the driver is wrapped in
        /// SaManagerDomainException carrying the driver's friendly name.
        /// </summary>
        private void InitialiseDevice(InputDevice device)
        {
            bool deviceIsInitialised = false;
            string deviceFriendlyName = "";
            // These are the cached instances from InputDeviceDriversManager, so each start reuses
            // the same driver objects.
            object[] driversForTheDeviceType = inputDeviceDriversManager.GetDriversObjects(device.Type);
            try
            {
                switch (device.Type)
                {
                    case InputDeviceType.BarCodeScaner:
                        foreach (IBarcodeScaner driver in driversForTheDeviceType)
                        {
                            if (string.Compare(driver.DeviceName, device.Name) == 0) 
                            {
                                deviceFriendlyName = driver.DeviceFriendlyName;
                                InitBarCodeScaner(driver, device);
                                AddInputDevice((IDeviceMessage)driver, device);
                                deviceIsInitialised = true;
                                break;
                            }
                        }
                        break;
                    case InputDeviceType.CardReader:
                        foreach (ICardReader driver in driversForTheDeviceType)
                        {
                            if (string.Compare(driver.DeviceName, device.Name) == 0)
                            {
                                deviceFriendlyName = driver.DeviceFriendlyName;
                                InitCardReader(driver, device);
                                AddInputDevice((IDeviceMessage)driver, device);
                                deviceIsInitialised = true;
                                break;
                            }
                        }
                        break;
                    case InputDeviceType.TMReader:
                        foreach (ITMKeyReader driver in driversForTheDeviceType)
                        {
                            if (string.Compare(driver.DeviceName, device.Name) == 0)
                            {
                                deviceFriendlyName = driver.DeviceFriendlyName;
                                InitTMKeyReader(driver, device);
                                AddInputDevice((IDeviceMessage)driver, device);
                                deviceIsInitialised = true;
                                break;
                            }
                        }
                        break;
                    case InputDeviceType.ProximityCardReader:
                        foreach (IProximityReader driver in driversForTheDeviceType)
                        {
                            if (string.Compare(driver.DeviceName, device.Name) == 0)
                            {
                                deviceFriendlyName = driver.DeviceFriendlyName;
                                InitProximityReader(driver, device);
                                AddInputDevice((IDeviceMessage)driver, device);
                                deviceIsInitialised = true;
                                break;
                            }
                        }
                        break;
                    // RemoteDevice and any other type reach this branch; the exception propagates
                    // to InitialiseDevices, which reports it.
                    default:
                        {
                            string s = DomainResourceManager.GetString("keyDriverTypeIsNotGuided");
                            throw new InputDeviceDriversManagerException(s);
                        }
                }
            }
            catch (DeviceException e) 
            {
                Log.Write(e, this);
                string message = DomainResourceManager.GetString("keyDeviceInitialiseError");
                message = string.Format(message, deviceFriendlyName);
                message += e.Message;
                throw new SaManagerDomainException(message, e);
            }

            // Reached when no driver of this type had the configured DeviceName, so nothing was
            // opened.
            if (!deviceIsInitialised)
            {
                string message = DomainResourceManager.GetString("keyDeviceInitialiseError");
                message = string.Format(message, device.Name);
                message += DomainResourceManager.GetString("keyDeviceDriverWasNotInitialized");
                throw new SaManagerDomainException(message);
            }
        }

        /// <summary>
        /// Closes each registered driver through its type-specific interface and detaches the
        /// StringDataInputed handler. Removing with a new delegate instance works because delegate
        /// equality compares target and method. Clearing the table afterwards leaves the next start
        /// with an empty map.
        /// </summary>
        private void UninitialiseDevices()
        {
            IDictionaryEnumerator driversEnumerator = inputDevices.GetEnumerator();
            while (driversEnumerator.MoveNext())
            {
                InputDevice inputDevice = (InputDevice)driversEnumerator.Value;
                IDeviceMessage driver = (IDeviceMessage)driversEnumerator.Key;

                switch (inputDevice.Type)
                {
                    case InputDeviceType.BarCodeScaner:
                        IBarcodeScaner iBarcodeScaner = (IBarcodeScaner)driver;
                        iBarcodeScaner.Close();
                        driver.StringDataInputed -= new StringDataInputedEventHandler(driver_StringDataInputed);
                        break;
                    case InputDeviceType.CardReader:
                        ICardReader iCardReader = (ICardReader)driver;
                        iCardReader.Close();
                        driver.StringDataInputed -= new StringDataInputedEventHandler(driver_StringDataInputed);
                        break;
                    case InputDeviceType.TMReader:
                        ITMKeyReader iTMKeyReader = (ITMKeyReader)driver;
                        iTMKeyReader.Close();
                        driver.StringDataInputed -= new StringDataInputedEventHandler(driver_StringDataInputed);
                        break;
                    case InputDeviceType.ProximityCardReader:
                        IProximityReader iProximityReader = (IProximityReader)driver;
                        iProximityReader.Close();
                        driver.StringDataInputed -= new StringDataInputedEventHandler(driver_StringDataInputed);
                        break;
                }
            }
            inputDevices.Clear();
        }

        /// <summary>
        /// The entry is added before the handler is attached, so a duplicate driver key throws
        /// before it can subscribe twice.
        /// </summary>
        private void AddInputDevice(IDeviceMessage driver, InputDevice device)
        {
            inputDevices.Add(driver, device);
            driver.StringDataInputed += new StringDataInputedEventHandler(driver_StringDataInputed);
        }

        private void InitTMKeyReader(ITMKeyReader tMKeyReader, InputDevice device) 
        {   
            tMKeyReader.Parameters = GetDeviceParameters(device.Id, tMKeyReader.Parameters);
            tMKeyReader.Open(device.Port);
        }

        private void InitCardReader(ICardReader cardReader, InputDevice device) 
        {
            cardReader.Parameters = GetDeviceParameters(device.Id, cardReader.Parameters);
            cardReader.Open(device.Port);
        }

        private void InitBarCodeScaner(IBarcodeScaner barCodeScaner, InputDevice device) 
        {
            barCodeScaner.Parameters = GetDeviceParameters(device.Id, barCodeScaner.Parameters);
            barCodeScaner.Open(device.Port, barcCodeScanerPrefix);
        }

        private void InitProximityReader(IProximityReader proximityReader, InputDevice device)
        {
            proximityReader.Parameters = GetDeviceParameters(device.Id, proximityReader.Parameters);
            proximityReader.Open(device.Port);
        }
        
        /// <summary>
        /// Returns clones of the driver's default parameters, with stored values for this device
        /// laid over them; rows are looked up by (deviceId, Key). String types take the stored
        /// text, or "" when it is null, and other types parse it as int, keeping the default when
        /// it is null. Example: default {Key "Baud", 9600} with stored "19200" for device 3 gives
        /// IntValue 19200. A null array gives an empty array, and null entries stay null.
        /// </summary>
        public Parameter[] GetDeviceParameters(int deviceId, Parameter[] defaultParameters)
        {
            if (defaultParameters != null)
            {
                Parameter[] param = new Parameter[defaultParameters.Length];

                // Cloning leaves the array and objects returned by the driver's Parameters getter
                // untouched while values are overridden.
                for (int i = 0; i < defaultParameters.Length; i++)
                    if (defaultParameters[i] != null)
                        param[i] = (Parameter)defaultParameters[i].Clone();

                foreach (Parameter p in param)
                {
                    if (p != null)
                    {
                        MainDataSet.LOCALSAMGRDEVICEPARAMRow drDeviceParam = 
                            mainDataSet.LOCALSAMGRDEVICEPARAM.FindByLOCALSAMGRDEVICEIDLOCALSAMGRDEVICEPARAMKEY(deviceId, p.Key);
                        if (drDeviceParam != null)
                        {
                            if (p.Type == Parameter.ParametrType.SpecialString || p.Type == Parameter.ParametrType.String)
                            {
                                if (drDeviceParam.IsLOCALSAMGRDEVICEPARAMVALUENull())
                                    p.StringValue = "";
                                else
                                    p.StringValue = drDeviceParam.LOCALSAMGRDEVICEPARAMVALUE;
                            }
                            else
                            {
                                // A non-numeric stored value makes int.Parse throw
                                // FormatException; during initialisation, InitialiseDevices
                                // reports that as this device's failure.
                                if (drDeviceParam.IsLOCALSAMGRDEVICEPARAMVALUENull() == false)
                                    p.IntValue = int.Parse(drDeviceParam.LOCALSAMGRDEVICEPARAMVALUE);
                            }
                        }
                    }
                }
                return param;
            }
            return new Parameter[0];
        }

        /// <summary>
        /// Polling loop on the pool thread. Each pass takes thisLock, exits if scanningComplete is
        /// true, and otherwise calls CheckMessage on each registered driver. An exception is logged
        /// and the loop carries on, but the rest of that pass is skipped.
        /// </summary>
        private void ScanDevices()
        {
            while (true)
            {
                try
                {
                    lock (thisLock)
                    {
                        if (scanningComplete)
                        {
                            break;
                        }
                        IDictionaryEnumerator driversEnumerator = inputDevices.GetEnumerator();
                        while (driversEnumerator.MoveNext())
                        {
                            IDeviceMessage driver = (IDeviceMessage)driversEnumerator.Key;
                            driver.CheckMessage();
                            if (scanningComplete)
                            {
                                break;
                            }
                        }
                    }
                    // Sleeping outside the lock lets StopScaningDevices and OnKeyDown take
                    // thisLock between passes.
                    Thread.Sleep(100);
                }
                catch (Exception e)
                {
                    Log.Write(e, this);
                }
            }
        }

        /// <summary>
        /// The sender must be the registered driver object; its device's type picks which event
        /// carries the text.
        /// </summary>
        private void driver_StringDataInputed(object sender, StringDataInputedEventArgs e)
        {
            InputDevice manager = (InputDevice)inputDevices[sender];
            InputDeviceType sri = manager.Type;
            switch (sri)
            {
                case InputDeviceType.BarCodeScaner:
                    RaiseBarcodeScanerDataWereReceived(e.Message);
                    break;
                case InputDeviceType.CardReader:
                    RaiseCardReaderDataWereReceived(e.Message);
                    break;
                case InputDeviceType.TMReader:
                    RaiseTMKeyReaderDataWereReceived(e.Message);
                    break;
                case InputDeviceType.ProximityCardReader:
                    RaiseProximityCardReaderDataWereReceived(e.Message);
                    break;
                default:
                    {
                        string s = DomainResourceManager.GetString("keyDriverTypeIsNotGuided");
                        throw new InputDeviceDriversManagerException(s);
                    }
            }
        }
	}
}
