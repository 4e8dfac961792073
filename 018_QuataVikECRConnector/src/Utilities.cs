/*
 * Defines the data exchanged with an ECR: numeric result codes, enums for departments, print
 * modes, payment systems, discounts and fiscal reports, an exception carrying a result code, and
 * DataContract request and response classes. Session-bound requests derive from SessionRequest, so
 * its seq member is written ahead of each request's own ordered members, and most responses derive
 * from CommonResponse for responseCode. Apart from list-append helpers, base64 decoding of the
 * login key and a department-type label, the types hold data only. Their JSON shape comes from the
 * DataMember Order values and EmitDefaultValue flags set here.
 */
using QuataVik.ECRConnector.Helpers;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace QuataVik.ECRConnector
{
    /// <summary>
    /// Static holder only; every constant, enum and class below is reached through the Utilities
    /// prefix.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Result codes fall into families: 200 success, 4xx and 50x request or connection
        /// failures, 1xx login, session, receipt, return and eMark validation errors, and 61x
        /// payment-method restrictions. Passing one to ECRException(int) produces the matching
        /// message from ErrorHelper.
        /// </summary>
        public const int SUCCESS = 200;
        public const int INTERNAL_ERROR = 500;
        public const int ERROR_BAD_REQUEST = 400;
        public const int ERROR_WRONG_PROTOCOL_VERSION = 402;
        public const int ERROR_UNAUTHORIZED_CONNECTION = 403;
        public const int ERROR_BAD_OP_CODE = 404;
        public const int SIMPLE_RECEIPT_NOT_ALLOWED = 410;
        public const int LOGIN_ERROR_WRONG_PASS = 101;
        public const int ERROR_WRONG_SESSION = 102;
        public const int ERROR_WRONG_REQ_HEADER = 103;
        public const int ERROR_WRONG_RSEQ = 104;
        public const int ERROR_WRONG_JSON = 105;
        public const int LOGIN_ERROR_WRONG_USER = 111;
        public const int LOGIN_ERROR_NO_SUCH_USER = 112;
        public const int LOGIN_ERROR_INACTIVE_USER = 113;
        public const int ERROR_NO_USER = 121;
        public const int LAST_RECEIPT_NO_FILE = 141;
        public const int LAST_RECEIPT_ANOTHER_CASHIER = 142;
        public const int LAST_RECEIPT_PRN_FAIL = 143;
        public const int LAST_RECEIPT_PRN_INIT = 144;
        public const int LAST_RECEIPT_PRN_NO_PAPER = 145;
        public const int PRINT_RECEIPT_NO_DEPT = 151;
        public const int PRINT_RECEIPT_PAID_LESS = 152;
        public const int PRINT_RECEIPT_LIMIT = 153;
        public const int PRINT_RECEIPT_AMOUNT_POS = 154;
        public const int PRINT_RECEIPT_SYNC_NEEDED = 155;
        public const int PRINT_RECEIPT_SYNC_ERROR = 156;
        public const int RECEIPT_RETURN_INVALID_ID = 157;
        public const int RECEIPT_RETURN_ALREADY_RETURNED = 158;
        public const int RECEIPT_PRICE_QTY_NONZERO = 159;
        public const int RECEIPT_PRICE_INVALID_DISCOUNT_PERCENT = 160;
        public const int PRINT_RECEIPT_ERROR_EMPTY_CODE = 161;
        public const int PRINT_RECEIPT_ERROR_EMPTY_NAME = 162;
        public const int PRINT_RECEIPT_AMOUNT_CASH = 163;
        public const int PAYMENT_FAILED = 164;
        public const int RECEIPT_ITEM_FULL_PRICE_NONZERO = 165;
        public const int RECEIPT_PRICE_QTY_NOT_EQUAL = 166;
        public const int RECEIPT_PAYMENT_AMOUNT_MORE_THAN_TOTAL = 167;
        public const int RECEIPT_PAYMENT_AMOUNT_REDUNDANT_CASH = 168;
        public const int PRINT_FISCAL_REPORT_WRONG_FILTERS = 169;
        public const int PRINT_FISCAL_REPORT_INVALID_PERIOD = 170;
        public const int RECEIPT_PRICE_INVALID_ITEM_TOTAL_PRICE = 171;
        public const int GET_RECEIPT_TYPE_NOT_A_PRODUCT_RECEIPT = 172;
        public const int INVALID_DISCOUNT_TYPES = 173;
        public const int RETURN_RECEIPT_DOES_NOT_EXIST = 174;
        public const int RETURN_RECEIPT_INVALID_CRN = 175;
        public const int ERROR_LAST_RECEIPT_DOES_NOT_EXIST = 176;
        public const int RETURN_RECEIPT_TYPE_NOT_SUPPORTED = 177;
        public const int RECEIPT_RETURN_BAD_REQUESTED_AMOUNT = 178;
        public const int ERROR_PARTIAL_PAYMENT_RECEIPT_MUST_BE_RETURNED_FULLY = 179;
        public const int RECEIPT_RETURN_MISSING_PRODUCT_LIST = 180;
        public const int RECEIPT_RETURN_INVALID_QUANTITY_FOR_ITEM = 181;
        public const int ERROR_RETURN_RECEIPT_IS_RETURN_TYPE = 182;
        public const int ERROR_INVALID_CPA_CODE = 183;
        public const int PREPAYMENT_RETURN_INVALID_REQUEST = 184;
        public const int RECEIPT_HAS_NOT_SYNCED_REFERENCED_RECEIPTS = 185;
        public const int INVALID_SUM_DURING_PREPAYMENT = 186;
        public const int INVALID_LIST_DURING_PREPAYMENT = 187;
        public const int INVALID_SUMS = 188;
        public const int INVALID_ROUNDING = 189;
        public const int PAYMENT_IS_UNAVAILABLE = 190;
        public const int SUM_MUST_BE_GREATER_THAN_ZERO_DURING_CASH_IN_OUT = 191;
        public const int CPA_IS_REQUIRED = 192;
        public const int PARTNER_TIN_INVALID_FORMAT = 193;
        public const int ERROR_PREPAYMENT_CONTAINS_EMARKS = 194;
        public const int WRONG_EMARK_FORMAT = 195;
        public const int WRONG_COUNTRY_CODE = 196;
        public const int SRC_SERVER_CONNECTION_ERROR = 501;
        public const int NO_INTERNET_ACCESS = 502;
        public const int REQUEST_VOLUME_EXCEEDS_THE_LIMIT = 612;
        public const int ONLY_NONCASH_PAYMENT_ALLOWED_WITH_BUYERS_TIN = 613;
        public const int ONLY_NONCASH_PAYMENT_ALLOWED = 614;
        public const int ONLY_NONCASH_PAYMENT_ALLOWED_AMOUNT_EXCEEDS_CASH_LIMIT = 615;
        /// <summary>
        /// -1 equals the default ErrCode of ECRException(string, int) and the initial responseCode
        /// of CommonResponse, so a code that was never set reads as unknown.
        /// </summary>
        public const int UNKNOWN_RESPONSE_CODE = -1;
        /// <summary>
        /// Length bounds for an eMark code; nothing in this file applies them.
        /// </summary>
        public const int EMarkMinLength = 29;
        public const int EMarkMaxLength = 110;
        /// <summary>
        /// Format string with three placeholders, {0} to {2}, meant for string.Format.
        /// </summary>
        public const string ErrLenEMark = "{0} eMark կոդի նիշերի քանակը պետք է լինի {1} - {2} միջակայքում";

        /// <summary>
        /// Backed by short; the values 1 to 7 are the same keys Department.DepartmentType switches
        /// on.
        /// </summary>
        public enum DepartmentTypes : short
        {
            WithVAT = 1,
            WithOutVAT = 2,
            TurnOver = 3,
            Patent = 4,
            Fixed = 5,
            Family = 6,
            Micro = 7
        };

        /// <summary>
        /// ECRException(int) always asks ErrorHelper for the Armenian variant.
        /// </summary>
        public enum ErrMessageLanguage : short
        {
            Armenian = (short)1,
            English = (short)2
        };

        /// <summary>
        /// Same numbers as PrintReceiptRequest.PRINT_MODE_*, so either source can fill the int mode
        /// member after a cast.
        /// </summary>
        public enum PrintMode : int
        {
            Simple = 1,
            Product = 2,
            PrePayment = 3,
        };

        /// <summary>
        /// Codes are not contiguous: 1 for card, then 10 to 18. PrintReceiptRequest.PaymentSystem
        /// is int?, so these need a cast and nothing limits that member to this set.
        /// </summary>
        public enum PaymentSystemTypes : int
        {
            CardPayment = 1,
            Telcel = 10,
            EasyPay = 11,
            MobiDram = 12,
            IDram = 13,
            StakProcessing = 14,
            FastShift = 15,
            TeamPay = 16,
            PayX = 17,
            InecoPay = 18,
        };

        /// <summary>
        /// ProductDiscountType uses 1, 2, 4 and ProductAdditionalDiscountType uses 8, 16; all are
        /// distinct powers of two, so no value of one enum equals a value of the other.
        /// </summary>
        public enum ProductDiscountType : int
        {
            Percent = 1,
            Price = 2,
            Total = 4,
        };

        public enum ProductAdditionalDiscountType : int
        {
            Percent = 8,
            Price = 16,
        };

        /// <summary>
        /// NullReport is 0, and PrintFiscalReportRequest.transactionTypeId is omitted when zero, so
        /// choosing NullReport leaves that key out of the request entirely.
        /// </summary>
        public enum FiscalReportTransactionTypes : int
        {
            NullReport = 0,
            ByCash = 1,
            ByCard = 2,
        };

        /// <summary>
        /// Same values as PrintFiscalReportRequest.PRINT_FISCAL_REPORT_X and _Z.
        /// </summary>
        public enum FiscalReportTypes : int
        {
            X = 1,
            Z = 2,
        };


        /// <summary>
        /// Exception that carries a numeric result code next to its message, so callers can branch
        /// on ErrCode rather than on message text.
        /// </summary>
        public class ECRException : Exception
        {
            public int ErrCode { get; set; }

            /// <summary>
            /// The message is looked up from the code before the base constructor runs, always in
            /// Armenian. For example, new ECRException(ERROR_WRONG_SESSION) gets ErrCode 102 and
            /// ErrorHelper's text for 102.
            /// </summary>
            public ECRException(int errCode) : base(ErrorHelper.GetErrorMessage(errCode, ErrMessageLanguage.Armenian))
            {
                ErrCode = errCode;
            }

            /// <summary>
            /// Free-text message; without a code, ErrCode is -1, the same as UNKNOWN_RESPONSE_CODE.
            /// </summary>
            public ECRException(string message, int errCode = -1) : base(message)
            {
                ErrCode = errCode;
            }
        }

        /// <summary>
        /// The orders 1 to 3 fix the member sequence as password, cashier, pin; cashier starts at
        /// -1 until set.
        /// </summary>
        [DataContract]
        public class OperatorLoginRequest
        {
            [DataMember(Order = 1)]
            public string password { get; set; } = "";

            [DataMember(Order = 2)]
            public int cashier { get; set; } = -1;

            [DataMember(Order = 3)]
            public string pin { get; set; } = "";
        }

        /// <summary>
        /// status starts at -1 when built in code.
        /// </summary>
        [DataContract]
        public class ResponseBase
        {
            [DataMember]
            public int status { get; set; } = -1;
        }

        /// <summary>
        /// Adds the session key, sent as base64 text, after the inherited responseCode.
        /// </summary>
        [DataContract]
        public class OperatorLoginResponse : CommonResponse
        {
            [DataMember]
            public string key { get; set; } = "";

            /// <summary>
            /// Convert.FromBase64String throws FormatException on malformed text and
            /// ArgumentNullException on null. Either is rethrown as ECRException with only the
            /// original message, so ErrCode is -1 and the original is not attached as an inner
            /// exception.
            /// </summary>
            public byte[] GetKeyBytes()
            {
                try
                {
                    return Convert.FromBase64String(key);
                }
                catch (Exception ex)
                {
                    throw new ECRException(ex.Message);
                }
            }
        }

        /// <summary>
        /// DataContract serializers write base-class members before derived ones, so seq comes
        /// first in every request below; it starts at -1.
        /// </summary>
        [DataContract]
        public class SessionRequest
        {
            [DataMember]
            public int seq { get; set; } = -1;
        }

        /// <summary>
        /// Adds no members; serializes as seq alone.
        /// </summary>
        [DataContract]
        public class OperatorLogoutRequest : SessionRequest
        {

        }

        /// <summary>
        /// No members, so it serializes as an empty JSON object.
        /// </summary>
        [DataContract]
        public class OperatorLogoutResponse
        {

        }

        /// <summary>
        /// Order 1 and 2 put c before d. Both are nullable and start null.
        /// </summary>
        [DataContract]
        public class GetOperatorsAndDepsResponse : CommonResponse
        {
            [DataMember(Order = 1)]
            public List<Cashier>? c { get; set; }

            [DataMember(Order = 2)]
            public List<Department>? d { get; set; }

        }

        [DataContract]
        public class Department
        {
            [DataMember(Order = 1)]
            public int id { get; set; } = -1;

            [DataMember(Order = 2)]
            public string name { get; set; } = "";

            [DataMember(Order = 3)]
            public int type { get; set; } = -1;

            /// <summary>
            /// IgnoreDataMember keeps this computed label out of the JSON in both directions.
            /// </summary>
            [IgnoreDataMember]
            public string DepartmentType
            {
                get
                {
                    // Codes 1 to 7 map to fixed labels; any other value falls back to its number
                    // as text, so the default type -1 yields "-1" and 9 yields "9".
                    return type switch
                    {
                        1 => "ԱԱՀ-ով հարկվող", //Taxable With VAT
                        2 => "ԱԱՀ-ով չհարկվող", //Taxable Without VAT
                        3 => "Շրջ. հարկ", //Turnover Tax
                        4 => "Արտոն. վճար", //Patent
                        5 => "Հաստատգ. վճար", //Fixed
                        6 => "Ընտանեկան ձեռն.", //Family
                        7 => "Միկրո․ ձեռն.", //Micro
                        _ => type.ToString(),
                    };
                }
            }
        }

        [DataContract]
        public class Cashier
        {
            [DataMember(Order = 1)]
            public int id { get; set; } = -1;
            [DataMember(Order = 2)]
            public string name { get; set; } = "";
            /// <summary>
            /// Nullable and null by default, so the key is written as null when no array is
            /// assigned.
            /// </summary>
            [DataMember(Order = 3)]
            public int[]? deps { get; set; } = null;
        }

        [DataContract]
        public class GetOperatorsAndDepsRequest
        {
            [DataMember]
            public string password { get; set; } = "";
        }

        /// <summary>
        /// responseCode starts at -1 only for objects built in code; DataContract serializers skip
        /// constructors and initializers when reading, so a reply without this key deserializes
        /// with 0.
        /// </summary>
        [DataContract]
        public class CommonResponse
        {
            [DataMember]
            public int responseCode { get; set; } = -1;
        }

        /// <summary>
        /// Members 1 to 15 follow the inherited responseCode; time, total and change are doubles,
        /// and emarksCount arrives as a string.
        /// </summary>
        [DataContract]
        public class PrintReceiptResponse : CommonResponse
        {
            [DataMember(Order = 1)]
            public int rseq { get; set; } = -1;
            
            [DataMember(Order = 2)]
            public string crn { get; set; } = "";
            
            [DataMember(Order = 3)]
            public string sn { get; set; } = "";
            
            [DataMember(Order = 4)]
            public string tin { get; set; } = "";
            
            [DataMember(Order = 5)]
            public string taxpayer { get; set; } = "";
            
            [DataMember(Order = 6)]
            public string address { get; set; } = "";
            
            [DataMember(Order = 7)]
            public double time { get; set; } = 0;
            
            [DataMember(Order = 8)]
            public string fiscal { get; set; } = "";
            
            [DataMember(Order = 9)]
            public string lottery { get; set; } = "";
            
            [DataMember(Order = 10)]
            public int prize { get; set; } = 0;
            
            [DataMember(Order = 11)]
            public double total { get; set; } = 0;
            
            [DataMember(Order = 12)]
            public double change { get; set; } = 0;
            
            [DataMember(Order = 13)]
            public string qr { get; set; } = "";
            
            [DataMember(Order = 14)]
            public string emarksCount { get; set; } = "";

            [DataMember(Order = 15)]
            public string verificationNumber { get; set; } = "";
        }

        [DataContract]
        public class PrintReceiptRequest : SessionRequest
        {
            /// <summary>
            /// Same values as the PrintMode enum.
            /// </summary>
            public static readonly int PRINT_MODE_SIMPLE = 1;
            public static readonly int PRINT_MODE_PRODUCT = 2;
            public static readonly int PRINT_MODE_PREPAYMENT = 3;

            [DataMember(Order = 1)]
            public double paidAmount { get; set; } = 0;

            [DataMember(Order = 2)]
            public double paidAmountCard { get; set; } = 0;

            [DataMember(Order = 3)]
            public double partialAmount { get; set; } = 0;

            [DataMember(Order = 4)]
            public double prePaymentAmount { get; set; } = 0;

            /// <summary>
            /// required forces every object initializer to set mode; omitting it is a compile
            /// error.
            /// </summary>
            [DataMember(Order = 5)]
            public required int mode { get; set; }

            /// <summary>
            /// EmitDefaultValue is left on, so an unset partner TIN is written as null rather than
            /// omitted.
            /// </summary>
            [DataMember(Order = 6)]
            public string? partnerTin { get; set; } = null;

            /// <summary>
            /// No initializer and EmitDefaultValue false: dep is left out of the JSON until set to
            /// a nonzero value.
            /// </summary>
            [DataMember(Order = 7, EmitDefaultValue = false)]
            public int dep { get; set; }

            /// <summary>
            /// Defaults to true, so every request reports an external POS unless cleared.
            /// </summary>
            [DataMember(Order = 8)]
            public bool useExtPOS { get; set; } = true;

            /// <summary>
            /// Written as null when unset, unlike rrn and terminalId below, which are omitted.
            /// </summary>
            [DataMember(Order = 9)]
            public int? PaymentSystem { get; set; } = null;

            /// <summary>
            /// With EmitDefaultValue false, a null rrn or terminalId drops the key entirely.
            /// </summary>
            [DataMember(Order = 10, EmitDefaultValue = false)]
            public string? rrn { get; set; } = null;

            [DataMember(Order = 11, EmitDefaultValue = false)]
            public string? terminalId { get; set; } = null;

            /// <summary>
            /// Always written; an empty list serializes as [].
            /// </summary>
            [DataMember(Order = 12)]
            public List<string> eMarks { get; set; } = new List<string>();

            [DataMember(Order = 13)]
            public List<Item> items { get; set; } = new List<Item>();
            
            /// <summary>
            /// Appends in call order with no checks, so items are sent in the order added and
            /// duplicates are kept.
            /// </summary>
            public void addItem(Item item)
            {
                items.Add(item);
            }

            public void addEMark(string item)
            {
                eMarks.Add(item);
            }
        }

        [DataContract]
        public class PrintLastReceiptRequest : SessionRequest
        {

        }

        /// <summary>
        /// Return amounts are decimal here, while PrintReceiptRequest uses double for its paid
        /// amounts.
        /// </summary>
        [DataContract]
        public class PrintReturnReceiptRequest : SessionRequest
        {
            [DataMember(Order = 1)]
            public string crn { get; set; } = "";

            [DataMember(Order = 2)]
            public int returnTicketId { get; set; } = -1;

            [DataMember(Order = 3)]
            public decimal cashAmountForReturn { get; set; } = 0;

            [DataMember(Order = 4)]
            public decimal cardAmountForReturn { get; set; } = 0;

            [DataMember(Order = 5)]
            public decimal prePaymentAmountForReturn { get; set; } = 0;

            /// <summary>
            /// Omitted when null, as in PrintReceiptRequest.
            /// </summary>
            [DataMember(Order = 6, EmitDefaultValue = false)]
            public string? rrn { get; set; } = null;

            [DataMember(Order = 7, EmitDefaultValue = false)]
            public string? terminalId { get; set; } = null;
            
            [DataMember(Order = 8)]
            public List<string> eMarks { get; set; } = new List<string>();

            /// <summary>
            /// Always written, even when empty; addReturnItem appends in call order without checks.
            /// </summary>
            [DataMember(Order = 9)]
            public List<ReturnItem> returnItemList { get; set; } = new List<ReturnItem>();

            public void addReturnItem(ReturnItem returnItem)
            {
                returnItemList.Add(returnItem);
            }

            public void addEMark(string item)
            {
                eMarks.Add(item);
            }
        }

        /// <summary>
        /// rpid starts at -1 and quantity at 0 when built in code.
        /// </summary>
        [DataContract]
        public class ReturnItem
        {
            [DataMember(Order = 1)]
            public long rpid { get; set; } = -1;

            [DataMember(Order = 2)]
            public double quantity { get; set; } = 0;
        }

        [DataContract]
        public class PrintFiscalReportRequest : SessionRequest
        {
            public static readonly int PRINT_FISCAL_REPORT_X = 1;
            public static readonly int PRINT_FISCAL_REPORT_Z = 2;

            /// <summary>
            /// Always written; the default 1 equals PRINT_FISCAL_REPORT_X.
            /// </summary>
            [DataMember(Order = 1)]
            public int reportType { get; set; } = 1;

            /// <summary>
            /// deptId, cashierId and transactionTypeId are omitted when zero, so an unfiltered
            /// request sends none of the three keys.
            /// </summary>
            [DataMember(Order = 2, EmitDefaultValue = false)]
            public int deptId { get; set; } = 0;

            [DataMember(Order = 3, EmitDefaultValue = false)]
            public int cashierId { get; set; } = 0;

            [DataMember(Order = 4, EmitDefaultValue = false)]
            public int transactionTypeId { get; set; } = 0;

            /// <summary>
            /// Both dates are always written, as 0 when unset.
            /// </summary>
            [DataMember(Order = 5)]
            public long startDate { get; set; } = 0;

            [DataMember(Order = 6)]
            public long endDate { get; set; } = 0;
        }

        [DataContract]
        public class PrintCashInOutRequest : SessionRequest
        {
            /// <summary>
            /// isCashIn picks the direction; amount is a double starting at 0.
            /// </summary>
            [DataMember(Order = 1)]
            public double amount { get; set; } = 0;

            [DataMember(Order = 2)]
            public bool isCashIn { get; set; } = false;

            [DataMember(Order = 3)]
            public int cashierId { get; set; } = 0;

            /// <summary>
            /// No initializer and EmitDefaultValue left on, so a missing description is sent as
            /// null.
            /// </summary>
            [DataMember(Order = 4)]
            public string? description { get; set; }
        }

        /// <summary>
        /// Both receiptId and crn are always sent, as empty strings when unset.
        /// </summary>
        [DataContract]
        public class GetReceiptRequest : SessionRequest
        {
            [DataMember(Order = 1)]
            public string receiptId { get; set; } = "";

            [DataMember(Order = 2)]
            public string crn { get; set; } = "";
        }

        [DataContract]
        public class SyncRequest : SessionRequest
        {

        }

        /// <summary>
        /// Sends seq followed by the single eMark string.
        /// </summary>
        [DataContract]
        public class EMarkCheckRequest : SessionRequest
        {

            [DataMember(Order = 1)]
            public string eMark { get; set; } = "";
        }

        /// <summary>
        /// Most members are strings; rseq and subType are ints starting at -1, while did, pTin,
        /// totals and eMarks are nullable.
        /// </summary>
        [DataContract]
        public class GetReceiptResponse : CommonResponse
        {

            [DataMember(Order = 1)]
            public string cid { get; set; } = "";

            [DataMember(Order = 2)]
            public string time { get; set; } = "";

            [DataMember(Order = 3)]
            public string ta { get; set; } = "";

            [DataMember(Order = 4)]
            public string cash { get; set; } = "";

            [DataMember(Order = 5)]
            public string card { get; set; } = "";

            [DataMember(Order = 6)]
            public string ppa { get; set; } = "";

            [DataMember(Order = 7)]
            public string ppu { get; set; } = "";

            [DataMember(Order = 8)]
            public string lot { get; set; } = "";

            [DataMember(Order = 9)]
            public string type { get; set; } = "";

            /// <summary>
            /// The @ prefix allows the keyword as an identifier; the serialized member name is
            /// "ref".
            /// </summary>
            [DataMember(Order = 10)]
            public string @ref { get; set; } = "";

            [DataMember(Order = 11)]
            public string refcrn { get; set; } = "";

            [DataMember(Order = 12)]
            public string saleType { get; set; } = "";

            [DataMember(Order = 13)]
            public string rrt { get; set; } = "";

            [DataMember(Order = 14)]
            public int rseq { get; set; } = -1;

            [DataMember(Order = 15)]
            public string rTin { get; set; } = "";

            [DataMember(Order = 16)]
            public string fiscal { get; set; } = "";

            [DataMember(Order = 17)]
            public List<SubTotal>? totals { get; set; }

            [DataMember(Order = 18)]
            public int subType { get; set; } = -1;

            [DataMember(Order = 19)]
            public int? did { get; set; }

            [DataMember(Order = 20)]
            public string? pTin { get; set; }

            [DataMember(Order = 21)]
            public List<string>? eMarks { get; set; }
        }

        /// <summary>
        /// Sixteen ordered members, all strings, so numeric fields such as quantity and price
        /// arrive as text and must be parsed by the caller.
        /// </summary>
        [DataContract]
        public class SubTotal
        {

            [DataMember(Order = 1)]
            public string did { get; set; } = "";

            [DataMember(Order = 2)]
            public string dt { get; set; } = "";

            [DataMember(Order = 3)]
            public string dtm { get; set; } = "";

            [DataMember(Order = 4)]
            public string t { get; set; } = "";

            [DataMember(Order = 5)]
            public string tt { get; set; } = "";

            [DataMember(Order = 6)]
            public string id { get; set; } = "";

            [DataMember(Order = 7)]
            public string gc { get; set; } = "";

            [DataMember(Order = 8)]
            public string gn { get; set; } = "";

            [DataMember(Order = 9)]
            public string qty { get; set; } = "";

            [DataMember(Order = 10)]
            public string p { get; set; } = "";

            [DataMember(Order = 11)]
            public string adg { get; set; } = "";

            [DataMember(Order = 12)]
            public string mu { get; set; } = "";

            [DataMember(Order = 13)]
            public string dsc { get; set; } = "";

            [DataMember(Order = 14)]
            public string adsc { get; set; } = "";

            [DataMember(Order = 15)]
            public string dsct { get; set; } = "";

            [DataMember(Order = 16)]
            public string rpid { get; set; } = "";
        }

        [DataContract]
        public class HeaderFooter
        {
            /// <summary>
            /// The alignment codes are not in left-to-right order: left is 3, center 1, right 2, so
            /// use the constants rather than the positions.
            /// </summary>
            public static readonly int ALIGNMENT_LEFT = 3;
            public static readonly int ALIGNMENT_CENTER = 1;
            public static readonly int ALIGNMENT_RIGHT = 2;
            /// <summary>
            /// bold takes the HEADER_STYLE_* values (0 or 1), and fsize takes FONT_SIZE_* from 1
            /// (tiny) to 5 (huge).
            /// </summary>
            public static readonly int HEADER_STYLE_NORMAL = 0;
            public static readonly int HEADER_STYLE_BOLD = 1;
            public static readonly int FONT_SIZE_TINY = 1;
            public static readonly int FONT_SIZE_SMALL = 2;
            public static readonly int FONT_SIZE_MEDIUM = 3;
            public static readonly int FONT_SIZE_LARGE = 4;
            public static readonly int FONT_SIZE_HUGE = 5;
            private const int FONT_SIZE_MULTIPLIER = 8;


            [DataMember(Order = 1)]
            public int align { get; set; } = 0;

            [DataMember(Order = 2)]
            public int bold { get; set; } = 0;

            [DataMember(Order = 3)]
            public int fsize { get; set; } = 0;

            [DataMember(Order = 4)]
            public string text { get; set; } = "";
        }

        /// <summary>
        /// headers is written before footers; both are sent as [] when empty.
        /// </summary>
        [DataContract]
        public class SetupHeaderFooterRequest : SessionRequest
        {
            [DataMember(Order = 1)]
            public List<HeaderFooter> headers { get; set; } = new List<HeaderFooter>();

            [DataMember(Order = 2)]
            public List<HeaderFooter> footers { get; set; } = new List<HeaderFooter>();

        }

        [DataContract]
        public class SetupHeaderLogoRequest : SessionRequest
        {
            /// <summary>
            /// A public field rather than a property; DataMember serializes fields as well.
            /// </summary>
            [DataMember(Order = 1)]
            public string headerLogo = "";

        }

        [DataContract]
        public class Item
        {
            /// <summary>
            /// Name length limit of 50 and a two-placeholder message for string.Format; the
            /// productName setter does not check the limit.
            /// </summary>
            public const short gLenName = 50;
            public const string ErrLenName = "{0} կոդով ապրանքի անվանումը գերազանցում է {1} նիշը";
            [DataMember(Order = 1)]
            public int dep { get; set; } = -1;
            /// <summary>
            /// qty and price have no EmitDefaultValue flag, so they are sent as 0 even when unset.
            /// </summary>
            [DataMember(Order = 2)]
            public decimal qty { get; set; }
            [DataMember(Order = 3)]
            public decimal price { get; set; }
            [DataMember(Order = 4)]
            public string productCode { get; set; } = "";
            /// <summary>
            /// The four discount members are omitted when zero; a discountType of 0 matches no
            /// ProductDiscountType value, and an unset discount sends none of these keys.
            /// </summary>
            [DataMember(Order = 5, EmitDefaultValue = false)]
            public decimal discount { get; set; } = 0;
            [DataMember(Order = 6, EmitDefaultValue = false)]
            public int discountType { get; set; } = 0;
            [DataMember(Order = 7, EmitDefaultValue = false)]
            public decimal additionalDiscount { get; set; } = 0;
            [DataMember(Order = 8, EmitDefaultValue = false)]
            public int additionalDiscountType { get; set; } = 0;
            [DataMember(Order = 9)]
            public string productName { get; set; } = "";
            [DataMember(Order = 10)]
            public string adgCode { get; set; } = "";
            [DataMember(Order = 11)]
            public string unit { get; set; } = "";

        }

        /// <summary>
        /// Does not derive from CommonResponse, so it carries no responseCode.
        /// </summary>
        [DataContract]
        public class GetDateResponse
        {
            [DataMember(Order = 1)]
            public string dt { get; set; } = "";
        }

        /// <summary>
        /// Also lacks responseCode; PaymentSystems starts as an empty list when built in code.
        /// </summary>
        [DataContract]
        public class GetPaymentSystemsResponse
        {
            [DataMember(Order = 1)]
            public List<PaymentSystemsItem> PaymentSystems { get; set; } = new List<PaymentSystemsItem>();
        }

        [DataContract]
        public class PaymentSystemsItem
        {
            [DataMember(Order = 1)]
            public int code { get; set; } = 0;

            [DataMember(Order = 2)]
            public string name { get; set; } = "";
        }
    }
}
