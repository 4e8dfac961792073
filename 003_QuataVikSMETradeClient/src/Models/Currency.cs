/*
 * Row model whose key, code and match value are all Curr rather than a Code property, with Caption
 * as its name.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Models
{
    public class Currency : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        public string Curr { get; set; }
        public string Caption { get; set; }
        public string UnitName { get; set; }
        public string CentName { get; set; }
        public object GetKey() => Curr;
        public string GetCode() => Curr;
        public string GetName() => Caption;
        /// <summary>
        /// Uses the key's ToString, so a null key throws NullReferenceException.
        /// </summary>
        public bool Matched(object key) => key.ToString() == Curr;
    }
}
