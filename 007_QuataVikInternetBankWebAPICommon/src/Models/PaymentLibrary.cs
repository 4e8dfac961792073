/*
 * Defines data models for two kinds of payment built on AccountPayment. PO carries receiver,
 * currency-rate and attached-document data, and CC is a PO under another type name. PF carries
 * payer, receiver, receiving-bank, intermediary-bank and charge data. The classes only hold state:
 * apart from constructor defaults and the computed DefaultDate, no member reads or changes
 * another. Newtonsoft.Json attributes shape the JSON, and the COM attributes expose PO and PF to
 * COM clients under fixed class identifiers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    #region PF
    /// <summary>
    /// AutoDual generates a COM dual interface from the public members, inherited ones included, in
    /// their declared order, so adding or reordering properties changes the interface COM clients
    /// see under this Guid.
    /// </summary>
    [ComVisible(true)]
    [Guid("64AA4EFE-52B0-4794-97FC-121728A93D42")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PO : AccountPayment
    {
        /// <summary>
        /// CC inherits this constructor, so every new PO or CC starts with IsRateChanged true.
        /// </summary>
        public PO()
        {
            // Json.NET builds the object through this constructor and only sets properties present
            // in the JSON, so a payload without IsRateChanged deserializes as true, not false.
            this.IsRateChanged = true;
        }

        string _TaxCode;
        /// <summary>
        /// With NullValueHandling.Ignore, a null TaxCode is left out of the serialized JSON instead
        /// of being written as "TaxCode": null; the same holds for every property carrying this
        /// attribute.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TaxCode
        {
            get { return this._TaxCode; }
            set { this._TaxCode = value; }
        }

        string _SocialCard;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SocialCard
        {
            get { return this._SocialCard; }
            set { this._SocialCard = value; }
        }

        string _ReceiverAcc;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverAcc
        {
            get { return this._ReceiverAcc; }
            set { this._ReceiverAcc = value; }
        }

        string _ReceiverBank;
        /// <summary>
        /// ReceiverBank has no JsonProperty setting, so an unset value is written to JSON as null
        /// rather than omitted.
        /// </summary>
        public string ReceiverBank
        {
            get { return this._ReceiverBank; }
            set { this._ReceiverBank = value; }
        }

        /// <summary>
        /// Typed ReceiverLegalStatus here, while PF declares a property of the same name typed
        /// ClientStatus, so code handling both classes cannot treat the two as one type.
        /// </summary>
        ReceiverLegalStatus _ReceiverLegalStatus;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ReceiverLegalStatus ReceiverLegalStatus
        {
            get { return this._ReceiverLegalStatus; }
            set { this._ReceiverLegalStatus = value; }
        }

        PaymentMode _PaymentMode;
        public PaymentMode PaymentMode
        {
            get { return this._PaymentMode; }
            set { this._PaymentMode = value; }
        }

        string _CurrencyCredit;
        public string CurrencyCredit
        {
            get { return this._CurrencyCredit; }
            set { this._CurrencyCredit = value; }
        }

        /// <summary>
        /// A decimal defaults to 0, so an unset credit amount serializes as 0 and cannot be told
        /// apart from an explicit zero.
        /// </summary>
        decimal _AmountCredit;
        public decimal AmountCredit
        {
            get { return this._AmountCredit; }
            set { this._AmountCredit = value; }
        }

        /// <summary>
        /// RateCurrency1, RateCurrency2, RateFor and RateValue are stored side by side with no
        /// computation linking them to AmountCredit; nothing in this class converts an amount using
        /// the rate.
        /// </summary>
        string _RateCurrency1;
        public string RateCurrency1
        {
            get { return this._RateCurrency1; }
            set { this._RateCurrency1 = value; }
        }

        string _RateCurrency2;
        public string RateCurrency2
        {
            get { return this._RateCurrency2; }
            set { this._RateCurrency2 = value; }
        }

        /// <summary>
        /// RateFor is a short, so values are limited to -32768 through 32767 and defaults to 0 when
        /// unset.
        /// </summary>
        short _RateFor;
        public short RateFor
        {
            get { return this._RateFor; }
            set { this._RateFor = value; }
        }

        decimal _RateValue;
        public decimal RateValue
        {
            get { return this._RateValue; }
            set { this._RateValue = value; }
        }

        /// <summary>
        /// Kept apart from RateValue; setting either one leaves the other unchanged, so callers
        /// must keep them consistent.
        /// </summary>
        string _DisplayRateValue;
        public string DisplayRateValue
        {
            get { return this._DisplayRateValue; }
            set { this._DisplayRateValue = value; }
        }

        /// <summary>
        /// A third rate value, independent of RateValue and DisplayRateValue.
        /// </summary>
        decimal _BankRateValue;
        public decimal BankRateValue
        {
            get { return this._BankRateValue; }
            set { this._BankRateValue = value; }
        }

        string _FixedCurrency;
        public string FixedCurrency
        {
            get { return this._FixedCurrency; }
            set { this._FixedCurrency = value; }
        }

        /// <summary>
        /// The backing field starts false, but the constructor sets the property to true before any
        /// caller sees the object.
        /// </summary>
        bool _IsRateChanged;
        public bool IsRateChanged
        {
            get { return this._IsRateChanged; }
            set { this._IsRateChanged = value; }
        }

        bool _IsUrgentTransfer;
        public bool IsUrgentTransfer
        {
            get { return this._IsUrgentTransfer; }
            set { this._IsUrgentTransfer = value; }
        }

        string _PODetailsDefault;
        public string PODetailsDefault
        {
            get { return this._PODetailsDefault; }
            set { this._PODetailsDefault = value; }
        }

        string _CCDetailsDefault;
        public string CCDetailsDefault
        {
            get { return this._CCDetailsDefault; }
            set { this._CCDetailsDefault = value; }
        }

        string _CCDocumentInfo;
        /// <summary>
        /// Obsolete makes the compiler warn on use in code, but it does not affect Json.NET, which
        /// still writes the value when it is non-null; CCDocumentInfos holds the same kind of data
        /// as a list.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), Obsolete]
        public string CCDocumentInfo
        {
            get { return this._CCDocumentInfo; }
            set { this._CCDocumentInfo = value; }
        }

        List<DocumentInfo> _CCDocumentInfos;
        /// <summary>
        /// The list is null until a caller assigns one, since no constructor creates it; adding to
        /// it before assignment throws NullReferenceException, and a null list is omitted from
        /// JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DocumentInfo> CCDocumentInfos
        {
            get { return this._CCDocumentInfos; }
            set { this._CCDocumentInfos = value; }
        }

        /// <summary>
        /// The date text is produced through DateConverter.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime DefaultDate { get { return DateTime.Now; } }

        List<DocumentLink> _CCDocumentLinks;
        /// <summary>
        /// Like CCDocumentInfos, null until assigned and omitted from JSON while null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DocumentLink> CCDocumentLinks
        {
            get { return _CCDocumentLinks; }
            set { _CCDocumentLinks = value; }
        }
    }

    /// <summary>
    /// CC adds no members and carries none of PO's attributes of its own; it holds and serializes
    /// exactly PO's data, including the IsRateChanged default of true.
    /// </summary>
    public class CC : PO
    {
    }

    /// <summary>
    /// A separate COM class identifier from PO; PF and PO share only AccountPayment, so neither
    /// converts to the other.
    /// </summary>
    [ComVisible(true)]
    [Guid("AEC6EFAB-4C34-47C1-9C56-B9FCB414A4BB")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PF : AccountPayment
    {
        public PF()
        {
            // Json.NET overwrites this default only when the JSON includes ReceiverLegalStatus;
            // otherwise a deserialized PF keeps ClientStatus.Natural.
            ReceiverLegalStatus = ClientStatus.Natural;
        }

        /// <summary>
        /// None of PF's properties carry JsonProperty settings, so every null string here is
        /// written to JSON as null rather than omitted.
        /// </summary>
        string _PayerPartyIdentifierCode;
        public string PayerPartyIdentifierCode
        {
            get { return this._PayerPartyIdentifierCode; }
            set { this._PayerPartyIdentifierCode = value; }
        }

        string _PayerPartyIdentifierValue;
        public string PayerPartyIdentifierValue
        {
            get { return this._PayerPartyIdentifierValue; }
            set { this._PayerPartyIdentifierValue = value; }
        }

        string _PayerOption;
        public string PayerOption
        {
            get { return this._PayerOption; }
            set { this._PayerOption = value; }
        }

        /// <summary>
        /// The payer name, address, city and country fields come in Code and Value pairs, and each
        /// half is set on its own; nothing requires a Value when its Code is present or the
        /// reverse.
        /// </summary>
        string _PayerNameCode;
        public string PayerNameCode
        {
            get { return this._PayerNameCode; }
            set { this._PayerNameCode = value; }
        }

        string _PayerAddressCode;
        public string PayerAddressCode
        {
            get { return this._PayerAddressCode; }
            set { this._PayerAddressCode = value; }
        }

        string _PayerCityCode;
        public string PayerCityCode
        {
            get { return this._PayerCityCode; }
            set { this._PayerCityCode = value; }
        }

        string _PayerCountryCode;
        public string PayerCountryCode
        {
            get { return this._PayerCountryCode; }
            set { this._PayerCountryCode = value; }
        }

        string _PayerNameValue;
        public string PayerNameValue
        {
            get { return this._PayerNameValue; }
            set { this._PayerNameValue = value; }
        }

        string _PayerAddressValue;
        public string PayerAddressValue
        {
            get { return this._PayerAddressValue; }
            set { this._PayerAddressValue = value; }
        }

        string _PayerCityValue;
        public string PayerCityValue
        {
            get { return this._PayerCityValue; }
            set { this._PayerCityValue = value; }
        }

        string _PayerCountryValue;
        public string PayerCountryValue
        {
            get { return this._PayerCountryValue; }
            set { this._PayerCountryValue = value; }
        }

        /// <summary>
        /// Declared separately from PO.ReceiverAcc; unlike that one, a null value here is still
        /// written to JSON.
        /// </summary>
        string _ReceiverAcc;
        public string ReceiverAcc
        {
            get { return this._ReceiverAcc; }
            set { this._ReceiverAcc = value; }
        }

        string _ReceiverAddress;
        public string ReceiverAddress
        {
            get { return this._ReceiverAddress; }
            set { this._ReceiverAddress = value; }
        }

        string _ReceiverCity;
        public string ReceiverCity
        {
            get { return this._ReceiverCity; }
            set { this._ReceiverCity = value; }
        }

        string _ReceiverCountry;
        public string ReceiverCountry
        {
            get { return this._ReceiverCountry; }
            set { this._ReceiverCountry = value; }
        }

        /// <summary>
        /// ReceiverCountry, ReceivingCountryCode and ReceiverResidenceCountry are three independent
        /// strings, and no member derives one from another.
        /// </summary>
        string _ReceivingCountryCode;
        public string ReceivingCountryCode
        {
            get { return this._ReceivingCountryCode; }
            set { this._ReceivingCountryCode = value; }
        }

        string _ReceiverResidenceCountry;
        public string ReceiverResidenceCountry
        {
            get { return this._ReceiverResidenceCountry; }
            set { this._ReceiverResidenceCountry = value; }
        }

        /// <summary>
        /// The enum's default is replaced by ClientStatus.Natural in the constructor, so a new PF
        /// never carries the zero value unless a caller assigns it.
        /// </summary>
        ClientStatus _ReceiverLegalStatus;
        public ClientStatus ReceiverLegalStatus
        {
            get { return this._ReceiverLegalStatus; }
            set { this._ReceiverLegalStatus = value; }
        }

        string _TransferPurpose;
        public string TransferPurpose
        {
            get { return this._TransferPurpose; }
            set { this._TransferPurpose = value; }
        }

        /// <summary>
        /// The receiving-bank group of Swift, ID, Name, Address, City and Country strings is stored
        /// as given, with no check that the group is filled consistently.
        /// </summary>
        string _ReceiverBankSwift;
        public string ReceiverBankSwift
        {
            get { return this._ReceiverBankSwift; }
            set { this._ReceiverBankSwift = value; }
        }

        string _ReceiverBankID;
        public string ReceiverBankID
        {
            get { return this._ReceiverBankID; }
            set { this._ReceiverBankID = value; }
        }

        string _ReceiverBankName;
        public string ReceiverBankName
        {
            get { return this._ReceiverBankName; }
            set { this._ReceiverBankName = value; }
        }

        string _ReceiverBankAddress;
        public string ReceiverBankAddress
        {
            get { return this._ReceiverBankAddress; }
            set { this._ReceiverBankAddress = value; }
        }

        string _ReceiverBankCity;
        public string ReceiverBankCity
        {
            get { return this._ReceiverBankCity; }
            set { this._ReceiverBankCity = value; }
        }

        string _ReceiverBankCountry;
        public string ReceiverBankCountry
        {
            get { return this._ReceiverBankCountry; }
            set { this._ReceiverBankCountry = value; }
        }

        /// <summary>
        /// The intermediary-bank group mirrors the receiving-bank group field for field, and any of
        /// its values may stay null.
        /// </summary>
        string _IntermediaryBankSwift;
        public string IntermediaryBankSwift
        {
            get { return this._IntermediaryBankSwift; }
            set { this._IntermediaryBankSwift = value; }
        }

        string _IntermediaryBankID;
        public string IntermediaryBankID
        {
            get { return this._IntermediaryBankID; }
            set { this._IntermediaryBankID = value; }
        }

        string _IntermediaryBankName;
        public string IntermediaryBankName
        {
            get { return this._IntermediaryBankName; }
            set { this._IntermediaryBankName = value; }
        }

        string _IntermediaryBankAddress;
        public string IntermediaryBankAddress
        {
            get { return this._IntermediaryBankAddress; }
            set { this._IntermediaryBankAddress = value; }
        }

        string _IntermediaryBankCity;
        public string IntermediaryBankCity
        {
            get { return this._IntermediaryBankCity; }
            set { this._IntermediaryBankCity = value; }
        }

        string _IntermediaryBankCountry;
        public string IntermediaryBankCountry
        {
            get { return this._IntermediaryBankCountry; }
            set { this._IntermediaryBankCountry = value; }
        }

        /// <summary>
        /// Details2 through Details4 are independent strings with no ordering or length rule
        /// applied here.
        /// </summary>
        string _Details2;
        public string Details2
        {
            get { return this._Details2; }
            set { this._Details2 = value; }
        }

        string _Details3;
        public string Details3
        {
            get { return this._Details3; }
            set { this._Details3 = value; }
        }

        string _Details4;
        public string Details4
        {
            get { return this._Details4; }
            set { this._Details4 = value; }
        }

        /// <summary>
        /// Defaults to false when not set by a caller or present in the JSON.
        /// </summary>
        bool _IsTransferForInvoice;
        public bool IsTransferForInvoice
        {
            get { return this._IsTransferForInvoice; }
            set { this._IsTransferForInvoice = value; }
        }

        /// <summary>
        /// Charges, ChargeAcc and IsSelfCharged are stored independently; the class does not tie
        /// the charge account to the other two.
        /// </summary>
        string _Charges;
        public string Charges
        {
            get { return this._Charges; }
            set { this._Charges = value; }
        }

        string _ChargeAcc;
        public string ChargeAcc
        {
            get { return this._ChargeAcc; }
            set { this._ChargeAcc = value; }
        }

        bool _IsSelfCharged;
        public bool IsSelfCharged
        {
            get { return this._IsSelfCharged; }
            set { this._IsSelfCharged = value; }
        }

        /// <summary>
        /// Defaults to false, like every bool here that the constructor leaves alone.
        /// </summary>
        bool _IgnoreCommissionChange;
        public bool IgnoreCommissionChange
        {
            get { return this._IgnoreCommissionChange; }
            set { this._IgnoreCommissionChange = value; }
        }

        /// <summary>
        /// AdditionalInfo through AdditionalInfo6 are six independent free-text strings, each null
        /// until set and serialized as null while unset.
        /// </summary>
        string _AdditionalInfo;
        public string AdditionalInfo
        {
            get { return this._AdditionalInfo; }
            set { this._AdditionalInfo = value; }
        }

        string _AdditionalInfo2;
        public string AdditionalInfo2
        {
            get { return this._AdditionalInfo2; }
            set { this._AdditionalInfo2 = value; }
        }

        string _AdditionalInfo3;
        public string AdditionalInfo3
        {
            get { return this._AdditionalInfo3; }
            set { this._AdditionalInfo3 = value; }
        }

        string _AdditionalInfo4;
        public string AdditionalInfo4
        {
            get { return this._AdditionalInfo4; }
            set { this._AdditionalInfo4 = value; }
        }

        string _AdditionalInfo5;
        public string AdditionalInfo5
        {
            get { return this._AdditionalInfo5; }
            set { this._AdditionalInfo5 = value; }
        }

        string _AdditionalInfo6;
        public string AdditionalInfo6
        {
            get { return this._AdditionalInfo6; }
            set { this._AdditionalInfo6 = value; }
        }
    }
    #endregion PF
}
