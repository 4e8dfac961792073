/*
 * Row model for a cash record, keyed and matched by Code with Caption as its name. It also carries
 * several NextNum counters held as strings, a group of ECR-prefixed settings, and non-cash payment
 * settings in two forms.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.Client.Models
{
    public class Cashes : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public bool IsDefault { get; set; }
        public string NextNumIn { get; set; }
        public string NextNumOut { get; set; }
        public string NextMTBillNum { get; set; }
        public string NextMTBillReturnNum { get; set; }
        public string NextCashierShiftNum { get; set; }
        public bool IsECR { get; set; }
        public string ECRSN { get; set; }
        public string ECRCrn { get; set; }
        public string ECRIP { get; set; }
        public string ECRPort { get; set; }
        public string ECRPassword { get; set; }
        public string ECROperator { get; set; }
        public string ECROperatorPassword { get; set; }
        public string ECRDepWithVAT { get; set; }
        public string ECRDepWithOutVAT { get; set; }
        public string ECRPrintMode { get; set; }
        public string CashSummLimitType { get; set; }
        public bool ShowECRTracking { get; set; }
        public bool B2BPublish { get; set; }
        /// <summary>
        /// Neither this dictionary nor the list below has an initializer. Both stay null until
        /// assigned, and nothing here keeps the two in step.
        /// </summary>
        public Dictionary<int, NonCashInfo> NonCashInfoDict { get; set; }
        public List<NonCashInfo> NonCashInfoList { get; set; }
        public object GetKey() => Code;
        public string GetCode() => Code;
        public string GetName() => Caption;
        /// <summary>
        /// The string cast throws InvalidCastException for a non-string key. String == is ordinal
        /// and case-sensitive, so codes that differ only in case do not match.
        /// </summary>
        public bool Matched(object key) => Code == (string)key;
    }

}
