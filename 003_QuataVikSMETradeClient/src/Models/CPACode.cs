/*
 * Row model keyed and matched by Code, with Caption as its name. Type and TypeName are carried as
 * plain data.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;
using System;

namespace QuataVik.SME.Trade.Client.Models
{
    public class CPACode : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public string Type { get; set; }
        public string TypeName { get; set; }
        /// <summary>
        /// Nullable, so a row may have no date at all.
        /// </summary>
        public DateOnly? MarkInitDate { get; set; }
        public object GetKey() => Code;
        public string GetCode() => Code;
        public string GetName() => Caption;
        /// <summary>
        /// Matches on the key's ToString text, so a null key throws NullReferenceException.
        /// </summary>
        public bool Matched(object key) => key.ToString() == Code;
    }
}
