/*
 * Defines three string-valued filter options for price-list membership: included "1", not included
 * "2" and all "3". Two captions come from Resources and the All caption comes from the shared Res
 * set.
 */
using QuataVik.SME.Common.SmartEnums;
using System;
using static Ardalis.SmartEnum.SmartEnum<
    QuataVik.SME.Trade.Common.SmartEnums.ShowInPriceListSE, string>;
using Res = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "ShowAll")]
    public class ShowInPriceListSE : ASSmartEnum<ShowInPriceListSE, string>
    {
        #region constructors
        public ShowInPriceListSE(string name, string value, Func<string> caption)
            : base(name, value, caption) { }
        #endregion

        #region instances
        /// <summary>
        /// 1.ToString() yields "1", so the values match the digit-text form of the other lists. All
        /// is "3" here, not "0" as in StoragesTypeSE.
        /// </summary>
        public static readonly ShowInPriceListSE IncludedInPriceList = new ShowInPriceListSE("IncludedInPriceList", 1.ToString(), () => Resources.ShowOnlyInPrice);
        public static readonly ShowInPriceListSE NotIncludedInPriceList = new ShowInPriceListSE("NotIncludedInPriceList", 2.ToString(), () => Resources.ShowOnlyNotInPrice);
        public static readonly ShowInPriceListSE All = new ShowInPriceListSE("All", 3.ToString(), () => Res.All);
        #endregion
    }
}
