/*
 * Row model for an account record. Code serves as its key, code and match value, and Caption as
 * its display name. The other properties are plain data with no logic of their own.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Models
{
    public class AccountInBanks : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public string Curr { get; set; }
        public string SettlAccount { get; set; }
        public bool IsDefault { get; set; }
        public string NextNum { get; set; }
        public string BankingModeCode { get; set; }
        public string BankingModeCaption { get; set; }
        public object GetKey() => Code;
        public string GetCode() => Code;
        public string GetName() => Caption;
        /// <summary>
        /// The string cast throws InvalidCastException for a key that is not a string. A null key
        /// matches only a row whose Code is also null.
        /// </summary>
        public bool Matched(object key) => Code == (string)key;
    }
}
