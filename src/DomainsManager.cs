/*
 * Builds and holds a single process-wide object that wires together all the form domain objects
 * standing between the screens and the database layer, and runs the save-and-refresh cycle for
 * them. Construction creates child domains that share one DBManager and one MainDataSet, wraps
 * them in parent domains, passes some parents into others, and points most parents'
 * DataNeedToBeSavedToDb events at one save handler. Connect must run before any save, because it
 * loads the ordered list of synchronised tables that SaveDataToDb walks. A save writes pending
 * table changes inside one transaction, gives ModificationManager a copy of the dataset, makes the
 * list-form child domains and the registered presenters refresh, and then empties the working
 * tables.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.SAManager.Domain.BaseFunctionality;
using System.Windows.Forms;
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Callers get parent domains only through the interface-typed properties at the end. The
	/// concrete child domains stay private and are kept in fields so that UpdateAllDomainSource can
	/// tell the list-form children to reload after each save.
	/// </summary>
	public class DomainsManager
	{
		/// <summary>
		/// Static so that TryToConnect, GetDataBaseInfo and UpdateDataBaseVersion can use it before
		/// any instance exists. Those helpers and the constructor each reassign it from
		/// DBManager.GetInstance(). Every child domain built in CreateDomains receives the object
		/// held here when construction runs.
		/// </summary>
		private static DBManager dBManager;
		/// <summary>
		/// The one working dataset that every domain receives. Edits made through any form collect
		/// here. SaveDataToDb reads their changes from it, and SaveDataAndInformAboutModifications
		/// then clears its tables.
		/// </summary>
		private readonly MainDataSet mainDataSet;
		/// <summary>
		/// Scratch text. Login writes it before logging, and SaveDataToDb writes it before building
		/// an exception. Each use writes it before reading it, so no value carries over between
		/// calls.
		/// </summary>
		string message;
		#region Presenters list
		/// <summary>
		/// Presenters that ApplyLatestDataModifications is called on after each save. List&lt;T&gt;
		/// allows duplicates, so a presenter registered twice is notified twice. The list must not
		/// gain or lose entries while UpdateAllDomainSource is iterating it, because List
		/// enumeration throws InvalidOperationException after a change, and that exception is
		/// raised outside the per-presenter try.
		/// </summary>
		readonly List<IPresenter> presenters;
		#endregion
		#region dataSyncDirsTable
		/// <summary>
		/// Private copy of the rows whose sync flag equals 1, filled by LoadDataSyncDirs during
		/// Connect in the order GetDir returned them for the SYNCPRIORITY sort. SaveDataToDb writes
		/// tables in this row order. It stays null until Connect has run, so a save before that
		/// fails with NullReferenceException on the foreach.
		/// </summary>
		MainDataSet.DATASYNCDIRSDataTable dataSyncDirsTable;
		#endregion
		#region currentSAUserDomain
		/// <summary>
		/// Taken from CurrentSAUserDomain.GetInstance() rather than constructed. Many list-form
		/// children receive this same object, and the CurrentSAUserDomain property exposes it.
		/// </summary>
		CurrentSAUserDomain 						currentSAUserDomain;
		#endregion
		#region serverConstraintsDomain
		/// <summary>
		/// Loaded in Connect. SaveDataToDb asks it to vet each table's changes before writing them.
		/// It is also passed to the ArtModGrp, ArtSDept, ArtPrnGrp and ArtExtGrp children so those
		/// can apply the same constraints.
		/// </summary>
		ServerConstraintsDomain						serverConstraintsDomain;
		#endregion
		#region inputDeviceDriversManager
		/// <summary>
		/// One instance shared by the input-device chooser child, the settings child and
		/// DeviceManagerDomain, so all three work against the same driver set.
		/// </summary>
		InputDeviceDriversManager 					inputDeviceDriversManager;
		#endregion
		#region nomenclatureFormPrentDomain
		#region ChildDomains
		/// <summary>
		/// Parent for the nomenclature form. It is constructed after its four children, the
		/// UpdateGroup and UpdateNomenclature parents and the search domain, because its
		/// constructor takes all seven objects.
		/// </summary>
		NomenclatureFormPrentDomain					nomenclatureFormPrentDomain;
		NomenclatureFormGroupChildDomain			nomenclatureFormGroupChildDomain;
		NomenclatureFormArtChildDomain				nomenclatureFormArtChildDomain;
		NomenclatureFormPrclevelChildDomain			nomenclatureFormPrclevelChildDomain;
		NomenclatureFormPackChildDomain				nomenclatureFormPackChildDomain;
		#endregion
		#endregion
		#region updateGroupFormParentDomain
		#region ChildDomains
		UpdateGroupFormParentDomain					updateGroupFormParentDomain;
		UpdateGroupFormGroupChildDomain				updateGroupFormGroupChildDomain;
		#endregion
		#endregion
		#region updateOfferFormParentDomain
		#region ChildDomains
		/// <summary>
		/// Six children of the offer update form. updateOfferFormParentDomain receives all six, in
		/// the argument order used at construction rather than the order of these fields.
		/// </summary>
		UpdateOfferFormOfferChildDomain				updateOfferFormOfferChildDomain;
		UpdateOfferFormSareaOfferChildDomain		updateOfferFormSareaOfferChildDomain;
		UpdateOfferFormSareaChildDomain				updateOfferFormSareaChildDomain;
		UpdateOfferFormDiscOfferChildDomain			updateOfferFormDiscOfferChildDomain;
		UpdateOfferFormBonusOfferChildDomain		updateOfferFormBonusOfferChildDomain;
		UpdateOfferFormSaleOfferChildDomain			updateOfferFormSaleOfferChildDomain;
		UpdateOfferFormParentDomain					updateOfferFormParentDomain;
		#endregion
		#endregion
		#region offerFormParentDomain
		#region ChildDomains
		OfferFormOfferChildDomain					offerFormOfferChildDomain;
		OfferFormParentDomain						offerFormParentDomain;
		#endregion
		#endregion
		#region chooseOfferFormParentDomain
		#region ChildDomains
		ChooseOfferFormOfferChildDomain				chooseOfferFormOfferChildDomain;
		ChooseOfferFormParentDomain					chooseOfferFormParentDomain;
		#endregion
		#endregion
		#region sareaFormParentDomain
		#region ChildDomains
		SareaFormSareaChildDomain					sareaFormSareaChildDomain;
		SareaFormParentDomain						sareaFormParentDomain;
		#endregion
		#endregion
		#region barcFormParentDomain
		#region ChildDomains
		BarcFormBarcChildDomain						barcFormBarcChildDomain;
		BarcFormParentDomain						barcFormParentDomain;
		#endregion
		#endregion
		#region updateBarcFormParentDomain
		#region ChildDomains
		UpdateBarcFormBarcChildDomain				updateBarcFormBarcChildDomain;
		UpdateBarcFormParentDomain					updateBarcFormParentDomain;
		#endregion
		#endregion
		#region updateSareaFormParentDomain
		#region ChildDomains
		/// <summary>
		/// Eight children of the Sarea update form. The constructor call for
		/// updateSareaFormParentDomain passes them in a different order than these fields are
		/// declared. The argument order is what binds each child to a constructor parameter.
		/// </summary>
		UpdateSareaFormArtHotKeySetChildDomain		updateSareaFormArtHotKeySetChildDomain;
		UpdateSareaFormFirmChildDomain				updateSareaFormFirmChildDomain;
		UpdateSareaFormWarehouseChildDomain			updateSareaFormWarehouseChildDomain;
		UpdateSareaFormSareaChildDomain				updateSareaFormSareaChildDomain;
		UpdateSareaFormCashProfileChildDomain		updateSareaFormCashProfileChildDomain;
		UpdateSareaFormPrclevelChildDomain			updateSareaFormPrclevelChildDomain;
		UpdateSareaFormSareaPrcChildDomain			updateSareaFormSareaPrcChildDomain;
		UpdateSareaFormParentDomain					updateSareaFormParentDomain;
		UpdateSareaFormPrnSchemeChildDomain			updateSareaFormPrnSchemeChildDomain;
		#endregion
		#endregion
		#region parentFormParentDomain
		#region ChildDomains
		/// <summary>
		/// Parent for the top-level form. Its firm and Sarea children are the first two refreshed
		/// in UpdateAllDomainSource.
		/// </summary>
		ParentFormParentDomain						parentFormParentDomain;
		ParentFormFirmChildDomain					parentFormFirmChildDomain;
		ParentFormSareaChildDomain					parentFormSareaChildDomain;
		#endregion
		#endregion
		#region unitFormParentDomain
		#region ChildDomains
		UnitFormUnitChildDomain						unitFormUnitChildDomain;
		UnitFormParentDomain						unitFormParentDomain;
		#endregion
		#endregion
		#region updateUnitFormParentDomain
		#region ChildDomains
		UpdateUnitFormParentDomain					updateUnitFormParentDomain;
		UpdateUnitFormUnitChildDomain				updateUnitFormUnitChildDomain;
		#endregion
		#endregion
		#region chooseClntFormParentDomain	
		#region ChildDomains
		ChooseClntFormParentDomain					chooseClntFormParentDomain;
		ChooseClntFormClntChildDomain				chooseClntFormClntChildDomain;
		#endregion
		#endregion
		#region saUserProfileFormParentDomain
		#region ChildDomains
		SaUserProfileFormParentDomain					saUserProfileFormParentDomain;
		SaUserProfileFormSaUserProfileChildDomain		saUserProfileFormSaUserProfileChildDomain;
		#endregion
		#endregion
		#region dCardFormParentDomain
		#region ChildDomains
		/// <summary>
		/// The child type and field names here are spelled as they appear in the type definitions.
		/// Any reference to them, including the refresh call in UpdateAllDomainSource, must use the
		/// same spelling.
		/// </summary>
		DCardFormDCardChildDamain					dCardFormDCardChildDamain;
		DCardFormParentDomain						dCardFormParentDomain;
		#endregion
		#endregion
		#region updateDCardFormParentDomain
		#region ChildDomains
		UpdateDCardFormParentDomain					updateDCardFormParentDomain;
		UpdateDCardFormDCardChildDomain				updateDCardFormDCardChildDomain;
		#endregion
		#endregion
		#region updateSaUserProfileFormParentDomain
		#region ChildDomains
		/// <summary>
		/// The profile update parent is exposed directly through UpdateSaUserProfileFormDomain, as
		/// well as being wrapped by saUserProfileFormParentDomain.
		/// </summary>
		UpdateSaUserProfileFormParentDomain				updateSaUserProfileFormParentDomain;
		UpdateSaUserProfileFormSaUserProfileChildDomain	updateSaUserProfileFormSaUserProfileChildDomain;
		UpdateSaUserProfileFormSaUserPvgChildDomain		updateSaUserProfileFormSaUserPvgChildDomain;
		#endregion
		#endregion
		#region cashierGrpFormParentDomain
		#region ChildDomains
		CashierGrpFormParentDomain					cashierGrpFormParentDomain;
		CashierGrpFormCashierGrpChildDomain			cashierGrpFormCashierGrpChildDomain;
		#endregion
		#endregion
		#region updateCashierGrpFormParentDomain
		#region ChildDomains
		UpdateCashierGrpFormParentDomain			updateCashierGrpFormParentDomain;
		UpdateCashierGrpFormCashierGrpChildDomain	updateCashierGrpFormCashierGrpChildDomain;
		UpdateCashierGrpFormCashierPvgChildDomain	updateCashierGrpFormCashierPvgChildDomain;
		#endregion
		#endregion
		#region cashierFormParentDomain
		#region ChildDomains
		CashierFormParentDomain						cashierFormParentDomain;
		CashierFormCashierChildDomain				cashierFormCashierChildDomain;
		#endregion
		#endregion
		#region updateCashierFormParentDomain
		#region ChildDomains
		UpdateCashierFormParentDomain				updateCashierFormParentDomain;
		UpdateCashierFormCashierChildDomain			updateCashierFormCashierChildDomain;
		UpdateCashierFormCashierGrpChildDomain		updateCashierFormCashierGrpChildDomain;
		UpdateCashierFormSareaChildDomain			updateCashierFormSareaChildDomain;
		UpdateCashierFormSareaCashierChildDomain	updateCashierFormSareaCashierChildDomain;
		#endregion
		#endregion
		#region saUserFormParentDomain
		#region ChildDomains
		SaUserFormParentDomain						saUserFormParentDomain;
		SaUserFormSaUserChildDomain					saUserFormSaUserChildDomain;
		#endregion
		#endregion
		#region updateSaUserFormParentDomain
		#region ChildDomains
		UpdateSaUserFormParentDomain				updateSaUserFormParentDomain;
		UpdateSaUserFormSaUserChildDomain			updateSaUserFormSaUserChildDomain;
		UpdateSaUserFormSaUserProfileChildDomain	updateSaUserFormSaUserProfileChildDomain;
		#endregion
		#endregion
		#region updateCashProfileFormParentDomain
		#region ChildDomains
		/// <summary>
		/// Seven children of the cash profile update form, all passed to
		/// updateCashProfileFormParentDomain in the order declared here.
		/// </summary>
		UpdateCashProfileFormParentDomain				updateCashProfileFormParentDomain;
		UpdateCashProfileFormCashProfileChildDomain		updateCashProfileFormCashProfileChildDomain;
		UpdateCashProfileFormCashProfileSPvgChildDomain	updateCashProfileFormCashProfileSPvgChildDomain;
		UpdateCashProfileFormCashProfileBPvgChildDomain	updateCashProfileFormCashProfileBPvgChildDomain;
		UpdateCashProfileFormCashProfilePvgChildDomain	updateCashProfileFormCashProfilePvgChildDomain;
		UpdateCashProfileFormCashProfileColorChildDomain updateCashProfileFormCashProfileColorChildDomain;
		UpdateCashProfileFormCashProfileKeyChildDomain	updateCashProfileFormCashProfileKeyChildDomain;
		UpdateCashProfileFormSysLogProfileChildDomain	updateCashProfileFormSysLogProfileChildDomain;
		#endregion
		#endregion
		#region cashProfileFormParentDomain
		#region ChildDomains
		CashProfileFormCashProfileChildDomain			cashProfileFormCashProfileChildDomain;
		CashProfileFormParentDomain						cashProfileFormParentDomain;
		#endregion
		#endregion
		#region artHotKeySetFormParentDomain
		#region ChildDomains
		ArtHotKeySetFormParentDomain					artHotKeySetFormParentDomain;
		ArtHotKeySetFormArtHotKeySetChildDomain			artHotKeySetFormArtHotKeySetChildDomain;
		#endregion
		#endregion
		#region updateArtHotKeySetFormParentDomain
		#region ChildDomains
		UpdateArtHotKeySetFormArtHotKeySetChildDomain	updateArtHotKeySetFormArtHotKeySetChildDomain;
		UpdateArtHotKeySetFormParentDomain	 			updateArtHotKeySetFormParentDomain;
		#endregion
		#endregion
		#region artHotKeyFormParentDomain
		#region ChildDomains
		ArtHotKeyFormParentDomain						artHotKeyFormParentDomain;
		ArtHotKeyFormArtHotKeyChildDomain				artHotKeyFormArtHotKeyChildDomain;
		#endregion
		#endregion
		#region updateArtHotKeyFormParentDomain
		#region ChildDomains
		UpdateArtHotKeyFormArtHotKeySetChildDomain		updateArtHotKeyFormArtHotKeySetChildDomain;
		UpdateArtHotKeyFormArtChildDomain				updateArtHotKeyFormArtChildDomain;
		UpdateArtHotKeyFormArtHotKeyChildDomain			updateArtHotKeyFormArtHotKeyChildDomain;
		UpdateArtHotKeyFormPackChildDomain				updateArtHotKeyFormPackChildDomain;
		UpdateArtHotKeyFormParentDomain					updateArtHotKeyFormParentDomain;
		#endregion
		#endregion
		#region firmFormParentDomain
		#region ChildDomains
		FirmFormParentDomain							firmFormParentDomain;
		FirmFormFirmChildDomain							firmFormFirmChildDomain;
		#endregion
		#endregion
		#region updateFirmFormParentDomain
		#region ChildDomains
		UpdateFirmFormParentDomain						updateFirmFormParentDomain;
		UpdateFirmFormFirmChildDomain					updateFirmFormFirmChildDomain;
		#endregion
		#endregion
		#region discOfferFormParentDomain
		#region ChildDomains
		DiscOfferFormParentDomain						discOfferFormParentDomain;
		DiscOfferFormDiscOfferChildDomain				discOfferFormDiscOfferChildDomain;
		#endregion
		#endregion
		#region updateDiscOfferFormParentDomain
		#region ChildDomains
		UpdateDiscOfferFormDiscOfferChildDomain			updateDiscOfferFormDiscOfferChildDomain;
		UpdateDiscOfferFormParentDomain					updateDiscOfferFormParentDomain;
		#endregion
		#endregion
		#region discFormParentDomain
		#region ChildDomains
		DiscFormParentDomain							discFormParentDomain;
		DiscFormDiscChildDomain							discFormDiscChildDomain;
		#endregion
		#endregion
		#region updateDiscFormParentDomain
		#region ChildDomains
		UpdateDiscFormDiscChildDomain					updateDiscFormDiscChildDomain;
		UpdateDiscFormParentDomain						updateDiscFormParentDomain;
		#endregion
		#endregion
		#region clntFormParentDomain
		#region ChildDomains
		ClntFormClntChildDamain							clntFormClntChildDamain;
		ClntFormParentDomain							clntFormParentDomain;
		#endregion 
		#endregion
		#region updateClntFormParentDomain
		#region ChildDomains
		UpdateClntFormClntChildDomain					updateClntFormClntChildDomain;
		UpdateClntFormClntGrpChildDomain				updateClntFormClntGrpChildDomain;
		UpdateClntFormParentDomain						updateClntFormParentDomain;
		UpdateClntFormCompanyChildDomain				updateClntFormCompanyChildDomain;
		#endregion
		#endregion
		#region updateSDeptFormParentDomain
		#region ChildDomains
		UpdateSDeptFormParentDomain						updateSDeptFormParentDomain;
		UpdateSDeptFormSDeptChildDomain					updateSDeptFormSDeptChildDomain;
		UpdateSDeptFormSAreaChildDomain					updateSDeptFormSAreaChildDomain;
		#endregion
		#endregion
		#region sDeptFormParentDomain
		#region ChildDomains
		SDeptFormParentDomain							sDeptFormParentDomain;
		SDeptFormArtChildDomain							sDeptFormArtChildDomain;
		SDeptFormArtSDeptChildDomain					sDeptFormArtSDeptChildDomain;
		SDeptFormGrpChildDomain							sDeptFormGrpChildDomain;
		SDeptFormSDeptChildDomain						sDeptFormSDeptChildDomain;
		#endregion
		#endregion
		#region updateExBarcFormParentDomain	
		#region ChildDomains
		UpdateExBarcFormExBarcChildDomain					updateExBarcFormExBarcChildDomain;
		UpdateExBarcFormParentDomain						updateExBarcFormParentDomain;
		#endregion
		#endregion
		#region exBarcFormParentDomain
		#region ChildDomains
		ExBarcFormExBarcChildDomain							exBarcFormExBarcChildDomain;
		ExBarcFormParentDomain								exBarcFormParentDomain;
		#endregion
		#endregion
		#region chooseUnitParentDomain
		#region ChildDomains
		/// <summary>
		/// Chooser pairs such as this one take no update parent. They are handed to update parents
		/// that need to let the user pick a value.
		/// </summary>
		ChooseUnitChildDomain								chooseUnitChildDomain;
		ChooseUnitParentDomain								chooseUnitParentDomain;
		#endregion
		#endregion
		#region updatePackFormParentDomain
		#region ChildDomains
		UpdatePackFormPackChildDomain						updatePackFormPackChildDomain;
		UpdatePackFormParentDomain							updatePackFormParentDomain;
		#endregion
		#endregion
		#region updateNomenclatureFormParentDomain
		#region ChildDomains
		UpdateNomenclatureFormNomenclatureChildDomain		updateNomenclatureFormNomenclatureChildDomain;
		UpdateNomenclatureFormTaxGrpChildDomain				updateNomenclatureFormTaxGrpChildDomain;
		UpdateNomenclatureFormOfferChildDomain				updateNomenclatureFormOfferChildDomain;
		UpdateNomenclatureFormPrcLevelChildDomain			updateNomenclatureFormPrcLevelChildDomain;
		UpdateNomenclatureFormModGrpChildDomain				updateNomenclatureFormModGrpChildDomain;
		UpdateNomenclatureFormParentDomain					updateNomenclatureFormParentDomain;
		#endregion
		#endregion
		#region chooseClntGrpFormParentDomain
		#region ChildDomains
		ChooseClntGrpParentDomain							chooseClntGrpParentDomain;
		ChooseClntGrpChildDomain							chooseClntGrpChildDomain;
		#endregion
		#endregion
		#region chooseDiscountArtFormParentDomain
		#region ChildDomains
		ChooseDiscountArtParentDomain						chooseDiscountArtParentDomain;
		ChooseDiscountArtChildDomain						chooseDiscountArtChildDomain;
		#endregion		
		#endregion
		#region chooseDiscountClientFormParentDomain
		#region ChildDomains
		ChooseDiscountClientParentDomain					chooseDiscountClientParentDomain;
		ChooseDiscountClientChildDomain						chooseDiscountClientChildDomain;
		#endregion		
		#endregion
		#region updateDiscValAndCondFormParentDomain
		#region ChildDomains
		UpdateDiscValAndCondFormPrcLevelChildDomain			updateDiscValAndCondFormPrcLevelChildDomain;
		UpdateDiscValAndCondFormClntGrpChildDomain			updateDiscValAndCondFormClntGrpChildDomain;
		UpdateDiscValAndCondFormParentDomain				updateDiscValAndCondFormParentDomain;
		#endregion
		#endregion
		#region clntGrpFormParentDomain
		#region ChildDomains
		ClntGrpFormParentDomain								clntGrpFormParentDomain;
		ClntGrpFormClntGrpChildDomain						clntGrpFormClntGrpChildDomain;
		#endregion
		#endregion
		#region updateClntGrpFormParentDomain
		#region ChildDomains
		UpdateClntGrpFormParentDomain						updateClntGrpFormParentDomain;
		UpdateClntGrpFormClntGrpChildDomain					updateClntGrpFormClntGrpChildDomain;
		UpdateClntGrpFormDiscChildDomain					updateClntGrpFormDiscChildDomain;
		UpdateClntGrpFormBonusChildDomain					updateClntGrpFormBonusChildDomain;
		UpdateClntGrpFormSareaChildDomain					updateClntGrpFormSareaChildDomain;
		UpdateClntGrpFormSareaClntGrpChildDomain			updateClntGrpFormSareaClntGrpChildDomain;
		#endregion
		#endregion
		#region taxGrpFormParentDomain
		#region ChildDomains
		TaxGrpFormParentDomain								taxGrpFormParentDomain;
		TaxGrpFormTaxGrpChildDomain							taxGrpFormTaxGrpChildDomain;
		#endregion
		#endregion
		#region settingsFormParentDomain
		#region ChildDomains
		SettingsFormParentDomain							settingsFormParentDomain;
		SettingsFormInputDeviceChildDomain					settingsFormInputDeviceChildDomain;
		#endregion
		#endregion
		#region chooseInputDeviceFormParentDomain
		#region ChildDomains
		ChooseInputDeviceFormParentDomain					chooseInputDeviceFormParentDomain;
		ChooseInputDeviceFormInputDeviceChildDomain			chooseInputDeviceFormInputDeviceChildDomain;
		#endregion
		#endregion
		#region updatePrcLevelFormParentDomain
		#region ChildDomains
		UpdatePrcLevelFormParentDomain						updatePrcLevelFormParentDomain;
		UpdatePrcLevelFormPrcLevelChildDomain				updatePrcLevelFormPrcLevelChildDomain;
		#endregion
		#endregion
		#region prcLevelFormParentDomain
		#region ChildDomains
		PrcLevelFormParentDomain							prcLevelFormParentDomain;
		PrcLevelFormPrcLevelChildDomain						prcLevelFormPrcLevelChildDomain;
		#endregion
		#endregion
		#region stringsFormParentDomain
		#region ChildDomains
		StringsFormParentDomain								stringsFormParentDomain;
		StringsFormStringsChildDomain						stringsFormStringsChildDomain;
		#endregion
		#endregion
		#region updateStringsFormParentDomain
		#region ChildDomains
		UpdateStringsFormParentDomain						updateStringsFormParentDomain;
		UpdateStringsFormStringsChildDomain					updateStringsFormStringsChildDomain;
		#endregion
		#endregion
		#region binaryDataFormParentDomain
		#region ChildDomains
		BinaryDataFormParentDomain							binaryDataFormParentDomain;
		BinaryDataFormBinaryDataChildDomain					binaryDataFormBinaryDataChildDomain;
		#endregion
		#endregion
		#region updateBinaryDataFormParentDomain
		#region ChildDomains
		UpdateBinaryDataFormParentDomain					updateBinaryDataFormParentDomain;
		UpdateBinaryDataFormBinaryDataChildDomain			updateBinaryDataFormBinaryDataChildDomain;
		#endregion
		#endregion
		#region updateNumbersFormParentDomain
		#region ChildDomains
		UpdateNumbersFormParentDomain						updateNumbersFormParentDomain;
		UpdateNumbersFormNumbersChildDomain					updateNumbersFormNumbersChildDomain;
		#endregion
		#endregion
		#region numbersFormParentDomain
		#region ChildDomain
		NumbersFormParentDomain								numbersFormParentDomain;
		NumbersFormNumbersChildDomain						numbersFormNumbersChildDomain;
		#endregion
		#endregion
		#region propertyGrpFormParentDomain
		#region ChildDomains
		PropertyGrpFormParentDomain							propertyGrpFormParentDomain;
		PropertyGrpFormPropertyGrpChildDomain				propertyGrpFormPropertyGrpChildDomain;
		#endregion
		#endregion
		#region updatePropertyGrpFormParentDomain
		#region ChildDomains
		UpdatePropertyGrpFormParentDomain					updatePropertyGrpFormParentDomain;
		UpdatePropertyGrpFormPropertyGrpChildDomain			updatePropertyGrpFormPropertyGrpChildDomain;
		UpdatePropertyGrpFormStrPropertyChildDomain			updatePropertyGrpFormStrPropertyChildDomain;
		UpdatePropertyGrpFormNumPropertyChildDomain			updatePropertyGrpFormNumPropertyChildDomain;
		UpdatePropertyGrpFormBinPropertyChildDomain			updatePropertyGrpFormBinPropertyChildDomain;
		#endregion
		#endregion
		#region chooseStringFormParentDomain
		#region ChildDomain
		ChooseStringFormParentDomain						chooseStringFormParentDomain;
		ChooseStringFormStringsChildDomain					chooseStringFormStringsChildDomain;
		#endregion
		#endregion
		#region chooseNumberFormParentDomain
		#region ChildDomain
		ChooseNumberFormParentDomain						chooseNumberFormParentDomain;
		ChooseNumberFormNumbersChildDomain					chooseNumberFormNumbersChildDomain;
		#endregion
		#endregion
		#region chooseBinaryDataFormParentDomain
		#region ChildDomain
		ChooseBinaryDataFormParentDomain					chooseBinaryDataFormParentDomain;
		ChooseBinaryDataFormBinaryDataChildDomain			chooseBinaryDataFormBinaryDataChildDomain;
		#endregion
		#endregion
		#region choosePropertyGrpFormParentDomain
		#region ChildDomain
		ChoosePropertyGrpFormParentDomain					choosePropertyGrpFormParentDomain;
		ChoosePropertyGrpFormPropertyGrpChildDomain			choosePropertyGrpFormPropertyGrpChildDomain;
		#endregion
		#endregion
		#region tareFormParentDomain	
		#region ChildDomain
		TareFormParentDomain									tareFormParentDomain;
		TareFormTareChildDomain									tareFormTareChildDomain;
		#endregion
		#endregion
		#region updateTareFormParentDomain	
		#region ChildDomain
		UpdateTareFormParentDomain							updateTareFormParentDomain;
		UpdateTareFormTareChildDomain						updateTareFormTareChildDomain;
		#endregion
		#endregion
		#region chooseTareFormParentDomain	
		#region ChildDomain
		ChooseTareFormParentDomain							chooseTareFormParentDomain;
		ChooseTareFormTareChildDomain						chooseTareFormTareChildDomain;
		#endregion
		#endregion
		#region artSearchingFormDomain
		#region ChildDomain
		/// <summary>
		/// Two separate instances of the same search domain type. One goes to the nomenclature
		/// parent and the other to the place update parent. UpdateAllDomainSource refreshes each
		/// one separately.
		/// </summary>
		ArtSearchingFormDomain								nomenclatureFormArtSearchingFormDomain;
		ArtSearchingFormDomain								updatePlaceFormArtSearchingFormDomain;
		#endregion
		#endregion
		#region updateModGrpFormParentDomain
		#region ChildDomains
		UpdateModGrpFormParentDomain						updateModGrpFormParentDomain;
		UpdateModGrpFormModGrpChildDomain					updateModGrpFormModGrpChildDomain;
		#endregion
		#endregion
		#region modGrpFormParentDomain
		#region ChildDomains
		ModGrpFormParentDomain								modGrpFormParentDomain;
		ModGrpFormArtChildDomain							modGrpFormArtChildDomain;
		ModGrpFormArtModGrpChildDomain						modGrpFormArtModGrpChildDomain;
		ModGrpFormGrpChildDomain							modGrpFormGrpChildDomain;
		ModGrpFormModGrpChildDomain							modGrpFormModGrpChildDomain;
		#endregion
		#endregion
		#region prnFormParentDomain
		#region ChildDomains
		PrnFormPrnChildDomain								prnFormPrnChildDomain;
		PrnFormParentDomain									prnFormParentDomain;
		#endregion
		#endregion
		#region updatePrnFormParentDomain
		#region ChildDomains
		UpdatePrnFormParentDomain							updatePrnFormParentDomain;
		UpdatePrnFormPrnChildDomain							updatePrnFormPrnChildDomain;
		#endregion
		#endregion
		#region prnGrpFormParentDomain
		#region ChildDomains
		PrnGrpFormParentDomain								prnGrpFormParentDomain;
		PrnGrpFormArtChildDomain							prnGrpFormArtChildDomain;
		PrnGrpFormArtPrnGrpChildDomain						prnGrpFormArtPrnGrpChildDomain;
		PrnGrpFormGrpChildDomain							prnGrpFormGrpChildDomain;
		PrnGrpFormPrnGrpChildDomain							prnGrpFormPrnGrpChildDomain;
		#endregion
		#endregion
		#region updatePrnGrpFormParentDomain
		#region ChildDomains
		UpdatePrnGrpFormParentDomain						updatePrnGrpFormParentDomain;
		UpdatePrnGrpFormPrnGrpChildDomain					updatePrnGrpFormPrnGrpChildDomain;
		UpdatePrnGrpFormSareaChildDomain					updatePrnGrpFormSareaChildDomain;
		UpdatePrnGrpFormPrnChildDomain						updatePrnGrpFormPrnChildDomain;
		UpdatePrnGrpFormPrnPrnGrpChildDomain				updatePrnGrpFormPrnPrnGrpChildDomain;
		#endregion
		#endregion
		#region extGrpFormParentDomain
		#region ChildDomains
		ExtGrpFormParentDomain								extGrpFormParentDomain;
		ExtGrpFormArtChildDomain							extGrpFormArtChildDomain;
		ExtGrpFormArtExtGrpChildDomain						extGrpFormArtExtGrpChildDomain;
		ExtGrpFormGrpChildDomain							extGrpFormGrpChildDomain;
		ExtGrpFormExtGrpChildDomain							extGrpFormExtGrpChildDomain;
		#endregion
		#endregion
		#region updateExtGrpFormParentDomain
		#region ChildDomains
		UpdateExtGrpFormParentDomain						updateExtGrpFormParentDomain;
		UpdateExtGrpFormExtGrpChildDomain					updateExtGrpFormExtGrpChildDomain;
		#endregion
		#endregion
		#region txtBinFormParentDomain
		#region ChildDomains
		TxtBinFormTxtBinChildDomain							txtBinFormTxtBinChildDomain;
		TxtBinFormParentDomain								txtBinFormParentDomain;
		#endregion
		#endregion
		#region updateTxtBinFormParentDomain
		#region ChildDomains
		UpdateTxtBinFormParentDomain						updateTxtBinFormParentDomain;
		UpdateTxtBinFormTxtBinChildDomain					updateTxtBinFormTxtBinChildDomain;
		UpdateTxtBinFormSareaChildDomain					updateTxtBinFormSareaChildDomain;
		UpdateTxtBinFormSareaTxtBinChildDomain				updateTxtBinFormSareaTxtBinChildDomain;
		#endregion
		#endregion
		#region hallFormParentDomain
		#region ChildDomains
		HallFormParentDomain									hallFormParentDomain;
		HallFormHallChildDomain									hallFormHallChildDomain;
		#endregion
		#endregion
		#region updateHallFormParentDomain
		#region ChildDomains
		UpdateHallFormParentDomain								updateHallFormParentDomain;
		UpdateHallFormSareaChildDomain							updateHallFormSareaChildDomain;
		UpdateHallFormHallChildDomain							updateHallFormHallChildDomain;
		UpdateHallFormPlaceChildDomain							updateHallFormPlaceChildDomain;
		UpdateHallFormPrnSchemeChildDomain						updateHallFormPrnSchemeChildDomain;
		#endregion
		#endregion
		#region updatePlaceFormParentDomain
		#region ChildDomains
		UpdatePlaceFormParentDomain								updatePlaceFormParentDomain;
		UpdatePlaceFormPlaceChildDomain							updatePlaceFormPlaceChildDomain;
		UpdatePlaceFormPrnSchemeChildDomain						updatePlaceFormPrnSchemeChildDomain;
		#endregion
		#endregion
		#region updatePrnSchemeFormParentDomain
		#region ChildDomains
		UpdatePrnSchemeFormParentDomain							updatePrnSchemeFormParentDomain;
		UpdatePrnSchemeFormPrnSchemeChildDomain					updatePrnSchemeFormPrnSchemeChildDomain;
		UpdatePrnSchemeFormPrnGrpChildDomain					updatePrnSchemeFormPrnGrpChildDomain;
		UpdatePrnSchemeFormPrnGrpPrnSchemeChildDomain			updatePrnSchemeFormPrnGrpPrnSchemeChildDomain;
		#endregion
		#endregion
		#region prnSchemeFormParentDomain
		#region ChildDomains
		PrnSchemeFormParentDomain								prnSchemeFormParentDomain;
		PrnSchemeFormPrnSchemeChildDomain						prnSchemeFormPrnSchemeChildDomain;
		#endregion
		#endregion
		#region deviceManagerDomain
		/// <summary>
		/// Built last in CreateDomains from the shared input-device drivers manager, and exposed
		/// through the DeviceManagerDomain property.
		/// </summary>
		DeviceManagerDomain										deviceManagerDomain;
		#endregion
		/// <summary>
		/// The single instance that GetInstance creates on its first call and returns on every
		/// later call.
		/// </summary>
		static DomainsManager domainsManager;

		/// <summary>
		/// Private, so GetInstance is the only way to obtain the object. The DB manager and dataset
		/// must be assigned before CreateDomains, because every domain constructor receives them.
		/// The presenter list must exist before any registration call.
		/// </summary>
		DomainsManager()
		{
			dBManager = DBManager.GetInstance();
			mainDataSet = MainDataSetHolder.GetInstance();
			presenters = new List<IPresenter>();
			// Copies the calling thread's culture into DomainResourceManager, so later lookups
			// such as the policy-breach message in SaveDataToDb use the culture of the thread that
			// first called GetInstance.
			DomainResourceManager.SetCultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture);
			CreateDomains();
		}

		/// <summary>
		/// Builds the domain graph in dependency order. Each child gets the shared DBManager and
		/// MainDataSet, and most list-form children also get the current user. Each parent gets its
		/// children plus any parent it opens, so a parent used as an argument must be created
		/// earlier in this method or null is passed. Most parents then have DataNeedToBeSavedToDb
		/// pointed at SaveDataAndInformAboutModifications, so a save raised from any of those forms
		/// writes every synchronised table's pending changes.
		/// </summary>
		private void CreateDomains()
		{
			Log.Write("CreateDomains()", Log.MessageType.TRACE, this);

			// Created first because four art-group children built later take it as a constructor
			// argument.
			serverConstraintsDomain = new ServerConstraintsDomain(dBManager, mainDataSet);

			// Fully qualified because, inside this class, the simple name CurrentSAUserDomain
			// binds to the property declared below rather than to the type.
			currentSAUserDomain = QuaneRen.MP2003.SAManager.Domain.CurrentSAUserDomain.GetInstance();
			// Created here so that the chooser, settings and device manager domains built near the
			// end all receive this one object.
			inputDeviceDriversManager = new InputDeviceDriversManager();

			#region ChooseClntGrpFormDomains
			// The chooser pairs for ClntGrp, discount art and discount client come first because
			// the DiscValAndCond update parent below takes all three parents.
			chooseClntGrpChildDomain = new ChooseClntGrpChildDomain(dBManager, mainDataSet);
			chooseClntGrpParentDomain = new ChooseClntGrpParentDomain(chooseClntGrpChildDomain);
			#endregion
			#region ChooseDiscountArtFormDomains
			chooseDiscountArtChildDomain = new ChooseDiscountArtChildDomain(dBManager, mainDataSet);
			chooseDiscountArtParentDomain = new ChooseDiscountArtParentDomain(chooseDiscountArtChildDomain);
			#endregion
			#region ChooseDiscountClientFormDomains
			chooseDiscountClientChildDomain = new ChooseDiscountClientChildDomain(dBManager, mainDataSet);
			chooseDiscountClientParentDomain = new ChooseDiscountClientParentDomain(chooseDiscountClientChildDomain);
			#endregion
			#region UpdateDiscValAndCondFormDomains
			updateDiscValAndCondFormPrcLevelChildDomain = new UpdateDiscValAndCondFormPrcLevelChildDomain(dBManager, mainDataSet);
			updateDiscValAndCondFormClntGrpChildDomain = new UpdateDiscValAndCondFormClntGrpChildDomain(dBManager, mainDataSet);
			// Receives two children and three chooser parents. This one instance is then passed to
			// both updateDiscOfferFormParentDomain and updateDiscFormParentDomain, so both forms
			// reuse it.
			updateDiscValAndCondFormParentDomain = new UpdateDiscValAndCondFormParentDomain(updateDiscValAndCondFormPrcLevelChildDomain,
																							updateDiscValAndCondFormClntGrpChildDomain,
																							chooseClntGrpParentDomain,
																							chooseDiscountArtParentDomain,
																							chooseDiscountClientParentDomain);
			#endregion
			#region ChooseOfferFormDomains
			chooseOfferFormOfferChildDomain = new ChooseOfferFormOfferChildDomain(dBManager, mainDataSet);
			chooseOfferFormParentDomain = new ChooseOfferFormParentDomain(chooseOfferFormOfferChildDomain);
			#endregion
			#region UpdateExBarcFormDomains,
			updateExBarcFormExBarcChildDomain = new UpdateExBarcFormExBarcChildDomain(dBManager, mainDataSet);
			updateExBarcFormParentDomain = new UpdateExBarcFormParentDomain(updateExBarcFormExBarcChildDomain);
			#endregion
			#region ExBarcFormDomains
			exBarcFormExBarcChildDomain = new ExBarcFormExBarcChildDomain(dBManager, mainDataSet);
			// The ExBarc list parent takes its update parent, so that update parent is built just
			// above. The list parent is then passed to the pack update parent.
			exBarcFormParentDomain = new ExBarcFormParentDomain(exBarcFormExBarcChildDomain, updateExBarcFormParentDomain);
			#endregion
			#region ChooseUnitFormDomains
			chooseUnitChildDomain = new ChooseUnitChildDomain(dBManager, mainDataSet);
			chooseUnitParentDomain = new ChooseUnitParentDomain(chooseUnitChildDomain);
			#endregion
			#region ChoosePropertyGrpFormDomains
			choosePropertyGrpFormPropertyGrpChildDomain = new ChoosePropertyGrpFormPropertyGrpChildDomain(dBManager, mainDataSet);
			choosePropertyGrpFormParentDomain = new ChoosePropertyGrpFormParentDomain(choosePropertyGrpFormPropertyGrpChildDomain);
			#endregion
			#region ChooseTareFormDomains
			chooseTareFormTareChildDomain = new ChooseTareFormTareChildDomain(dBManager, mainDataSet);
			chooseTareFormParentDomain = new ChooseTareFormParentDomain(chooseTareFormTareChildDomain);
			#endregion
			#region UpdatePackFormDomains
			updatePackFormPackChildDomain = new UpdatePackFormPackChildDomain(dBManager, mainDataSet);
			// Takes the unit, offer, PropertyGrp and tare choosers and the ExBarc list parent, all
			// built above. It is itself passed to the nomenclature update parent, so it has to
			// exist before that parent.
			updatePackFormParentDomain = new UpdatePackFormParentDomain(updatePackFormPackChildDomain,
																		chooseUnitParentDomain,
																		exBarcFormParentDomain,
																		chooseOfferFormParentDomain,
																		choosePropertyGrpFormParentDomain,
																		chooseTareFormParentDomain);
			#endregion
			#region UpdateNomenclatureFormDomains
			updateNomenclatureFormNomenclatureChildDomain = new UpdateNomenclatureFormNomenclatureChildDomain(dBManager, mainDataSet);
			updateNomenclatureFormTaxGrpChildDomain = new UpdateNomenclatureFormTaxGrpChildDomain(dBManager, mainDataSet);
			// Unlike its sibling children, this child also takes the offer chooser parent as a
			// third argument.
			updateNomenclatureFormOfferChildDomain = new UpdateNomenclatureFormOfferChildDomain(dBManager, mainDataSet,chooseOfferFormParentDomain);
			updateNomenclatureFormPrcLevelChildDomain = new UpdateNomenclatureFormPrcLevelChildDomain(dBManager, mainDataSet);
			updateNomenclatureFormModGrpChildDomain = new UpdateNomenclatureFormModGrpChildDomain(dBManager, mainDataSet);
			// Gathers five children plus the pack update parent. The nomenclature list parent
			// below receives this object, so it must be built first.
			updateNomenclatureFormParentDomain = new UpdateNomenclatureFormParentDomain(updateNomenclatureFormNomenclatureChildDomain,
																						updateNomenclatureFormTaxGrpChildDomain,
																						updateNomenclatureFormOfferChildDomain,
																						updateNomenclatureFormPrcLevelChildDomain,
																						updateNomenclatureFormModGrpChildDomain,
																						updatePackFormParentDomain);
			// With this subscription, a save raised from the nomenclature update form runs the
			// full write, refresh and clear cycle in SaveDataAndInformAboutModifications.
			updateNomenclatureFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region ChooseOfferFormDomains
			chooseOfferFormOfferChildDomain = new ChooseOfferFormOfferChildDomain(dBManager, mainDataSet);
			chooseOfferFormParentDomain = new ChooseOfferFormParentDomain(chooseOfferFormOfferChildDomain);
			#endregion
			#region UpdateGroupFormDomains
			updateGroupFormGroupChildDomain = new UpdateGroupFormGroupChildDomain(dBManager, mainDataSet);
			updateGroupFormParentDomain = new UpdateGroupFormParentDomain(updateGroupFormGroupChildDomain,
																		chooseOfferFormParentDomain);
			updateGroupFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region NomenclatureFormDomains
			// List-form children take the current user domain as a third argument. The list
			// children in most later groups do the same.
			nomenclatureFormGroupChildDomain = new NomenclatureFormGroupChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			nomenclatureFormArtChildDomain = new NomenclatureFormArtChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			nomenclatureFormPrclevelChildDomain = new NomenclatureFormPrclevelChildDomain(dBManager, mainDataSet);
			nomenclatureFormPackChildDomain = new NomenclatureFormPackChildDomain(dBManager, mainDataSet);
			// First of the two search domain instances. It gets its own field so that
			// UpdateAllDomainSource can refresh it after a save.
			nomenclatureFormArtSearchingFormDomain = new ArtSearchingFormDomain(dBManager, mainDataSet);
			nomenclatureFormPrentDomain = new NomenclatureFormPrentDomain(nomenclatureFormGroupChildDomain,
																			nomenclatureFormArtChildDomain,
																			nomenclatureFormPrclevelChildDomain,
																			nomenclatureFormPackChildDomain,
																			updateGroupFormParentDomain,
																			updateNomenclatureFormParentDomain,
																			nomenclatureFormArtSearchingFormDomain);
			nomenclatureFormPrentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateOfferFormDomains
			updateOfferFormOfferChildDomain = new UpdateOfferFormOfferChildDomain(dBManager, mainDataSet);
			updateOfferFormSareaOfferChildDomain = new UpdateOfferFormSareaOfferChildDomain(dBManager, mainDataSet);
			updateOfferFormSareaChildDomain = new UpdateOfferFormSareaChildDomain(dBManager, mainDataSet);
			updateOfferFormDiscOfferChildDomain = new UpdateOfferFormDiscOfferChildDomain(dBManager, mainDataSet);
			updateOfferFormBonusOfferChildDomain = new UpdateOfferFormBonusOfferChildDomain(dBManager, mainDataSet);
			updateOfferFormSaleOfferChildDomain = new UpdateOfferFormSaleOfferChildDomain(dBManager, mainDataSet);
			updateOfferFormParentDomain = new UpdateOfferFormParentDomain(updateOfferFormOfferChildDomain,
																		updateOfferFormSareaOfferChildDomain,
																		updateOfferFormSareaChildDomain,
																		updateOfferFormDiscOfferChildDomain,
																		updateOfferFormBonusOfferChildDomain,
																		updateOfferFormSaleOfferChildDomain);
			updateOfferFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region OfferFormDomains
			offerFormOfferChildDomain = new OfferFormOfferChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			// Each list parent takes its update parent, which is why every update group is
			// constructed just before the matching list group. The same pattern repeats through
			// the rest of this method.
			offerFormParentDomain = new OfferFormParentDomain(offerFormOfferChildDomain,updateOfferFormParentDomain);
			offerFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateSareaFormsDomains
			updateSareaFormArtHotKeySetChildDomain = new UpdateSareaFormArtHotKeySetChildDomain(dBManager, mainDataSet);
			updateSareaFormFirmChildDomain = new UpdateSareaFormFirmChildDomain(dBManager, mainDataSet);
			updateSareaFormWarehouseChildDomain = new UpdateSareaFormWarehouseChildDomain(dBManager, mainDataSet);
			updateSareaFormSareaChildDomain = new UpdateSareaFormSareaChildDomain(dBManager, mainDataSet);
			updateSareaFormCashProfileChildDomain = new UpdateSareaFormCashProfileChildDomain(dBManager, mainDataSet);
			updateSareaFormPrclevelChildDomain = new UpdateSareaFormPrclevelChildDomain(dBManager, mainDataSet);
			updateSareaFormSareaPrcChildDomain = new UpdateSareaFormSareaPrcChildDomain(dBManager, mainDataSet);
			updateSareaFormPrnSchemeChildDomain = new UpdateSareaFormPrnSchemeChildDomain(dBManager, mainDataSet);
			// The argument order here, not the field order above, decides which child fills which
			// constructor parameter.
			updateSareaFormParentDomain = new UpdateSareaFormParentDomain(updateSareaFormSareaChildDomain,
																		updateSareaFormFirmChildDomain,
																		updateSareaFormWarehouseChildDomain,
																		updateSareaFormArtHotKeySetChildDomain,
																		updateSareaFormCashProfileChildDomain,
																		updateSareaFormPrclevelChildDomain,
																		updateSareaFormSareaPrcChildDomain,
																		updateSareaFormPrnSchemeChildDomain);
			updateSareaFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region SareaFormChildDomains
			sareaFormSareaChildDomain = new SareaFormSareaChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			sareaFormParentDomain = new SareaFormParentDomain(sareaFormSareaChildDomain, updateSareaFormParentDomain);
			sareaFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateBarcFormDomains
			updateBarcFormBarcChildDomain = new UpdateBarcFormBarcChildDomain(dBManager, mainDataSet);
			updateBarcFormParentDomain = new UpdateBarcFormParentDomain(updateBarcFormBarcChildDomain);
			updateBarcFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region BarcFormDomains
			barcFormBarcChildDomain = new BarcFormBarcChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			barcFormParentDomain = new BarcFormParentDomain(barcFormBarcChildDomain, updateBarcFormParentDomain);
			barcFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region ParentFormDomains
			parentFormFirmChildDomain = new ParentFormFirmChildDomain(dBManager, mainDataSet);
			parentFormSareaChildDomain = new ParentFormSareaChildDomain(dBManager, mainDataSet);
			// The top-level parent takes only its firm and Sarea children. No
			// DataNeedToBeSavedToDb subscription is made for it.
			parentFormParentDomain = new ParentFormParentDomain(parentFormFirmChildDomain, parentFormSareaChildDomain);
			#endregion
			#region UpdateUnitFormDomains
			updateUnitFormUnitChildDomain = new UpdateUnitFormUnitChildDomain(dBManager, mainDataSet);
			updateUnitFormParentDomain = new UpdateUnitFormParentDomain(updateUnitFormUnitChildDomain);
			updateUnitFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UnitFormDomains
			unitFormUnitChildDomain = new UnitFormUnitChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			unitFormParentDomain = new UnitFormParentDomain(unitFormUnitChildDomain, updateUnitFormParentDomain);
			unitFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region ChooseClntFormDomains
			chooseClntFormClntChildDomain = new ChooseClntFormClntChildDomain(dBManager, mainDataSet);
			chooseClntFormParentDomain = new ChooseClntFormParentDomain(chooseClntFormClntChildDomain);
			// Of the chooser parents created in this method, this is the only one whose
			// DataNeedToBeSavedToDb event is hooked.
			chooseClntFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateDCardFormDomains
			updateDCardFormDCardChildDomain = new UpdateDCardFormDCardChildDomain(dBManager, mainDataSet);
			// Unlike most parents, this one also receives the DB manager and the dataset directly,
			// plus the Clnt chooser parent built just above.
			updateDCardFormParentDomain = new UpdateDCardFormParentDomain(dBManager, 
																		mainDataSet,
																		chooseClntFormParentDomain,
																		updateDCardFormDCardChildDomain);
			updateDCardFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region DCardFormDomains
			dCardFormDCardChildDamain = new DCardFormDCardChildDamain(dBManager, mainDataSet, currentSAUserDomain);
			dCardFormParentDomain = new DCardFormParentDomain(dCardFormDCardChildDamain, updateDCardFormParentDomain);
			dCardFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateSaUserProfileFormDomains
			updateSaUserProfileFormSaUserProfileChildDomain = new UpdateSaUserProfileFormSaUserProfileChildDomain(dBManager, mainDataSet);
			updateSaUserProfileFormSaUserPvgChildDomain = new UpdateSaUserProfileFormSaUserPvgChildDomain(dBManager, mainDataSet);
			updateSaUserProfileFormParentDomain = new UpdateSaUserProfileFormParentDomain(updateSaUserProfileFormSaUserPvgChildDomain,
																							updateSaUserProfileFormSaUserProfileChildDomain);
			updateSaUserProfileFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region SaUserProfileFormDomains
			// The field and the CurrentSAUserDomain property are both passed. The property returns
			// that same field, so the two arguments are one object, typed once as the class and
			// once as ICurrentSAUserDomain.
			saUserProfileFormSaUserProfileChildDomain = new SaUserProfileFormSaUserProfileChildDomain(dBManager,
																										mainDataSet,
																										currentSAUserDomain, this.CurrentSAUserDomain);
			saUserProfileFormParentDomain = new SaUserProfileFormParentDomain(saUserProfileFormSaUserProfileChildDomain,
																				updateSaUserProfileFormParentDomain);
			saUserProfileFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateCashierGrpFormDomains
			updateCashierGrpFormCashierGrpChildDomain = new UpdateCashierGrpFormCashierGrpChildDomain(dBManager, mainDataSet);
			updateCashierGrpFormCashierPvgChildDomain = new UpdateCashierGrpFormCashierPvgChildDomain(dBManager, mainDataSet);
			updateCashierGrpFormParentDomain = new UpdateCashierGrpFormParentDomain(updateCashierGrpFormCashierGrpChildDomain, 
																					updateCashierGrpFormCashierPvgChildDomain);
			updateCashierGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region CashierGrpFormDomains
			cashierGrpFormCashierGrpChildDomain = new CashierGrpFormCashierGrpChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			cashierGrpFormParentDomain = new CashierGrpFormParentDomain(cashierGrpFormCashierGrpChildDomain, updateCashierGrpFormParentDomain);
			cashierGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateCashierFormDomains
			updateCashierFormCashierChildDomain = new UpdateCashierFormCashierChildDomain(dBManager, mainDataSet);
			updateCashierFormCashierGrpChildDomain = new UpdateCashierFormCashierGrpChildDomain(dBManager, mainDataSet);
			updateCashierFormSareaChildDomain = new UpdateCashierFormSareaChildDomain(dBManager, mainDataSet);
			updateCashierFormSareaCashierChildDomain = new UpdateCashierFormSareaCashierChildDomain(dBManager, mainDataSet);
			updateCashierFormParentDomain = new UpdateCashierFormParentDomain(updateCashierFormCashierChildDomain, 
																				updateCashierFormCashierGrpChildDomain, 
																				updateCashierFormSareaChildDomain, 
																				updateCashierFormSareaCashierChildDomain);
			updateCashierFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region CashierFormDomains
			cashierFormCashierChildDomain = new CashierFormCashierChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			cashierFormParentDomain = new CashierFormParentDomain(cashierFormCashierChildDomain, updateCashierFormParentDomain);
			cashierFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateSaUserFormDomains
			updateSaUserFormSaUserChildDomain = new UpdateSaUserFormSaUserChildDomain(dBManager, mainDataSet);
			updateSaUserFormSaUserProfileChildDomain = new UpdateSaUserFormSaUserProfileChildDomain(dBManager, mainDataSet);
			updateSaUserFormParentDomain = new UpdateSaUserFormParentDomain(updateSaUserFormSaUserChildDomain, updateSaUserFormSaUserProfileChildDomain);
			updateSaUserFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region SaUserFormDomains
			saUserFormSaUserChildDomain = new SaUserFormSaUserChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			saUserFormParentDomain = new SaUserFormParentDomain(saUserFormSaUserChildDomain, updateSaUserFormParentDomain);
			saUserFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateCashProfileFormDomains
			updateCashProfileFormCashProfileChildDomain = new UpdateCashProfileFormCashProfileChildDomain(dBManager, mainDataSet);
			updateCashProfileFormCashProfileSPvgChildDomain = new UpdateCashProfileFormCashProfileSPvgChildDomain(dBManager, mainDataSet);
			updateCashProfileFormCashProfileBPvgChildDomain = new UpdateCashProfileFormCashProfileBPvgChildDomain(dBManager, mainDataSet);
			updateCashProfileFormCashProfilePvgChildDomain = new UpdateCashProfileFormCashProfilePvgChildDomain(dBManager, mainDataSet);
			updateCashProfileFormCashProfileColorChildDomain = new UpdateCashProfileFormCashProfileColorChildDomain(dBManager, mainDataSet);
			updateCashProfileFormCashProfileKeyChildDomain = new UpdateCashProfileFormCashProfileKeyChildDomain(dBManager, mainDataSet);
			updateCashProfileFormSysLogProfileChildDomain = new UpdateCashProfileFormSysLogProfileChildDomain(dBManager, mainDataSet);
			// All seven cash profile children go into one parent. The cash profile list parent
			// below wraps it.
			updateCashProfileFormParentDomain = new UpdateCashProfileFormParentDomain(updateCashProfileFormCashProfileChildDomain,
																				updateCashProfileFormCashProfileSPvgChildDomain,
																				updateCashProfileFormCashProfileBPvgChildDomain,
																				updateCashProfileFormCashProfilePvgChildDomain,
																				updateCashProfileFormCashProfileColorChildDomain,
																				updateCashProfileFormCashProfileKeyChildDomain,
																				updateCashProfileFormSysLogProfileChildDomain);
			updateCashProfileFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region CashProfileFormDomains
			cashProfileFormCashProfileChildDomain = new CashProfileFormCashProfileChildDomain(dBManager,
																								mainDataSet,
																								currentSAUserDomain);
			cashProfileFormParentDomain = new CashProfileFormParentDomain(cashProfileFormCashProfileChildDomain,
																				updateCashProfileFormParentDomain);
			cashProfileFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateArtHotKeySetFormDomains
			updateArtHotKeySetFormArtHotKeySetChildDomain = new UpdateArtHotKeySetFormArtHotKeySetChildDomain(dBManager, mainDataSet);
			updateArtHotKeySetFormParentDomain = new UpdateArtHotKeySetFormParentDomain(updateArtHotKeySetFormArtHotKeySetChildDomain);
			updateArtHotKeySetFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region ArtHotKeySetFormDomains
			artHotKeySetFormArtHotKeySetChildDomain = new ArtHotKeySetFormArtHotKeySetChildDomain(dBManager,
																									mainDataSet,
																									currentSAUserDomain);
			artHotKeySetFormParentDomain = new ArtHotKeySetFormParentDomain(artHotKeySetFormArtHotKeySetChildDomain,
				updateArtHotKeySetFormParentDomain);
			artHotKeySetFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateAtrHotKeyFormDomains
			updateArtHotKeyFormArtChildDomain = new UpdateArtHotKeyFormArtChildDomain(dBManager, mainDataSet);
			updateArtHotKeyFormArtHotKeyChildDomain = new UpdateArtHotKeyFormArtHotKeyChildDomain(dBManager, mainDataSet);
			updateArtHotKeyFormPackChildDomain = new UpdateArtHotKeyFormPackChildDomain(dBManager, mainDataSet);
			updateArtHotKeyFormArtHotKeySetChildDomain = new UpdateArtHotKeyFormArtHotKeySetChildDomain(dBManager, mainDataSet);
			updateArtHotKeyFormParentDomain = new UpdateArtHotKeyFormParentDomain(updateArtHotKeyFormArtHotKeyChildDomain, 
																				updateArtHotKeyFormArtChildDomain, 
																				updateArtHotKeyFormPackChildDomain, 
																				updateArtHotKeyFormArtHotKeySetChildDomain);
			updateArtHotKeyFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region ArtHotKeyFormDomains
			artHotKeyFormArtHotKeyChildDomain = new ArtHotKeyFormArtHotKeyChildDomain(dBManager,
																						mainDataSet,
																						currentSAUserDomain);
			artHotKeyFormParentDomain = new ArtHotKeyFormParentDomain(artHotKeyFormArtHotKeyChildDomain, 
																		updateArtHotKeyFormParentDomain);
			artHotKeyFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateFirmFormDomains
			updateFirmFormFirmChildDomain = new UpdateFirmFormFirmChildDomain(dBManager, mainDataSet);
			updateFirmFormParentDomain = new UpdateFirmFormParentDomain(updateFirmFormFirmChildDomain);
			updateFirmFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion 
			#region FirmFormDomains
			firmFormFirmChildDomain = new FirmFormFirmChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			firmFormParentDomain = new FirmFormParentDomain(firmFormFirmChildDomain, updateFirmFormParentDomain);
			firmFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateDiscOfferFormDomains
			updateDiscOfferFormDiscOfferChildDomain = new UpdateDiscOfferFormDiscOfferChildDomain(dBManager, mainDataSet);
			// Takes the DiscValAndCond update parent built near the top. The Disc update parent
			// built next receives the same instance.
			updateDiscOfferFormParentDomain = new UpdateDiscOfferFormParentDomain(updateDiscOfferFormDiscOfferChildDomain,
																					updateDiscValAndCondFormParentDomain);
			updateDiscOfferFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region DiscOfferFormDomains
			discOfferFormDiscOfferChildDomain = new DiscOfferFormDiscOfferChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			discOfferFormParentDomain = new DiscOfferFormParentDomain(discOfferFormDiscOfferChildDomain,
																		updateDiscOfferFormParentDomain);
			discOfferFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateDiscFormDomains
			updateDiscFormDiscChildDomain = new UpdateDiscFormDiscChildDomain(dBManager, mainDataSet);
			updateDiscFormParentDomain = new UpdateDiscFormParentDomain(updateDiscFormDiscChildDomain,
																			updateDiscValAndCondFormParentDomain);
			updateDiscFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region DiscFormDomains
			discFormDiscChildDomain = new DiscFormDiscChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			discFormParentDomain = new DiscFormParentDomain(discFormDiscChildDomain, updateDiscFormParentDomain);
			discFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateClntFormDomains
			updateClntFormClntChildDomain = new UpdateClntFormClntChildDomain(dBManager, mainDataSet);
			updateClntFormClntGrpChildDomain = new UpdateClntFormClntGrpChildDomain(dBManager, mainDataSet);
			updateClntFormCompanyChildDomain = new UpdateClntFormCompanyChildDomain(dBManager, mainDataSet);
			// Besides its three children, this parent takes the PropertyGrp chooser parent, the
			// same instance given to the pack update parent.
			updateClntFormParentDomain = new UpdateClntFormParentDomain(	updateClntFormClntChildDomain,
																			updateClntFormClntGrpChildDomain,
																			updateClntFormCompanyChildDomain,
																			choosePropertyGrpFormParentDomain);
			updateClntFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region ClntFormDomains
			clntFormClntChildDamain = new ClntFormClntChildDamain(dBManager, mainDataSet, currentSAUserDomain);
			clntFormParentDomain = new ClntFormParentDomain(clntFormClntChildDamain, updateClntFormParentDomain);
			clntFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateModGrpFormDomains
			updateModGrpFormModGrpChildDomain = new UpdateModGrpFormModGrpChildDomain(dBManager, mainDataSet);
			updateModGrpFormParentDomain = new UpdateModGrpFormParentDomain(	updateModGrpFormModGrpChildDomain);
			updateModGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region ModGrpFormDomains
			modGrpFormArtChildDomain = new ModGrpFormArtChildDomain(dBManager, mainDataSet);
			// Unlike the other children in this group, this one takes the server constraints
			// domain, which is why serverConstraintsDomain is created first.
			modGrpFormArtModGrpChildDomain = new ModGrpFormArtModGrpChildDomain(dBManager,
																				mainDataSet,
																				serverConstraintsDomain);
			modGrpFormGrpChildDomain = new ModGrpFormGrpChildDomain(dBManager, mainDataSet);
			modGrpFormModGrpChildDomain = new ModGrpFormModGrpChildDomain(	dBManager,
																			mainDataSet,
																			currentSAUserDomain);
			// Takes four children and its update parent. Its four children are also refreshed one
			// by one in UpdateAllDomainSource.
			modGrpFormParentDomain = new ModGrpFormParentDomain(modGrpFormModGrpChildDomain,
																modGrpFormGrpChildDomain,
																modGrpFormArtChildDomain,
																modGrpFormArtModGrpChildDomain,
																updateModGrpFormParentDomain);
			modGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateSDeptFormDomains
			updateSDeptFormSDeptChildDomain = new UpdateSDeptFormSDeptChildDomain(dBManager, mainDataSet);
			updateSDeptFormSAreaChildDomain = new UpdateSDeptFormSAreaChildDomain(dBManager, mainDataSet);
			updateSDeptFormParentDomain = new UpdateSDeptFormParentDomain(	updateSDeptFormSDeptChildDomain,
																			updateSDeptFormSAreaChildDomain);
			updateSDeptFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region SDeptFormDomains
			sDeptFormArtChildDomain = new SDeptFormArtChildDomain(dBManager, mainDataSet);
			// As in the ModGrp group, this link child receives the server constraints domain.
			sDeptFormArtSDeptChildDomain = new SDeptFormArtSDeptChildDomain(dBManager,
																			mainDataSet,
																			serverConstraintsDomain);
			sDeptFormGrpChildDomain = new SDeptFormGrpChildDomain(dBManager, mainDataSet);
			sDeptFormSDeptChildDomain = new SDeptFormSDeptChildDomain(	dBManager,
				mainDataSet,
				currentSAUserDomain);
			sDeptFormParentDomain = new SDeptFormParentDomain(	sDeptFormSDeptChildDomain,
																sDeptFormGrpChildDomain,
																sDeptFormArtChildDomain,
																sDeptFormArtSDeptChildDomain,
																updateSDeptFormParentDomain);
			sDeptFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateClntGrpFormDomains
			updateClntGrpFormClntGrpChildDomain = new UpdateClntGrpFormClntGrpChildDomain(dBManager, mainDataSet);
			updateClntGrpFormDiscChildDomain = new UpdateClntGrpFormDiscChildDomain(dBManager, mainDataSet);
			updateClntGrpFormBonusChildDomain = new UpdateClntGrpFormBonusChildDomain(dBManager, mainDataSet);
			updateClntGrpFormSareaChildDomain = new UpdateClntGrpFormSareaChildDomain(dBManager, mainDataSet);
			updateClntGrpFormSareaClntGrpChildDomain = new UpdateClntGrpFormSareaClntGrpChildDomain(dBManager, mainDataSet);
			updateClntGrpFormParentDomain = new UpdateClntGrpFormParentDomain(	updateClntGrpFormClntGrpChildDomain,
																				updateClntGrpFormDiscChildDomain,
																				updateClntGrpFormBonusChildDomain,
																				updateClntGrpFormSareaClntGrpChildDomain,
																				updateClntGrpFormSareaChildDomain);
			updateClntGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region ClntGrpFormDomains
			clntGrpFormClntGrpChildDomain = new ClntGrpFormClntGrpChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			clntGrpFormParentDomain = new ClntGrpFormParentDomain(clntGrpFormClntGrpChildDomain,updateClntGrpFormParentDomain);
			clntGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region TaxGrpFormDomains
			taxGrpFormTaxGrpChildDomain = new TaxGrpFormTaxGrpChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			taxGrpFormParentDomain = new TaxGrpFormParentDomain(taxGrpFormTaxGrpChildDomain);
			taxGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdatePrcLevelFormDomains
			updatePrcLevelFormPrcLevelChildDomain = new UpdatePrcLevelFormPrcLevelChildDomain(dBManager, mainDataSet);
			updatePrcLevelFormParentDomain = new UpdatePrcLevelFormParentDomain(updatePrcLevelFormPrcLevelChildDomain);
			updatePrcLevelFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region PrcLevelFormDomains
			prcLevelFormPrcLevelChildDomain = new PrcLevelFormPrcLevelChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			prcLevelFormParentDomain = new PrcLevelFormParentDomain(prcLevelFormPrcLevelChildDomain, updatePrcLevelFormParentDomain);
			prcLevelFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region ChooseInputDeviceFormDomains
			// Receives the shared drivers manager, as do the settings child and
			// DeviceManagerDomain.
			chooseInputDeviceFormInputDeviceChildDomain = new ChooseInputDeviceFormInputDeviceChildDomain(dBManager, mainDataSet, inputDeviceDriversManager);
			chooseInputDeviceFormParentDomain = new ChooseInputDeviceFormParentDomain(chooseInputDeviceFormInputDeviceChildDomain);
			#endregion
			#region SettingsFormDomains
			settingsFormInputDeviceChildDomain = new SettingsFormInputDeviceChildDomain(dBManager, mainDataSet, inputDeviceDriversManager);
			// The settings parent takes the input-device chooser parent, so the chooser pair is
			// built just before it.
			settingsFormParentDomain = new SettingsFormParentDomain(settingsFormInputDeviceChildDomain, chooseInputDeviceFormParentDomain);
			settingsFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateStringsFormDomains
			updateStringsFormStringsChildDomain = new UpdateStringsFormStringsChildDomain(dBManager, mainDataSet);
			updateStringsFormParentDomain = new UpdateStringsFormParentDomain(updateStringsFormStringsChildDomain);
			updateStringsFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region StringsFormDomains
			stringsFormStringsChildDomain = new StringsFormStringsChildDomain(	dBManager,
																				mainDataSet,
																				currentSAUserDomain);
			stringsFormParentDomain = new StringsFormParentDomain(stringsFormStringsChildDomain,
																	updateStringsFormParentDomain);
			stringsFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateBinaryDataFormDomains
			updateBinaryDataFormBinaryDataChildDomain = new UpdateBinaryDataFormBinaryDataChildDomain(dBManager, mainDataSet);
			updateBinaryDataFormParentDomain = new UpdateBinaryDataFormParentDomain(updateBinaryDataFormBinaryDataChildDomain);
			updateBinaryDataFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region BinaryDataFormDomains
			binaryDataFormBinaryDataChildDomain = new BinaryDataFormBinaryDataChildDomain(	dBManager,
																				mainDataSet,
																				currentSAUserDomain);
			binaryDataFormParentDomain = new BinaryDataFormParentDomain(binaryDataFormBinaryDataChildDomain,
																	updateBinaryDataFormParentDomain);
			binaryDataFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateNumbersFormDomains
			updateNumbersFormNumbersChildDomain = new UpdateNumbersFormNumbersChildDomain(dBManager, mainDataSet);
			updateNumbersFormParentDomain = new UpdateNumbersFormParentDomain(updateNumbersFormNumbersChildDomain);
			updateNumbersFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region NumbersFormsList
			numbersFormNumbersChildDomain = new NumbersFormNumbersChildDomain(	dBManager,
																				mainDataSet,
																				currentSAUserDomain);
			numbersFormParentDomain = new NumbersFormParentDomain(numbersFormNumbersChildDomain,
																	updateNumbersFormParentDomain);
			numbersFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region ChooseStringFormDomains
			chooseStringFormStringsChildDomain = new ChooseStringFormStringsChildDomain(dBManager, mainDataSet);
			chooseStringFormParentDomain = new ChooseStringFormParentDomain(chooseStringFormStringsChildDomain);
			#endregion
			#region ChooseNumberFormDomains
			chooseNumberFormNumbersChildDomain = new ChooseNumberFormNumbersChildDomain(dBManager, mainDataSet);
			chooseNumberFormParentDomain = new ChooseNumberFormParentDomain(chooseNumberFormNumbersChildDomain);
			#endregion
			#region ChooseBinaryDataFormDomains
			chooseBinaryDataFormBinaryDataChildDomain = new ChooseBinaryDataFormBinaryDataChildDomain(dBManager, mainDataSet);
			chooseBinaryDataFormParentDomain = new ChooseBinaryDataFormParentDomain(chooseBinaryDataFormBinaryDataChildDomain);
			#endregion
			#region UpdatePropertyGrpFormDomains
			updatePropertyGrpFormStrPropertyChildDomain = new UpdatePropertyGrpFormStrPropertyChildDomain(dBManager, mainDataSet);
			updatePropertyGrpFormNumPropertyChildDomain = new UpdatePropertyGrpFormNumPropertyChildDomain(dBManager, mainDataSet);
			updatePropertyGrpFormBinPropertyChildDomain = new UpdatePropertyGrpFormBinPropertyChildDomain(dBManager, mainDataSet);
			updatePropertyGrpFormPropertyGrpChildDomain = new UpdatePropertyGrpFormPropertyGrpChildDomain(dBManager, mainDataSet);
			// Takes four children plus the string, number and binary-data chooser parents, which
			// is why those three chooser pairs are created immediately above.
			updatePropertyGrpFormParentDomain = new UpdatePropertyGrpFormParentDomain(updatePropertyGrpFormPropertyGrpChildDomain,
																					updatePropertyGrpFormStrPropertyChildDomain,
																					updatePropertyGrpFormNumPropertyChildDomain,
																					updatePropertyGrpFormBinPropertyChildDomain,
																					chooseStringFormParentDomain,
																					chooseNumberFormParentDomain,
																					chooseBinaryDataFormParentDomain);
			updatePropertyGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region PropertyGrpFormDomains
			propertyGrpFormPropertyGrpChildDomain = new PropertyGrpFormPropertyGrpChildDomain(	dBManager,
																								mainDataSet,
																								currentSAUserDomain);
			propertyGrpFormParentDomain = new PropertyGrpFormParentDomain(propertyGrpFormPropertyGrpChildDomain,
																			updatePropertyGrpFormParentDomain);
			propertyGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateTareFormDomains
			updateTareFormTareChildDomain = new UpdateTareFormTareChildDomain(dBManager, mainDataSet);
			updateTareFormParentDomain = new UpdateTareFormParentDomain(updateTareFormTareChildDomain);
			updateTareFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region TareFormDomain
			tareFormTareChildDomain = new TareFormTareChildDomain(	dBManager,
																	mainDataSet,
																	currentSAUserDomain);
			tareFormParentDomain = new TareFormParentDomain(tareFormTareChildDomain,
															updateTareFormParentDomain);
			tareFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdatePrnFormDomains
			updatePrnFormPrnChildDomain = new UpdatePrnFormPrnChildDomain(dBManager, mainDataSet);
			updatePrnFormParentDomain = new UpdatePrnFormParentDomain(updatePrnFormPrnChildDomain);
			updatePrnFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region PrnFormDomains
			prnFormPrnChildDomain = new PrnFormPrnChildDomain(dBManager,
																		mainDataSet,
																		currentSAUserDomain);
			prnFormParentDomain = new PrnFormParentDomain(prnFormPrnChildDomain, updatePrnFormParentDomain);
			prnFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdatePrnGrpFormDomains
			updatePrnGrpFormPrnChildDomain = new UpdatePrnGrpFormPrnChildDomain(dBManager, mainDataSet);
			updatePrnGrpFormSareaChildDomain = new UpdatePrnGrpFormSareaChildDomain(dBManager, mainDataSet);
			updatePrnGrpFormPrnGrpChildDomain = new UpdatePrnGrpFormPrnGrpChildDomain(dBManager, mainDataSet);
			updatePrnGrpFormPrnPrnGrpChildDomain = new UpdatePrnGrpFormPrnPrnGrpChildDomain(dBManager, mainDataSet);
			updatePrnGrpFormParentDomain = new UpdatePrnGrpFormParentDomain(updatePrnGrpFormPrnGrpChildDomain,
																			updatePrnGrpFormSareaChildDomain,
																			updatePrnGrpFormPrnChildDomain,
																			updatePrnGrpFormPrnPrnGrpChildDomain);
			updatePrnGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region PrnGrpFormDomains
			prnGrpFormArtChildDomain = new PrnGrpFormArtChildDomain(dBManager, mainDataSet);
			// Same pattern as the ModGrp and SDept groups: the link child takes the server
			// constraints domain.
			prnGrpFormArtPrnGrpChildDomain = new PrnGrpFormArtPrnGrpChildDomain(dBManager,
																				mainDataSet,
																				serverConstraintsDomain);
			prnGrpFormGrpChildDomain = new PrnGrpFormGrpChildDomain(dBManager, mainDataSet);
			prnGrpFormPrnGrpChildDomain = new PrnGrpFormPrnGrpChildDomain(	dBManager,
																			mainDataSet,
																			currentSAUserDomain);
			prnGrpFormParentDomain = new PrnGrpFormParentDomain(prnGrpFormPrnGrpChildDomain,
																prnGrpFormGrpChildDomain,
																prnGrpFormArtChildDomain,
																prnGrpFormArtPrnGrpChildDomain,
																updatePrnGrpFormParentDomain);
			prnGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateExtGrpFormDomains
			updateExtGrpFormExtGrpChildDomain = new UpdateExtGrpFormExtGrpChildDomain(dBManager, mainDataSet);
			updateExtGrpFormParentDomain = new UpdateExtGrpFormParentDomain(updateExtGrpFormExtGrpChildDomain);
			updateExtGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region ExtGrpFormDomains
			extGrpFormArtChildDomain = new ExtGrpFormArtChildDomain(dBManager, mainDataSet);
			// The ExtGrp link child is the fourth that receives the server constraints domain.
			extGrpFormArtExtGrpChildDomain = new ExtGrpFormArtExtGrpChildDomain(dBManager,
																				mainDataSet,
																				serverConstraintsDomain);
			extGrpFormGrpChildDomain = new ExtGrpFormGrpChildDomain(dBManager, mainDataSet);
			extGrpFormExtGrpChildDomain = new ExtGrpFormExtGrpChildDomain(	dBManager,
																			mainDataSet,
																			currentSAUserDomain);
			extGrpFormParentDomain = new ExtGrpFormParentDomain(extGrpFormExtGrpChildDomain,
																extGrpFormGrpChildDomain,
																extGrpFormArtChildDomain,
																extGrpFormArtExtGrpChildDomain,
																updateExtGrpFormParentDomain);
			extGrpFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdateTxtBinFormDomains
			updateTxtBinFormTxtBinChildDomain = new UpdateTxtBinFormTxtBinChildDomain(dBManager, mainDataSet);
			updateTxtBinFormSareaChildDomain = new UpdateTxtBinFormSareaChildDomain(dBManager, mainDataSet);
			updateTxtBinFormSareaTxtBinChildDomain = new UpdateTxtBinFormSareaTxtBinChildDomain(dBManager, mainDataSet);
			updateTxtBinFormParentDomain = new UpdateTxtBinFormParentDomain(updateTxtBinFormTxtBinChildDomain,
																			updateTxtBinFormSareaChildDomain,
																			updateTxtBinFormSareaTxtBinChildDomain);
			updateTxtBinFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region TxtBinFormDomains
			txtBinFormTxtBinChildDomain = new TxtBinFormTxtBinChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			txtBinFormParentDomain = new TxtBinFormParentDomain(txtBinFormTxtBinChildDomain, updateTxtBinFormParentDomain);
			txtBinFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdatePlaceFormDomains
			// This child is constructed from the dataset alone, without the DB manager.
			updatePlaceFormPlaceChildDomain = new UpdatePlaceFormPlaceChildDomain(mainDataSet);
			updatePlaceFormPrnSchemeChildDomain = new UpdatePlaceFormPrnSchemeChildDomain(dBManager, mainDataSet);
			// Second instance of the search domain, used only by the place update parent.
			updatePlaceFormArtSearchingFormDomain = new ArtSearchingFormDomain(dBManager, mainDataSet);
			// Passed to the hall update parent below, so it has to be created before that parent.
			// No save subscription is made for it here.
			updatePlaceFormParentDomain = new UpdatePlaceFormParentDomain(updatePlaceFormPlaceChildDomain,
																			updatePlaceFormPrnSchemeChildDomain,
																			updatePlaceFormArtSearchingFormDomain);
			#endregion
			#region UpdateHallFormDomains
			updateHallFormSareaChildDomain = new UpdateHallFormSareaChildDomain(dBManager, mainDataSet);
			updateHallFormHallChildDomain = new UpdateHallFormHallChildDomain(dBManager, mainDataSet);
			updateHallFormPlaceChildDomain = new UpdateHallFormPlaceChildDomain(dBManager, mainDataSet);
			updateHallFormPrnSchemeChildDomain = new UpdateHallFormPrnSchemeChildDomain(dBManager, mainDataSet);
			// Takes the place update parent as a fourth argument, so hall editing can open the
			// place form built just above.
			updateHallFormParentDomain = new UpdateHallFormParentDomain(updateHallFormHallChildDomain,
																		updateHallFormSareaChildDomain,
																		updateHallFormPlaceChildDomain,
																		updatePlaceFormParentDomain,
																		updateHallFormPrnSchemeChildDomain);
			updateHallFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region HallFormDomains
			hallFormHallChildDomain = new HallFormHallChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			hallFormParentDomain = new HallFormParentDomain(hallFormHallChildDomain, updateHallFormParentDomain);
			hallFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region UpdatePrnSchemeFormDomains
			updatePrnSchemeFormPrnGrpChildDomain = new UpdatePrnSchemeFormPrnGrpChildDomain(dBManager, mainDataSet);
			updatePrnSchemeFormPrnGrpPrnSchemeChildDomain = new UpdatePrnSchemeFormPrnGrpPrnSchemeChildDomain(dBManager, mainDataSet);
			updatePrnSchemeFormPrnSchemeChildDomain = new UpdatePrnSchemeFormPrnSchemeChildDomain(dBManager, mainDataSet);
			updatePrnSchemeFormParentDomain = new UpdatePrnSchemeFormParentDomain(updatePrnSchemeFormPrnSchemeChildDomain,
																					updatePrnSchemeFormPrnGrpChildDomain,
																					updatePrnSchemeFormPrnGrpPrnSchemeChildDomain);
			updatePrnSchemeFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region PrnSchemeFormDomains
			prnSchemeFormPrnSchemeChildDomain = new PrnSchemeFormPrnSchemeChildDomain(dBManager, mainDataSet, currentSAUserDomain);
			prnSchemeFormParentDomain = new PrnSchemeFormParentDomain(prnSchemeFormPrnSchemeChildDomain, updatePrnSchemeFormParentDomain);
			prnSchemeFormParentDomain.DataNeedToBeSavedToDb += SaveDataAndInformAboutModifications;
			#endregion
			#region DeviceManagerDomain
			// Created last. It takes the same drivers manager the chooser and settings children
			// got, along with the DB manager and dataset.
			deviceManagerDomain = new DeviceManagerDomain(inputDeviceDriversManager, dBManager, mainDataSet);
			#endregion
		}

		/// <summary>
		/// Must run after GetInstance and before SaveData or any save event. It opens the
		/// connection, fills the sync-table list that saves depend on, loads the constraints used
		/// to vet changes, and initialises the profile singleton with a new SAManagerProfileDataSet
		/// and the same DB manager. There is no try block, so if a later step throws,
		/// dBManager.Open() is not undone here.
		/// </summary>
		public void Connect()
		{
			Log.Write("Connect()", Log.MessageType.TRACE, this);
			dBManager.Open();
			LoadDataSyncDirs();
			serverConstraintsDomain.LoadConstraints();
			SAManagerProfile saManagerProfile = SAManagerProfile.GetInstance();
			saManagerProfile.Initialise(new SAManagerProfileDataSet(), dBManager);
		}

		/// <summary>
		/// Only closes the connection. The domains, the dataset and dataSyncDirsTable stay in
		/// memory. A later Connect reloads the sync list and the constraints.
		/// </summary>
		public void Disconnect()
		{
			Log.Write("Disconnect()", Log.MessageType.TRACE, this);
			dBManager.Close();
		}

		/// <summary>
		/// Static, so callers can test the connection before GetInstance builds the domain graph.
		/// The result and errorMessage come straight from DBManager.TryToConnect. The static field
		/// set here is the same one the constructor later assigns.
		/// </summary>
		public static bool TryToConnect(out string errorMessage)
		{
			Log.Write("TryToConnect()", Log.MessageType.TRACE, null);
			dBManager = DBManager.GetInstance();
			return (dBManager.TryToConnect(out errorMessage));
		}

		/// <summary>
		/// Static helper that reaches the database information through DBManager without needing a
		/// DomainsManager instance. It also refreshes the shared static field.
		/// </summary>
		public static DataBaseInfo GetDataBaseInfo()
		{
			Log.Write("GetDataBaseInfo()", Log.MessageType.TRACE, null);
			dBManager = DBManager.GetInstance();
			return dBManager.GetDataBaseInfo();
		}

		/// <summary>
		/// Static pass-through that forwards the version limit and script path unchanged to
		/// DBManager.UpdateDataBaseVersion. It can run before the domain graph exists.
		/// </summary>
		public static void UpdateDataBaseVersion(ushort maxHiDbVer, string scriptPath)
		{
			Log.Write("UpdateDataBaseVersion()", Log.MessageType.TRACE, null);
			dBManager = DBManager.GetInstance();
			dBManager.UpdateDataBaseVersion(maxHiDbVer, scriptPath);
		}

		/// <summary>
		/// Returns exactly what the current user domain reports for the password. The only other
		/// effect in this class is the trace entry written through the scratch message.
		/// </summary>
		public bool Login(string password)
		{
			message = "Login()";
			Log.Write(message, Log.MessageType.TRACE, this);
			return currentSAUserDomain.LoadUserDataFromDb(password);
		}

		/// <summary>
		/// Loads the rows flagged for synchronisation into dataSyncDirsTable. The rows go through
		/// the shared DATASYNCDIRS table and are copied out, and the shared table is left empty.
		/// </summary>
		private void LoadDataSyncDirs()
		{
			Log.Write("LoadDataSyncDirs()", Log.MessageType.TRACE, this);
			// Built from the typed column's name. For a column named SYNCDIR the filter reads
			// "SYNCDIR = 1", so only rows with that flag set are fetched.
			string filter = mainDataSet.DATASYNCDIRS.SYNCDIRColumn.ColumnName + " = 1";
			// Only the column name is passed as the sort. The order GetDir returns becomes the
			// order in which SaveDataToDb writes tables.
			string sort = mainDataSet.DATASYNCDIRS.SYNCPRIORITYColumn.ColumnName;
			System.Data.DataTable table = dBManager.GetDir(mainDataSet.DATASYNCDIRS.TableName, filter, sort,"",false);
			try
			{
				// Merging into the typed dataset places the fetched rows into DATASYNCDIRS with
				// its schema, so the copy below holds typed DATASYNCDIRSRow objects that
				// SaveDataToDb can enumerate.
				mainDataSet.Merge(table);
				// The cast relies on Copy producing the typed table class. The copy keeps no link
				// to the shared table, so the Clear in the finally block does not empty it.
				dataSyncDirsTable = (MainDataSet.DATASYNCDIRSDataTable)mainDataSet.DATASYNCDIRS.Copy();
			}
			finally
			{
				// Runs even if Merge or Copy throws, so DATASYNCDIRS in the shared dataset is
				// always left empty. Otherwise the next save would clear it anyway, since that
				// table is not among the two that are kept.
				mainDataSet.DATASYNCDIRS.Clear();
			}
		}

		/// <summary>
		/// Public entry point for an explicit save. It runs the same cycle as any
		/// DataNeedToBeSavedToDb event.
		/// </summary>
		public void SaveData()
		{
			SaveDataAndInformAboutModifications();
		}
		
		/// <summary>
		/// The order matters. The database write comes first, so a failure throws before any
		/// refresh or clearing and the pending changes stay in the dataset. The ModificationManager
		/// copy must be taken before the tables are cleared. Presenters read the modifications
		/// inside UpdateAllDomainSource before ResetChanges discards them.
		/// </summary>
		private void SaveDataAndInformAboutModifications()
		{
			SaveDataToDb();
			// Taken while the dataset still holds the rows and their change states. After the
			// clearing loop below, there would be nothing left to copy.
			ModificationManager.GetInstance().CopyDataSet(mainDataSet);
			UpdateAllDomainSource();
			// The if statement is the loop body. Each table except SAMGRACTION and
			// SAMGRACTIONFIELDS is cleared. DataTable.Clear removes rows outright instead of
			// marking them deleted, so the next GetChanges on a cleared table returns null and
			// already-saved edits are not written twice.
			foreach (System.Data.DataTable table in mainDataSet.Tables)
			if (table != mainDataSet.SAMGRACTION && table != mainDataSet.SAMGRACTIONFIELDS)
			{table.Clear();}
		}

		/// <summary>
		/// Writes pending changes inside one transaction that is always ended. Synchronised tables
		/// go first, in dataSyncDirsTable order, and each is checked against server constraints.
		/// The two local device tables follow. Any exception, including a policy breach, triggers
		/// RollBackransaction and is rethrown to the caller.
		/// </summary>
		private void SaveDataToDb()
		{
			Log.Write("SaveDataAndInformAboutModifications()", Log.MessageType.TRACE, this);
			try
			{
				// Opened before the loop, so every UpdateDir and ClearDir call below runs within
				// this one transaction.
				dBManager.BeginTransaction();
				// For example, if the sync rows name tables A and B in that order plus C, and the
				// dataset has only A and B, A's changes are vetted and written first, then B's. C
				// is passed over by the check below.
				foreach (MainDataSet.DATASYNCDIRSRow row in dataSyncDirsTable)
				{
					// Tables.IndexOf returns -1 when the dataset has no table with that name, so
					// sync rows for tables this dataset does not hold are skipped silently.
					if (mainDataSet.Tables.IndexOf(row.DIRNAME) != -1)
					{
						// GetChanges returns a separate table holding only added, modified and
						// deleted rows, or null when there are none. The test below therefore
						// skips both the null and the empty cases.
						System.Data.DataTable changes = mainDataSet.Tables[row.DIRNAME].GetChanges();
						if (changes != null && changes.Rows.Count != 0)
						{
							bool isConstraintsDisturbed;
							string typeBreach;
							// Both out values are always read. typeBreach is only used to build
							// the message when isConstraintsDisturbed is true.
							serverConstraintsDomain.IsConstraintsDisturbed(changes, out isConstraintsDisturbed, out typeBreach);
							if (isConstraintsDisturbed)
							{
								// The resource text is formatted with the breach type and the
								// table name. Throwing stops the loop, so later tables are not
								// written, and control passes to the catch block.
								message = DomainResourceManager.GetString(5400);
								message = string.Format(message, typeBreach, changes.TableName);
								throw new ServerPolicyException(message);
							}
							// Only the change copy is sent. The rows in mainDataSet keep their
							// change state until the caller clears the tables.
							dBManager.UpdateDir(changes);
						}
					}
				}
				// local tables
				System.Data.DataTable localSAMGRDeviceTable;
				// The local device tables are handled after the synchronised ones and are not
				// vetted by the constraints domain. Unlike the loop above, only the null case is
				// tested here.
				localSAMGRDeviceTable = mainDataSet.LOCALSAMGRDEVICE.GetChanges();
				if (localSAMGRDeviceTable != null)
				{
					// The column is removed from the change copy only, so the dataset's
					// LOCALSAMGRDEVICE keeps it. The table sent to ClearDir and UpdateDir lacks
					// DEVICEFRIENDLYNAME.
					localSAMGRDeviceTable.Columns.Remove(
						mainDataSet.LOCALSAMGRDEVICE.DEVICEFRIENDLYNAMEColumn.ColumnName
					);
					// ClearDir is called before UpdateDir on the same change table. The two-step
					// order is the same for both local tables.
					dBManager.ClearDir(localSAMGRDeviceTable);
					dBManager.UpdateDir(localSAMGRDeviceTable);
				}
				System.Data.DataTable localSAMGRDeviceParamTable;
				localSAMGRDeviceParamTable = mainDataSet.LOCALSAMGRDEVICEPARAM.GetChanges();
				if (localSAMGRDeviceParamTable != null)
				{
					dBManager.ClearDir(localSAMGRDeviceParamTable);
					dBManager.UpdateDir(localSAMGRDeviceParamTable);
				}
			}
			catch
			{
				// A bare catch, so every exception type leads here. The plain throw rethrows the
				// original exception with its stack intact, after RollBackransaction is called.
				dBManager.RollBackransaction();
				throw;
			}
			finally
			{		
				// Runs on both paths, after RollBackransaction when something failed, so
				// EndTransaction is always the last call made on the transaction.
				dBManager.EndTransaction();
   			}
		}

		/// <summary>
		/// Tells the list-form child domains and both search domains to reload, then notifies each
		/// registered presenter, then resets ModificationManager. The update-form children are not
		/// in this list.
		/// </summary>
		private void UpdateAllDomainSource()
		{
			Log.Write("UpdateAllDomainSource()", Log.MessageType.TRACE, this);
			try
			{
				// If any of these calls throws, the exception is logged and rethrown. The
				// presenters are then not notified and ResetChanges is not reached, and
				// SaveDataAndInformAboutModifications stops before clearing the tables.
				parentFormFirmChildDomain.SendUpdateSourceMessage();
				parentFormSareaChildDomain.SendUpdateSourceMessage();
				nomenclatureFormGroupChildDomain.SendUpdateSourceMessage();
				nomenclatureFormArtChildDomain.SendUpdateSourceMessage();
				nomenclatureFormPrclevelChildDomain.SendUpdateSourceMessage();
				nomenclatureFormPackChildDomain.SendUpdateSourceMessage();
				sDeptFormSDeptChildDomain.SendUpdateSourceMessage();
				sDeptFormGrpChildDomain.SendUpdateSourceMessage();
				sDeptFormArtChildDomain.SendUpdateSourceMessage();
				sDeptFormArtSDeptChildDomain.SendUpdateSourceMessage();
				dCardFormDCardChildDamain.SendUpdateSourceMessage();
				offerFormOfferChildDomain.SendUpdateSourceMessage();
				sareaFormSareaChildDomain.SendUpdateSourceMessage();
				barcFormBarcChildDomain.SendUpdateSourceMessage();
				unitFormUnitChildDomain.SendUpdateSourceMessage();
				saUserProfileFormSaUserProfileChildDomain.SendUpdateSourceMessage();
				cashierGrpFormCashierGrpChildDomain.SendUpdateSourceMessage();
				cashierFormCashierChildDomain.SendUpdateSourceMessage();
				saUserFormSaUserChildDomain.SendUpdateSourceMessage();
				artHotKeySetFormArtHotKeySetChildDomain.SendUpdateSourceMessage();
				artHotKeyFormArtHotKeyChildDomain.SendUpdateSourceMessage();
				firmFormFirmChildDomain.SendUpdateSourceMessage();
				discOfferFormDiscOfferChildDomain.SendUpdateSourceMessage();
				discFormDiscChildDomain.SendUpdateSourceMessage();
				clntFormClntChildDamain.SendUpdateSourceMessage();
				cashProfileFormCashProfileChildDomain.SendUpdateSourceMessage();
				clntGrpFormClntGrpChildDomain.SendUpdateSourceMessage();
				taxGrpFormTaxGrpChildDomain.SendUpdateSourceMessage();
				prcLevelFormPrcLevelChildDomain.SendUpdateSourceMessage();
				stringsFormStringsChildDomain.SendUpdateSourceMessage();
				binaryDataFormBinaryDataChildDomain.SendUpdateSourceMessage();
				numbersFormNumbersChildDomain.SendUpdateSourceMessage();
				propertyGrpFormPropertyGrpChildDomain.SendUpdateSourceMessage();
				tareFormTareChildDomain.SendUpdateSourceMessage();
				// Both search domain instances are refreshed, one for the nomenclature form and
				// one for the place update form.
				nomenclatureFormArtSearchingFormDomain.SendUpdateSourceMessage();
				updatePlaceFormArtSearchingFormDomain.SendUpdateSourceMessage();
				modGrpFormModGrpChildDomain.SendUpdateSourceMessage();
				modGrpFormGrpChildDomain.SendUpdateSourceMessage();
				modGrpFormArtChildDomain.SendUpdateSourceMessage();
				modGrpFormArtModGrpChildDomain.SendUpdateSourceMessage();
				prnFormPrnChildDomain.SendUpdateSourceMessage();
				prnGrpFormPrnGrpChildDomain.SendUpdateSourceMessage();
				prnGrpFormGrpChildDomain.SendUpdateSourceMessage();
				prnGrpFormArtChildDomain.SendUpdateSourceMessage();
				prnGrpFormArtPrnGrpChildDomain.SendUpdateSourceMessage();
				extGrpFormExtGrpChildDomain.SendUpdateSourceMessage();
				extGrpFormGrpChildDomain.SendUpdateSourceMessage();
				extGrpFormArtChildDomain.SendUpdateSourceMessage();
				extGrpFormArtExtGrpChildDomain.SendUpdateSourceMessage();
				txtBinFormTxtBinChildDomain.SendUpdateSourceMessage();
				hallFormHallChildDomain.SendUpdateSourceMessage();
				prnSchemeFormPrnSchemeChildDomain.SendUpdateSourceMessage();
			}
			catch (Exception ex)
			{
				// The exception is logged with this object as context before being rethrown
				// unchanged.
				Log.Write(ex, this);
				throw;
			}
			// This runs only after every child refresh succeeded. It iterates the live list, so
			// registering or unregistering a presenter from inside ApplyLatestDataModifications
			// makes the enumerator throw on its next step.
			foreach (IPresenter presenter in presenters)
			{
				try
				{
					// Each presenter has its own try, so one presenter's failure is logged and the
					// remaining presenters are still notified.
					presenter.ApplyLatestDataModifications();
				}
				catch (Exception ex)
				{
					Log.Write(ex, this);
				}
			}
			// Called once after all presenters, so each presenter sees the same set of
			// modifications before they are reset.
			ModificationManager.GetInstance().ResetChanges();
		}

		/// <summary>
		/// Appends without checking for duplicates. A presenter added twice is notified twice per
		/// save.
		/// </summary>
		public void RegisterPresenterForNotifications(IPresenter presenter)
		{
			presenters.Add(presenter);
		}

		/// <summary>
		/// List&lt;T&gt;.Remove drops only the first matching entry and does nothing if the
		/// presenter is absent, so a presenter registered twice needs two calls.
		/// </summary>
		public void UnregisterPresenter(IPresenter presenter)
		{
			presenters.Remove(presenter);
		}

		/// <summary>
		/// Lazy creation with no locking. The first call runs the constructor, which builds every
		/// domain and fixes the resource culture, and later calls return that same object.
		/// </summary>
		public static DomainsManager GetInstance()
		{
			if (domainsManager == null)
			{
				domainsManager = new DomainsManager();
			}
			return domainsManager;
		}

		/// <summary>
		/// Forwards to the shared DB manager. Nothing in this class changes before or after the
		/// call.
		/// </summary>
		public void SyncKeys()
		{
			dBManager.SyncKeys();
		}

		#region Domains
		/// <summary>
		/// Returns the singleton user domain through its interface. CreateDomains also passes this
		/// property's value to the SaUserProfile list child.
		/// </summary>
		public ICurrentSAUserDomain CurrentSAUserDomain { get { return currentSAUserDomain; } }
		/// <summary>
		/// Each property below returns a parent created in CreateDomains, typed as the interface
		/// the forms use. The values are set once in the constructor, so repeated reads return the
		/// same object.
		/// </summary>
		public IParentFormDomain ParentFormDomain { get { return parentFormParentDomain; } }
		public IFirmFormDomain FirmFormDomain { get { return firmFormParentDomain; } }
		public INomenclatureFormDomain NomenclatureFormDomain { get { return nomenclatureFormPrentDomain; } }
		public ISDeptFormDomain SDeptFormDomain { get { return sDeptFormParentDomain; } }
		public IDCardFormDomain DCardFormDomain { get { return dCardFormParentDomain; } }
		public IOfferFormDomain OfferFormDomain { get { return offerFormParentDomain; } }
		public ISareaFormDomain SareaFormDomain { get { return sareaFormParentDomain; } }
		public IBarcFormDomain BarcFormDomain { get { return barcFormParentDomain; } }
		public IUnitFormDomain UnitFormDomain { get { return unitFormParentDomain; } }
		public ISaUserProfileFormDomain SaUserProfileFormDomain { get { return saUserProfileFormParentDomain; } }
		public IUpdateSaUserProfileFormDomain UpdateSaUserProfileFormDomain { get { return updateSaUserProfileFormParentDomain; } }
		public ICashierGrpFormDomain CashierGrpFormDomain { get { return cashierGrpFormParentDomain; } }
		public ICashierFormDomain CashierFormDomain { get { return cashierFormParentDomain; } }
		public ISaUserFormDomain SaUserFormDomain { get { return saUserFormParentDomain; } }
		public ICashProfileFormDomain CashProfileFormDomain { get { return cashProfileFormParentDomain; } }
		public IArtHotKeySetFormDomain ArtHotKeySetFormDomain { get { return artHotKeySetFormParentDomain; } }
		public IArtHotKeyFormDomain ArtHotKeyFormDomain { get { return artHotKeyFormParentDomain; } }
		public IDiscOfferFormDomain DiscOfferFormDomain { get { return discOfferFormParentDomain; } }
		public IDiscFormDomain DiscFormDomain { get { return discFormParentDomain; } }
		public IClntFormDomain ClntFormDomain { get { return clntFormParentDomain; } }
		public IClntGrpFormDomain ClntGrpFormDomain { get { return clntGrpFormParentDomain; } }
		public ITaxGrpFormDomain TaxGrpFormDomain { get { return taxGrpFormParentDomain; } }
		public IPrcLevelFormDomain PrcLevelFormDomain { get { return prcLevelFormParentDomain; } }
		public ISettingsFormDomain SettingsFormDomain { get { return settingsFormParentDomain; } }
		/// <summary>
		/// Unlike the form parents, this exposes the domain built directly from the drivers
		/// manager.
		/// </summary>
		public IDeviceManagerDomain DeviceManagerDomain { get { return deviceManagerDomain; } }
		public IStringsFormDomain StringsFormDomain { get { return stringsFormParentDomain; } }
		public IBinaryDataFormDomain BinaryDataFormDomain { get { return binaryDataFormParentDomain; } }
		public INumbersFormDomain NumbersFormDomain { get { return numbersFormParentDomain; } }
		public IPropertyGrpFormDomain PropertyGrpFormDomain { get { return propertyGrpFormParentDomain; } }
		public ITareFormDomain TareFormDomain { get { return tareFormParentDomain; } }
		public IModGrpFormDomain ModGrpFormDomain { get { return modGrpFormParentDomain; } }
		public IPrnFormDomain PrnFormDomain { get { return prnFormParentDomain; } }
		public IPrnGrpFormDomain PrnGrpFormDomain { get { return prnGrpFormParentDomain; } }
		public IExtGrpFormDomain ExtGrpFormDomain { get { return extGrpFormParentDomain; } }
		public ITxtBinFormDomain TxtBinFormDomain { get { return txtBinFormParentDomain; } }
		public IHallFormDomain HallFormDomain { get { return hallFormParentDomain; } }
		public IPrnSchemeFormDomain PrnSchemeFormDomain { get { return prnSchemeFormParentDomain; } }
		#endregion
	}
}
