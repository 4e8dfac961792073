/*
 * Defines six string-valued tax-invoice kinds, "1" to "6". String constants repeat the codes for
 * compile-time use. Most captions come directly from Res or Resources, while two are built by
 * joining resource texts each time the caption is read.
 */
using QuataVik.SME.Common.SmartEnums;
using System;
using static Ardalis.SmartEnum.SmartEnum<
    QuataVik.SME.Trade.Common.SmartEnums.TaxInvTypesOldSE, string>;
using Res = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(2, "TaxInvoices")]
    public class TaxInvTypesOldSE : ASSmartEnum<TaxInvTypesOldSE, string>
    {
        public const string GoodsConst = "1";
        public const string ExciseConst = "2";
        public const string ServicesConst = "3";
        public const string AccDocGoodsConst = "4";
        public const string B2BDocConst = "5";
        public const string AccDocServicesConst = "6";

        #region constructors
        public TaxInvTypesOldSE(string name, string value, Func<string> captionDelegate)
            : base(name, value, captionDelegate) { }
        #endregion

        #region instances
        public static readonly TaxInvTypesOldSE Goods = new TaxInvTypesOldSE("Goods", "1", () => Res.TaxAccountOfGoods);
        public static readonly TaxInvTypesOldSE Excise = new TaxInvTypesOldSE("Excise", "2", () => Res.TaxInvExcise);
        public static readonly TaxInvTypesOldSE Services = new TaxInvTypesOldSE("Services", "3", () => Res.TaxAccountOfServices);
        /// <summary>
        /// The caption is built by concatenation with no space before the parenthesis, giving the
        /// TaxInvTypeAccDoc text immediately followed by "(" plus the goods text and ")".
        /// </summary>
        public static readonly TaxInvTypesOldSE AccDocGoods = new TaxInvTypesOldSE("AccDocGoods", "4", () => Resources.TaxInvTypeAccDoc + "(" + Resources.Goods + ")");
        /// <summary>
        /// The caption reuses Res.LogCommentImportedFromB2B rather than a resource of its own.
        /// </summary>
        public static readonly TaxInvTypesOldSE B2BDoc = new TaxInvTypesOldSE("B2BDoc", "5", () => Res.LogCommentImportedFromB2B);
        public static readonly TaxInvTypesOldSE AccDocServices = new TaxInvTypesOldSE("AccDocServices", "6", () => Resources.TaxInvTypeAccDoc + "(" + Res.Services + ")");
        #endregion
    }
}
