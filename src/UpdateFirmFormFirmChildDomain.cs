using System;
using System.Data;
using System.Collections.Generic;
using QuaneRen.MP2003.SAManager.Domain.Gates;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using Log = QuaneRen.Globals.Log;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Класс для работы с фирмами (льготные категории)
	/// </summary>
	internal class UpdateFirmFormFirmChildDomain : ChildBaseDamain, IUpdateFirmFormModifyFirmDomain,
																	IUpdateFirmFormAddFirmDomain,
																	IUpdateFirmFormShowFirmDomain,
																	IUpdateFirmFormFirmDomain
	{
		/// <summary>
		/// Shared by all four interfaces, since each accessor returns this.
		/// </summary>
		private FirmInfo firmInfo;

		/// <summary>
		/// DBManager, используемый для работы с базой данных
		/// </summary>
		private DBManager dbManager;

		/// <summary>
		/// Service message
		/// </summary>
		private string message;

		#region UpdateFirmFormFirmChildDomain

		/// <summary>
		/// Открытый конструктор класса
		/// </summary>
		/// <param name="dbManager">DBManager, используемый для работы с базой данных</param>
		/// <param name="mainDataSet">MainDataSet</param>
		public UpdateFirmFormFirmChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			: base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.firmInfo.RecordWasFound = false;
		}

		#endregion UpdateFirmFormFirmChildDomain

		#region IUpdateFirmFormFirmDomain

		/// <summary>
		/// Получить информацию о фирме с указанным именем (и при наличии по всем связанным объектам)
		/// </summary>
		/// <param name="firmName">Имя фирмы</param>
		/// <returns>Информация о фирме</returns>
		FirmInfo IUpdateFirmFormFirmDomain.GetFirmInfo(string firmName)
		{
			message = string.Format("GetFirmInfo({0})", firmName);
			Log.Write(message, Log.MessageType.Domain, this);

			DataTable dataTable = null;
			// This local result hides the field, so GetFirmInfo never changes what Source returns.
			FirmInfo firmInfo = new FirmInfo();
			CurrencyGate currencyGate = new CurrencyGate();
			LoyaltyClubGate loyaltyClubGate = new LoyaltyClubGate();
			// Quote doubling keeps the name inside the filter literal, e.g. a'b becomes a''b. A
			// null firmName throws here, outside the try, so it is not logged.
			firmName = firmName.Replace("'", "''");
			string condition = String.Format("{0} = '{1}'", FirmFirmNameColumnName, firmName);
			try
			{
				dataTable = dbManager.GetDir(FirmTableName, condition, "", "", false);
				if (dataTable != null && dataTable.Rows.Count != 0)
				{
					DataRow dataRow = dataTable.Rows[0];
					firmInfo.RecordWasFound = true;
					firmInfo.FirmId = (int) dataRow[FirmFirmIdColumnName];
					// Convert.ToString accepts a DB null where a cast would throw. FirmId and
					// Delflag still use direct casts and need non-null values.
					firmInfo.FirmName = Convert.ToString(dataRow[FirmFirmNameColumnName]);
					if (dataRow.IsNull(FirmFirmAddrColumnName)) firmInfo.FirmAddress = null;
					else firmInfo.FirmAddress = (string) dataRow[FirmFirmAddrColumnName];
					if (dataRow.IsNull(FirmDocPrefixColumnName)) firmInfo.DocPrefix = null;
					else firmInfo.DocPrefix = (string) dataRow[FirmDocPrefixColumnName];
					if (dataRow.IsNull(FirmTaxIdentNumColumnName)) firmInfo.TaxIdentNum = null;
					else firmInfo.TaxIdentNum = (string) dataRow[FirmTaxIdentNumColumnName];
					if (dataRow.IsNull(FirmPhonesColumnName)) firmInfo.Phones = null;
					else firmInfo.Phones = (string) dataRow[FirmPhonesColumnName];
					if (dataRow.IsNull(FirmRegistryNumColumnName)) firmInfo.RegistryNum = null;
					else firmInfo.RegistryNum = (string) dataRow[FirmRegistryNumColumnName];
					if (dataRow.IsNull(FirmMailAddrColumnName)) firmInfo.MailAddr = null;
					else firmInfo.MailAddr = (string) dataRow[FirmMailAddrColumnName];
					if (dataRow.IsNull(FirmCertificateNumColumnName)) firmInfo.CertificateNum = null;
					else firmInfo.CertificateNum = (string) dataRow[FirmCertificateNumColumnName];
					// Three states: null when the column is null, true when the value converts to
					// 1, false for any other number. Convert.ToInt16 accepts any numeric column
					// type.
					if (dataRow.IsNull(FirmAskPinCodeColumnName)) firmInfo.AskPinCode = null;
					else firmInfo.AskPinCode = Convert.ToInt16(dataRow[FirmAskPinCodeColumnName]) == 1;
					// Currency and loyalty club ids are resolved to objects through their gates,
					// one extra lookup each. A null id stays null.
					if (dataRow.IsNull(FirmCurrencyColumnName)) firmInfo.Currency = null;
					else firmInfo.Currency = currencyGate.GetCurrency(Convert.ToInt32(dataRow[FirmCurrencyColumnName]));
					if (dataRow.IsNull(FirmLoyaltyClubColumnName)) firmInfo.LoyaltyClub = null;
					else firmInfo.LoyaltyClub = loyaltyClubGate.GetLoyaltyClub(Convert.ToInt32(dataRow[FirmLoyaltyClubColumnName]));
					firmInfo.Delflag = (short) dataRow[FirmDelflagColumnName] == 1;
				}
				else
				{
					firmInfo.RecordWasFound = false;
				}

				return firmInfo;
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				if (dataTable != null)
					dataTable.Clear();
			}
		}

		/// <summary>
		/// Получить ссылку на интерфейс IUpdateFirmFormShowFirmDomain
		/// </summary>
		IUpdateFirmFormShowFirmDomain IUpdateFirmFormFirmDomain.IShow
		{
			get { return this; }
		}

		/// <summary>
		/// Получить ссылку на интерфейс IUpdateFirmFormAddFirmDomain
		/// </summary>
		IUpdateFirmFormAddFirmDomain IUpdateFirmFormFirmDomain.IAdd
		{
			get { return this; }
		}

		/// <summary>
		/// Получить ссылку на интерфейс, IUpdateFirmFormModifyFirmDomain
		/// </summary>
		IUpdateFirmFormModifyFirmDomain IUpdateFirmFormFirmDomain.IModify
		{
			get { return this; }
		}

		#endregion IUpdateFirmFormFirmDomain

		#region IUpdateFirmFormShowFirmDomain

		/// <summary>
		/// Подготовить данные для вывода формы на экран. Доменный класс подготавливает DataSet для добавления фирмы
		/// </summary>
		void IUpdateFirmFormShowFirmDomain.AddNew()
		{
			try
			{
				// A fresh info with an empty warehouse list, so WarehouseSource offers every
				// warehouse for a new firm.
				this.firmInfo = new FirmInfo();
				firmInfo.Warehouses = new List<Warehouse>();
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Подготовить данные для вывода формы на экран. Доменный класс загружает в DataSet запись фирмы с указанным идентификатором
		/// </summary>
		/// <param name="firmId">Идентификатор фирмы</param>
		void IUpdateFirmFormShowFirmDomain.LoadRecordIntoDataSet(int firmId)
		{
			message = String.Format("LoadRecordIntoDataSet({0})", firmId.ToString());
			Log.Write(message, Log.MessageType.Domain, this);

			DataTable dataTable = null;
			CurrencyGate currencyGate = new CurrencyGate();
			LoyaltyClubGate loyaltyClubGate = new LoyaltyClubGate();
			WarehouseGate warehouseGate = new WarehouseGate();

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString("UpdateFirmFormFirmChildDomainSendRecordFIRM"));

				string condition = String.Format("{0} = {1}", FirmFirmIdColumnName, firmId.ToString());
				dataTable = dbManager.GetDir(FirmTableName, condition, "", "", false);
				if (dataTable != null && dataTable.Rows.Count != 0)
				{
					// Merge copies the rows into mainDataSet, so clearing dataTable in finally
					// keeps them. Modify later looks the firm up there.
					mainDataSet.Merge(dataTable);
                    MainDataSet.FIRMRow row = mainDataSet.FIRM.FindByFIRMID(firmId);

					this.firmInfo.RecordWasFound = true;
                    this.firmInfo.FirmId = row.FIRMID;
                    this.firmInfo.FirmName = row.FIRMNAME;
                    if (row.IsFIRMADDRNull())
						this.firmInfo.FirmAddress = null;
					else
                        this.firmInfo.FirmAddress = row.FIRMADDR;
                    if (row.IsDOCPREFIXNull())
						this.firmInfo.DocPrefix = null;
					else
                        this.firmInfo.DocPrefix = row.DOCPREFIX;
                    if (row.IsTAXIDENTNUMNull())
						this.firmInfo.TaxIdentNum = null;
					else
                        this.firmInfo.TaxIdentNum = row.TAXIDENTNUM;
                    if (row.IsREGISTRYNUMNull())
						this.firmInfo.RegistryNum = null;
					else
                        this.firmInfo.RegistryNum = row.REGISTRYNUM;
                    if (row.IsPHONESNull())
						this.firmInfo.Phones = null;
					else
                        this.firmInfo.Phones = row.PHONES;
                    if (row.IsMAILADDRNull())
						this.firmInfo.MailAddr = null;
					else
                        this.firmInfo.MailAddr = row.MAILADDR;
                    if (row.IsCERTIFICATENUMNull())
						this.firmInfo.CertificateNum = null;
					else
                        this.firmInfo.CertificateNum = row.CERTIFICATENUM;
                    if (row.IsASKPINCODENull())
						this.firmInfo.AskPinCode = null;
					else
                        this.firmInfo.AskPinCode = row.ASKPINCODE == 1;
                    if (row.IsCURRENCYIDNull())
						this.firmInfo.Currency = null;
					else
                        this.firmInfo.Currency = currencyGate.GetCurrency(row.CURRENCYID);
                    if (row.IsLOYALTYCLUBIDNull())
						this.firmInfo.LoyaltyClub = null;
					else
                        this.firmInfo.LoyaltyClub = loyaltyClubGate.GetLoyaltyClub(row.LOYALTYCLUBID);
					// Uses the FirmId set just above. This list feeds WarehouseSource, which
					// leaves these warehouses out.
					this.firmInfo.Warehouses = warehouseGate.GetWarehouseObjectsByFirm(firmInfo.FirmId, false);
                    this.firmInfo.Delflag = row.DELFLAG == 1;
				}
				else
				{
					// Only the flag changes; the other fields keep the previous firm's values.
					this.firmInfo.RecordWasFound = false;
				}
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);

				if (dataTable != null)
					dataTable.Clear();
			}
		}

		/// <summary>
		/// Получить перечень валют для отображения на форме
		/// </summary>
		List<Currency> IUpdateFirmFormShowFirmDomain.CurrencySource
		{
			get
			{
				CurrencyGate currencyGate = new CurrencyGate();
				return currencyGate.GetCurrencyObjects(false);
			}
		}

		/// <summary>
		/// Получить перечень программ лояльности для отображения на форме
		/// </summary>
		List<LoyaltyClub> IUpdateFirmFormShowFirmDomain.LoyaltyClubSource
		{
			get
			{
				LoyaltyClubGate loyaltyClubGate = new LoyaltyClubGate();
				return loyaltyClubGate.GetLoyaltyClubObjects(false);
			}
		}

		/// <summary>
		/// Получить перечень складов для отображения на форме
		/// </summary>
		List<Warehouse> IUpdateFirmFormShowFirmDomain.WarehouseSource
		{
			get
			{
				WarehouseGate warehouseGate = new WarehouseGate();
				List<Warehouse> warehouses = warehouseGate.GetWarehouseObjects(false);

                // Each call fetches a fresh list and removes the firm's current warehouses. For
                // example, fetched 1, 2, 3 with the firm holding 2 returns 1, 3. List.Remove uses
                // Warehouse equality, so an item is dropped only if it compares equal to one in
                // the fetched list.
                if (this.firmInfo.Warehouses != null)
					foreach (Warehouse currentWarehouseMemberOfFirm in this.firmInfo.Warehouses)
						warehouses.Remove(currentWarehouseMemberOfFirm);

				return warehouses;
			}
		}

		/// <summary>
		/// Получить информацию о фирме, которую должен вывести на экран
		/// </summary>
		FirmInfo IUpdateFirmFormShowFirmDomain.Source
		{
			get { return this.firmInfo; }
		}

		#endregion IUpdateFirmFormShowFirmDomain

		#region IUpdateFirmFormModifyFirmDomain

		/// <summary>
		/// Modify firm.
		/// </summary>
		/// <param name="firmName">New firm name</param>
		/// <param name="firmAddress">New firm address</param>
		/// <param name="docPrefix">New document's prefix for the firm</param>
		/// <param name="taxIdentNum">New tax identification number</param>
		/// <param name="registryNum">New registry number</param>
		/// <param name="phones">New firm's phones</param>
		/// <param name="mailAddr">New firm's mail address</param>
		/// <param name="sertificateNum">New firm's certificate number</param>
		/// <param name="currency">New firm's currency</param>
		/// <param name="loyaltyClub">New firm's loyalty club</param>
		/// <param name="askPinCode">New flag showing necessity to ask the buyer about his pin code</param>
		/// <param name="warehouses">New list of firm's warehouses</param>
		void IUpdateFirmFormModifyFirmDomain.Modify(int firmId, string firmName, string firmAddress,
					string docPrefix, string taxIdentNum, string registryNum, string phones,
					string mailAddr, string sertificateNum,
					Currency currency, LoyaltyClub loyaltyClub, bool? askPinCode,
					List<Warehouse> warehouses)
		{
			message = String.Format("Modify({0},{1},{2})", firmId, firmName, firmAddress);
			Log.Write(message, Log.MessageType.Domain, this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString("UpdateFirmFormFirmChildDomainModifyRecord"));

				// Works only on a firm already in mainDataSet. If none is found, nothing changes
				// and no error is raised.
				MainDataSet.FIRMRow firmRow = mainDataSet.FIRM.FindByFIRMID(firmId);
				if (firmRow != null)
				{
					firmRow.FIRMNAME = firmName;
					firmRow.FIRMADDR = firmAddress;
					firmRow.DOCPREFIX = docPrefix;
					firmRow.TAXIDENTNUM = taxIdentNum;
					firmRow.REGISTRYNUM = registryNum;
					firmRow.PHONES = phones;
					firmRow.MAILADDR = mailAddr;
					firmRow.CERTIFICATENUM = sertificateNum;
					if (currency == null)
						firmRow.SetCURRENCYIDNull();
					else
						firmRow.CURRENCYID = currency.Id;
					if (loyaltyClub == null)
						firmRow.SetLOYALTYCLUBIDNull();
					else
						firmRow.LOYALTYCLUBID = loyaltyClub.Id;
					// null clears the column; true stores 1 and false stores 0.
					if (askPinCode == null)
						firmRow.SetASKPINCODENull();
					else
						firmRow.ASKPINCODE = (short) (askPinCode == true ? 1 : 0);

					// Existing links are loaded from the database first, so a warehouse already
					// linked is updated in place rather than added twice.
					string condition = String.Format("{0} = {1}", FirmWarehouseFirmIdColumnName, firmId.ToString());
					DataTable dataTable = dbManager.GetDir(FirmWarehouseTableName, condition, "", "", false);
					if (dataTable != null && dataTable.Rows.Count != 0)
					{
						mainDataSet.Merge(dataTable);
					}

					// Добавили новые связки фирма-склад
					if (warehouses != null)
					{
						foreach (Warehouse currentWarehouse in warehouses)
						{
							MainDataSet.FIRMWAREHOUSERow rowFirmWarehouse =
								mainDataSet.FIRMWAREHOUSE.FindByFIRMIDWAREHOUSEID(firmId, currentWarehouse.Id);
							if (rowFirmWarehouse == null)
							{
								mainDataSet.FIRMWAREHOUSE.AddFIRMWAREHOUSERow(firmId, currentWarehouse.Id, 0, 0);
							}
							else
							{
								// Clearing DELFLAG revives a link that was marked deleted earlier.
								rowFirmWarehouse.FIRMID = firmId;
								rowFirmWarehouse.WAREHOUSEID = currentWarehouse.Id;
								rowFirmWarehouse.DELFLAG = 0;
								rowFirmWarehouse.UPDATENUM = 0;
							}
						}
					}
					// Удалили связки фирма-склад, которые не были найдены в списке складов фирмы
					foreach (MainDataSet.FIRMWAREHOUSERow fwRow in mainDataSet.FIRMWAREHOUSE)
					{
						if (warehouses == null || !warehouses.Exists(warehouse => warehouse.Id == fwRow.WAREHOUSEID))
						{
							fwRow.DELFLAG = 1;
						}
					}
				}
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		#endregion IUpdateFirmFormModifyFirmDomain

		#region IUpdateFirmFormAddFirmDomain

		/// <summary>
		/// Add new firm.
		/// </summary>
		/// <param name="firmName">New firm name</param>
		/// <param name="firmAddress">New firm address</param>
		/// <param name="docPrefix">New document's prefix for the firm</param>
		/// <param name="taxIdentNum">New tax identification number</param>
		/// <param name="registryNum">New registry number</param>
		/// <param name="phones">New firm's phones</param>
		/// <param name="mailAddr">New firm's mail address</param>
		/// <param name="sertificateNum">New firm's certificate number</param>
		/// <param name="currency">New firm's currency</param>
		/// <param name="loyaltyClub">New firm's loyalty club</param>
		/// <param name="askPinCode">New flag showing necessity to ask the buyer about his pin code</param>
		/// <param name="warehouses">New list of firm's warehouses</param>
		void IUpdateFirmFormAddFirmDomain.Add(string firmName, string firmAddress,
					string docPrefix, string taxIdentNum, string registryNum, string phones,
					string mailAddr, string sertificateNum,
					Currency currency, LoyaltyClub loyaltyClub, bool? askPinCode,
					List<Warehouse> warehouses)
		{
			message = String.Format("Add({0},{1})", firmName, firmAddress);
			Log.Write(message, Log.MessageType.Domain, this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString("UpdateFirmFormFirmChildDomainAddRecord"));

				// The id is read from the database, but the firm and its links are only added to
				// mainDataSet here.
				int firmId = dbManager.GetLatestPrimatyKey(FirmTableName, FirmFirmIdColumnName);
				MainDataSet.FIRMRow firmRow = mainDataSet.FIRM.NewFIRMRow();
				firmRow.FIRMID = firmId;
				firmRow.FIRMNAME = firmName;
				firmRow.FIRMADDR = firmAddress;
				firmRow.DOCPREFIX = docPrefix;
				firmRow.TAXIDENTNUM = taxIdentNum;
				firmRow.REGISTRYNUM = registryNum;
				firmRow.PHONES = phones;
				firmRow.MAILADDR = mailAddr;
				firmRow.CERTIFICATENUM = sertificateNum;
				// A null currency, club or pin flag leaves that column at the new row's default
				// instead of setting it explicitly.
				if (currency != null)
					firmRow.CURRENCYID = currency.Id;
				if (loyaltyClub != null)
					firmRow.LOYALTYCLUBID = loyaltyClub.Id;
				if (askPinCode != null)
					firmRow.ASKPINCODE = (short) (askPinCode == true ? 1 : 0);
				firmRow.UPDATENUM = 0;
				firmRow.DELFLAG = 0;

				// Links are added before the firm row. If one throws, the firm row is never added,
				// but the links added before it stay in FIRMWAREHOUSE.
				if (warehouses != null && warehouses.Count > 0)
				{
					foreach (Warehouse currentWarehouse in warehouses)
					{
						mainDataSet.FIRMWAREHOUSE.AddFIRMWAREHOUSERow(firmId, currentWarehouse.Id, 0, 0);
					}
				}

				mainDataSet.FIRM.AddFIRMRow(firmRow);
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		#endregion IUpdateFirmFormAddFirmDomain

		#region ChildBaseDamain

		/// <summary>
		/// Clear used lists and structs
		/// </summary>
		public override void ClearSource()
		{
			// Only the flag is reset; the other fields and the warehouse list remain.
			this.firmInfo.RecordWasFound = false;
		}

		/// <summary>
		/// Clear MainDataSet table
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			// Both tables are cleared because Add and Modify write to both.
			mainDataSet.FIRM.Clear();
			mainDataSet.FIRMWAREHOUSE.Clear();
		}

		#endregion ChildBaseDamain
	}
}
