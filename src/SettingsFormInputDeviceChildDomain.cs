/*
 * Keeps the settings form's configured input devices in two tables of the shared data set,
 * LOCALSAMGRDEVICE and LOCALSAMGRDEVICEPARAM, which are linked by device id. LoadData fills both
 * tables from the database and sets each device's friendly name from its driver. Add, Modify and
 * Delete change only these in-memory rows; no method here writes them back to the database.
 * GetDeviceParameters combines a driver's parameter definitions with the values stored for one
 * device. The object serves as its own show, add, modify and delete domain.
 */
using System;
using System.Text;
using System.Data;

using QuaneRen.Devices;
using QuaneRen.MP2003.SAManager.Domain;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for SettingsFormInputDeviceChildDomain.
	/// </summary>
	internal class SettingsFormInputDeviceChildDomain: ChildBaseDamain, ISettingsFormInputDeviceDomain
		, ISettingsFormShowInputDeviceDomain
		, ISettingsFormDeleteInputDeviceDomain
		, ISettingsFormAddInputDeviceDomain
		, ISettingsFormModifyInputDeviceDomain		
	{
		/// <summary>
		/// Supplies the table contents for LoadData and the new device id for Add.
		/// </summary>
		private DBManager dbManager;
		/// <summary>
		/// Supplies the driver definitions that GetDeviceParameters copies and fills with stored
		/// values.
		/// </summary>
		private InputDeviceDriversManager inputDeviceDriversManager;

		public SettingsFormInputDeviceChildDomain(DBManager dbManager, MainDataSet mainDataSet, InputDeviceDriversManager inputDeviceDriversManager)
			: base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.inputDeviceDriversManager = inputDeviceDriversManager;
		}

		#region ISettingsFormInputDeviceDomain Members

		/// <summary>
		/// Finds the device row and parses its DEVICETYPE as an InputDeviceType, ignoring case. It
		/// then asks the drivers manager for that driver, clones each parameter definition and
		/// overwrites values from any stored row with the same device id and key. Example: the
		/// driver defines keys A and B, and only A is stored as "9600". A gets 9600, and B keeps
		/// the value from the driver's definition.
		/// </summary>
		Parameter[] ISettingsFormInputDeviceDomain.GetDeviceParameters(int deviceId)
		{
			#region Трассировка

			Log.Write("GetDeviceParameters()", Log.MessageType.Debug, this);

			#endregion

			#region Обработка запроса

			try
			{
				// Поиск требуемого устройства.
				MainDataSet.LOCALSAMGRDEVICERow localSAMGRDevice = mainDataSet.LOCALSAMGRDEVICE.FindByLOCALSAMGRDEVICEID(deviceId);

				// Если устройство не найдено.
				if (localSAMGRDevice == null)
				{
					// The message template receives the device id as its only argument. The
					// exception is logged and rethrown by the catch below.
					string msg = DomainResourceManager.GetString("Messages.MissingParameters");
					msg = string.Format(msg, deviceId.ToString());
					throw new SaManagerDomainException(msg);
				}

				// Получим тип, имя и порт устройства.
				InputDeviceType deviceType = (InputDeviceType)Enum.Parse(typeof(InputDeviceType), localSAMGRDevice.DEVICETYPE, true);
				string deviceName = localSAMGRDevice.DEVICENAME;

				// Получим информацию о всех параметрах устройства.
				InputDeviceDriverInfo driverInfo = inputDeviceDriversManager.GetDriverInfo(deviceType, deviceName);
				// The result has the same length and order as the driver's list. A null definition
				// stays null in the result and is skipped when values are filled.
				Parameter[] parameters = new Parameter[driverInfo.Parameters.Length];
				for(int i = 0; i < driverInfo.Parameters.Length; ++ i)
				    if (driverInfo.Parameters[i] != null)
				        parameters[i] = (Parameter) driverInfo.Parameters[i].Clone();

				// Получим значения параметров устройства из базы.
				foreach (Parameter parameter in parameters)
				{
				    if (parameter != null)
				    {
				        MainDataSet.LOCALSAMGRDEVICEPARAMRow row = mainDataSet.LOCALSAMGRDEVICEPARAM.FindByLOCALSAMGRDEVICEIDLOCALSAMGRDEVICEPARAMKEY(deviceId, parameter.Key);
				        if (row != null)
				        {
				            // Primitive and String parameters take the stored text as is, and a
				            // database null becomes an empty string. All other types are parsed
				            // with int.Parse, so a stored "3" gives IntValue 3 and non-numeric
				            // text throws. A null stored value leaves the driver's value in place.
				            if (parameter.Type == Parameter.ParametrType.Primitive || parameter.Type == Parameter.ParametrType.String)
				            {
				                if (row.IsLOCALSAMGRDEVICEPARAMVALUENull())
				                    parameter.StringValue = "";
				                else
				                    parameter.StringValue = row.LOCALSAMGRDEVICEPARAMVALUE;
				            }
				            else if (!row.IsLOCALSAMGRDEVICEPARAMVALUENull()) 
				            {
				                parameter.IntValue = int.Parse(row.LOCALSAMGRDEVICEPARAMVALUE);
				            }
				        }
				    }
				}
				return parameters;
			}
			catch (Exception exp)
			{
				Log.Write(exp, this);
				throw;
			}

			#endregion            
		}

		/// <summary>
		/// All four sub-domain properties return this same object, so every operation works on the
		/// same two data set tables.
		/// </summary>
		ISettingsFormShowInputDeviceDomain ISettingsFormInputDeviceDomain.IShowDomain
		{
		    get
		    {
		        return this;
		    }
		}

		ISettingsFormDeleteInputDeviceDomain ISettingsFormInputDeviceDomain.IDeleteDomain
		{
		    get
		    {
		        return this;
		    }
		}

		ISettingsFormAddInputDeviceDomain ISettingsFormInputDeviceDomain.IAddDomain
		{
		    get
		    {
		        return this;
		    }
		}

		ISettingsFormModifyInputDeviceDomain ISettingsFormInputDeviceDomain.IModifyDomain
		{
		    get
		    {
		        return this;
		    }
		}
		#endregion

		#region ISettingsFormInputDeviceShowManager Members

		/// <summary>
		/// Parameters are fetched and merged only when the device fetch returns at least one row.
		/// With no devices, the parameter table is not loaded.
		/// </summary>
		void ISettingsFormShowInputDeviceDomain.LoadData()
		{
			#region Трассировка

			Log.Write("LoadData()", Log.MessageType.Debug, this);

			#endregion

			#region Обработка запроса

			DataTable source = null;

			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("Messages.LoadingData"));

				source = dbManager.GetDir(mainDataSet.LOCALSAMGRDEVICE.TableName, "", "", "", false);
				if (source != null && (source as DataTable).Rows.Count > 0)
				{
					mainDataSet.Merge(source);

					// Merge has already copied the rows into the shared data set, so clearing the
					// fetched table does not empty the shared table.
					source.Clear();
					source = dbManager.GetDir(mainDataSet.LOCALSAMGRDEVICEPARAM.TableName, "", "", "", false);
					mainDataSet.Merge(source);
				}

				// Runs over every device row, including rows merged by earlier loads. Here
				// DEVICETYPE is parsed as a DeviceType, case-sensitively. A DeviceException from
				// the driver lookup blanks that row's name and the loop continues. Any other
				// exception leaves the loop and goes to the outer catch.
				foreach (MainDataSet.LOCALSAMGRDEVICERow row in mainDataSet.LOCALSAMGRDEVICE)
				{
					try
					{
						row.DEVICEFRIENDLYNAME = DeviceInfo.GetDriver((DeviceType)Enum.Parse(typeof(DeviceType), row.DEVICETYPE), row.DEVICENAME).DeviceFriendlyName;
					}
					catch (DeviceException exp)
					{
						Log.Write(exp, this);
						row.DEVICEFRIENDLYNAME = string.Empty;
					}
				}
			}
			catch (Exception exp)
			{
				Log.Write(exp, this);
				throw;
			}
			finally
			{
				// Clears whichever fetched table source refers to last. The rows are already
				// merged, so the shared data set keeps them.
				if (source != null)
					source.Clear();

				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}

			#endregion
		}

		#endregion

		#region ISettingsFormInputDeviceFinder Members

		/// <summary>
		/// Returns the live shared table, so the form sees changes from Add, Modify and Delete
		/// without a reload.
		/// </summary>
		System.Data.DataTable ISettingsFormShowInputDeviceDomain.Source
		{
			get { return mainDataSet.LOCALSAMGRDEVICE; }
		}

		/// <summary>
		/// This property and the ones below return column names, not values, for the form to bind
		/// columns by.
		/// </summary>
		string ISettingsFormShowInputDeviceDomain.DeviceFriendlyName
		{
			get { return mainDataSet.LOCALSAMGRDEVICE.DEVICEFRIENDLYNAMEColumn.ColumnName; }
		}

		string ISettingsFormShowInputDeviceDomain.DeviceName
		{
			get { return mainDataSet.LOCALSAMGRDEVICE.DEVICENAMEColumn.ColumnName; }
		}

		string ISettingsFormShowInputDeviceDomain.DeviceId
		{
 			get { return mainDataSet.LOCALSAMGRDEVICE.LOCALSAMGRDEVICEIDColumn.ColumnName; }
		}

		string ISettingsFormShowInputDeviceDomain.PortType
		{
			get { return mainDataSet.LOCALSAMGRDEVICE.PORTTYPEColumn.ColumnName; }
		}

		string ISettingsFormShowInputDeviceDomain.PortNumber
		{
			get { return mainDataSet.LOCALSAMGRDEVICE.PORTNUMBERColumn.ColumnName; }
		}

		string ISettingsFormShowInputDeviceDomain.PortAddress
		{
			get { return mainDataSet.LOCALSAMGRDEVICE.PORTADDRESSColumn.ColumnName; }
		}

		#endregion

		#region ISettingsFormInputDeviceDeleteManager Members

		/// <summary>
		/// Does nothing for an unknown id. Otherwise it deletes the device's parameter rows and
		/// then the device row itself. Following standard DataRow.Delete behaviour, newly added
		/// rows are removed outright and loaded rows are marked as deleted.
		/// </summary>
		void ISettingsFormDeleteInputDeviceDomain.Delete(int deviceId)
		{
			#region Трассировка

			string msg = string.Format("Delete({0})", deviceId.ToString());
			Log.Write(msg, Log.MessageType.Debug, this);

			#endregion

			#region Обработка запроса

			try
			{
				MainDataSet.LOCALSAMGRDEVICERow row = mainDataSet.LOCALSAMGRDEVICE.FindByLOCALSAMGRDEVICEID(deviceId);
				if (row != null)
				{
					// For device 5 the filter reads "<id column> = 5" and selects all of that
					// device's parameter rows. The parameter rows are deleted before the device
					// row.
					string filter = string.Format("{0} = {1}", mainDataSet.LOCALSAMGRDEVICEPARAM.LOCALSAMGRDEVICEIDColumn.ColumnName, row.LOCALSAMGRDEVICEID.ToString());
					DataRow[] rows = mainDataSet.LOCALSAMGRDEVICEPARAM.Select(filter);
					foreach (DataRow curRow in rows)
						curRow.Delete();

					row.Delete();				
				}
			}
			catch (Exception exp)
			{
				Log.Write(exp, this);
				throw;
			}

			#endregion
		}

		#endregion

		#region ISettingsFormInputDeviceAddManager Members

		/// <summary>
		/// The new id comes from dbManager.GetLatestPrimatyKey for the device table and its key
		/// column. The device row and one parameter row per driver parameter all use this id.
		/// Integer and Combo parameters store IntValue as text, and all other types store
		/// StringValue, the same rule that Modify uses.
		/// </summary>
		void ISettingsFormAddInputDeviceDomain.Add(InputDeviceDriverInfo driverInfo)
		{
			#region Трассировка

			Log.Write("Add(InputDeviceDriverInfo)", Log.MessageType.Debug, this);

			#endregion

			#region Обработка запроса

			try
			{
				// Добавление драйвера в SA2003.
				int deviceId = dbManager.GetLatestPrimatyKey(mainDataSet.LOCALSAMGRDEVICE.TableName, mainDataSet.LOCALSAMGRDEVICE.LOCALSAMGRDEVICEIDColumn.ColumnName);

				MainDataSet.LOCALSAMGRDEVICERow newDeviceRow = mainDataSet.LOCALSAMGRDEVICE.NewLOCALSAMGRDEVICERow();
				newDeviceRow.LOCALSAMGRDEVICEID = deviceId;
				newDeviceRow.DEVICENAME = driverInfo.DeviceName;
				newDeviceRow.DEVICEFRIENDLYNAME = driverInfo.DeviceFriendlyName;
				newDeviceRow.DEVICETYPE = driverInfo.DeviceType.ToString();
				newDeviceRow.PORTTYPE = driverInfo.Port.Type.ToString();
				newDeviceRow.PORTNUMBER = driverInfo.Port.Number;
				newDeviceRow.PORTADDRESS = driverInfo.Port.IPAddress;
				mainDataSet.LOCALSAMGRDEVICE.AddLOCALSAMGRDEVICERow(newDeviceRow);

				// Добавление параметров устройства.
				foreach (Parameter parameter in driverInfo.Parameters)
				{
					MainDataSet.LOCALSAMGRDEVICEPARAMRow newDeviceParamsRow = mainDataSet.LOCALSAMGRDEVICEPARAM.NewLOCALSAMGRDEVICEPARAMRow();
					newDeviceParamsRow.LOCALSAMGRDEVICEID = deviceId;
					newDeviceParamsRow.LOCALSAMGRDEVICEPARAMKEY = parameter.Key;

					if (parameter.Type == Parameter.ParametrType.Integer || parameter.Type == Parameter.ParametrType.Combo)
						newDeviceParamsRow.LOCALSAMGRDEVICEPARAMVALUE = parameter.IntValue.ToString();
					else
						newDeviceParamsRow.LOCALSAMGRDEVICEPARAMVALUE = parameter.StringValue;

					mainDataSet.LOCALSAMGRDEVICEPARAM.AddLOCALSAMGRDEVICEPARAMRow(newDeviceParamsRow);
				}
			}
			catch (Exception exp)
			{
				Log.Write(exp, this);
				throw;
			}

			#endregion			
		}

		#endregion

		#region ISettingsFormInputDeviceModifyManager Members

		/// <summary>
		/// Does nothing when no row has this id. Otherwise it overwrites all three port columns.
		/// For each given parameter it updates the row with the same id and key, or inserts one if
		/// none exists. Stored keys that are not passed in stay unchanged.
		/// </summary>
		void ISettingsFormModifyInputDeviceDomain.Modify(int deviceId, Port port, Parameter[] parameters)
		{
			#region Трассировка

			// Calling parameters.ToString() on an array yields its type name, so the logged text
			// shows neither the parameter keys nor their values.
			string msg = string.Format("Modify({0},{1},{2})", deviceId.ToString(), port.ToString(), parameters.ToString());
			Log.Write(msg, Log.MessageType.Debug, this);

			#endregion

			#region Обработка запроса

			try
			{
				// Поиск требуемого устройства.
				MainDataSet.LOCALSAMGRDEVICERow localSAMGRDevice = mainDataSet.LOCALSAMGRDEVICE.FindByLOCALSAMGRDEVICEID(deviceId);

				if (localSAMGRDevice != null)
				{
					// Установка порта.
					localSAMGRDevice.PORTTYPE = port.Type.ToString();
					localSAMGRDevice.PORTNUMBER = port.Number;
					localSAMGRDevice.PORTADDRESS = port.IPAddress;

					// Получение параметров драйвера.
					foreach (Parameter parameter in parameters)
					{
						MainDataSet.LOCALSAMGRDEVICEPARAMRow localSAMGRDeviceParam = mainDataSet.LOCALSAMGRDEVICEPARAM.FindByLOCALSAMGRDEVICEIDLOCALSAMGRDEVICEPARAMKEY(deviceId, parameter.Key);
						if (localSAMGRDeviceParam == null)
						{
							MainDataSet.LOCALSAMGRDEVICEPARAMRow newRow = mainDataSet.LOCALSAMGRDEVICEPARAM.NewLOCALSAMGRDEVICEPARAMRow();
							newRow.LOCALSAMGRDEVICEID = deviceId;
							newRow.LOCALSAMGRDEVICEPARAMKEY = parameter.Key;

							if (parameter.Type == Parameter.ParametrType.Integer || parameter.Type == Parameter.ParametrType.Combo)
								newRow.LOCALSAMGRDEVICEPARAMVALUE = parameter.IntValue.ToString();
							else
								newRow.LOCALSAMGRDEVICEPARAMVALUE = parameter.StringValue;

							mainDataSet.LOCALSAMGRDEVICEPARAM.AddLOCALSAMGRDEVICEPARAMRow(newRow);
						}
						else if (parameter.Type == Parameter.ParametrType.Integer || parameter.Type == Parameter.ParametrType.Combo)
							localSAMGRDeviceParam.LOCALSAMGRDEVICEPARAMVALUE = parameter.IntValue.ToString();
						else
							localSAMGRDeviceParam.LOCALSAMGRDEVICEPARAMVALUE = parameter.StringValue;
					}
				}
			}
			catch (Exception exp)
			{
				Log.Write(exp, this);
				throw;
			}

			#endregion                        			
		}

		#endregion

		#region ChildBaseDamain members

		public override void ClearSource()
		{
			// Empties both tables, which drops every row, including changes made by Add, Modify or
			// Delete.
			mainDataSet.LOCALSAMGRDEVICE.Clear();
			mainDataSet.LOCALSAMGRDEVICEPARAM.Clear();
		}

		public override void ClearUsedMainDataSetTables()
		{
		}

		#endregion
	}
}
