/*
 * Row model keyed, coded and matched by Code, with Caption as its name. SWIFTCODE is carried as
 * plain data.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Models
{
    public class Banks : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public string SWIFTCODE { get; set; }

        public object GetKey() => Code;

        public string GetCode() => Code;

        public string GetName() => Caption;

        /// <summary>
        /// Comparison goes through ToString, so a key of any type works, but a null key throws
        /// NullReferenceException.
        /// </summary>
        public bool Matched(object key) => key.ToString() == Code;
    }
}
