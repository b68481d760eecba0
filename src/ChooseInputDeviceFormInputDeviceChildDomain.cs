/*
 * Supplies the device-choosing form with the list of available input-device drivers. LoadData asks
 * the injected drivers manager for the driver descriptions and caches them in a field, and Source
 * then returns that field. Before the first load and after ClearSource, Source returns an empty
 * array rather than null. LoadData sends an updating-started event to the interface before the
 * work and an updating-finished event in a finally block, so the finished event is also sent when
 * loading fails. The object serves as its own show domain through IShowDomain.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Reflection;

using QuaneRen.MP2003.SAManager.Domain;
using QuaneRen.Devices.InputDevices.BarcodeScaners;
using QuaneRen.Devices.InputDevices.CardReaders;
using QuaneRen.Devices.InputDevices.TMKeyReaders;
using QuaneRen.Devices.InputDevices.ProximityReaders;
using QuaneRen.Devices;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for ChooseInputDeviceFormInputDeviceChildDomain.
	/// </summary>
	internal class ChooseInputDeviceFormInputDeviceChildDomain: ChildBaseDamain, IChooseInputDeviceFormInputDevicesDomain
		, IChooseInputDeviceFormShowInputDevicesDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Holds the result of the last LoadData. It starts as an empty array, so Source never
		/// returns null before the first load.
		/// </summary>
		private InputDeviceDriverInfo[] inputDriverInfo;
		private InputDeviceDriversManager inputDeviceDriversManager;

		public ChooseInputDeviceFormInputDeviceChildDomain(DBManager dbManager,MainDataSet mainDataSet,InputDeviceDriversManager inputDeviceDriversManager)
			: base(mainDataSet)
		{
			this.dbManager = dbManager;			
			this.inputDriverInfo = new InputDeviceDriverInfo[0];
			this.inputDeviceDriversManager = inputDeviceDriversManager;
		}

		#region IChooseInputDeviceFormInputDeviceDomain Members

		/// <summary>
		/// The show domain is this same object, so calls made through either interface read and
		/// refresh the same cached driver list.
		/// </summary>
		IChooseInputDeviceFormShowInputDevicesDomain IChooseInputDeviceFormInputDevicesDomain.IShowDomain
		{
		    get
		    {
		        return this;
		    }
		}

		#endregion

		#region IChooseInputDeviceFormInputDeviceShowManager Members

		/// <summary>
		/// Call this before reading Source. Otherwise Source returns the list from an earlier load,
		/// or an empty array.
		/// </summary>
		void IChooseInputDeviceFormShowInputDevicesDomain.LoadData()
		{
			#region Трассировка

			Log.Write("LoadData()", Log.MessageType.Debug, this);

			#endregion

			#region Обработка запроса

			try
			{
				// The started event is sent inside the try, so the finished event in the finally
				// block is always paired with it, even if sending the info message or calling the
				// manager throws.
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString("Messages.LoadingData"));

				// If GetAvailableDriversInfo throws, the assignment never happens and the field
				// keeps the list from the previous load.
				inputDriverInfo = inputDeviceDriversManager.GetAvailableDriversInfo();
			}
			catch (Exception exp)
			{
				// The exception is logged and then rethrown with a bare throw, so the caller
				// receives the original exception and its stack trace.
				Log.Write(exp, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}

			#endregion
		}

		#endregion

		#region IChooseInputDeviceFormInputDeviceFinder Members

		/// <summary>
		/// Returns the cached array itself, so a caller that changes its elements sees those
		/// changes on later reads until the next LoadData or ClearSource.
		/// </summary>
		InputDeviceDriverInfo[] IChooseInputDeviceFormShowInputDevicesDomain.Source
		{
			get { return inputDriverInfo; }
		}

		#endregion		

		#region GetDriversList members

		private InputDeviceDriverInfo[] GetAvailableInputDriverInfo(DirectoryInfo driversDirectory)
		{
			ArrayList driverInfoList = new ArrayList();

			// Обработка сканеров штрих-кода.
			object [] list = GetDriversList(driversDirectory, typeof(QuaneRen.Devices.InputDevices.BarcodeScaners.IBarcodeScaner).Name);
			foreach (IBarcodeScaner scanner in list)
			{
				string deviceName = scanner.DeviceName;
				string deviceFriendllName = scanner.DeviceFriendlyName;
				InputDeviceType deviceType = InputDeviceType.BarCodeScaner;
				Port devicePort = scanner.DefaultPort;
				Parameter[] parameters = scanner.Parameters;

				InputDeviceDriverInfo driverInfo = 
					new InputDeviceDriverInfo(deviceName, deviceFriendllName, deviceType, devicePort, parameters);

				driverInfoList.Add(driverInfo);
			}

			//	Обработка считывателей карт.
			list = GetDriversList(driversDirectory, typeof(QuaneRen.Devices.InputDevices.CardReaders.ICardReader).Name);
			foreach (QuaneRen.Devices.InputDevices.CardReaders.ICardReader reader in list)
			{
				string deviceName = reader.DeviceName;
				string deviceFriendllName = reader.DeviceFriendlyName;
				InputDeviceType deviceType = InputDeviceType.CardReader;
				Port devicePort = reader.DefaultPort;
				Parameter[] parameters = reader.Parameters;

				InputDeviceDriverInfo driverInfo = 
					new InputDeviceDriverInfo(deviceName, deviceFriendllName, deviceType, devicePort, parameters);

				driverInfoList.Add(driverInfo);
			}

			//	Обработка iButton-a.
			list = GetDriversList(driversDirectory, typeof(QuaneRen.Devices.InputDevices.TMKeyReaders.ITMKeyReader).Name);
			foreach (QuaneRen.Devices.InputDevices.TMKeyReaders.ITMKeyReader tmReader in list)
			{
				string deviceName = tmReader.DeviceName;
				string deviceFriendllName = tmReader.DeviceFriendlyName;
				InputDeviceType deviceType = InputDeviceType.TMReader;
				Port devicePort = tmReader.DefaultPort;
				Parameter[] parameters = tmReader.Parameters;

				InputDeviceDriverInfo driverInfo = 
					new InputDeviceDriverInfo(deviceName, deviceFriendllName, deviceType, devicePort, parameters);
				driverInfoList.Add(driverInfo);
			}

			//	Обработка RF-ID.
			list = GetDriversList(driversDirectory, typeof(QuaneRen.Devices.InputDevices.ProximityReaders.IProximityReader).Name);
			foreach (QuaneRen.Devices.InputDevices.ProximityReaders.IProximityReader rfIDReader in list)
			{
				string deviceName = rfIDReader.DeviceName;
				string deviceFriendllName = rfIDReader.DeviceFriendlyName;
				InputDeviceType deviceType = InputDeviceType.ProximityCardReader;
				Port devicePort = rfIDReader.DefaultPort;
				Parameter[] parameters = rfIDReader.Parameters;

				InputDeviceDriverInfo driverInfo = 
					new InputDeviceDriverInfo(deviceName, deviceFriendllName, deviceType, devicePort, parameters);
				driverInfoList.Add(driverInfo);
			}

			return (InputDeviceDriverInfo[])driverInfoList.ToArray(typeof(InputDeviceDriverInfo));
		}

		private object [] GetDriversList(DirectoryInfo driversDirectory, string interfaceName)
		{
			ArrayList driverList = new ArrayList();
			FileInfo [] files = driversDirectory.GetFiles("*.dll");
			foreach (FileInfo fileInfo in files)
			{
				try
				{
					Assembly assembly = Assembly.LoadFile(fileInfo.FullName);
					Type [] types = assembly.GetExportedTypes();
					foreach (Type type in types)
						if (type.GetInterface(interfaceName) != null)
							driverList.Add(Activator.CreateInstance(type));
				}
				catch (Exception exp)
				{
					Log.Write(exp, null);
				}
			}

			return driverList.ToArray();
		}

		#endregion

		#region ChildBaseDamain members

		/// <summary>
		/// Resets the cache to an empty array, the same state the constructor sets, so Source stays
		/// non-null.
		/// </summary>
		public override void ClearSource()
		{
			inputDriverInfo = new InputDeviceDriverInfo[0];
		}

		/// <summary>
		/// Nothing to clear here: this domain reads no table of the shared data set, because its
		/// drivers come from the drivers manager.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}

		#endregion
    }
}
