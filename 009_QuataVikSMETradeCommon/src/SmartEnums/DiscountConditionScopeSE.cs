/*
 * Gives the two scopes a discount condition can apply to, Document and Row, as string-valued smart
 * enums whose captions come from the common resources.
 */
#nullable disable
using System;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    public class DiscountConditionScopeSE : ASSmartEnum<DiscountConditionScopeSE, string>
    {
        /// <summary>
        /// Public string constants mirror the values so they can be used as switch case labels.
        /// </summary>
        public const string DocumentConst = "1";
        public const string RowConst = "2";

        public static readonly DiscountConditionScopeSE Document = new DiscountConditionScopeSE("Document", DocumentConst, () => { return SME.Common.Resources.Document; });
        public static readonly DiscountConditionScopeSE Row = new DiscountConditionScopeSE("Row", RowConst, () => { return SME.Common.Resources.Row; });

        public DiscountConditionScopeSE(string name, string value, Func<string> caption) : base(name, value, caption)
        {
        }
    }
}
