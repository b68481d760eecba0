/*
 * Provides an abstract base for child domain models that share one typed MainDataSet. It raises
 * notifications for the user interface and exposes the data set's table and column names as
 * read-only string properties. A derived class passes the data set to the protected constructor
 * and implements the two abstract clearing methods. It then uses three helpers:
 * SendDBEventToInterface for start and finish signals, SendInfoEventToInterface for message text,
 * and SendUpdateSourceMessage to ask subscribers to refresh. Every name property reads mainDataSet
 * when it is called and stores nothing, so each result follows the data set's current TableName or
 * ColumnName.
 */
using QuaneRen.Globals;


namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Базовый класс для дочерних моделей SAManager'а
	/// </summary>
	internal abstract class ChildBaseDamain
	{
		#region Делегаты, события
		/// <summary>
		/// Raised only by SendUpdateSourceMessage. MethodInvoker is the parameterless void delegate
		/// from Windows Forms, so handlers receive no sender or arguments.
		/// </summary>
		public event System.Windows.Forms.MethodInvoker InterfaceNeedToUpdateSource;
		/// <summary>
		/// Raised only when SendDBEventToInterface gets UpdatingWasStarted; handlers receive no
		/// arguments.
		/// </summary>
		public event System.Windows.Forms.MethodInvoker SourceUpdatingWasStarted;
		/// <summary>
		/// Raised only when SendDBEventToInterface gets UpdatingWasFinished. This base class does
		/// not check that a start signal came first, so the derived class must keep the two in
		/// order.
		/// </summary>
		public event System.Windows.Forms.MethodInvoker SourceUpdatingWasFinished;
		/// <summary>
		/// Raised only by SendInfoEventToInterface, with this object as sender and the message
		/// wrapped in InfoEventArgs.
		/// </summary>
		public event InfoEventHandler NeedToUpdateDBOperationInformation;
		#endregion

		
		#region Служебные методы и поля
		/// <summary>
		/// Set by the constructor and not readonly, so a derived class may replace it. Every name
		/// property dereferences it on each call, so a replacement changes all later results. If it
		/// is null, each name property throws NullReferenceException when read, not at
		/// construction.
		/// </summary>
		protected MainDataSet mainDataSet;
		/// <summary>
		/// Because this is a const, RecordDBDomain.NotDeleted must itself be a compile-time
		/// constant that fits in a short. Its value is fixed into this class when it is compiled.
		/// </summary>
		protected const short DelFlagNotDeleted = RecordDBDomain.NotDeleted;
		/// <summary>
		/// Same rule as the constant above: the value of RecordDBDomain.Deleted is fixed here at
		/// compile time.
		/// </summary>
		protected const short DelFlagDeleted = RecordDBDomain.Deleted;
		/// <summary>
		/// Static readonly, so one DomainResourceManager is created when the type initializes and
		/// is shared by every instance of every derived class.
		/// </summary>
		private static readonly DomainResourceManager domainResourceManager = new DomainResourceManager();
		/// <summary>
		/// Returns the shared static instance, so all child models see the same object through this
		/// property.
		/// </summary>
		protected DomainResourceManager DomainResourceManager
		{
			get
			{
				return domainResourceManager;
			}
		}
		/// <summary>
		/// Stores the reference as given, without a null check and without copying, so all child
		/// models built on one data set work on the same tables.
		/// </summary>
		protected ChildBaseDamain(MainDataSet mainDataSet)
		{
			this.mainDataSet = mainDataSet;
		}
		/// <summary>
		/// Only the two EventEnum members are matched. Any other value, such as a cast integer 2,
		/// passes both branches and raises nothing. A matched event with no subscribers is also
		/// skipped.
		/// </summary>
		protected void SendDBEventToInterface(EventEnum ev)
		{
			if (ev == EventEnum.UpdatingWasStarted)
			{
				if (SourceUpdatingWasStarted!=null)
					SourceUpdatingWasStarted();
			}
			else if (ev==EventEnum.UpdatingWasFinished)
			{
				if (SourceUpdatingWasFinished!=null)
					SourceUpdatingWasFinished();
			}
		}

		/// <summary>
		/// Builds InfoEventArgs only when a handler is attached, so with no subscribers the message
		/// is dropped without any allocation. The message is passed on unchanged, including null or
		/// empty text.
		/// </summary>
		protected void SendInfoEventToInterface(string message)
		{
			if (NeedToUpdateDBOperationInformation!=null)
			{
				InfoEventArgs e = new InfoEventArgs(message);
				NeedToUpdateDBOperationInformation(this, e);
			}
		}

		/// <summary>
		/// Nested and protected, so only derived classes can name it. The explicit values 0 and 1
		/// keep the numbers fixed if members are reordered.
		/// </summary>
		protected enum EventEnum
		{
			UpdatingWasStarted=0,
			UpdatingWasFinished=1
		}
		#endregion


		#region Обновление части источника данных
		/// <summary>
		/// Writes a log entry on every call, even when no handler is attached and nothing is
		/// raised. Only then is the update request passed to subscribers.
		/// </summary>
		public void SendUpdateSourceMessage()
		{
			Log.Write("SendUpdateSourceMessage()", Log.MessageType.Enter, this);
			if (InterfaceNeedToUpdateSource!=null)
				InterfaceNeedToUpdateSource();
		}
		#endregion

		#region Очистка обновляемой таблицы
		/// <summary>
		/// Abstract, so each derived class must supply its own clearing of the source it maintains;
		/// nothing in this base class calls it.
		/// </summary>
		public abstract void ClearSource();
		#endregion

		#region Очистка таблиц MainDataSet, по которым обновляется источник
		/// <summary>
		/// Abstract like ClearSource, and never called from this base class. Each derived class
		/// decides which data set tables count as used and how they are emptied.
		/// </summary>
		public abstract void ClearUsedMainDataSetTables();
		#endregion

		#region FIRM
		/// <summary>
		/// The FIRM group reads from mainDataSet.FIRM, except the two FIRMWAREHOUSE names that
		/// follow. No property in this file reads row data; each returns only a name.
		/// </summary>
		protected string FirmTableName
		{
			get
			{
				return mainDataSet.FIRM.TableName;
			}
		}
		/// <summary>
		/// FIRMWAREHOUSE is exposed through just two names here: its table name and its FIRMID
		/// column.
		/// </summary>
		protected string FirmWarehouseTableName
		{
			get
			{
				return mainDataSet.FIRMWAREHOUSE.TableName;
			}
		}
		/// <summary>
		/// This FIRMID column belongs to FIRMWAREHOUSE, while FirmFirmIdColumnName reads FIRMID
		/// from FIRM. The two results are equal only if the data set gives both columns the same
		/// ColumnName.
		/// </summary>
		protected string FirmWarehouseFirmIdColumnName
		{
			get
			{
				return mainDataSet.FIRMWAREHOUSE.FIRMIDColumn.ColumnName;
			}
		}
		protected string FirmFirmIdColumnName
		{
			get
			{
				return mainDataSet.FIRM.FIRMIDColumn.ColumnName;
			}
		}
		protected string FirmFirmNameColumnName
		{
			get
			{
				return mainDataSet.FIRM.FIRMNAMEColumn.ColumnName;
			}
		}
		protected string FirmFirmAddrColumnName
		{
			get
			{
				return mainDataSet.FIRM.FIRMADDRColumn.ColumnName;
			}
		}
		protected string FirmDocPrefixColumnName
		{
			get
			{
				return mainDataSet.FIRM.DOCPREFIXColumn.ColumnName;
			}
		}
		protected string FirmCertificateNumColumnName
		{
			get
			{
				return mainDataSet.FIRM.CERTIFICATENUMColumn.ColumnName;
			}
		}
		protected string FirmMailAddrColumnName
		{
			get
			{
				return mainDataSet.FIRM.MAILADDRColumn.ColumnName;
			}
		}
		protected string FirmPhonesColumnName
		{
			get
			{
				return mainDataSet.FIRM.PHONESColumn.ColumnName;
			}
		}
		protected string FirmRegistryNumColumnName
		{
			get
			{
				return mainDataSet.FIRM.REGISTRYNUMColumn.ColumnName;
			}
		}
		/// <summary>
		/// COMPANY exposes a TAXIDENTNUM column as well; the two properties read different tables
		/// and are independent.
		/// </summary>
		protected string FirmTaxIdentNumColumnName
		{
			get
			{
				return mainDataSet.FIRM.TAXIDENTNUMColumn.ColumnName;
			}
		}
		protected string FirmAskPinCodeColumnName
		{
			get
			{
				return mainDataSet.FIRM.ASKPINCODEColumn.ColumnName;
			}
		}
		/// <summary>
		/// Returns the name of the CURRENCYID column even though the property name drops the Id
		/// suffix. The next property does the same with LOYALTYCLUBID.
		/// </summary>
		protected string FirmCurrencyColumnName
		{
			get
			{
				return mainDataSet.FIRM.CURRENCYIDColumn.ColumnName;
			}
		}
		protected string FirmLoyaltyClubColumnName
		{
			get
			{
				return mainDataSet.FIRM.LOYALTYCLUBIDColumn.ColumnName;
			}
		}
		protected string FirmDelflagColumnName
		{
			get
			{
				return mainDataSet.FIRM.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region WAREHOUSE
		/// <summary>
		/// WAREHOUSE offers an id, a name and a Delflag column name. SareaWarehouseIdColumnName
		/// reads a column of the same typed name from SAREA, not from here.
		/// </summary>
		protected string WarehouseTableName
		{
			get
			{
				return mainDataSet.WAREHOUSE.TableName;
			}
		}
		protected string WarehouseWarehouseIdColumnName
		{
			get
			{
				return mainDataSet.WAREHOUSE.WAREHOUSEIDColumn.ColumnName;
			}
		}
		protected string WarehouseWarehouseNameColumnName
		{
			get
			{
				return mainDataSet.WAREHOUSE.WAREHOUSENAMEColumn.ColumnName;
			}
		}
		protected string WarehouseDelflagColumnName
		{
			get
			{
				return mainDataSet.WAREHOUSE.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region SAREA
		/// <summary>
		/// SAREA holds id columns whose typed names match the primary ids of other groups in this
		/// class: PRCLEVELID, CASHPROFILEID, ARTHOTKEYSETID, FIRMID, WAREHOUSEID and PRNSCHEMEID.
		/// Each is read from SAREA itself.
		/// </summary>
		protected string SareaTableName
		{
			get
			{
				return mainDataSet.SAREA.TableName;
			}
		}
		protected string SareaSareaIdColumnName
		{
			get
			{
				return mainDataSet.SAREA.SAREAIDColumn.ColumnName;
			}
		}
		protected string SareaPrcLevelIdColumnName
		{
			get
			{
				return mainDataSet.SAREA.PRCLEVELIDColumn.ColumnName;
			}
		}
		protected string SareaCashProfileIdColumnName
		{
			get
			{
				return mainDataSet.SAREA.CASHPROFILEIDColumn.ColumnName;
			}
		}
		protected string SareaArtHotKeySetIdColumnName
		{
			get
			{
				return mainDataSet.SAREA.ARTHOTKEYSETIDColumn.ColumnName;
			}
		}
		/// <summary>
		/// Reads the FIRMID column of SAREA. It is separate from the FIRMID columns of FIRM and
		/// FIRMWAREHOUSE.
		/// </summary>
		protected string SareaFirmIdColumnName
		{
			get
			{
				return mainDataSet.SAREA.FIRMIDColumn.ColumnName;
			}
		}
		protected string SareaSareaNameColumnName
		{
			get
			{
				return mainDataSet.SAREA.SAREANAMEColumn.ColumnName;
			}
		}
		protected string SareaSareaAddrColumnName
		{
			get
			{
				return mainDataSet.SAREA.SAREAADDRColumn.ColumnName;
			}
		}
		protected string SareaWarehouseIdColumnName
		{
			get
			{
				return mainDataSet.SAREA.WAREHOUSEIDColumn.ColumnName;
			}
		}
		protected string SareaPrnSchemeIdColumnName
		{
			get
			{
				return mainDataSet.SAREA.PRNSCHEMEIDColumn.ColumnName;
			}
		}
		protected string SareaDelflagColumnName
		{
			get
			{
				return mainDataSet.SAREA.DELFLAGColumn.ColumnName;
			}
		}
		#endregion
		
		#region ART
		/// <summary>
		/// ART names include GRPID, OFFERID, TAXGRPID and MODGRPID, whose typed names match the id
		/// columns of the GRP, OFFER, TAXGRP and MODGRP groups below.
		/// </summary>
		protected string ArtTableName
		{
			get
			{
				return mainDataSet.ART.TableName;
			}
		}
		protected string ArtArtIdColumnName
		{
			get
			{
				return mainDataSet.ART.ARTIDColumn.ColumnName;
			}
		}
		protected string ArtGrpIdColumnName
		{
			get
			{
				return mainDataSet.ART.GRPIDColumn.ColumnName;
			}
		}
		protected string ArtOfferIdColumnName
		{
			get
			{
				return mainDataSet.ART.OFFERIDColumn.ColumnName;
			}
		}
		protected string ArtTaxGrpIdColumnName
		{
			get
			{
				return mainDataSet.ART.TAXGRPIDColumn.ColumnName;
			}
		}
		protected string ArtArtNameColumnName
		{
			get
			{
				return mainDataSet.ART.ARTNAMEColumn.ColumnName;
			}
		}
		protected string ArtKeyIdColumnName
		{
			get
			{
				return mainDataSet.ARTSDEPT.KEYIDColumn.ColumnName;
			}
		}
		protected string ArtArtSNameColumnName
		{
			get
			{
				return mainDataSet.ART.ARTSNAMEColumn.ColumnName;
			}
		}
		protected string ArtArtCodeColumnName
		{
			get
			{
				return mainDataSet.ART.ARTCODEColumn.ColumnName;
			}
		}
		protected string ArtModGrpIdColumnName
		{
			get
			{
				return mainDataSet.ART.MODGRPIDColumn.ColumnName;
			}
		}
		protected string ArtDelflagColumnName
		{
			get
			{
				return mainDataSet.ART.DELFLAGColumn.ColumnName;
			}
		}
		/// <summary>
		/// UPDATENUM is exposed for eight groups only: ART, GRP, PACK, CLNT, SAREAOFFER,
		/// SAREACLNTGRP, CLNTGRP and COMPANY.
		/// </summary>
		protected string ArtUpdateNumColumnName
		{
			get
			{
				return mainDataSet.ART.UPDATENUMColumn.ColumnName;
			}
		}
		#endregion

		#region GRP
		/// <summary>
		/// GRP returns both a PARENTGRPID and a GRPID name from the same table. EXTGRP below has
		/// the same pair with PARENTEXTGRPID and EXTGRPID.
		/// </summary>
		protected string GrpTableName
		{
			get
			{
				return mainDataSet.GRP.TableName;
			}
		}
		protected string GrpParentGrpIdColumnName
		{
			get
			{
				return mainDataSet.GRP.PARENTGRPIDColumn.ColumnName;
			}
		}
		protected string GrpGrpIdColumnName
		{
			get
			{
				return mainDataSet.GRP.GRPIDColumn.ColumnName;
			}
		}
		protected string GrpGrpNameColumnName
		{
			get
			{
				return mainDataSet.GRP.GRPNAMEColumn.ColumnName;
			}
		}
		protected string GrpOfferIdColumnName
		{
			get
			{
				return mainDataSet.GRP.OFFERIDColumn.ColumnName;
			}
		}
		protected string GrpUpdateNumColumnName
		{
			get
			{
				return mainDataSet.GRP.UPDATENUMColumn.ColumnName;
			}
		}
		protected string GrpDelflagColumnName
		{
			get
			{
				return mainDataSet.GRP.DELFLAGColumn.ColumnName;
			}
		}
		/// <summary>
		/// The picture column name comes from GRP. EXTGRP, HALL and PLACE expose their own picture
		/// columns separately.
		/// </summary>
		protected string GrpGrpPictureColumnName
		{
			get
			{
				return mainDataSet.GRP.GRPPICTUREColumn.ColumnName;
			}
		}
		#endregion

		#region OFFER
		/// <summary>
		/// OFFER names include DISCOFFERID, BONUSOFFERID and SALEOFFERID, matching the ids of the
		/// DISCOFFER, BONUSOFFER and SALEOFFER groups. SAREAOFFER exposes the same three.
		/// </summary>
		protected string OfferTableName
		{
			get
			{
				return mainDataSet.OFFER.TableName;
			}
		}
		protected string OfferOfferIdColumnName
		{
			get
			{
				return mainDataSet.OFFER.OFFERIDColumn.ColumnName;
			}
		}
		protected string OfferOfferNameColumnName
		{
			get
			{
				return mainDataSet.OFFER.OFFERNAMEColumn.ColumnName;
			}
		}
		protected string OfferOfferAutoAssignColumnName
		{
			get
			{
				return mainDataSet.OFFER.OFFERAUTOASSIGNColumn.ColumnName;
			}
		}
		protected string OfferDiscOfferIdColumnName
		{
			get
			{
				return mainDataSet.OFFER.DISCOFFERIDColumn.ColumnName;
			}
		}
		protected string OfferBonusOfferIdColumnName
		{
			get
			{
				return mainDataSet.OFFER.BONUSOFFERIDColumn.ColumnName;
			}
		}
		protected string OfferSaleOfferIdColumnName
		{
			get
			{
				return mainDataSet.OFFER.SALEOFFERIDColumn.ColumnName;
			}
		}
		protected string OfferOfferManualColumnName
		{
			get
			{
				return mainDataSet.OFFER.OFFERMANUALColumn.ColumnName;
			}
		}
		protected string OfferOfferCodeColumnName
		{
			get
			{
				return mainDataSet.OFFER.OFFERCODEColumn.ColumnName;
			}
		}
		protected string OfferDelflagColumnName
		{
			get
			{
				return mainDataSet.OFFER.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region PACKPRC
		/// <summary>
		/// PACKPRC pairs PACKID and PRCLEVELID with a PACKPRICE column. The id names are read from
		/// PACKPRC, not from PACK or PRCLEVEL.
		/// </summary>
		protected string PackPrcTableName
		{
			get
			{
				return mainDataSet.PACKPRC.TableName;
			}
		}
		protected string PackPrcPackPriceColumnName
		{
			get
			{
				return mainDataSet.PACKPRC.PACKPRICEColumn.ColumnName;
			}
		}
		protected string PackPrcPackIdColumnName
		{
			get
			{
				return mainDataSet.PACKPRC.PACKIDColumn.ColumnName;
			}
		}
		protected string PackPrcPrcLevelIdColumnName
		{
			get
			{
				return mainDataSet.PACKPRC.PRCLEVELIDColumn.ColumnName;
			}
		}
		protected string PackPrcDelflagColumnName
		{
			get
			{
				return mainDataSet.PACKPRC.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region TAX
		/// <summary>
		/// TAX has its own TAXID plus a TAXGRPID, a name, a rate and Delflag. TAXGRP below has a
		/// separate rate column named TAXGRPRATE.
		/// </summary>
		protected string TaxTableName
		{
			get
			{
				return mainDataSet.TAX.TableName;
			}
		}
		protected string TaxTaxIdColumnName
		{
			get
			{
				return mainDataSet.TAX.TAXIDColumn.ColumnName;
			}
		}
		protected string TaxTaxGrpIdColumnName
		{
			get
			{
				return mainDataSet.TAX.TAXGRPIDColumn.ColumnName;
			}
		}
		protected string TaxTaxNameColumnName
		{
			get
			{
				return mainDataSet.TAX.TAXNAMEColumn.ColumnName;
			}
		}
		protected string TaxTaxRateColumnName
		{
			get
			{
				return mainDataSet.TAX.TAXRATEColumn.ColumnName;
			}
		}
		protected string TaxDelflagColumnName
		{
			get
			{
				return mainDataSet.TAX.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region TAXGRP
		/// <summary>
		/// TAXGRPID is read here from TAXGRP. ART and TAX each expose a column of the same typed
		/// name from their own tables.
		/// </summary>
		protected string TaxGrpTableName
		{
			get
			{
				return mainDataSet.TAXGRP.TableName;
			}
		}
		protected string TaxGrpTaxGrpIdColumnName
		{
			get
			{
				return mainDataSet.TAXGRP.TAXGRPIDColumn.ColumnName;
			}
		}
		protected string TaxGrpTaxGrpNameColumnName
		{
			get
			{
				return mainDataSet.TAXGRP.TAXGRPNAMEColumn.ColumnName;
			}
		}
		protected string TaxGrpTaxGrpRateColumnName
		{
			get
			{
				return mainDataSet.TAXGRP.TAXGRPRATEColumn.ColumnName;
			}
		}
		protected string TaxGrpTaxGrpTypeColumnName
		{
			get
			{
				return mainDataSet.TAXGRP.TAXGRPTYPEColumn.ColumnName;
			}
		}
		protected string TaxGrpDelflagColumnName
		{
			get
			{
				return mainDataSet.TAXGRP.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region PRCLEVEL
		/// <summary>
		/// PRCLEVELID appears in four groups, SAREA, PACKPRC, SAREAPRC and this one, and each
		/// property reads its own table.
		/// </summary>
		protected string PrcLevelTableName
		{
			get
			{
				return mainDataSet.PRCLEVEL.TableName;
			}
		}
		protected string PrcLevelPrcLevelIdColumnName
		{
			get
			{
				return mainDataSet.PRCLEVEL.PRCLEVELIDColumn.ColumnName;
			}
		}
		protected string PrcLevelPrcLevelNameColumnName
		{
			get
			{
				return mainDataSet.PRCLEVEL.PRCLEVELNAMEColumn.ColumnName;
			}
		}
		protected string PrcLevelPrcLevelKeyColumnName
		{
			get
			{
				return mainDataSet.PRCLEVEL.PRCLEVELKEYColumn.ColumnName;
			}
		}
		protected string PrcLevelDelflagColumnName
		{
			get
			{
				return mainDataSet.PRCLEVEL.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region SAREAPRC
		/// <summary>
		/// SAREAPRC has only two id names, PRCLEVELID and SAREAID, plus Delflag.
		/// </summary>
		protected string SareaPrcTableName
		{
			get
			{
				return mainDataSet.SAREAPRC.TableName;
			}
		}
		protected string SareaPrcPrclevelIdColumnName
		{
			get
			{
				return mainDataSet.SAREAPRC.PRCLEVELIDColumn.ColumnName;
			}
		}
		protected string SareaPrcSareaIdColumnName
		{
			get
			{
				return mainDataSet.SAREAPRC.SAREAIDColumn.ColumnName;
			}
		}
		protected string SareaPrcDelflagColumnName
		{
			get
			{
				return mainDataSet.SAREAPRC.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region PACK
		/// <summary>
		/// PACK has the widest set of id names in one group: ARTID, BARCID, TAREID, OFFERID, UNITID
		/// and PROPERTYGRPID. Each matches the id column of another group here by typed name.
		/// </summary>
		protected string PackTableName
		{
			get
			{
				return mainDataSet.PACK.TableName;
			}
		}
		protected string PackPackIdColumnName
		{
			get
			{
				return mainDataSet.PACK.PACKIDColumn.ColumnName;
			}
		}
		protected string PackArtIdColumnName
		{
			get
			{
				return mainDataSet.PACK.ARTIDColumn.ColumnName;
			}
		}
		protected string PackBarcIdColumnName
		{
			get
			{
				return mainDataSet.PACK.BARCIDColumn.ColumnName;
			}
		}
		protected string PackTareIdColumnName
		{
			get
			{
				return mainDataSet.PACK.TAREIDColumn.ColumnName;
			}
		}
		protected string PackOfferIdColumnName
		{
			get
			{
				return mainDataSet.PACK.OFFERIDColumn.ColumnName;
			}
		}
		protected string PackUnitIdColumnName
		{
			get
			{
				return mainDataSet.PACK.UNITIDColumn.ColumnName;
			}
		}
		protected string PackPropertyGrpIdColumnName
		{
			get
			{
				return mainDataSet.PACK.PROPERTYGRPIDColumn.ColumnName;
			}
		}
		protected string PackPackNameColumnName
		{
			get
			{
				return mainDataSet.PACK.PACKNAMEColumn.ColumnName;
			}
		}
		protected string PackPackQuantColumnName
		{
			get
			{
				return mainDataSet.PACK.PACKQUANTColumn.ColumnName;
			}
		}
		protected string PackQuantMaskColumnName
		{
			get
			{
				return mainDataSet.PACK.QUANTMASKColumn.ColumnName;
			}
		}
		protected string PackPackDTypeColumnName
		{
			get
			{
				return mainDataSet.PACK.PACKDTYPEColumn.ColumnName;
			}
		}
		/// <summary>
		/// PACKSHELFLIFE exists in both PACK and ARTSDEPT. This property reads PACK and
		/// ArtSDeptPackShelfLifeColumnName reads ARTSDEPT.
		/// </summary>
		protected string PackPackShelfLifeColumnName
		{
			get
			{
				return mainDataSet.PACK.PACKSHELFLIFEColumn.ColumnName;
			}
		}
		protected string PackIsDefaultColumnName
		{
			get
			{
				return mainDataSet.PACK.ISDEFAULTColumn.ColumnName;
			}
		}
		protected string PackDelflagColumnName
		{
			get
			{
				return mainDataSet.PACK.DELFLAGColumn.ColumnName;
			}
		}
		protected string PackUpdateNumColumnName
		{
			get
			{
				return mainDataSet.PACK.UPDATENUMColumn.ColumnName;
			}
		}
		#endregion

		#region UNIT
		/// <summary>
		/// UNIT has an id, a name and Delflag; PackUnitIdColumnName reads the UNITID column from
		/// PACK instead.
		/// </summary>
		protected string UnitTableName
		{
			get
			{
				return mainDataSet.UNIT.TableName;
			}
		}
		protected string UnitUnitIdColumnName
		{
			get
			{
				return mainDataSet.UNIT.UNITIDColumn.ColumnName;
			}
		}
		protected string UnitUnitNameColumnName
		{
			get
			{
				return mainDataSet.UNIT.UNITNAMEColumn.ColumnName;
			}
		}
		protected string UnitDelflagColumnName
		{
			get
			{
				return mainDataSet.UNIT.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region EXBARC
		/// <summary>
		/// EXBARC carries its own id, a PACKID, a body, a type and Delflag. The PACKID name here is
		/// read from EXBARC, not from PACK.
		/// </summary>
		protected string ExbarcTableName
		{
			get
			{
				return mainDataSet.EXBARC.TableName;
			}
		}
		protected string ExbarcExbarcIdColumnName
		{
			get
			{
				return mainDataSet.EXBARC.EXBARCIDColumn.ColumnName;
			}
		}
		protected string ExbarcPackIdColumnName
		{
			get
			{
				return mainDataSet.EXBARC.PACKIDColumn.ColumnName;
			}
		}
		protected string ExbarcExbarcBodyColumnName
		{
			get
			{
				return mainDataSet.EXBARC.EXBARCBODYColumn.ColumnName;
			}
		}
		protected string ExbarcExbarcTypeColumnName
		{
			get
			{
				return mainDataSet.EXBARC.EXBARCTYPEColumn.ColumnName;
			}
		}
		protected string ExbarcDelflagColumnName
		{
			get
			{
				return mainDataSet.EXBARC.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region BARC
		/// <summary>
		/// BARC exposes BARCID, BARCNAME, BARCMASK and PREFIXLEN. PackBarcIdColumnName reads the
		/// BARCID column of PACK.
		/// </summary>
		protected string BarcTableName
		{
			get
			{
				return mainDataSet.BARC.TableName;
			}
		}
		protected string BarcBarcIdColumnName
		{
			get
			{
				return mainDataSet.BARC.BARCIDColumn.ColumnName;
			}
		}
		protected string BarcBarcNameColumnName
		{
			get
			{
				return mainDataSet.BARC.BARCNAMEColumn.ColumnName;
			}
		}
		protected string BarcBarcMaskColumnName
		{
			get
			{
				return mainDataSet.BARC.BARCMASKColumn.ColumnName;
			}
		}
		protected string BarcPrefixLenColumnName
		{
			get
			{
				return mainDataSet.BARC.PREFIXLENColumn.ColumnName;
			}
		}
		protected string BarcDelflagColumnName
		{
			get
			{
				return mainDataSet.BARC.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region ARTSDEPT
		/// <summary>
		/// ARTSDEPT joins ARTID and SDEPTID and adds KEYID, ARTNUM and PACKSHELFLIFE columns of its
		/// own.
		/// </summary>
		protected string ArtSDeptTableName
		{
			get
			{
				return mainDataSet.ARTSDEPT.TableName;
			}
		}
		protected string ArtSDeptArtIdColumnName
		{
			get
			{
				return mainDataSet.ARTSDEPT.ARTIDColumn.ColumnName;
			}
		}
		protected string ArtSDeptSDeptIdColumnName
		{
			get
			{
				return mainDataSet.ARTSDEPT.SDEPTIDColumn.ColumnName;
			}
		}
		protected string ArtSDeptKeyIdColumnName
		{
			get
			{
				return mainDataSet.ARTSDEPT.KEYIDColumn.ColumnName;
			}
		}
		protected string ArtSDeptArtNumColumnName
		{
			get
			{
				return mainDataSet.ARTSDEPT.ARTNUMColumn.ColumnName;
			}
		}
		protected string ArtSDeptDelflagColumnName
		{
			get
			{
				return mainDataSet.ARTSDEPT.DELFLAGColumn.ColumnName;
			}
		}
		protected string ArtSDeptPackShelfLifeColumnName
		{
			get
			{
				return mainDataSet.ARTSDEPT.PACKSHELFLIFEColumn.ColumnName;
			}
		}
		#endregion

		#region SDEPT
		/// <summary>
		/// SDEPT holds a SAREAID beside its own id and name. HALL, EXTGRP and several
		/// SAREA-prefixed groups also expose a SAREAID column.
		/// </summary>
		protected string SDeptTableName
		{
			get
			{
				return mainDataSet.SDEPT.TableName;
			}
		}
		protected string SDeptSareaIdColumnName
		{
			get
			{
				return mainDataSet.SDEPT.SAREAIDColumn.ColumnName;
			}
		}
		protected string SDeptSDeptIdColumnName
		{
			get
			{
				return mainDataSet.SDEPT.SDEPTIDColumn.ColumnName;
			}
		}
		protected string SDeptSDeptNameColumnName
		{
			get
			{
				return mainDataSet.SDEPT.SDEPTNAMEColumn.ColumnName;
			}
		}
		protected string SDeptDelflagColumnName
		{
			get
			{
				return mainDataSet.SDEPT.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region DCARD
		/// <summary>
		/// DCARD exposes an id, a code, a name, a CLNTID and Delflag. The CLNTID name comes from
		/// DCARD, separate from CLNT's own.
		/// </summary>
		protected string DCardTableName
		{
			get
			{
				return mainDataSet.DCARD.TableName;
			}
		}
		protected string DCardDCardIdColumnName
		{
			get
			{
				return mainDataSet.DCARD.DCARDIDColumn.ColumnName;
			}
		}
		protected string DCardDCardCodeColumnName
		{
			get
			{
				return mainDataSet.DCARD.DCARDCODEColumn.ColumnName;
			}
		}
		protected string DCardDCardNameColumnName
		{
			get
			{
				return mainDataSet.DCARD.DCARDNAMEColumn.ColumnName;
			}
		}
		protected string DCardClntIdColumnName
		{
			get
			{
				return mainDataSet.DCARD.CLNTIDColumn.ColumnName;
			}
		}
		protected string DCardDelflagColumnName
		{
			get
			{
				return mainDataSet.DCARD.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region DISC
		/// <summary>
		/// DISC has TIME, VAL, COND and DATE columns plus DISCMANUALINP. BONUS has the same four
		/// without a manual-input column, and DISCOFFER has all five.
		/// </summary>
		protected string DiscTableName
		{
			get
			{
				return mainDataSet.DISC.TableName;
			}
		}
		protected string DiscDiscIdColumnName
		{
			get
			{
				return mainDataSet.DISC.DISCIDColumn.ColumnName;
			}
		}
		protected string DiscDiscNameColumnName
		{
			get
			{
				return mainDataSet.DISC.DISCNAMEColumn.ColumnName;
			}
		}
		protected string DiscDiscTimeColumnName
		{
			get
			{
				return mainDataSet.DISC.DISCTIMEColumn.ColumnName;
			}
		}
		protected string DiscDiscValColumnName
		{
			get
			{
				return mainDataSet.DISC.DISCVALColumn.ColumnName;
			}
		}
		protected string DiscDiscCondColumnName
		{
			get
			{
				return mainDataSet.DISC.DISCCONDColumn.ColumnName;
			}
		}
		protected string DiscDiscDateColumnName
		{
			get
			{
				return mainDataSet.DISC.DISCDATEColumn.ColumnName;
			}
		}
		protected string DiscDiscManualInpColumnName
		{
			get
			{
				return mainDataSet.DISC.DISCMANUALINPColumn.ColumnName;
			}
		}
		protected string DiscDelflagColumnName
		{
			get
			{
				return mainDataSet.DISC.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region BONUS
		/// <summary>
		/// BONUSID is read here from BONUS. SAREACLNTGRP and CLNTGRP each expose a BONUSID column
		/// of their own.
		/// </summary>
		protected string BonusTableName
		{
			get
			{
				return mainDataSet.BONUS.TableName;
			}
		}
		protected string BonusBonusIdColumnName
		{
			get
			{
				return mainDataSet.BONUS.BONUSIDColumn.ColumnName;
			}
		}
		protected string BonusBonusNameColumnName
		{
			get
			{
				return mainDataSet.BONUS.BONUSNAMEColumn.ColumnName;
			}
		}
		protected string BonusBonusTimeColumnName
		{
			get
			{
				return mainDataSet.BONUS.BONUSTIMEColumn.ColumnName;
			}
		}
		protected string BonusBonusValColumnName
		{
			get
			{
				return mainDataSet.BONUS.BONUSVALColumn.ColumnName;
			}
		}
		protected string BonusBonusCondColumnName
		{
			get
			{
				return mainDataSet.BONUS.BONUSCONDColumn.ColumnName;
			}
		}
		protected string BonusBonusDateColumnName
		{
			get
			{
				return mainDataSet.BONUS.BONUSDATEColumn.ColumnName;
			}
		}
		protected string BonusDelflagColumnName
		{
			get
			{
				return mainDataSet.BONUS.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region CLNT
		/// <summary>
		/// CLNT names include CLNTGRPID, COMPANYID and PROPERTYGRPID, matching the ids of the
		/// CLNTGRP, COMPANY and PROPERTYGRP groups, plus a LOCKED column.
		/// </summary>
		protected string ClntTableName
		{
			get
			{
				return mainDataSet.CLNT.TableName;
			}
		}
		protected string ClntClntIdColumnName
		{
			get
			{
				return mainDataSet.CLNT.CLNTIDColumn.ColumnName;
			}
		}
		protected string ClntClntGrpIdColumnName
		{
			get
			{
				return mainDataSet.CLNT.CLNTGRPIDColumn.ColumnName;
			}
		}
		protected string ClntCompanyIdColumnName
		{
			get
			{
				return mainDataSet.CLNT.COMPANYIDColumn.ColumnName;
			}
		}
		protected string ClntClntNameColumnName
		{
			get
			{
				return mainDataSet.CLNT.CLNTNAMEColumn.ColumnName;
			}
		}
		protected string ClntClntBirthdayColumnName
		{
			get
			{
				return mainDataSet.CLNT.CLNTBIRTHDAYColumn.ColumnName;
			}
		}
		protected string ClntPrimaryEMailColumnName
		{
			get
			{
				return mainDataSet.CLNT.PRIMARYEMAILColumn.ColumnName;
			}
		}
		protected string ClntPrimaryPhoneColumnName
		{
			get
			{
				return mainDataSet.CLNT.PRIMARYPHONEColumn.ColumnName;
			}
		}
		protected string ClntPropertyGrpIdColumnName
		{
			get
			{
				return mainDataSet.CLNT.PROPERTYGRPIDColumn.ColumnName;
			}
		}
		protected string ClntUpdateNumColumnName
		{
			get
			{
				return mainDataSet.CLNT.UPDATENUMColumn.ColumnName;
			}
		}
		protected string ClntDelflagColumnName
		{
			get
			{
				return mainDataSet.CLNT.DELFLAGColumn.ColumnName;
			}
		}
		protected string ClntLockedColumnName
		{
			get
			{
				return mainDataSet.CLNT.LOCKEDColumn.ColumnName;
			}
		}
		#endregion

		#region SAREAOFFER
		/// <summary>
		/// SAREAOFFER combines SAREAID, OFFERID, the three offer-kind ids and an UPDATENUM, all
		/// read from SAREAOFFER.
		/// </summary>
		protected string SareaOfferTableName
		{
			get
			{
				return mainDataSet.SAREAOFFER.TableName;
			}
		}
		protected string SareaOfferOfferIdColumnName
		{
			get
			{
				return mainDataSet.SAREAOFFER.OFFERIDColumn.ColumnName;
			}
		}
		protected string SareaOfferSareaIdColumnName
		{
			get
			{
				return mainDataSet.SAREAOFFER.SAREAIDColumn.ColumnName;
			}
		}
		protected string SareaOfferDiscOfferIdColumnName
		{
			get
			{
				return mainDataSet.SAREAOFFER.DISCOFFERIDColumn.ColumnName;
			}
		}
		protected string SareaOfferBonusOfferIdColumnName
		{
			get
			{
				return mainDataSet.SAREAOFFER.BONUSOFFERIDColumn.ColumnName;
			}
		}
		protected string SareaOfferSaleOfferIdColumnName
		{
			get
			{
				return mainDataSet.SAREAOFFER.SALEOFFERIDColumn.ColumnName;
			}
		}
		protected string SareaOfferDelflagColumnName
		{
			get
			{
				return mainDataSet.SAREAOFFER.DELFLAGColumn.ColumnName;
			}
		}
		protected string SareaOfferUpdateNumColumnName
		{
			get
			{
				return mainDataSet.SAREAOFFER.UPDATENUMColumn.ColumnName;
			}
		}
		#endregion

		#region DISCOFFER
		/// <summary>
		/// DISCOFFER mirrors DISC with offer-prefixed columns, including a manual-input column. The
		/// names here follow the typed columns of DISCOFFER.
		/// </summary>
		protected string DiscOfferTableName
		{
			get
			{
				return mainDataSet.DISCOFFER.TableName;
			}
		}
		protected string DiscOfferDiscOfferIdColumnName
		{
			get
			{
				return mainDataSet.DISCOFFER.DISCOFFERIDColumn.ColumnName;
			}
		}
		protected string DiscOfferDiscOfferNameColumnName
		{
			get
			{
				return mainDataSet.DISCOFFER.DISCOFFERNAMEColumn.ColumnName;
			}
		}
		protected string DiscOfferDiscOfferTimeColumnName
		{
			get
			{
				return mainDataSet.DISCOFFER.DISCOFFERTIMEColumn.ColumnName;
			}
		}
		protected string DiscOfferDiscOfferValColumnName
		{
			get
			{
				return mainDataSet.DISCOFFER.DISCOFFERVALColumn.ColumnName;
			}
		}
		protected string DiscOfferDiscOfferCondColumnName
		{
			get
			{
				return mainDataSet.DISCOFFER.DISCOFFERCONDColumn.ColumnName;
			}
		}
		protected string DiscOfferDiscOfferDateColumnName
		{
			get
			{
				return mainDataSet.DISCOFFER.DISCOFFERDATEColumn.ColumnName;
			}
		}
		protected string DiscOfferDiscOfferMamualInpColumnName
		{
			get
			{
				return mainDataSet.DISCOFFER.DISCOFFERMANUALINPColumn.ColumnName;
			}
		}
		protected string DiscOfferDelflagColumnName
		{
			get
			{
				return mainDataSet.DISCOFFER.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region BONUSOFFER
		/// <summary>
		/// BONUSOFFER has TIME, VAL, COND and DATE columns but no manual-input column.
		/// </summary>
		protected string BonusOfferTableName
		{
			get
			{
				return mainDataSet.BONUSOFFER.TableName;
			}
		}
		protected string BonusOfferBonusOfferIdColumnName
		{
			get
			{
				return mainDataSet.BONUSOFFER.BONUSOFFERIDColumn.ColumnName;
			}
		}
		protected string BonusOfferBonusOfferNameColumnName
		{
			get
			{
				return mainDataSet.BONUSOFFER.BONUSOFFERNAMEColumn.ColumnName;
			}
		}
		protected string BonusOfferBonusOfferTimeColumnName
		{
			get
			{
				return mainDataSet.BONUSOFFER.BONUSOFFERTIMEColumn.ColumnName;
			}
		}
		protected string BonusOfferBonusOfferValColumnName
		{
			get
			{
				return mainDataSet.BONUSOFFER.BONUSOFFERVALColumn.ColumnName;
			}
		}
		protected string BonusOfferBonusOfferCondColumnName
		{
			get
			{
				return mainDataSet.BONUSOFFER.BONUSOFFERCONDColumn.ColumnName;
			}
		}
		protected string BonusOfferBonusOfferDateColumnName
		{
			get
			{
				return mainDataSet.BONUSOFFER.BONUSOFFERDATEColumn.ColumnName;
			}
		}
		protected string BonusOfferDelflagColumnName
		{
			get
			{
				return mainDataSet.BONUSOFFER.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region SALEOFFER
		/// <summary>
		/// SALEOFFER has the same column set as BONUSOFFER, read from the SALEOFFER table.
		/// </summary>
		protected string SaleOfferTableName
		{
			get
			{
				return mainDataSet.SALEOFFER.TableName;
			}
		}
		protected string SaleOfferSaleOfferIdColumnName
		{
			get
			{
				return mainDataSet.SALEOFFER.SALEOFFERIDColumn.ColumnName;
			}
		}
		protected string SaleOfferSaleOfferNameColumnName
		{
			get
			{
				return mainDataSet.SALEOFFER.SALEOFFERNAMEColumn.ColumnName;
			}
		}
		protected string SaleOfferSaleOfferTimeColumnName
		{
			get
			{
				return mainDataSet.SALEOFFER.SALEOFFERTIMEColumn.ColumnName;
			}
		}
		protected string SaleOfferSaleOfferValColumnName
		{
			get
			{
				return mainDataSet.SALEOFFER.SALEOFFERVALColumn.ColumnName;
			}
		}
		protected string SaleOfferSaleOfferCondColumnName
		{
			get
			{
				return mainDataSet.SALEOFFER.SALEOFFERCONDColumn.ColumnName;
			}
		}
		protected string SaleOfferSaleOfferDateColumnName
		{
			get
			{
				return mainDataSet.SALEOFFER.SALEOFFERDATEColumn.ColumnName;
			}
		}
		protected string SaleOfferDelflagColumnName
		{
			get
			{
				return mainDataSet.SALEOFFER.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region SAREACASHIER
		/// <summary>
		/// SAREACASHIER pairs CASHIERID with SAREAID, plus Delflag.
		/// </summary>
		protected string SareaCashierTableName
		{
			get
			{
				return mainDataSet.SAREACASHIER.TableName;
			}
		}
		protected string SareaCashierCashierIdColumnName
		{
			get
			{
				return mainDataSet.SAREACASHIER.CASHIERIDColumn.ColumnName;
			}
		}
		protected string SareaCashierSareaIdColumnName
		{
			get
			{
				return mainDataSet.SAREACASHIER.SAREAIDColumn.ColumnName;
			}
		}
		protected string SareaCashierDelflagColumnName
		{
			get
			{
				return mainDataSet.SAREACASHIER.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region ARTHOTKEYSET
		/// <summary>
		/// ARTHOTKEYSET has an id, a name and Delflag. Its id also appears as a column in SAREA and
		/// ARTHOTKEY.
		/// </summary>
		protected string ArtHotKeySetTableName
		{
			get
			{
				return mainDataSet.ARTHOTKEYSET.TableName;
			}
		}
		protected string ArtHotKeySetArtHotKeySetIdColumnName
		{
			get
			{
				return mainDataSet.ARTHOTKEYSET.ARTHOTKEYSETIDColumn.ColumnName;
			}
		}
		protected string ArtHotKeySetArtHotKeySetNameColumnName
		{
			get
			{
				return mainDataSet.ARTHOTKEYSET.ARTHOTKEYSETNAMEColumn.ColumnName;
			}
		}
		protected string ArtHotKeySetDelflagColumnName
		{
			get
			{
				return mainDataSet.ARTHOTKEYSET.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region SAUSER
		/// <summary>
		/// SAUSER names include a SAUSERPROFILEID matching the SAUSERPROFILE id, plus disabled,
		/// password and Delflag columns.
		/// </summary>
		protected string SaUserTableName
		{
			get
			{
				return mainDataSet.SAUSER.TableName;
			}
		}
		protected string SaUserSaUserIdColumnName
		{
			get
			{
				return mainDataSet.SAUSER.SAUSERIDColumn.ColumnName;
			}
		}
		protected string SaUserSaUserNameColumnName
		{
			get
			{
				return mainDataSet.SAUSER.SAUSERNAMEColumn.ColumnName;
			}
		}
		protected string SaUserSaUserDisabledColumnName
		{
			get
			{
				return mainDataSet.SAUSER.SAUSERDISABLEDColumn.ColumnName;
			}
		}
		protected string SaUserSaUserProfileIdColumnName
		{
			get
			{
				return mainDataSet.SAUSER.SAUSERPROFILEIDColumn.ColumnName;
			}
		}
		/// <summary>
		/// Returns the password column's name only; no stored value is read.
		/// </summary>
		protected string SaUserSaUserPasswordColumnName
		{
			get
			{
				return mainDataSet.SAUSER.SAUSERPASSWORDColumn.ColumnName;
			}
		}
		protected string SaUserDelflagColumnName
		{
			get
			{
				return mainDataSet.SAUSER.DELFLAGColumn.ColumnName;
			}
		}
		/// <summary>
		/// Reads SAUSER like the rest of this group, although the property name lacks the SaUser
		/// prefix.
		/// </summary>
		protected string UserSareaControlColumnName
		{
			get
			{
				return mainDataSet.SAUSER.USERSAREACONTROLColumn.ColumnName;
			}
		}
		#endregion		

		#region SAUSERPROFILE
		/// <summary>
		/// SAUSERPROFILE has an id, a name and Delflag, and is read from its own table.
		/// </summary>
		protected string SaUserProfileTableName
		{
			get
			{
				return mainDataSet.SAUSERPROFILE.TableName;
			}
		}
		protected string SaUserProfileSaUserProfileIdColumnName
		{
			get
			{
				return mainDataSet.SAUSERPROFILE.SAUSERPROFILEIDColumn.ColumnName;
			}
		}
		protected string SaUserProfileSaUserProfileNameColumnName
		{
			get
			{
				return mainDataSet.SAUSERPROFILE.SAUSERPROFILENAMEColumn.ColumnName;
			}
		}
		protected string SaUserProfileDelflagColumnName
		{
			get
			{
				return mainDataSet.SAUSERPROFILE.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region SAUSERPVG
		/// <summary>
		/// SAUSERPVG is a key and value pair tied to SAUSERPROFILEID. CASHIERPVG and the four
		/// CASHPROFILE groups after it share this key-value shape.
		/// </summary>
		protected string SaUserPvgTableName
		{
			get
			{
				return mainDataSet.SAUSERPVG.TableName;
			}
		}
		protected string SaUserPvgSaUserProfileIdColumnName
		{
			get
			{
				return mainDataSet.SAUSERPVG.SAUSERPROFILEIDColumn.ColumnName;
			}
		}
		protected string SaUserPvgSaUserPvgKeyColumnName
		{
			get
			{
				return mainDataSet.SAUSERPVG.SAUSERPVGKEYColumn.ColumnName;
			}
		}
		protected string SaUserPvgSaUserPvgValueColumnName
		{
			get
			{
				return mainDataSet.SAUSERPVG.SAUSERPVGVALUEColumn.ColumnName;
			}
		}
		protected string SaUserPvgDelflagColumnName
		{
			get
			{
				return mainDataSet.SAUSERPVG.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region CASHIERGRP
		/// <summary>
		/// CASHIERGRP has an id, a name, a disabled column and Delflag.
		/// </summary>
		protected string CashierGrpTableName
		{
			get
			{
				return mainDataSet.CASHIERGRP.TableName;
			}
		}
		protected string CashierGrpCashierGrpIdColumnName
		{
			get
			{
				return mainDataSet.CASHIERGRP.CASHIERGRPIDColumn.ColumnName;
			}
		}
		protected string CashierGrpCashierGrpNameColumnName
		{
			get
			{
				return mainDataSet.CASHIERGRP.CASHIERGRPNAMEColumn.ColumnName;
			}
		}
		protected string CashierGrpCashierGrpDisabledColumnName
		{
			get
			{
				return mainDataSet.CASHIERGRP.CASHIERGRPDISABLEDColumn.ColumnName;
			}
		}
		protected string CashierGrpDelflagColumnName
		{
			get
			{
				return mainDataSet.CASHIERGRP.DELFLAGColumn.ColumnName;
			}
		}
		#endregion		

		#region CASHIERPVG
		/// <summary>
		/// CASHIERPVG is keyed by CASHIERGRPID with a key and a value column.
		/// </summary>
		protected string CashierPvgTableName
		{
			get
			{
				return mainDataSet.CASHIERPVG.TableName;
			}
		}
		protected string CashierPvgCashierGrpIdColumnName
		{
			get
			{
				return mainDataSet.CASHIERPVG.CASHIERGRPIDColumn.ColumnName;
			}
		}
		protected string CashierPvgCashierPvgKeyColumnName
		{
			get
			{
				return mainDataSet.CASHIERPVG.CASHIERPVGKEYColumn.ColumnName;
			}
		}
		protected string CashierPvgCashierPvgValueColumnName
		{
			get
			{
				return mainDataSet.CASHIERPVG.CASHIERPVGVALUEColumn.ColumnName;
			}
		}
		protected string CashierPvgDelflagColumnName
		{
			get
			{
				return mainDataSet.CASHIERPVG.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region CASHIER
		/// <summary>
		/// CASHIER names include CASHIERGRPID, a CASHIERKEY, a disabled column and a
		/// CASHIERSAREACONTROL column, all read from CASHIER.
		/// </summary>
		protected string CashierTableName
		{
			get
			{
				return mainDataSet.CASHIER.TableName;
			}
		}
		protected string CashierCashierIdColumnName
		{
			get
			{
				return mainDataSet.CASHIER.CASHIERIDColumn.ColumnName;
			}
		}
		protected string CashierCashierGrpIdColumnName
		{
			get
			{
				return mainDataSet.CASHIER.CASHIERGRPIDColumn.ColumnName;
			}
		}
		protected string CashierCashierKeyColumnName
		{
			get
			{
				return mainDataSet.CASHIER.CASHIERKEYColumn.ColumnName;
			}
		}
		protected string CashierCashierNameColumnName
		{
			get
			{
				return mainDataSet.CASHIER.CASHIERNAMEColumn.ColumnName;
			}
		}
		protected string CashierCashierDisabledColumnName
		{
			get
			{
				return mainDataSet.CASHIER.CASHIERDISABLEDColumn.ColumnName;
			}
		}
		protected string CashierCashierSareaControlColumnName
		{
			get
			{
				return mainDataSet.CASHIER.CASHIERSAREACONTROLColumn.ColumnName;
			}
		}
		protected string CashierDelflagColumnName
		{
			get
			{
				return mainDataSet.CASHIER.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region CASHPROFILE
		/// <summary>
		/// CASHPROFILE carries SYSLOGPROFILEID, matching the SYSLOGPROFILE id by typed name.
		/// SYSLOGEVENT exposes the same id.
		/// </summary>
		protected string CashProfileTableName
		{
			get
			{
				return mainDataSet.CASHPROFILE.TableName;
			}
		}
		protected string CashProfileCashProfileIdColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILE.CASHPROFILEIDColumn.ColumnName;
			}
		}
		protected string CashProfileCashProfileNameColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILE.CASHPROFILENAMEColumn.ColumnName;
			}
		}
		protected string CashProfileSysLogProfileIdColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILE.SYSLOGPROFILEIDColumn.ColumnName;
			}
		}
		protected string CashProfileDelflagColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILE.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region ARTHOTKEY
		/// <summary>
		/// ARTHOTKEY links ARTHOTKEYSETID and PACKID with a stroke column, all read from ARTHOTKEY.
		/// </summary>
		protected string ArtHotKeyTableName
		{
			get
			{
				return mainDataSet.ARTHOTKEY.TableName;
			}
		}
		protected string ArtHotKeyArtHotKeyIdColumnName
		{
			get
			{
				return mainDataSet.ARTHOTKEY.ARTHOTKEYIDColumn.ColumnName;
			}
		}
		protected string ArtHotKeyArtHotKeySetIdColumnName
		{
			get
			{
				return mainDataSet.ARTHOTKEY.ARTHOTKEYSETIDColumn.ColumnName;
			}
		}
		protected string ArtHotKeyPackIdColumnName
		{
			get
			{
				return mainDataSet.ARTHOTKEY.PACKIDColumn.ColumnName;
			}
		}
		protected string ArtHotKeyArtHotKeyStrokeColumnName
		{
			get
			{
				return mainDataSet.ARTHOTKEY.ARTHOTKEYSTROKEColumn.ColumnName;
			}
		}
		protected string ArtHotKeyDelflagColumnName
		{
			get
			{
				return mainDataSet.ARTHOTKEY.DELFLAGColumn.ColumnName;
			}
		}
		#endregion
	
		#region CASHPROFILECOLOR
		/// <summary>
		/// CASHPROFILECOLOR holds a key and a value under CASHPROFILEID, like the PVG, SPVG, BPVG
		/// and KEY groups.
		/// </summary>
		protected string CashProfileColorTableName
		{
			get
			{
				return mainDataSet.CASHPROFILECOLOR.TableName;
			}
		}
		protected string CashProfileColorCashProfileColorKeyColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILECOLOR.CASHPROFILECOLORKEYColumn.ColumnName;
			}
		}
		protected string CashProfileColorCashProfileIdColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILECOLOR.CASHPROFILEIDColumn.ColumnName;
			}
		}
		protected string CashProfileColorCashProfileColorValueColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILECOLOR.CASHPROFILECOLORVALUEColumn.ColumnName;
			}
		}
		protected string CashProfileColorDelflagColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILECOLOR.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region CASHPROFILEPVG
		/// <summary>
		/// CASHPROFILEPVG uses the same key, CASHPROFILEID and value layout as the color group
		/// above.
		/// </summary>
		protected string CashProfilePvgTableName
		{
			get
			{
				return mainDataSet.CASHPROFILEPVG.TableName;
			}
		}
		protected string CashProfilePvgCashProfilePvgKeyColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILEPVG.CASHPROFILEPVGKEYColumn.ColumnName;
			}
		}
		protected string CashProfilePvgCashProfileIdColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILEPVG.CASHPROFILEIDColumn.ColumnName;
			}
		}
		protected string CashProfilePvgCashProfilePvgValueColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILEPVG.CASHPROFILEPVGVALUEColumn.ColumnName;
			}
		}
		protected string CashProfilePvgDelflagColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILEPVG.DELFLAGColumn.ColumnName;
			}
		}
		#endregion
		
		#region CASHPROFILESPVG
		/// <summary>
		/// CASHPROFILESPVG follows the same layout, with S-prefixed key and value column names.
		/// </summary>
		protected string CashProfileSPvgTableName
		{
			get
			{
				return mainDataSet.CASHPROFILESPVG.TableName;
			}
		}
		protected string CashProfileSPvgCashProfileSPvgKeyColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILESPVG.CASHPROFILESPVGKEYColumn.ColumnName;
			}
		}
		protected string CashProfileSPvgCashProfileIdColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILESPVG.CASHPROFILEIDColumn.ColumnName;
			}
		}
		protected string CashProfileSPvgCashProfileSPvgValueColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILESPVG.CASHPROFILESPVGVALUEColumn.ColumnName;
			}
		}
		protected string CashProfileSPvgDelflagColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILESPVG.DELFLAGColumn.ColumnName;
			}
		}
		#endregion
		
		#region CASHPROFILEBPVG
		/// <summary>
		/// CASHPROFILEBPVG follows the same layout, with B-prefixed key and value column names.
		/// </summary>
		protected string CashProfileBPvgTableName
		{
			get
			{
				return mainDataSet.CASHPROFILEBPVG.TableName;
			}
		}
		protected string CashProfileBPvgCashProfileBPvgKeyColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILEBPVG.CASHPROFILEBPVGKEYColumn.ColumnName;
			}
		}
		protected string CashProfileBPvgCashProfileIdColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILEBPVG.CASHPROFILEIDColumn.ColumnName;
			}
		}
		protected string CashProfileBPvgCashProfileBPvgValueColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILEBPVG.CASHPROFILEBPVGVALUEColumn.ColumnName;
			}
		}
		protected string CashProfileBPvgDelflagColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILEBPVG.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region CASHPROFILEKEY
		/// <summary>
		/// The doubled Key in the next property follows the typed column name CASHPROFILEKEYKEY.
		/// </summary>
		protected string CashProfileKeyTableName
		{
			get
			{
				return mainDataSet.CASHPROFILEKEY.TableName;
			}
		}
		protected string CashProfileKeyCashProfileKeyKeyColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILEKEY.CASHPROFILEKEYKEYColumn.ColumnName;
			}
		}
		protected string CashProfileKeyCashProfileIdColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILEKEY.CASHPROFILEIDColumn.ColumnName;
			}
		}
		protected string CashProfileKeyCashProfileKeyValueColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILEKEY.CASHPROFILEKEYVALUEColumn.ColumnName;
			}
		}
		protected string CashProfileKeyDelflagColumnName
		{
			get
			{
				return mainDataSet.CASHPROFILEKEY.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region SAREACLNTGRP
		/// <summary>
		/// SAREACLNTGRP joins SAREAID with CLNTGRPID and adds DISCID, BONUSID and UPDATENUM
		/// columns.
		/// </summary>
		protected string SareaClntGrpTableName
		{
			get
			{
				return mainDataSet.SAREACLNTGRP.TableName;
			}
		}
		protected string SareaClntGrpSareaIdColumnName
		{
			get
			{
				return mainDataSet.SAREACLNTGRP.SAREAIDColumn.ColumnName;
			}
		}
		protected string SareaClntGrpClntGrpIdColumnName
		{
			get
			{
				return mainDataSet.SAREACLNTGRP.CLNTGRPIDColumn.ColumnName;
			}
		}
		protected string SareaClntGrpDiscIdColumnName
		{
			get
			{
				return mainDataSet.SAREACLNTGRP.DISCIDColumn.ColumnName;
			}
		}
		protected string SareaClntGrpBonusIdColumnName
		{
			get
			{
				return mainDataSet.SAREACLNTGRP.BONUSIDColumn.ColumnName;
			}
		}
		protected string SareaClntGrpDelflagColumnName
		{
			get
			{
				return mainDataSet.SAREACLNTGRP.DELFLAGColumn.ColumnName;
			}
		}
		protected string SareaClntGrpUpdateNumColumnName
		{
			get
			{
				return mainDataSet.SAREACLNTGRP.UPDATENUMColumn.ColumnName;
			}
		}
		#endregion

		#region CLNTGRP
		/// <summary>
		/// CLNTGRP has DISCID, BONUSID, a type, a name, a manual column, Delflag and UPDATENUM.
		/// </summary>
		protected string ClntGrpTableName
		{
			get
			{
				return mainDataSet.CLNTGRP.TableName;
			}
		}
		protected string ClntGrpClntGrpIdColumnName
		{
			get
			{
				return mainDataSet.CLNTGRP.CLNTGRPIDColumn.ColumnName;
			}
		}
		protected string ClntGrpDiscIdColumnName
		{
			get
			{
				return mainDataSet.CLNTGRP.DISCIDColumn.ColumnName;
			}
		}
		protected string ClntGrpBonusIdColumnName
		{
			get
			{
				return mainDataSet.CLNTGRP.BONUSIDColumn.ColumnName;
			}
		}
		/// <summary>
		/// Reads the CLNTGRPTYPE column even though the property name omits the second ClntGrp.
		/// </summary>
		protected string ClntGrpTypeColumnName
		{
			get
			{
				return mainDataSet.CLNTGRP.CLNTGRPTYPEColumn.ColumnName;
			}
		}
		protected string ClntGrpClntGrpNameColumnName
		{
			get
			{
				return mainDataSet.CLNTGRP.CLNTGRPNAMEColumn.ColumnName;
			}
		}
		protected string ClntGrpClntGrpManualColumnName
		{
			get
			{
				return mainDataSet.CLNTGRP.CLNTGRPMANUALColumn.ColumnName;
			}
		}
		protected string ClntGrpDelflagColumnName
		{
			get
			{
				return mainDataSet.CLNTGRP.DELFLAGColumn.ColumnName;
			}
		}
		protected string ClntGrpUpdateNumColumnName
		{
			get
			{
				return mainDataSet.CLNTGRP.UPDATENUMColumn.ColumnName;
			}
		}
		#endregion

		#region COMPANY
		/// <summary>
		/// COMPANY has an id, a name, Delflag, UPDATENUM and TAXIDENTNUM; its id matches CLNT's
		/// COMPANYID by typed name.
		/// </summary>
		protected string CompanyTableName
		{
			get
			{
				return mainDataSet.COMPANY.TableName;
			}
		}
		protected string CompanyCompanyIdColumnName
		{
			get
			{
				return mainDataSet.COMPANY.COMPANYIDColumn.ColumnName;
			}
		}
		protected string CompanyCompanyNameColumnName
		{
			get
			{
				return mainDataSet.COMPANY.COMPANYNAMEColumn.ColumnName;
			}
		}
		protected string CompanyDelflagColumnName
		{
			get
			{
				return mainDataSet.COMPANY.DELFLAGColumn.ColumnName;
			}
		}
		protected string CompanyUpdateNumColumnName
		{
			get
			{
				return mainDataSet.COMPANY.UPDATENUMColumn.ColumnName;
			}
		}
		protected string CompanyTaxIdentNumColumnName
		{
			get
			{
				return mainDataSet.COMPANY.TAXIDENTNUMColumn.ColumnName;
			}
		}
		#endregion

		#region SAMGRCFG
		/// <summary>
		/// SAMGRCFG exposes only a key and a value column. It and EVENTS are the only groups here
		/// without a Delflag name.
		/// </summary>
		protected string SaMgrCfgTableName
		{
			get
			{
				return mainDataSet.SAMGRCFG.TableName;
			}
		}
		protected string SaMgrCfgCfgKeyColumnName
		{
			get
			{
				return mainDataSet.SAMGRCFG.CFGKEYColumn.ColumnName;
			}
		}
		protected string SaMgrCfgCgfValueColumnName
		{
			get
			{
				return mainDataSet.SAMGRCFG.CFGVALUEColumn.ColumnName;
			}
		}
		#endregion

		#region STRINGS
		/// <summary>
		/// STRINGS pairs an id, a value and a name with Delflag; STRPROPERTY exposes a STRINGID
		/// column of the same typed name.
		/// </summary>
		protected string StringsTableName
		{
			get
			{
				return mainDataSet.STRINGS.TableName;
			}
		}
		protected string StringsStringIdColumnName
		{
			get
			{
				return mainDataSet.STRINGS.STRINGIDColumn.ColumnName;
			}
		}
		protected string StringsStringValueColumnName
		{
			get
			{
				return mainDataSet.STRINGS.STRINGVALUEColumn.ColumnName;
			}
		}
		protected string StringsStringNameColumnName
		{
			get
			{
				return mainDataSet.STRINGS.STRINGNAMEColumn.ColumnName;
			}
		}
		protected string StringsDelflagColumnName
		{
			get
			{
				return mainDataSet.STRINGS.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region BINARYDATA
		/// <summary>
		/// BINARYDATA uses the same id, value and name layout as STRINGS; BINPROPERTY exposes its
		/// id.
		/// </summary>
		protected string BinaryDataTableName
		{
			get
			{
				return mainDataSet.BINARYDATA.TableName;
			}
		}
		protected string BinaryDataBinaryDataIdColumnName
		{
			get
			{
				return mainDataSet.BINARYDATA.BINARYDATAIDColumn.ColumnName;
			}
		}
		protected string BinaryDataBinaryDataValueColumnName
		{
			get
			{
				return mainDataSet.BINARYDATA.BINARYDATAVALUEColumn.ColumnName;
			}
		}
		protected string BinaryDataBinaryDataNameColumnName
		{
			get
			{
				// Returns the name of the typed column spelled BYNARYDATANAME in the data set.
				return mainDataSet.BINARYDATA.BYNARYDATANAMEColumn.ColumnName;
			}
		}
		protected string BinaryDataDelflagColumnName
		{
			get
			{
				return mainDataSet.BINARYDATA.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region NUMBERS
		/// <summary>
		/// NUMBERS uses the same id, value and name layout as STRINGS; NUMPROPERTY exposes its id.
		/// </summary>
		protected string NumbersTableName
		{
			get
			{
				return mainDataSet.NUMBERS.TableName;
			}
		}
		protected string NumbersNumberIdColumnName
		{
			get
			{
				return mainDataSet.NUMBERS.NUMBERIDColumn.ColumnName;
			}
		}
		protected string NumbersNumberValueColumnName
		{
			get
			{
				return mainDataSet.NUMBERS.NUMBERVALUEColumn.ColumnName;
			}
		}
		protected string NumbersNumberNameColumnName
		{
			get
			{
				return mainDataSet.NUMBERS.NUMBERNAMEColumn.ColumnName;
			}
		}
		protected string NumbersDelflagColumnName
		{
			get
			{
				return mainDataSet.NUMBERS.DELFLAGColumn.ColumnName;
			}
		}
		#endregion
		
		#region STRPROPERTY
		/// <summary>
		/// STRPROPERTY links a key and PROPERTYGRPID to a STRINGID. BINPROPERTY and NUMPROPERTY do
		/// the same with BINARYDATAID and NUMBERID.
		/// </summary>
		protected string StrPropertyTableName
		{
			get
			{
				return mainDataSet.STRPROPERTY.TableName;
			}
		}
		protected string StrPropertyStrPropertyKeyColumnName
		{
			get
			{
				return mainDataSet.STRPROPERTY.STRPROPERTYKEYColumn.ColumnName;
			}
		}
		protected string StrPropertyPropertyGrpIdColumnName
		{
			get
			{
				return mainDataSet.STRPROPERTY.PROPERTYGRPIDColumn.ColumnName;
			}
		}
		protected string StrPropertyStringIdColumnName
		{
			get
			{
				return mainDataSet.STRPROPERTY.STRINGIDColumn.ColumnName;
			}
		}
		protected string StrPropertyDelflagColumnName
		{
			get
			{
				return mainDataSet.STRPROPERTY.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region BINPROPERTY
		/// <summary>
		/// BINPROPERTY matches STRPROPERTY's shape, pointing at BINARYDATAID.
		/// </summary>
		protected string BinPropertyTableName
		{
			get
			{
				return mainDataSet.BINPROPERTY.TableName;
			}
		}
		protected string BinPropertyBinPropertyKeyColumnName
		{
			get
			{
				return mainDataSet.BINPROPERTY.BINPROPERTYKEYColumn.ColumnName;
			}
		}
		protected string BinPropertyPropertyGrpIdColumnName
		{
			get
			{
				return mainDataSet.BINPROPERTY.PROPERTYGRPIDColumn.ColumnName;
			}
		}
		protected string BinPropertyBinaryDataIdColumnName
		{
			get
			{
				return mainDataSet.BINPROPERTY.BINARYDATAIDColumn.ColumnName;
			}
		}
		protected string BinPropertyDelflagColumnName
		{
			get
			{
				return mainDataSet.BINPROPERTY.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region NUMPROPERTY
		/// <summary>
		/// NUMPROPERTY matches STRPROPERTY's shape, pointing at NUMBERID.
		/// </summary>
		protected string NumPropertyTableName
		{
			get
			{
				return mainDataSet.NUMPROPERTY.TableName;
			}
		}
		protected string NumPropertyNumPropertyKeyColumnName
		{
			get
			{
				return mainDataSet.NUMPROPERTY.NUMPROPERTYKEYColumn.ColumnName;
			}
		}
		protected string NumPropertyPropertyGrpIdColumnName
		{
			get
			{
				return mainDataSet.NUMPROPERTY.PROPERTYGRPIDColumn.ColumnName;
			}
		}
		protected string NumPropertyNumberIdColumnName
		{
			get
			{
				return mainDataSet.NUMPROPERTY.NUMBERIDColumn.ColumnName;
			}
		}
		protected string NumPropertyDelflagColumnName
		{
			get
			{
				return mainDataSet.NUMPROPERTY.DELFLAGColumn.ColumnName;
			}
		}
		#endregion
		
		#region PROPERTYGRP
		/// <summary>
		/// PROPERTYGRPID is exposed by this group and by PACK, CLNT, STRPROPERTY, BINPROPERTY and
		/// NUMPROPERTY, each read from its own table.
		/// </summary>
		protected string PropertyGrpTableName
		{
			get
			{
				return mainDataSet.PROPERTYGRP.TableName;
			}
		}
		protected string PropertyGrpPropertyGrpIdColumnName
		{
			get
			{
				return mainDataSet.PROPERTYGRP.PROPERTYGRPIDColumn.ColumnName;
			}
		}
		protected string PropertyGrpPropertyGrpNameColumnName
		{
			get
			{
				return mainDataSet.PROPERTYGRP.PROPERTYGRPNAMEColumn.ColumnName;
			}
		}
		protected string PropertyGrpPropertyGrpTypeColumnName
		{
			get
			{
				return mainDataSet.PROPERTYGRP.PROPERTYGRPTYPEColumn.ColumnName;
			}
		}
		protected string PropertyGrpDelflagColumnName
		{
			get
			{
				return mainDataSet.PROPERTYGRP.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region SYSLOGPROFILE
		/// <summary>
		/// SYSLOGPROFILE has an id, a name, a type and Delflag.
		/// </summary>
		protected string SysLogProfileTableName
		{
			get
			{
				return mainDataSet.SYSLOGPROFILE.TableName;
			}
		}
		protected string SysLogProfileSysLogProfileIdColumnName
		{
			get
			{
				return mainDataSet.SYSLOGPROFILE.SYSLOGPROFILEIDColumn.ColumnName;
			}
		}
		protected string SysLogProfileSysLogProfileNameColumnName
		{
			get
			{
				return mainDataSet.SYSLOGPROFILE.SYSLOGPROFILENAMEColumn.ColumnName;
			}
		}
		protected string SysLogProfileSysLogProfileTypeColumnName
		{
			get
			{
				return mainDataSet.SYSLOGPROFILE.SYSLOGPROFILETYPEColumn.ColumnName;
			}
		}
		protected string SysLogProfileDelflagColumnName
		{
			get
			{
				return mainDataSet.SYSLOGPROFILE.DELFLAGColumn.ColumnName;
			}
		}
		#endregion 

		#region SYSLOGEVENT
		/// <summary>
		/// SYSLOGEVENT holds an event code and value under SYSLOGPROFILEID.
		/// </summary>
		protected string SysLogEventTableName
		{
			get
			{
				return mainDataSet.SYSLOGEVENT.TableName;
			}
		}
		protected string SysLogEventSysLogProfileIdColumnName
		{
			get
			{
				return mainDataSet.SYSLOGEVENT.SYSLOGPROFILEIDColumn.ColumnName;
			}
		}
		protected string SysLogEventSysLogEventCodeColumnName
		{
			get
			{
				return mainDataSet.SYSLOGEVENT.SYSLOGEVENTCODEColumn.ColumnName;
			}
		}
		protected string SysLogEventSysLogEventValueColumnName
		{
			get
			{
				return mainDataSet.SYSLOGEVENT.SYSLOGEVENTVALUEColumn.ColumnName;
			}
		}
		protected string SysLogEventDelflagColumnName
		{
			get
			{
				return mainDataSet.SYSLOGEVENT.DELFLAGColumn.ColumnName;
			}
		}
		#endregion
		
		#region EVENTS
		/// <summary>
		/// EVENTS exposes a code, a length and a content column, with no Delflag name.
		/// </summary>
		protected string EventsTableName
		{
			get
			{
				return mainDataSet.EVENTS.TableName;
			}
		}
		protected string EventsEventCodeColumnName
		{
			get
			{
				return mainDataSet.EVENTS.EVENTCODEColumn.ColumnName;
			}
		}
		protected string EventsEventLengColumnName
		{
			get
			{
				return mainDataSet.EVENTS.EVENTLENGColumn.ColumnName;
			}
		}
		protected string EventsEventContentColumnName
		{
			get
			{
				return mainDataSet.EVENTS.EVENTCONTENTColumn.ColumnName;
			}
		}
		#endregion

		#region TARE
		/// <summary>
		/// TARE has an id, a name, a weight and Delflag; PACK exposes a TAREID column of the same
		/// typed name.
		/// </summary>
		protected string TareTableName
		{
			get
			{
				return mainDataSet.TARE.TableName;
			}
		}
		protected string TareTareIdColumnName
		{
			get
			{
				return mainDataSet.TARE.TAREIDColumn.ColumnName;
			}
		}
		protected string TareTareNameColumnName
		{
			get
			{
				return mainDataSet.TARE.TARENAMEColumn.ColumnName;
			}
		}
		protected string TareTareWeightColumnName
		{
			get
			{
				return mainDataSet.TARE.TAREWEIGHTColumn.ColumnName;
			}
		}
		protected string TareDelflagColumnName
		{
			get
			{
				return mainDataSet.TARE.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region ARTMODGRP
		/// <summary>
		/// ARTMODGRP pairs ARTID with MODGRPID. ART also has its own MODGRPID column, read
		/// separately by ArtModGrpIdColumnName.
		/// </summary>
		protected string ArtModGrpTableName
		{
			get
			{
				return mainDataSet.ARTMODGRP.TableName;
			}
		}
		protected string ArtModGrpArtIdColumnName
		{
			get
			{
				return mainDataSet.ARTMODGRP.ARTIDColumn.ColumnName;
			}
		}
		protected string ArtModGrpModGrpIdColumnName
		{
			get
			{
				return mainDataSet.ARTMODGRP.MODGRPIDColumn.ColumnName;
			}
		}
		protected string ArtModGrpDelflagColumnName
		{
			get
			{
				return mainDataSet.ARTMODGRP.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region MODGRP
		/// <summary>
		/// MODGRP has an id, a name and Delflag.
		/// </summary>
		protected string ModGrpTableName
		{
			get
			{
				return mainDataSet.MODGRP.TableName;
			}
		}
		protected string ModGrpModGrpIdColumnName
		{
			get
			{
				return mainDataSet.MODGRP.MODGRPIDColumn.ColumnName;
			}
		}
		protected string ModGrpModGrpNameColumnName
		{
			get
			{
				return mainDataSet.MODGRP.MODGRPNAMEColumn.ColumnName;
			}
		}
		protected string ModGrpDelflagColumnName
		{
			get
			{
				return mainDataSet.MODGRP.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region PRN
		/// <summary>
		/// PRN has an id, a name, a server name, a server port and Delflag.
		/// </summary>
		protected string PrnTableName
		{
			get
			{
				return mainDataSet.PRN.TableName;
			}
		}
		protected string PrnPrnIdColumnName
		{
			get
			{
				return mainDataSet.PRN.PRNIDColumn.ColumnName;
			}
		}
		protected string PrnPrnNameColumnName
		{
			get
			{
				return mainDataSet.PRN.PRNNAMEColumn.ColumnName;
			}
		}
		protected string PrnPrnSrvNameColumnName
		{
			get
			{
				return mainDataSet.PRN.PRNSRVNAMEColumn.ColumnName;
			}
		}
		protected string PrnPrnSrvPortColumnName
		{
			get
			{
				return mainDataSet.PRN.PRNSRVPORTColumn.ColumnName;
			}
		}
		protected string PrnDelflagColumnName
		{
			get
			{
				return mainDataSet.PRN.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region PRNPRNGRP
		/// <summary>
		/// PRNPRNGRP pairs PRNID with PRNGRPID, plus Delflag.
		/// </summary>
		protected string PrnPrnGrpTableName
		{
			get
			{
				return mainDataSet.PRNPRNGRP.TableName;
			}
		}
		protected string PrnPrnGrpPrnIdColumnName
		{
			get
			{
				return mainDataSet.PRNPRNGRP.PRNIDColumn.ColumnName;
			}
		}
		protected string PrnPrnGrpPrnGrpIdColumnName
		{
			get
			{
				return mainDataSet.PRNPRNGRP.PRNGRPIDColumn.ColumnName;
			}
		}
		protected string PrnPrnGrpDelflagColumnName
		{
			get
			{
				return mainDataSet.PRNPRNGRP.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region PRNGRP
		/// <summary>
		/// PRNGRP has an id, a name and Delflag; its id appears in PRNPRNGRP, ARTPRNGRP and
		/// PRNGRPPRNSCHEME.
		/// </summary>
		protected string PrnGrpTableName
		{
			get
			{
				return mainDataSet.PRNGRP.TableName;
			}
		}
		protected string PrnGrpPrnGrpIdColumnName
		{
			get
			{
				return mainDataSet.PRNGRP.PRNGRPIDColumn.ColumnName;
			}
		}
		protected string PrnGrpPrnGrpNameColumnName
		{
			get
			{
				return mainDataSet.PRNGRP.PRNGRPNAMEColumn.ColumnName;
			}
		}
		protected string PrnGrpDelflagColumnName
		{
			get
			{
				return mainDataSet.PRNGRP.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region ARTPRNGRP
		/// <summary>
		/// ARTPRNGRP pairs ARTID with PRNGRPID, plus Delflag.
		/// </summary>
		protected string ArtPrnGrpTableName
		{
			get
			{
				return mainDataSet.ARTPRNGRP.TableName;
			}
		}
		protected string ArtPrnGrpArtIdColumnName
		{
			get
			{
				return mainDataSet.ARTPRNGRP.ARTIDColumn.ColumnName;
			}
		}
		protected string ArtPrnGrpPrnGrpIdColumnName
		{
			get
			{
				return mainDataSet.ARTPRNGRP.PRNGRPIDColumn.ColumnName;
			}
		}
		protected string ArtPrnGrpDelflagColumnName
		{
			get
			{
				return mainDataSet.ARTPRNGRP.DELFLAGColumn.ColumnName;
			}
		}
		#endregion
		
		#region EXTGRP
		/// <summary>
		/// EXTGRP carries SAREAID, a parent id, a name and a picture besides its own id.
		/// </summary>
		protected string ExtGrpTableName
		{
			get
			{
				return mainDataSet.EXTGRP.TableName;
			}
		}
		protected string ExtGrpExtGrpIdColumnName
		{
			get
			{
				return mainDataSet.EXTGRP.EXTGRPIDColumn.ColumnName;
			}
		}
		protected string ExtGrpSareaIdColumnName
		{
			get
			{
				return mainDataSet.EXTGRP.SAREAIDColumn.ColumnName;
			}
		}
		protected string ExtGrpParentExtGrpIdColumnName
		{
			get
			{
				return mainDataSet.EXTGRP.PARENTEXTGRPIDColumn.ColumnName;
			}
		}
		protected string ExtGrpExtGrpNameColumnName
		{
			get
			{
				return mainDataSet.EXTGRP.EXTGRPNAMEColumn.ColumnName;
			}
		}
		protected string ExtGrpExtGrpPictureColumnName
		{
			get
			{
				return mainDataSet.EXTGRP.EXTGRPPICTUREColumn.ColumnName;
			}
		}
		protected string ExtGrpDelflagColumnName
		{
			get
			{
				return mainDataSet.EXTGRP.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region ARTEXTGRP
		/// <summary>
		/// ARTEXTGRP pairs ARTID with EXTGRPID, plus Delflag.
		/// </summary>
		protected string ArtExtGrpTableName
		{
			get
			{
				return mainDataSet.ARTEXTGRP.TableName;
			}
		}
		protected string ArtExtGrpArtIdColumnName
		{
			get
			{
				return mainDataSet.ARTEXTGRP.ARTIDColumn.ColumnName;
			}
		}
		protected string ArtExtGrpExtGrpIdColumnName
		{
			get
			{
				return mainDataSet.ARTEXTGRP.EXTGRPIDColumn.ColumnName;
			}
		}
		protected string ArtExtGrpDelflagColumnName
		{
			get
			{
				return mainDataSet.ARTEXTGRP.DELFLAGColumn.ColumnName;
			}
		}
		#endregion
		
		#region TXTBIN
		/// <summary>
		/// TXTBIN has an id, a class column, a text column, a key and Delflag.
		/// </summary>
		protected string TxtBinTableName
		{
			get
			{
				return mainDataSet.TXTBIN.TableName;
			}
		}
		protected string TxtBinTxtBinIdColumnName
		{
			get
			{
				return mainDataSet.TXTBIN.TXTBINIDColumn.ColumnName;
			}
		}
		protected string TxtBinTxtBinClsColumnName
		{
			get
			{
				return mainDataSet.TXTBIN.TXTBINCLSColumn.ColumnName;
			}
		}
		protected string TxtBinTxtBinTextColumnName
		{
			get
			{
				return mainDataSet.TXTBIN.TXTBINTEXTColumn.ColumnName;
			}
		}
		protected string TxtBinTxtBinKeyColumnName
		{
			get
			{
				return mainDataSet.TXTBIN.TXTBINKEYColumn.ColumnName;
			}
		}
		protected string TxtBinDelflagColumnName
		{
			get
			{
				return mainDataSet.TXTBIN.DELFLAGColumn.ColumnName;
			}
		}
		#endregion
		
		#region SAREATXTBIN
		/// <summary>
		/// SAREATXTBIN pairs TXTBINID with SAREAID, plus Delflag.
		/// </summary>
		protected string SareaTxtBinTableName
		{
			get
			{
				return mainDataSet.SAREATXTBIN.TableName;
			}
		}
		protected string SareaTxtBinTxtBinIdColumnName
		{
			get
			{
				return mainDataSet.SAREATXTBIN.TXTBINIDColumn.ColumnName;
			}
		}
		protected string SareaTxtBinSareaIdColumnName
		{
			get
			{
				return mainDataSet.SAREATXTBIN.SAREAIDColumn.ColumnName;
			}
		}
		protected string SareaTxtBinDelflagColumnName
		{
			get
			{
				return mainDataSet.SAREATXTBIN.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region HALL
		/// <summary>
		/// HALL holds SAREAID and PRNSCHEMEID along with pictures, a sort key and a fast key. PLACE
		/// exposes a HALLID column of the same typed name.
		/// </summary>
		protected string HallTableName
		{
			get
			{
				return mainDataSet.HALL.TableName;
			}
		}
		protected string HallHallIdColumnName
		{
			get
			{
				return mainDataSet.HALL.HALLIDColumn.ColumnName;
			}
		}
		protected string HallSareaIdColumnName
		{
			get
			{
				return mainDataSet.HALL.SAREAIDColumn.ColumnName;
			}
		}
		protected string HallHallNameColumnName
		{
			get
			{
				return mainDataSet.HALL.HALLNAMEColumn.ColumnName;
			}
		}
		protected string HallPictureColumnName
		{
			get
			{
				return mainDataSet.HALL.HALLPICTUREColumn.ColumnName;
			}
		}
		/// <summary>
		/// Reads the typed column HALLMINIPICTURE.
		/// </summary>
		protected string HallMinPictureColumnName
		{
			get
			{
				return mainDataSet.HALL.HALLMINIPICTUREColumn.ColumnName;
			}
		}
		protected string HallSortKeyColumnName
		{
			get
			{
				return mainDataSet.HALL.HALLSORTKEYColumn.ColumnName;
			}
		}
		protected string HallFastKeyColumnName
		{
			get
			{
				return mainDataSet.HALL.HALLFASTKEYColumn.ColumnName;
			}
		}
		protected string HallPrnSchemeIdColumnName
		{
			get
			{
				return mainDataSet.HALL.PRNSCHEMEIDColumn.ColumnName;
			}
		}
		protected string HallDelflagColumnName
		{
			get
			{
				return mainDataSet.HALL.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region PLACE
		/// <summary>
		/// PLACE holds HALLID, position, size, view type, picture and color columns, and
		/// PRNSCHEMEID.
		/// </summary>
		protected string PlaceTableName
		{
			get
			{
				return mainDataSet.PLACE.TableName;
			}
		}
		protected string PlacePlaceIdColumnName
		{
			get
			{
				return mainDataSet.PLACE.PLACEIDColumn.ColumnName;
			}
		}
		protected string PlaceHallIdColumnName
		{
			get
			{
				return mainDataSet.PLACE.HALLIDColumn.ColumnName;
			}
		}
		protected string PlacePlaceNameColumnName
		{
			get
			{
				return mainDataSet.PLACE.PLACENAMEColumn.ColumnName;
			}
		}
		protected string PlacePlaceXColumnName
		{
			get
			{
				return mainDataSet.PLACE.PLACEXColumn.ColumnName;
			}
		}
		protected string PlacePlaceYColumnName
		{
			get
			{
				return mainDataSet.PLACE.PLACEYColumn.ColumnName;
			}
		}
		protected string PlacePlaceSizeXColumnName
		{
			get
			{
				return mainDataSet.PLACE.PLACESIZEXColumn.ColumnName;
			}
		}
		protected string PlacePlaceSizeYColumnName
		{
			get
			{
				return mainDataSet.PLACE.PLACESIZEYColumn.ColumnName;
			}
		}
		protected string PlacePlaceViewTypeColumnName
		{
			get
			{
				return mainDataSet.PLACE.PLACEVIEWTYPEColumn.ColumnName;
			}
		}
		protected string PlacePlacePictureColumnName
		{
			get
			{
				return mainDataSet.PLACE.PLACEPICTUREColumn.ColumnName;
			}
		}
		protected string PlacePlaceColorColumnName
		{
			get
			{
				return mainDataSet.PLACE.PLACECOLORColumn.ColumnName;
			}
		}
		protected string PlacePlaceFontColorColumnName
		{
			get
			{
				return mainDataSet.PLACE.PLACEFONTCOLORColumn.ColumnName;
			}
		}
		/// <summary>
		/// Returns a column name like its neighbours despite lacking the ColumnName suffix.
		/// PRNSCHEMEID is also read from SAREA, HALL and PRNGRPPRNSCHEME.
		/// </summary>
		protected string PlacePrnSchemeId
		{
			get
			{
				return mainDataSet.PLACE.PRNSCHEMEIDColumn.ColumnName;
			}
		}
		protected string PlaceDelflagColumnName
		{
			get
			{
				return mainDataSet.PLACE.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region PRNSCHEME
		/// <summary>
		/// PRNSCHEME has an id, a name and Delflag.
		/// </summary>
		protected string PrnSchemeTableName
		{
			get
			{
				return mainDataSet.PRNSCHEME.TableName;
			}
		}
		protected string PrnSchemePrnSchemeIdColumnName
		{
			get
			{
				return mainDataSet.PRNSCHEME.PRNSCHEMEIDColumn.ColumnName;
			}
		}
		protected string PrnSchemePrnSchemeNameColumnName
		{
			get
			{
				return mainDataSet.PRNSCHEME.PRNSCHEMENAMEColumn.ColumnName;
			}
		}
		protected string PrnSchemeDelflagColumnName
		{
			get
			{
				return mainDataSet.PRNSCHEME.DELFLAGColumn.ColumnName;
			}
		}
		#endregion

		#region PRNGRPPRNSCHEME
		/// <summary>
		/// PRNGRPPRNSCHEME pairs PRNSCHEMEID with PRNGRPID, plus Delflag.
		/// </summary>
		protected string PrnGrpPrnSchemeTableName
		{
			get
			{
				return mainDataSet.PRNGRPPRNSCHEME.TableName;
			}
		}
		protected string PrnGrpPrnSchemePrnSchemeIdColumnName
		{
			get
			{
				return mainDataSet.PRNGRPPRNSCHEME.PRNSCHEMEIDColumn.ColumnName;
			}
		}
		protected string PrnGrpPrnSchemePrnGrpIdColumnName
		{
			get
			{
				return mainDataSet.PRNGRPPRNSCHEME.PRNGRPIDColumn.ColumnName;
			}
		}
		protected string PrnGrpPrnSchemeDelflagColumnName
		{
			get
			{
				return mainDataSet.PRNGRPPRNSCHEME.DELFLAGColumn.ColumnName;
			}
		}
		#endregion
	}
}
