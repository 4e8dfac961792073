/*
 * Holds one cash desk record as a cache row. It carries the code, caption and default flag, the
 * next-number strings for several document series, ECR connection settings, and non-cash payment
 * setups kept both by integer key and as a list. The row's cache identity is Code alone, exposed
 * as JSON through KeyJSON. A row is built either empty, with text fields set to empty strings and
 * fresh collections, or from a full set of values passed to the second constructor, which also
 * stores ts in the base TS property.
 */
using System.Collections.Generic;
using System.Text.Json;
using QuataVik.SME.Common.Models.Caches;

namespace QuataVik.SME.Trade.Common.Models.Caches;

/// <summary>
/// դրամարկղԲնեղեն պահածոյի տողի տվյալ առանձնացված է որպես զու
/// </summary>
public class CashCacheRow : CacheRowBase<string>
{
    public string Code { get; set; }
    public string Caption { get; set; }
    public bool IsDefault { get; set; }
    public string NextNumIn { get; set; }
    public string NextNumOut { get; set; }
    public string NextMTBillNum { get; set; }
    public string NextMTBillReturnNum { get; set; }

    public string NextCashierShiftNum { get; set; }

    #region Non Cash

    /// <summary>
    /// Settings for one non-cash payment channel. String members start as empty strings, except
    /// Device, which starts as "0", so a fresh instance holds no null text.
    /// </summary>
    public class NonCashInfo
    {
        public int Type { get; set; }
        public string Token { get; set; } = string.Empty;
        public string MerchantID { get; set; } = string.Empty;
        public string Partner { get; set; } = string.Empty;
        public string Contract { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public string Device { get; set; } = "0";

        public bool StaticQR { get; set; }
        public string Branch { get; set; } = string.Empty;
        public string Cashier { get; set; } = string.Empty;
        public bool IsSellerScans { get; set; }

        public string POSTerminalID { get; set; } = string.Empty;
        public string POSTerminalAddress { get; set; } = string.Empty;
        public short ECRPaymentMethod { get; set; }

        /// <summary>
        /// Builds a new instance with all fourteen members copied. Every member is a value type or
        /// a string, and strings are immutable, so changing the clone never changes the source.
        /// </summary>
        public NonCashInfo Clone()
        {
            NonCashInfo clone = new ()
            {
                Type = Type,
                Token = Token,
                MerchantID = MerchantID,
                Partner = Partner,
                Contract = Contract,
                Caption = Caption,
                Device = Device,
                StaticQR = StaticQR,
                Branch = Branch,
                Cashier = Cashier,
                IsSellerScans = IsSellerScans,
                POSTerminalID = POSTerminalID,
                POSTerminalAddress = POSTerminalAddress,
                ECRPaymentMethod = ECRPaymentMethod,
            };

            return clone;
        }
    }

    #endregion
    
    public bool IsECR { get; set; }
    public string ECRSN { get; set; }
    public string ECRCrn { get; set; }
    public string ECRIP { get; set; }
    public string ECRPort { get; set; }
    public string ECRMacAddress { get; set; }
    public string ECRPassword { get; set; }
    public string ECROperator { get; set; }
    public string ECROperatorPassword { get; set; }
    public string ECRDepWithVAT { get; set; }
    public string ECRDepWithOutVAT { get; set; }
    public string ECRPrintMode { get; set; }
    public bool ShowECRTracking { get; set; }
    /// <summary>
    /// The parameterless constructor does not assign this property, so this initializer is what
    /// keeps it non-null there.
    /// </summary>
    public string CashSummLimitType { get; set; } = string.Empty;

    public bool B2BPublish { get; set; }

    #region Non Cash

    /// <summary>
    /// Holds non-cash setups looked up by integer key, alongside NonCashInfoList. Nothing in this
    /// class keeps the two collections in step.
    /// </summary>
    public Dictionary<int, NonCashInfo> NonCashInfoDict { get; set; }
    public List<NonCashInfo> NonCashInfoList { get; set; }

    #endregion

    /// <summary>
    /// Produces an empty row: text fields become empty strings, flags become false, and both
    /// non-cash collections are new and empty, so callers can add to them without a null check.
    /// </summary>
    public CashCacheRow()
    {
        Code            = string.Empty;
        Caption         = string.Empty;
        IsDefault       = false;
        NextNumIn       = string.Empty;
        NextNumOut      = string.Empty;
        NextMTBillNum   = string.Empty;
        NextMTBillReturnNum = string.Empty;
        IsECR           = false;
        ECRSN           = string.Empty;
        ECRIP           = string.Empty;
        ECRPort         = string.Empty;
        ECRMacAddress   = string.Empty;
        ECRPassword     = string.Empty;
        ECRDepWithVAT   = string.Empty;
        ECRDepWithOutVAT = string.Empty;
        ECRPrintMode    = string.Empty;
        ECRCrn          = string.Empty;
        ShowECRTracking = false;
        B2BPublish      = false;
        NonCashInfoDict = new Dictionary<int, NonCashInfo>();
        NonCashInfoList = new List<NonCashInfo>();
    }

    /// <summary>
    /// Takes every value in one call. The dictionary and list arguments are stored as given, not
    /// copied, so the row shares them with the caller, and a null argument leaves that property
    /// null.
    /// </summary>
    public CashCacheRow(string code, string caption, bool isDefault, string nextNumIn, string nextNumOut, string nextMTBillNum, string nextMTBillReturnNum, string nextCashierShiftNum, bool isECR,
                        string ecrSN, string ecrIP, string ecrPort, string ecrMacAddress, string ecrPassword, string ecrDepWithVat, string ECRDepWithOutVat, string ecrPrintMode, string ecrCrn, bool showECRTracking, string cashSummLimitType, bool b2bPublish, byte[] ts, Dictionary<int, NonCashInfo> nonCashInfoDict, List<NonCashInfo> nonCashInfos)
    {
        Code            = code;
        Caption         = caption;
        IsDefault       = isDefault;
        NextNumIn       = nextNumIn;
        NextNumOut      = nextNumOut;
        NextMTBillNum   = nextMTBillNum;
        NextMTBillReturnNum = nextMTBillReturnNum;
        NextCashierShiftNum = nextCashierShiftNum;
        IsECR           = isECR;
        ECRSN           = ecrSN;
        ECRIP           = ecrIP;
        ECRPort         = ecrPort;
        ECRMacAddress   = ecrMacAddress;
        ECRPassword     = ecrPassword;
        ECRDepWithVAT   = ecrDepWithVat;
        ECRDepWithOutVAT = ECRDepWithOutVat;
        ECRPrintMode    = ecrPrintMode;
        ECRCrn          = ecrCrn;
        ShowECRTracking = showECRTracking;
        CashSummLimitType = cashSummLimitType;
        B2BPublish      = b2bPublish;
        TS              = ts;

        NonCashInfoDict = nonCashInfoDict;
        NonCashInfoList = nonCashInfos;
    }
    
   
    /// <summary>
    /// Code is the only key part. Serializing a string yields quoted JSON, so Code 01 gives "01"
    /// with the quotes, and a null Code gives null.
    /// </summary>
    public override string KeyJSON => JsonSerializer.Serialize(Code);
}
