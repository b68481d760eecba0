/*
 * Converts between rows of the typed MainDataSet and the domain objects used by the manager, in
 * both directions. Each RowToObject overload builds a new object from one row. Nullable columns
 * are checked with the row's Is...Null methods before they are read, so an unset column leaves the
 * property at its default. Each ObjectToRow or ObjectsToRow overload fills a row the caller
 * supplies and returns that same row, and each of them resets UPDATENUM and DELFLAG to 0. Child
 * collections start empty, and callers fill them with the child-row overloads. Link and child rows
 * take their parent keys from the parent objects passed alongside them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.SAManager.Domain.Gates;
using Discount = QuaneRen.MP2003.CashDesk.Discount;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Stateless, so any overload can be called in any order. Overloads are chosen by the row or
    /// object type, so adding a table means adding a new pair of methods with matching parameter
    /// types.
    /// </summary>
    public static class Mapper
    {
        /// <summary>
        /// Copies all five columns without null checks, so every TRFTIME column read here must hold
        /// a value.
        /// </summary>
        public static TarifTime RowToObject(MainDataSet.TRFTIMERow row)
        {
            TarifTime tarifTime = new TarifTime();
            tarifTime.BeginTime = row.TRFTIMEBEGIN;
            tarifTime.EndTime = row.TRFTIMEEND;
            tarifTime.Id = row.TRFTIMEID;
            tarifTime.Name = row.TRFTIMENAME;
            tarifTime.Price = row.TRFTIMEPRICE;
            return tarifTime;
        }

        /// <summary>
        /// Mutates and returns the row passed in rather than creating one, so the caller decides
        /// whether it is a new row to add or an existing row being updated.
        /// </summary>
        public static MainDataSet.TRFTIMERow ObjectToRow(TarifTime tarifTime, MainDataSet.TRFTIMERow row)
        {
            row.TRFTIMEBEGIN = tarifTime.BeginTime;
            row.TRFTIMEEND = tarifTime.EndTime;
            row.TRFTIMEID = tarifTime.Id;
            row.TRFTIMENAME = tarifTime.Name;
            row.TRFTIMEPRICE = tarifTime.Price;
            // Each writer zeroes UPDATENUM and DELFLAG. A row saved through this class therefore
            // reads back as not deleted, because the CompanyGrp reader treats only DELFLAG == 1 as
            // deleted.
            row.UPDATENUM = 0;
            row.DELFLAG = 0;
            return row;
        }



        /// <summary>
        /// TarifDays is created empty because days live in separate TRFDAY rows keyed by
        /// TRFSCHEMEID. The caller adds each day it reads with the TRFDAYRow overload.
        /// </summary>
        public static TarifScheme RowToObject(MainDataSet.TRFSCHEMERow row)
        {
            TarifScheme tarifScheme = new TarifScheme();
            tarifScheme.Id = row.TRFSCHEMEID;
            tarifScheme.Name = row.TRFSCHEMENAME;
            tarifScheme.Period = row.TRFSCHEMEPERIOD;
            tarifScheme.TarifDays = new List<TarifDay>();
            return tarifScheme;
        }

        /// <summary>
        /// Writes only the scheme's own three columns. Its days are not touched here and must be
        /// written one by one with ObjectsToRow(scheme, day, TRFDAYRow).
        /// </summary>
        public static MainDataSet.TRFSCHEMERow ObjectToRow(TarifScheme tarifScheme, MainDataSet.TRFSCHEMERow row)
        {
            row.TRFSCHEMEID = tarifScheme.Id;
            row.TRFSCHEMENAME = tarifScheme.Name;
            row.TRFSCHEMEPERIOD = tarifScheme.Period;
            row.UPDATENUM = 0;
            row.DELFLAG = 0;
            return row;
        }



        public static TarifDay RowToObject(MainDataSet.TRFDAYRow row)
        {
            TarifDay tarifDay = new TarifDay();
            // The stored integer goes through ToString and Enum.Parse, which accepts a numeric
            // string. For example, 1 becomes "1" and then DayOfWeek.Monday, and 0 becomes Sunday.
            // A number outside 0..6 is not rejected and yields an undefined DayOfWeek value.
            tarifDay.DayOfWeek = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), row.TRFDAYOFWEEK.ToString());
            tarifDay.Price = row.TRFDAYPRICE;
            return tarifDay;
        }

        /// <summary>
        /// A TRFDAY row has no id of its own. It is identified by the scheme id taken from
        /// tarifScheme plus the day-of-week number.
        /// </summary>
        public static MainDataSet.TRFDAYRow ObjectsToRow(TarifScheme tarifScheme, TarifDay tarifDay, MainDataSet.TRFDAYRow row)
        {
            // Casting back to int stores the same 0 (Sunday) to 6 (Saturday) numbering the reader
            // parses.
            row.TRFDAYOFWEEK = (int)tarifDay.DayOfWeek;
            row.TRFDAYPRICE = tarifDay.Price;
            row.TRFSCHEMEID = tarifScheme.Id;
            row.UPDATENUM = 0;
            row.DELFLAG = 0;
            return row;
        }



        /// <summary>
        /// Builds the link row that attaches one time band to one day of one scheme. It holds only
        /// the three keys, while prices stay in the TRFDAY and TRFTIME rows.
        /// </summary>
        public static MainDataSet.TRFDAYTRFTIMERow ObjectsToRow(TarifScheme tarifScheme,
            TarifDay tarifDay, TarifTime tarifTime, MainDataSet.TRFDAYTRFTIMERow row)
        {
            row.TRFDAYOFWEEK = (int)tarifDay.DayOfWeek;
            row.TRFSCHEMEID = tarifScheme.Id;
            row.TRFTIMEID = tarifTime.Id;
            row.UPDATENUM = 0;
            row.DELFLAG = 0;
            return row;
        }



        #region Bonus
        /// <summary>
        /// Collects the row's discount columns into a DiscountDBData and hands it to the Bonus
        /// constructor. Id and Name are assigned after construction. Condition, Date and Time are
        /// copied only when not null, while Value is always read.
        /// </summary>
        public static Bonus RowToObject(MainDataSet.BONUSRow row)
        {
            Discount.DiscParser.DiscountDBData discData = new Discount.DiscParser.DiscountDBData();
            if (!row.IsBONUSCONDNull())
            {
                discData.Condition = row.BONUSCOND;
            }
            if (!row.IsBONUSDATENull())
            {
                discData.Date = row.BONUSDATE;
            }
            if (!row.IsBONUSTIMENull())
            {
                discData.Time = row.BONUSTIME;
            }
            discData.Value = row.BONUSVAL;
            Bonus ret = new Bonus(discData);
            ret.Id = row.BONUSID;
            ret.Name = row.BONUSNAME;
            return ret;
        }

        /// <summary>
        /// Takes the discount fields back out of the object's DiscountParser.DiscountDBData rather
        /// than from properties on Bonus itself. Condition, Date and Time are assigned as they are,
        /// with no Set...Null branch as the Company writer has.
        /// </summary>
        public static MainDataSet.BONUSRow ObjectToRow(Bonus bonus, MainDataSet.BONUSRow row)
        {
            MainDataSet.BONUSRow retRow = row;
            Discount.DiscParser.DiscountDBData discData = bonus.DiscountParser.DiscountDBData;
            retRow.BONUSCOND = discData.Condition;
            retRow.BONUSDATE = discData.Date;
            retRow.BONUSTIME = discData.Time;
            retRow.BONUSVAL = discData.Value;
            retRow.BONUSID = bonus.Id;
            retRow.BONUSNAME = bonus.Name;

            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }
        #endregion



        #region BonusOffer
        /// <summary>
        /// Same mapping as for Bonus, applied to the BONUSOFFER columns and the BonusOffer
        /// constructor.
        /// </summary>
        public static BonusOffer RowToObject(MainDataSet.BONUSOFFERRow row)
        {
            Discount.DiscParser.DiscountDBData discData = new Discount.DiscParser.DiscountDBData();
            if (!row.IsBONUSOFFERCONDNull())
            {
                discData.Condition = row.BONUSOFFERCOND;
            }
            if (!row.IsBONUSOFFERDATENull())
            {
                discData.Date = row.BONUSOFFERDATE;
            }
            if (!row.IsBONUSOFFERTIMENull())
            {
                discData.Time = row.BONUSOFFERTIME;
            }
            discData.Value = row.BONUSOFFERVAL;
            BonusOffer ret = new BonusOffer(discData);
            ret.Id = row.BONUSOFFERID;
            ret.Name = row.BONUSOFFERNAME;
            return ret;
        }

        /// <summary>
        /// Mirrors the Bonus writer for BONUSOFFER columns, again reading the discount data from
        /// the object's DiscountParser.
        /// </summary>
        public static MainDataSet.BONUSOFFERRow ObjectToRow(BonusOffer bonusOffer, MainDataSet.BONUSOFFERRow row)
        {
            MainDataSet.BONUSOFFERRow retRow = row;
            Discount.DiscParser.DiscountDBData discData = bonusOffer.DiscountParser.DiscountDBData;
            retRow.BONUSOFFERCOND = discData.Condition;
            retRow.BONUSOFFERDATE = discData.Date;
            retRow.BONUSOFFERTIME = discData.Time;
            retRow.BONUSOFFERVAL = discData.Value;
            retRow.BONUSOFFERID = bonusOffer.Id;
            retRow.BONUSOFFERNAME = bonusOffer.Name;

            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }
        #endregion



        #region DiscOffer
        /// <summary>
        /// Like the Bonus mapping, plus a manual-input flag. The flag is stored as a number and any
        /// nonzero value reads as true, so 2 maps to true as well as 1.
        /// </summary>
        public static DiscOffer RowToObject(MainDataSet.DISCOFFERRow row)
        {
            Discount.DiscParser.DiscountDBData discData = new Discount.DiscParser.DiscountDBData();
            if (!row.IsDISCOFFERCONDNull())
            {
                discData.Condition = row.DISCOFFERCOND;
            }
            if (!row.IsDISCOFFERDATENull())
            {
                discData.Date = row.DISCOFFERDATE;
            }
            if (!row.IsDISCOFFERTIMENull())
            {
                discData.Time = row.DISCOFFERTIME;
            }
            discData.Value = row.DISCOFFERVAL;
            discData.IsManualInput = row.DISCOFFERMANUALINP != 0;
            DiscOffer ret = new DiscOffer(discData);
            ret.Id = row.DISCOFFERID;
            ret.Name = row.DISCOFFERNAME;
            return ret;
        }

        /// <summary>
        /// Writes the discount data from DiscountParser and stores the manual-input flag as 1 or 0.
        /// </summary>
        public static MainDataSet.DISCOFFERRow ObjectToRow(DiscOffer discOffer, MainDataSet.DISCOFFERRow row)
        {
            MainDataSet.DISCOFFERRow retRow = row;
            Discount.DiscParser.DiscountDBData discData = discOffer.DiscountParser.DiscountDBData;
            retRow.DISCOFFERCOND = discData.Condition;
            retRow.DISCOFFERDATE = discData.Date;
            retRow.DISCOFFERTIME = discData.Time;
            retRow.DISCOFFERVAL = discData.Value;
            retRow.DISCOFFERID = discOffer.Id;
            retRow.DISCOFFERNAME = discOffer.Name;
            // Only 1 or 0 is ever written, so the reader's nonzero test sees the same flag again.
            retRow.DISCOFFERMANUALINP = (short)(discData.IsManualInput ? 1 : 0);
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }
        #endregion



        #region Disc
        /// <summary>
        /// Same shape as the DiscOffer mapping, including the manual-input flag, over the DISC
        /// columns.
        /// </summary>
        public static Disc RowToObject(MainDataSet.DISCRow row)
        {
            Discount.DiscParser.DiscountDBData discData = new Discount.DiscParser.DiscountDBData();
            if (!row.IsDISCCONDNull())
            {
                discData.Condition = row.DISCCOND;
            }
            if (!row.IsDISCDATENull())
            {
                discData.Date = row.DISCDATE;
            }
            if (!row.IsDISCTIMENull())
            {
                discData.Time = row.DISCTIME;
            }
            discData.Value = row.DISCVAL;
            discData.IsManualInput = row.DISCMANUALINP != 0;
            Disc ret = new Disc(discData);
            ret.Id = row.DISCID;
            ret.Name = row.DISCNAME;
            return ret;
        }

        /// <summary>
        /// Mirrors the DiscOffer writer for DISC columns.
        /// </summary>
        public static MainDataSet.DISCRow ObjectToRow(Disc disc, MainDataSet.DISCRow row)
        {
            MainDataSet.DISCRow retRow = row;
            Discount.DiscParser.DiscountDBData discData = disc.DiscountParser.DiscountDBData;
            retRow.DISCCOND = discData.Condition;
            retRow.DISCDATE = discData.Date;
            retRow.DISCTIME = discData.Time;
            retRow.DISCVAL = discData.Value;
            retRow.DISCID = disc.Id;
            retRow.DISCNAME = disc.Name;
            retRow.DISCMANUALINP = (short)(discData.IsManualInput ? 1 : 0);
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }
        #endregion



        #region SaleOffer
        /// <summary>
        /// Same shape as the Bonus mapping over the SALEOFFER columns. There is no manual-input
        /// flag for this table.
        /// </summary>
        public static SaleOffer RowToObject(MainDataSet.SALEOFFERRow row)
        {
            Discount.DiscParser.DiscountDBData discData = new Discount.DiscParser.DiscountDBData();
            if (!row.IsSALEOFFERCONDNull())
            {
                discData.Condition = row.SALEOFFERCOND;
            }
            if (!row.IsSALEOFFERDATENull())
            {
                discData.Date = row.SALEOFFERDATE;
            }
            if (!row.IsSALEOFFERTIMENull())
            {
                discData.Time = row.SALEOFFERTIME;
            }
            discData.Value = row.SALEOFFERVAL;
            SaleOffer ret = new SaleOffer(discData);
            ret.Id = row.SALEOFFERID;
            ret.Name = row.SALEOFFERNAME;
            return ret;
        }

        /// <summary>
        /// Mirrors the Bonus writer for SALEOFFER columns.
        /// </summary>
        public static MainDataSet.SALEOFFERRow ObjectToRow(SaleOffer saleOffer, MainDataSet.SALEOFFERRow row)
        {
            MainDataSet.SALEOFFERRow retRow = row;
            Discount.DiscParser.DiscountDBData discData = saleOffer.DiscountParser.DiscountDBData;
            retRow.SALEOFFERCOND = discData.Condition;
            retRow.SALEOFFERDATE = discData.Date;
            retRow.SALEOFFERTIME = discData.Time;
            retRow.SALEOFFERVAL = discData.Value;
            retRow.SALEOFFERID = saleOffer.Id;
            retRow.SALEOFFERNAME = saleOffer.Name;

            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }
        #endregion



        #region Warehouse
        /// <summary>
        /// Only the id and name are mapped for a warehouse.
        /// </summary>
        public static Warehouse RowToObject(MainDataSet.WAREHOUSERow row)
        {
            Warehouse ret = new Warehouse();
            ret.Id = row.WAREHOUSEID;
            ret.Name = row.WAREHOUSENAME;
            return ret;
        }

        public static MainDataSet.WAREHOUSERow ObjectToRow(Warehouse warehouse, MainDataSet.WAREHOUSERow row)
        {
            MainDataSet.WAREHOUSERow retRow = row;
            retRow.WAREHOUSEID = warehouse.Id;
            retRow.WAREHOUSENAME = warehouse.Name;
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }
        #endregion


        /// <summary>
        /// Each of the eight optional columns is copied only when it is not null. Otherwise the
        /// Company keeps its default, including PurchasePriceLevel, which the writer treats as
        /// nullable. PayVat is true for any nonzero PAYVAT value.
        /// </summary>
        public static Company RowToObject(MainDataSet.COMPANYRow row)
        {
            QuaneRen.MP2003.SAManager.Domain.Objects.Company ret = new QuaneRen.MP2003.SAManager.Domain.Objects.Company();
            if (!row.IsCOMPANYSNAMENull())
            {
                ret.ShortName = row.COMPANYSNAME;
            }

            if (!row.IsCERTIFICATENUMNull())
            {
                ret.CertificateNumber = row.CERTIFICATENUM;
            }

            if (!row.IsMAILADDRNull())
            {
                ret.MailAddress = row.MAILADDR;
            }

            if (!row.IsJURIDICALADDRNull())
            {
                ret.JuridicalAddress = row.JURIDICALADDR;
            }

            if (!row.IsPHONESNull())
            {
                ret.Phones = row.PHONES;
            }

            if (!row.IsREGISTRYNUMNull())
            {
                ret.RegistryNumber = row.REGISTRYNUM;
            }

            if (!row.IsTAXIDENTNUMNull())
            {
                ret.TaxIdentNumber = row.TAXIDENTNUM;
            }

            if (!row.IsPURCHPRCLEVELIDNull())
            {
                ret.PurchasePriceLevel = row.PURCHPRCLEVELID;
            }
            ret.CompanyGrpId = row.COMPANYGRPID;
            ret.Id = row.COMPANYID;
            ret.Name = row.COMPANYNAME;
            ret.PayVat = row.PAYVAT != 0;
            return ret;
        }

        /// <summary>
        /// String properties that are null or empty are written as database null, so an empty short
        /// name comes back through the reader as the property's default, not as "". The purchase
        /// price level is written as null when it has no value.
        /// </summary>
        public static MainDataSet.COMPANYRow ObjectToRow(Company company, MainDataSet.COMPANYRow row)
        {
            MainDataSet.COMPANYRow retRow = row;
            if (!String.IsNullOrEmpty(company.ShortName))
            {
                retRow.COMPANYSNAME = company.ShortName;
            }
            else
            {
                retRow.SetCOMPANYSNAMENull();
            }

            if (!String.IsNullOrEmpty(company.CertificateNumber))
            {
                retRow.CERTIFICATENUM = company.CertificateNumber;
            }
            else
            {
                retRow.SetCERTIFICATENUMNull();
            }

            if (!String.IsNullOrEmpty(company.MailAddress))
            {
                retRow.MAILADDR = company.MailAddress;
            }
            else
            {
                retRow.SetMAILADDRNull();
            }

            if (!String.IsNullOrEmpty(company.JuridicalAddress))
            {
                retRow.JURIDICALADDR = company.JuridicalAddress;
            }
            else
            {
                retRow.SetJURIDICALADDRNull();
            }

            if (!String.IsNullOrEmpty(company.Phones))
            {
                retRow.PHONES = company.Phones;
            }
            else
            {
                retRow.SetPHONESNull();
            }

            if (!String.IsNullOrEmpty(company.RegistryNumber))
            {
                retRow.REGISTRYNUM = company.RegistryNumber;
            }
            else
            {
                retRow.SetREGISTRYNUMNull();
            }

            if (!String.IsNullOrEmpty(company.TaxIdentNumber))
            {
                retRow.TAXIDENTNUM = company.TaxIdentNumber;
            }
            else
            {
                retRow.SetTAXIDENTNUMNull();
            }

            // PurchasePriceLevel is a nullable value, so HasValue decides between storing the id
            // and clearing the column.
            if (company.PurchasePriceLevel.HasValue)
            {
                retRow.PURCHPRCLEVELID = company.PurchasePriceLevel.Value;
            }
            else
            {
                retRow.SetPURCHPRCLEVELIDNull();
            }
            retRow.COMPANYGRPID = company.CompanyGrpId;
            retRow.COMPANYID = company.Id;
            retRow.COMPANYNAME = company.Name;
            retRow.PAYVAT = (short) (company.PayVat ? 1 : 0);
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }


        /// <summary>
        /// IsDeleted is true only when DELFLAG is exactly 1, so other nonzero values read as false.
        /// ParentGrpId stays unset when PARENTCOMPANYGRPID is null.
        /// </summary>
        public static CompanyGrp RowToObject(MainDataSet.COMPANYGRPRow row)
        {
            CompanyGrp ret = new CompanyGrp();
            ret.Id = row.COMPANYGRPID;
            ret.Name = row.COMPANYGRPNAME;
            ret.IsDeleted = row.DELFLAG == 1;
            if (!row.IsPARENTCOMPANYGRPIDNull())
            {
                ret.ParentGrpId = row.PARENTCOMPANYGRPID;
            }

            return ret;
        }

        /// <summary>
        /// IsDeleted is not consulted. DELFLAG is always written as 0, so saving a group through
        /// this method stores it as not deleted. A missing ParentGrpId clears the parent column.
        /// </summary>
        public static MainDataSet.COMPANYGRPRow ObjectToRow(CompanyGrp companyGrp, MainDataSet.COMPANYGRPRow row)
        {
            MainDataSet.COMPANYGRPRow retRow = row;
            retRow.COMPANYGRPID = companyGrp.Id;
            retRow.COMPANYGRPNAME = companyGrp.Name;
            if (companyGrp.ParentGrpId.HasValue)
            {
                retRow.PARENTCOMPANYGRPID = companyGrp.ParentGrpId.Value;
            }
            else
            {
                retRow.SetPARENTCOMPANYGRPIDNull();
            }

            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;

            return retRow;
        }

        /// <summary>
        /// Price levels are built through the constructor from id and name. This class has no
        /// writer for PRCLEVEL rows.
        /// </summary>
        public static PriceLevel RowToObject(MainDataSet.PRCLEVELRow row)
        {
            PriceLevel ret = new PriceLevel(row.PRCLEVELID, row.PRCLEVELNAME);
            return ret;
        }


        #region Payment schemes


        /// <summary>
        /// Null short name or abbreviation columns become null properties, and the writer maps null
        /// back to database null. Only null counts here, so an empty string is stored as empty
        /// text, unlike in the Company writer.
        /// </summary>
        public static Currency RowToObject(MainDataSet.CURRENCYRow row)
        {
            Currency ret = new Currency();
            ret.Id = row.CURRENCYID;
            ret.Name = row.CURRENCYNAME;
            ret.Rate = row.CURRENCYRATE;
            ret.ShortName = row.IsCURRENCYSNAMENull() ? (string) null : row.CURRENCYSNAME;
            ret.Abbreviature = row.IsCURRENCYABBRNull() ? (string) null : row.CURRENCYABBR;
            return ret;
        }

        public static MainDataSet.CURRENCYRow ObjectToRow(Currency currency, MainDataSet.CURRENCYRow row)
        {
            MainDataSet.CURRENCYRow retRow = row;
            retRow.CURRENCYID = currency.Id;
            retRow.CURRENCYNAME = currency.Name;
            retRow.CURRENCYRATE = currency.Rate;
            if (currency.ShortName == null)
            {
                retRow.SetCURRENCYSNAMENull();
            }
            else
            {
                retRow.CURRENCYSNAME = currency.ShortName;
            }

            if (currency.Abbreviature == null)
            {
                retRow.SetCURRENCYABBRNull();
            }
            else
            {
                retRow.CURRENCYABBR = currency.Abbreviature;
            }
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }



        /// <summary>
        /// The two integer columns are cast straight to AccountTypes and AccountKind with no range
        /// check, so an unknown number becomes an undefined enum value. MAXCREDIT is wrapped in a
        /// Money.
        /// </summary>
        public static AccountType RowToObject(MainDataSet.ACCOUNTTYPERow row)
        {
            AccountType ret = new AccountType();
            ret.Id = row.ACCOUNTTYPEID;
            ret.Name = row.ACCOUNTTYPENAME;
            ret.Type = (AccountTypes)row.ACCOUNTTYPEVALUE;
            ret.Kind = (AccountKind)row.ACCOUNTKINDVALUE;
            ret.MaxCredit = new Money(row.MAXCREDIT);
            return ret;
        }

        /// <summary>
        /// Enums go back as their integer values, and the credit limit is stored from
        /// Money.DecimalAmount.
        /// </summary>
        public static MainDataSet.ACCOUNTTYPERow ObjectToRow(AccountType accountType, MainDataSet.ACCOUNTTYPERow row)
        {
            MainDataSet.ACCOUNTTYPERow retRow = row;
            retRow.ACCOUNTTYPEID = accountType.Id;
            retRow.ACCOUNTTYPENAME = accountType.Name;
            retRow.ACCOUNTTYPEVALUE = (int)accountType.Type;
            retRow.ACCOUNTKINDVALUE = (int)accountType.Kind;
            retRow.MAXCREDIT = accountType.MaxCredit.DecimalAmount;
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }



        /// <summary>
        /// PaymentSchemeItems starts empty. Items are separate PAYMENTSCHEMEITEMS rows that the
        /// caller reads with the item overload and adds.
        /// </summary>
        public static PaymentScheme RowToObject(MainDataSet.PAYMENTSCHEMERow row)
        {
            PaymentScheme ret = new PaymentScheme();
            ret.Id = row.PAYMENTSCHEMEID;
            ret.Name = row.PAYMENTSCHEMENAME;
            ret.PaymentSchemeItems = new PaymentSchemeItemList();
            return ret;
        }

        public static MainDataSet.PAYMENTSCHEMERow ObjectToRow(PaymentScheme paymentScheme, MainDataSet.PAYMENTSCHEMERow row)
        {
            MainDataSet.PAYMENTSCHEMERow retRow = row;
            retRow.PAYMENTSCHEMEID = paymentScheme.Id;
            retRow.PAYMENTSCHEMENAME = paymentScheme.Name;
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }



        /// <summary>
        /// The row's CURRENCYID and ACCOUNTTYPEID columns are not read here. The caller must
        /// resolve them and pass the resulting Currency and AccountType, and only ORDERKEY comes
        /// from the row.
        /// </summary>
        public static PaymentSchemeItem RowToObject(MainDataSet.PAYMENTSCHEMEITEMSRow row, Currency currency, AccountType accountType)
        {
            PaymentSchemeItem ret = new PaymentSchemeItem();
            ret.OrderKey = row.ORDERKEY;
            ret.Currency = currency;
            ret.AccountType = accountType;
            return ret;
        }

        /// <summary>
        /// The foreign keys are taken from paymentSchemeItem.Currency.Id and AccountType.Id, so
        /// both references must be set before saving. The scheme id comes from the parent scheme
        /// passed in.
        /// </summary>
        public static MainDataSet.PAYMENTSCHEMEITEMSRow ObjectsToRow(PaymentScheme paymentScheme, 
            PaymentSchemeItem paymentSchemeItem, MainDataSet.PAYMENTSCHEMEITEMSRow row)
        {
            MainDataSet.PAYMENTSCHEMEITEMSRow retRow = row;
            retRow.PAYMENTSCHEMEID = paymentScheme.Id;
            retRow.CURRENCYID = paymentSchemeItem.Currency.Id;
            retRow.ACCOUNTTYPEID = paymentSchemeItem.AccountType.Id;
            retRow.ORDERKEY = paymentSchemeItem.OrderKey;
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }
        #endregion


        #region Loyalty club


        /// <summary>
        /// Takes the related objects already resolved by the caller, so the row's currency,
        /// account-type and client-form id columns are ignored.
        /// </summary>
        public static LoyaltyClub RowToObject(MainDataSet.LOYALTYCLUBRow row, Currency currency, AccountType accumAccountType, AccountType bonusAccountType, ClientForm clientForm)
        {
            LoyaltyClub ret = new LoyaltyClub();
            ret.Id = row.LOYALTYCLUBID;
            ret.Name = row.LOYALTYCLUBNAME;
            ret.AskPinCode = row.ASKPINCODE != 0;
            ret.AccumAccountType = accumAccountType;
            ret.BonusAccountType = bonusAccountType;
            ret.Currency = currency;
            ret.ClientForm = clientForm;
            return ret;
        }

        /// <summary>
        /// Resolves each reference itself by creating new gates and fetching by id on every call. A
        /// null CLNTFORMID gives a null ClientForm. Otherwise GetCutClientFormObject supplies the
        /// form.
        /// </summary>
        public static LoyaltyClub RowToObject(MainDataSet.LOYALTYCLUBRow row)
        {
            CurrencyGate currencyGate = new CurrencyGate();
            AccountTypeGate accountTypeGate = new AccountTypeGate();
            ClientFormGate clientFormGate = new ClientFormGate();
            LoyaltyClub ret = new LoyaltyClub();
            ret.Id = row.LOYALTYCLUBID;
            ret.Name = row.LOYALTYCLUBNAME;
            ret.AskPinCode = row.ASKPINCODE != 0;
            ret.AccumAccountType = accountTypeGate.GetAccountType(row.ACCUMACCOUNTTYPEID);
            ret.BonusAccountType = accountTypeGate.GetAccountType(row.BONUSACCOUNTTYPEID);
            ret.Currency = currencyGate.GetCurrency(row.CURRENCYID);
            if (row.IsCLNTFORMIDNull())
            {
                ret.ClientForm = null;
            }
            else
            {
                ret.ClientForm = clientFormGate.GetCutClientFormObject(row.CLNTFORMID);
            }
            return ret;
        }

        /// <summary>
        /// Currency, AccumAccountType and BonusAccountType are dereferenced for their Id, so all
        /// three must be set. ClientForm is optional, and a null form clears CLNTFORMID.
        /// </summary>
        public static MainDataSet.LOYALTYCLUBRow ObjectToRow(LoyaltyClub loyaltyClub, MainDataSet.LOYALTYCLUBRow row)
        {
            MainDataSet.LOYALTYCLUBRow retRow = row;
            retRow.LOYALTYCLUBID = loyaltyClub.Id;
            retRow.LOYALTYCLUBNAME = loyaltyClub.Name;
            retRow.ASKPINCODE = (short)(loyaltyClub.AskPinCode ? 1 : 0);
            retRow.CURRENCYID = loyaltyClub.Currency.Id;
            retRow.ACCUMACCOUNTTYPEID = loyaltyClub.AccumAccountType.Id;
            retRow.BONUSACCOUNTTYPEID = loyaltyClub.BonusAccountType.Id;

            if (loyaltyClub.ClientForm != null)
            {
                retRow.CLNTFORMID = loyaltyClub.ClientForm.Id;
            }
            else
            {
                retRow.SetCLNTFORMIDNull();
            }

            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }
        #endregion


        #region Client form


        /// <summary>
        /// ClientFormItems and Sareas start empty for the caller to fill. USESAREA is true when
        /// nonzero. ACTIVEFROM and ACTIVETO are stored as text and parsed with ParseExact in the
        /// current culture.
        /// </summary>
        public static ClientForm RowToObject(MainDataSet.CLNTFORMRow row)
        {
            ClientForm ret = new ClientForm();
            ret.Id = row.CLNTFORMID;
            ret.Name = row.CLNTFORMNAME;
            ret.ClientFormItems = new List<ClientFormItem>();
            ret.Sareas = new List<SareaInformation>();
            ret.OrderNum = row.ORDERNUM;
            ret.UseSarea = row.USESAREA != 0;
            // The same temporary is reused for both dates, and each one is copied only when its
            // own parse succeeds.
            DateTime tmpDate;
            // A null column or text that does not match DateTimeHelper.DateFormat leaves
            // ActiveFrom unset instead of throwing.
            if (!row.IsACTIVEFROMNull() && DateTime.TryParseExact(row.ACTIVEFROM, DateTimeHelper.DateFormat, 
                CultureInfo.CurrentCulture, DateTimeStyles.None, out tmpDate))
            {
                ret.ActiveFrom = tmpDate;
            }
            if (!row.IsACTIVETONull() && DateTime.TryParseExact(row.ACTIVETO, DateTimeHelper.DateFormat,
                CultureInfo.CurrentCulture, DateTimeStyles.None, out tmpDate))
            {
                ret.ActiveTo = tmpDate;
            }
            return ret;
        }

        /// <summary>
        /// Dates are written as text through DateTimeHelper.ToLogDate. For RowToObject(CLNTFORMRow)
        /// to read them back, that text must match DateTimeHelper.DateFormat. A missing date clears
        /// its column.
        /// </summary>
        public static MainDataSet.CLNTFORMRow ObjectToRow(ClientForm clientForm, MainDataSet.CLNTFORMRow row)
        {
            MainDataSet.CLNTFORMRow retRow = row;
            retRow.CLNTFORMID = clientForm.Id;
            retRow.CLNTFORMNAME = clientForm.Name;
            retRow.ORDERNUM = clientForm.OrderNum;
            retRow.USESAREA = (short)(clientForm.UseSarea ? 1 : 0);
            if (clientForm.ActiveFrom.HasValue)
            {
                retRow.ACTIVEFROM = DateTimeHelper.ToLogDate(clientForm.ActiveFrom.Value);
            }
            else
            {
                retRow.SetACTIVEFROMNull();
            }

            if (clientForm.ActiveTo.HasValue)
            {
                retRow.ACTIVETO = DateTimeHelper.ToLogDate(clientForm.ActiveTo.Value);
            }
            else
            {
                retRow.SetACTIVETONull();
            }
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }



        /// <summary>
        /// ISREQUIRED is true for any nonzero value. The parent form id in the row is not copied
        /// onto the item.
        /// </summary>
        public static ClientFormItem RowToObject(MainDataSet.CLNTFORMITEMSRow row)
        {
            ClientFormItem ret = new ClientFormItem();
            ret.Id = row.CLNTFORMITEMID;
            ret.Item = row.CLNTFORMITEM;
            ret.OrderNum = row.ORDERNUM;
            ret.IsRequired = row.ISREQUIRED != 0;
            return ret;
        }

        /// <summary>
        /// Each item row carries the id of the form passed in, which links the item to its form.
        /// </summary>
        public static MainDataSet.CLNTFORMITEMSRow ObjectsToRow(ClientForm clientForm, ClientFormItem clientFormItem, MainDataSet.CLNTFORMITEMSRow row)
        {
            MainDataSet.CLNTFORMITEMSRow retRow = row;
            retRow.CLNTFORMID = clientForm.Id;
            retRow.CLNTFORMITEMID = clientFormItem.Id;
            retRow.CLNTFORMITEM = clientFormItem.Item;
            retRow.ORDERNUM = clientFormItem.OrderNum;
            retRow.ISREQUIRED = (short)(clientFormItem.IsRequired ? 1 : 0);
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }

        /// <summary>
        /// Link row for one sale area enabled for one form. Only the two ids are stored.
        /// </summary>
        public static MainDataSet.SAREACLNTFORMRow ObjectsToRow(ClientForm clientForm, SareaInformation sareaInformation, MainDataSet.SAREACLNTFORMRow row)
        {
            MainDataSet.SAREACLNTFORMRow retRow = row;
            retRow.SAREAID = sareaInformation.SareaId;
            retRow.CLNTFORMID = clientForm.Id;
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }


        /// <summary>
        /// Only the client id and the optional value are read. Parent is not set here, but the
        /// writer reads Parent.Id, so the caller must attach the item before the result is saved.
        /// </summary>
        public static ClientFormItemResult RowToObject(MainDataSet.CLNTFORMPROPERTYRow row)
        {
            ClientFormItemResult ret = new ClientFormItemResult();
            ret.ClntId = row.CLNTID;
            if (!row.IsCLNTPROPERTYVALNull())
            {
                ret.Result = row.CLNTPROPERTYVAL;
            }
            return ret;
        }

        /// <summary>
        /// CLNTID comes from the clientId parameter, not from clientFormItemResult.ClntId. The item
        /// id comes from Parent. When Result is null the value column is not assigned, so the row
        /// keeps whatever it already holds.
        /// </summary>
        public static MainDataSet.CLNTFORMPROPERTYRow ObjectToRow(ClientFormItemResult clientFormItemResult,
            ClientForm clientForm, int clientId, MainDataSet.CLNTFORMPROPERTYRow row)
        {
            MainDataSet.CLNTFORMPROPERTYRow retRow = row;
            retRow.CLNTFORMID = clientForm.Id;
            retRow.CLNTFORMITEMID = clientFormItemResult.Parent.Id;
            retRow.CLNTID = clientId;
            if (clientFormItemResult.Result != null)
            {
                retRow.CLNTPROPERTYVAL = clientFormItemResult.Result;
            }
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }
        #endregion



        #region Messages subsystem
        /// <summary>
        /// The subsystem type is stored as GUID text. Text that new Guid cannot parse is logged and
        /// mapped to Guid.Empty, so one bad row does not stop loading. Conditionals starts empty
        /// for the caller to fill from MSGSUBPARAM rows.
        /// </summary>
        public static MsgSubCond RowToObject(MainDataSet.MSGSUBCONDRow row)
        {
            MsgSubCond ret = new MsgSubCond();
            ret.Id = row.MSGSUBCONDID;
            ret.Name = row.MSGSUBCONDNAME;
            ret.Conditionals = new List<MsgSubParam>();
            try
            {
                ret.SubsystemType = new Guid(row.MSGSUBTYPE);
            }
            catch (Exception ex)
            {
                Log.Write(ex, null);
                ret.SubsystemType = Guid.Empty;
            }
            return ret;
        }

        public static MainDataSet.MSGSUBCONDRow ObjectToRow(MsgSubCond msgSubCond, MainDataSet.MSGSUBCONDRow row)
        {
            MainDataSet.MSGSUBCONDRow retRow = row;
            retRow.MSGSUBCONDID = msgSubCond.Id;
            retRow.MSGSUBCONDNAME = msgSubCond.Name;
            // Guid.ToString uses the hyphenated form, which new Guid(string) in the reader parses
            // back to the same value.
            retRow.MSGSUBTYPE = msgSubCond.SubsystemType.ToString();

            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }

        /// <summary>
        /// Maps one parameter row. ParentId keeps the owning condition's id, and IsActive is true
        /// for any nonzero ISACTIVE.
        /// </summary>
        public static MsgSubParam RowToObject(MainDataSet.MSGSUBPARAMRow row)
        {
            MsgSubParam ret = new MsgSubParam();
            ret.Id = row.MSGSUBPARAMID;
            ret.ParentId = row.MSGSUBCONDID;
            ret.Condition = row.PARAMCOND;
            ret.Text = row.PARAMTEXT;
            ret.SubsystemInput = row.CASHMSGSUBID;
            ret.IsActive = row.ISACTIVE != 0;
            return ret;
        }

        /// <summary>
        /// The owning condition's id comes from msgSubCond, not from msgSubParam.ParentId. IsActive
        /// is stored as 1 or 0.
        /// </summary>
        public static MainDataSet.MSGSUBPARAMRow ObjectsToRow(MsgSubCond msgSubCond, MsgSubParam msgSubParam,
            MainDataSet.MSGSUBPARAMRow row)
        {
            MainDataSet.MSGSUBPARAMRow retRow = row;
            retRow.MSGSUBCONDID = msgSubCond.Id;
            retRow.MSGSUBPARAMID = msgSubParam.Id;
            retRow.PARAMCOND = msgSubParam.Condition;
            retRow.PARAMTEXT = msgSubParam.Text;
            retRow.CASHMSGSUBID = msgSubParam.SubsystemInput;
            retRow.ISACTIVE = (short)(msgSubParam.IsActive ? 1 : 0);
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }

        /// <summary>
        /// The row's key is GUID text. An unparsable value is logged and becomes Guid.Empty, so
        /// several bad rows would share that id. MsgSubCondId stays unset when its column is null.
        /// </summary>
        public static MsgSub RowToObject(MainDataSet.MSGSUBRow row)
        {
            MsgSub ret = new MsgSub();
            try
            {
                ret.Id = new Guid(row.MSGSUBID);
            }
            catch (Exception ex)
            {
                Log.Write(ex, null);
                ret.Id = Guid.Empty;
            }
            if (!row.IsMSGSUBCONDIDNull())
            {
                ret.MsgSubCondId = row.MSGSUBCONDID;
            }
            ret.IsActive = row.ISACTIVE != 0;
            return ret;
        }

        /// <summary>
        /// The id is written as GUID text for the reader to parse, and a missing condition id
        /// clears MSGSUBCONDID.
        /// </summary>
        public static MainDataSet.MSGSUBRow ObjectToRow(MsgSub msgSub, MainDataSet.MSGSUBRow row)
        {
            MainDataSet.MSGSUBRow retRow = row;
            retRow.ISACTIVE = (short)(msgSub.IsActive ? 1 : 0);
            retRow.MSGSUBID = msgSub.Id.ToString();
            if (msgSub.MsgSubCondId.HasValue)
            {
                retRow.MSGSUBCONDID = msgSub.MsgSubCondId.Value;
            }
            else
            {
                retRow.SetMSGSUBCONDIDNull();
            }

            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }

        /// <summary>
        /// Per-area row for a subscription, keyed by area id and the subscription's GUID text. It
        /// stores the area's own active flag and its condition id, or null when the area has no
        /// condition object.
        /// </summary>
        public static MainDataSet.SAREAMSGSUBRow ObjectsToRow(MsgSub msgSub,
            MsgSubSareaInformation sareaInformation, MainDataSet.SAREAMSGSUBRow row)
        {
            MainDataSet.SAREAMSGSUBRow retRow = row;
            retRow.SAREAID = sareaInformation.SareaId;
            retRow.MSGSUBID = msgSub.Id.ToString();
            retRow.ISACTIVE = (short)(sareaInformation.IsActive ? 1 : 0);
            if (sareaInformation.MsgSubCond != null)
            {
                retRow.MSGSUBCONDID = sareaInformation.MsgSubCond.Id;
            }
            else
            {
                retRow.SetMSGSUBCONDIDNull();
            }
            retRow.UPDATENUM = 0;
            retRow.DELFLAG = 0;
            return retRow;
        }
        #endregion
    }
}
