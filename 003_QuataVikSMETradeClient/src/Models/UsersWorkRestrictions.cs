/*
 * Work restriction settings: an optional date range plus bool permissions and behaviour switches.
 * Every bool starts false, so a new instance enables none of the Allow options and none of the
 * automatic discount switches until they are set.
 */
using System;

namespace QuataVik.SME.Trade.Client.Models
{
    public class UsersWorkRestrictions
    {
        /// <summary>
        /// Both bounds are nullable, so either one may be missing.
        /// </summary>
        public DateOnly? DateBegin { get; set; }
        public DateOnly? DateEnd { get; set; }
        public bool UseCurrentDateInDocs { get; set; }
        public bool AllowChangeSalePrices { get; set; }
        public bool AllowChangeDiscountPrice { get; set; }
        public bool AllowChangePriceType { get; set; }
        public bool AllowChangeDiscountPriceType { get; set; }
        public bool CalcDiscountAuto { get; set; }
        /// <summary>
        /// Separate from CalcDiscountAuto above; each switch is set independently.
        /// </summary>
        public bool AlwaysCalcDiscountAuto { get; set; }
        public bool ShowMTInclInPrList { get; set; }
        public bool ShowGoodsCostInReportsAndDocs { get; set; }
        public bool AllowExceedDebtLimit { get; set; }
        public bool DenyAccessToOtherOwnerDocs { get; set; }
        public bool AllowEditCodeOfDirectories { get; set; }
        public bool AllowUse100PercentSale { get; set; }
        public bool AllowPurchaseWith0PriceOr100Percent { get; set; }
        public bool AddMaterialToPartnersMT { get; set; }
        public bool AllowGroupDelete { get; set; }
        public bool AllowOpFromHistoryPanel { get; set; }
    }
}
