/*
 * Tests input-device configuration, live scanning and the key-routing grid against the shared
 * logged-in DomainsManager and the test database. The settings test takes one installed driver
 * through add, modify and delete. After each Save it checks the result twice: with fresh
 * DataBase.Read queries and through the domain's reloaded DataSet. The scanning tests set up
 * devices, start scanning, type characters through OnKeyDown and compare what the events
 * collected. Their finally blocks stop scanning and remove the device rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using QuaneRen.Devices;
using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	public class InputDeviceSettingsTests
	{
		[Fact]
		public void InstalledDriverIsAddedAsDeviceModifiedAndDeleted()
		{
			ISettingsFormDomain settings = DataBase.LoggedIn().SettingsFormDomain;
			IChooseInputDeviceFormShowInputDevicesDomain drivers = settings.IChooseInputDeviceFormDomain.IInputDevicesDomain.IShowDomain;
			drivers.LoadData();
			// Five drivers are expected from LoadData in this environment; the card reader found
			// next is reused for the add step.
			Assert.Equal(5, drivers.Source.Length);
			InputDeviceDriverInfo card = Array.Find(drivers.Source, d => d.DeviceName == "KeyboardCardReader");
			Assert.Equal(InputDeviceType.CardReader, card.DeviceType);

			ISettingsFormInputDeviceDomain devices = settings.InputDeviceDomain;
			devices.IShowDomain.LoadData();
			devices.IAddDomain.Add(card);
			settings.Save();
			// Add does not return the new id, so the highest LOCALSAMGRDEVICEID after Save is
			// taken; this relies on the assembly running its tests one at a time.
			int id = (int)DataBase.Read("SELECT MAX(LOCALSAMGRDEVICEID) FROM LOCALSAMGRDEVICE").Rows[0][0];
			DataTable device = DataBase.Read("SELECT * FROM LOCALSAMGRDEVICE WHERE LOCALSAMGRDEVICEID = " + id);
			Assert.Equal("KeyboardCardReader", device.Rows[0]["DEVICENAME"]);
			Assert.Equal("CardReader", device.Rows[0]["DEVICETYPE"]);
			Assert.Equal("USB", device.Rows[0]["PORTTYPE"]);

			devices.IShowDomain.LoadData();
			DataRow shown = devices.IShowDomain.Source.Select(devices.IShowDomain.DeviceId + " = " + id)[0];
			Assert.Equal("Keyboard magnetic card reader", shown[devices.IShowDomain.DeviceFriendlyName]);
			// The Prefix parameter is expected to start as ';'; editing the found object to '%'
			// and passing the array to Modify checks that edited parameters reach
			// LOCALSAMGRDEVICEPARAM.
			Parameter[] parameters = devices.GetDeviceParameters(id);
			Parameter prefix = Array.Find(parameters, p => p.Key == "Prefix");
			Assert.Equal(";", prefix.StringValue);
			prefix.StringValue = "%";
			devices.IModifyDomain.Modify(id, new Port(PortType.COM, 3), parameters);
			settings.Save();
			device = DataBase.Read("SELECT PORTTYPE, PORTNUMBER FROM LOCALSAMGRDEVICE WHERE LOCALSAMGRDEVICEID = " + id);
			Assert.Equal("COM", device.Rows[0]["PORTTYPE"]);
			Assert.Equal(3, device.Rows[0]["PORTNUMBER"]);
			Assert.Equal("%", DataBase.Read("SELECT LOCALSAMGRDEVICEPARAMVALUE FROM LOCALSAMGRDEVICEPARAM WHERE LOCALSAMGRDEVICEPARAMKEY = 'Prefix' AND LOCALSAMGRDEVICEID = " + id).Rows[0][0]);
			devices.IShowDomain.LoadData();
			// Reloading confirms the domain reads back the saved prefix, not only that the
			// database holds it.
			Assert.Equal("%", Array.Find(devices.GetDeviceParameters(id), p => p.Key == "Prefix").StringValue);

			// Delete must remove the parameter rows as well as the device row, as the two counts
			// after Save check.
			devices.IDeleteDomain.Delete(id);
			settings.Save();
			Assert.Equal(0, DataBase.Read("SELECT * FROM LOCALSAMGRDEVICE WHERE LOCALSAMGRDEVICEID = " + id).Rows.Count);
			Assert.Equal(0, DataBase.Read("SELECT * FROM LOCALSAMGRDEVICEPARAM WHERE LOCALSAMGRDEVICEID = " + id).Rows.Count);
		}

		[Fact]
		public void ParametersOfAnUnknownDeviceAreReportedMissing()
		{
			ISettingsFormInputDeviceDomain devices = DataBase.LoggedIn().SettingsFormDomain.InputDeviceDomain;
			devices.IShowDomain.LoadData();
			// -7 is an id no device row has; the message names that id.
			SaManagerDomainException error = Assert.Throws<SaManagerDomainException>(() => devices.GetDeviceParameters(-7));
			Assert.Equal("The parameters of input device -7 are missing.", error.Message);
		}
	}

	public class DeviceScanningTests
	{
		[Fact]
		public void ConfiguredDevicesReportWhatIsKeyedInUntilScanningStops()
		{
			DomainsManager manager = DataBase.LoggedIn();
			ISettingsFormDomain settings = manager.SettingsFormDomain;
			IChooseInputDeviceFormShowInputDevicesDomain drivers = settings.IChooseInputDeviceFormDomain.IInputDevicesDomain.IShowDomain;
			drivers.LoadData();
			ISettingsFormInputDeviceDomain devices = settings.InputDeviceDomain;
			devices.IShowDomain.LoadData();
			// Every driver except remote ones is added, so one device of each local type is
			// listening during the scan.
			foreach (InputDeviceDriverInfo driver in drivers.Source)
				if (driver.DeviceType != InputDeviceType.RemoteDevice)
					devices.IAddDomain.Add(driver);
			settings.Save();

			IDeviceManagerDomain scanner = manager.DeviceManagerDomain;
			List<string> received = new List<string>();
			scanner.BarcodeScanerDataWereReceived += (s, e) => received.Add("barcode " + e.message);
			scanner.CardReaderDataWereReceived += (s, e) => received.Add("card " + e.message);
			scanner.TMKeyReaderDataWereReceived += (s, e) => received.Add("tm " + e.message);
			scanner.ProximityCardReaderDataWereReceived += (s, e) => received.Add("proximity " + e.message);
			scanner.ErrorOccured += (s, e) => received.Add("error " + e.message);
			scanner.BarcCodeScanerPrefix = "#";
			try
			{
				scanner.StartScaningDevices();
				// Each character is one key press; the expected list pairs '#…\r' with barcode,
				// ';…?' with card, '[…]' with tm and '{…}' with proximity, each reported without
				// its framing characters.
				foreach (char symbol in "#4601234\r;7788?[0A1B]{55}")
					scanner.OnKeyDown(symbol);
			}
			finally
			{
				// Runs even if scanning throws: scanning stops and every device row in the
				// reloaded list is deleted and saved.
				scanner.StopScaningDevices();
				devices.IShowDomain.LoadData();
				foreach (DataRow row in devices.IShowDomain.Source.Select())
					devices.IDeleteDomain.Delete((int)row[devices.IShowDomain.DeviceId]);
				settings.Save();
			}
			// Keys typed after StopScaningDevices must not be reported: no 'barcode 99' is in the
			// expected list.
			foreach (char symbol in "#99\r")
				scanner.OnKeyDown(symbol);
			Assert.Equal(new[] { "barcode 4601234", "card 7788", "tm 0A1B", "proximity 55" }, received);
		}

		[Fact]
		public void DeviceWithoutInstalledDriverRaisesError()
		{
			DomainsManager manager = DataBase.LoggedIn();
			DBManager db = DBManager.GetInstance();
			// The row goes straight into the table, so its name can refer to a driver that is not
			// installed.
			int id = db.GetLatestPrimatyKey("LOCALSAMGRDEVICE", "LOCALSAMGRDEVICEID");
			db.ExecuteNonQuery("INSERT INTO LOCALSAMGRDEVICE (LOCALSAMGRDEVICEID, DEVICENAME, DEVICETYPE, PORTADDRESS, PORTNUMBER, PORTTYPE) VALUES (" + id + ", 'DevicesNoSuchScaner', 'BarCodeScaner', '', 0, 'USB')");
			IDeviceManagerDomain scanner = manager.DeviceManagerDomain;
			List<string> errors = new List<string>();
			InfoEventHandler onError = (s, e) => errors.Add(e.message);
			scanner.ErrorOccured += onError;
			try
			{
				scanner.StartScaningDevices();
			}
			finally
			{
				scanner.StopScaningDevices();
				scanner.ErrorOccured -= onError;
				db.ExecuteNonQuery("DELETE FROM LOCALSAMGRDEVICE WHERE LOCALSAMGRDEVICEID = " + id);
			}
			Assert.Equal(new[] { "Input device \"DevicesNoSuchScaner\" could not be initialised: the device driver was not initialised." }, errors);
		}
	}

	public class KeyPreviewDataGridTests
	{
		/// <summary>
		/// Makes a Fact skip itself when DISPLAY is unset, because creating the Form needs an X
		/// display.
		/// </summary>
		class DisplayFactAttribute : FactAttribute
		{
			public DisplayFactAttribute()
			{
				if (Environment.GetEnvironmentVariable("DISPLAY") == null)
					Skip = "Mono's Windows Forms needs an X display: run under xvfb-run";
			}
		}

		/// <summary>
		/// ProcessDialogKey is protected; this subclass exposes it to the test.
		/// </summary>
		class Grid : KeyPreviewDataGrid
		{
			public bool DialogKey(Keys keyData)
			{
				return ProcessDialogKey(keyData);
			}
		}

		[DisplayFact]
		public void NavigationKeysAreLeftToTheGridOtherKeysAreDialogKeys()
		{
			DataTable table = new DataTable("DEVICESGRID");
			table.Columns.Add("A");
			table.Columns.Add("B");
			for (int i = 0; i < 5; i++)
				table.Rows.Add(i.ToString(), i.ToString());
			using (Form form = new Form())
			{
				Grid grid = new Grid();
				form.Controls.Add(grid);
				grid.DataSource = table;
				form.Show();
				// False means the key was left to the grid, and the row index is still 0
				// afterwards, so none of these calls moved it.
				foreach (Keys key in new[] { Keys.Down, Keys.Up, Keys.Left, Keys.Right, Keys.PageDown, Keys.PageUp, Keys.Tab })
					Assert.False(grid.DialogKey(key));
				Assert.Equal(0, grid.CurrentRowIndex);
				// Ctrl+End is handled as a dialog key and moves to the last of the five rows,
				// index 4.
				Assert.True(grid.DialogKey(Keys.Control | Keys.End));
				Assert.Equal(4, grid.CurrentRowIndex);
			}
		}
	}
}
