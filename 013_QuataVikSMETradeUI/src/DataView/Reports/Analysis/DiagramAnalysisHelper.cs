/*
 * Static helpers for the sales analysis diagram reports. They build a multi-line report title from
 * a report's parameter dictionary and turn sum-type, period and compare-mode values into localized
 * text. They also check the parameter dialog's date range against a limit that depends on the
 * period type, and look up group and storage captions in the trade cache. GetReportTitle picks
 * SumTypeText, GetPeriodName or GetRepColName by parameter name, so those names must stay the same
 * as the ones reports register. DialogValidation is attached to a dialog's WindowValidation event
 * and reads the controls named DateBegin, DateEnd and PeriodType.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuataVik.SME.Core.UI.Report;
using DevExpress.Xpf.Core;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;
using QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI.DataView.Reports.Analysis
{
    public class DiagramAnalysisHelper
    {
        /// <summary>
        /// Starts with the tooltip caption, then adds one line "caption  - value" for each
        /// parameter whose IncludeCaptionToolTip is set, in the order the dictionary yields its
        /// values. For example, a parameter captioned "Group" with an empty string value adds a new
        /// line with "Group  - " followed by CommonResources.All.
        /// </summary>
        public static string GetReportTitle(string captionToolTip, Dictionary<string, AsReport.ReportViewerParameter> parameters)
        {
            StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(captionToolTip);
            foreach (AsReport.ReportViewerParameter rp in parameters.Values)
                if (rp.IncludeCaptionToolTip)
                {
                    sb.AppendLine();
                    // PadLeft(3) adds leading spaces only to captions shorter than three
                    // characters; longer captions are appended unchanged.
                    sb.Append(rp.Caption.PadLeft(3));
                    sb.Append("  - ");

                    // Names are matched exactly. The casts need Value to hold the matching enum
                    // (SumType, GoodsCompareMode) or something convertible to short (CalcPeriod);
                    // any other stored type makes the cast throw.
                    if (rp.Name == "SumType")
                        sb.Append(SumTypeText((CommonConst.SalesSumType)rp.Value));
                    else if (rp.Name == "CalcPeriod")
                        sb.Append(GetPeriodName(QuataVik.SME.Trade.Common.SmartEnums.DatePeriodTypeSE.FromValue(Convert.ToInt16(rp.Value))));
                    else if (rp.Name == "GoodsCompareMode")
                        sb.Append(GetRepColName((CommonConst.BestSellersCompareMode)rp.Value));
                    else
                    {
                        // An empty string means no filter and shows All. A code with no DataView
                        // is shown quoted. With a DataView the code is looked up in its key/value
                        // dictionary, and the code is shown quoted when the lookup fails. For
                        // non-string values, null shows All, a bool shows Yes or No, and anything
                        // else uses Format as the string.Format pattern when Format is set, or
                        // else ToString.
                        if (rp.Value is string str)
                        {
                            if (string.IsNullOrEmpty(str))
                                sb.Append(CommonResources.All);
                            else if (rp.DataView == null)
                            {
                                sb.Append('\"');
                                sb.Append(str);
                                sb.Append('\"');
                            }
                            else
                            {
                                var keyValues = rp.DataView.GetKeyValuesDict();
                                if (keyValues == null || !keyValues.TryGetValue(str, out string strValue))
                                {
                                    sb.Append('\"');
                                    sb.Append(str);
                                    sb.Append('\"');
                                }
                                else
                                    sb.Append(strValue);
                            }
                        }
                        else if (rp.Value == null)
                            sb.Append(CommonResources.All);
                        else if (rp.Value is bool boolValue)
                            sb.Append(boolValue ? CommonResources.Yes : CommonResources.No);
                        else
                            if (string.IsNullOrWhiteSpace(rp.Format))
                            sb.Append(rp.Value.ToString());
                        else
                            sb.Append(string.Format(rp.Format, rp.Value));
                    }
                }

            return sb.ToString();
        }

        /// <summary>
        /// Any mode not tested here falls back to ProfitWord, the same text returned for SalesCost.
        /// </summary>
        public static string GetRepColName(CommonConst.BestSellersCompareMode Mode)
        {
            if (Mode is CommonConst.BestSellersCompareMode.Quantity) return CommonResources.Quantity;
            if (Mode is CommonConst.BestSellersCompareMode.Sales) return CommonResources.Income;
            if (Mode is CommonConst.BestSellersCompareMode.SalesCost) return CommonResources.ProfitWord;
            if (Mode is CommonConst.BestSellersCompareMode.SalesProfit) return CommonResources.ProfitPercent;

            return CommonResources.ProfitWord;
        }

        /// <summary>
        /// NCC and VAT have fixed texts. Every other value, Currency included, fills the
        /// AnalysSumTypeCur pattern with the currency that MTCurr reads from the current parameters
        /// service.
        /// </summary>
        public static string SumTypeText(CommonConst.SalesSumType SumTypePar)
        {
            if (SumTypePar is CommonConst.SalesSumType.NCC)
                return TradeResources.AnalysSumTypeNcc;
            else
                if (SumTypePar is CommonConst.SalesSumType.VAT)
                return TradeResources.AnalysSumTypeVat;

            return string.Format(TradeResources.AnalysSumTypeCur, QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.MTCurr(QuataVik.SME.Core.UI.Settings.ParametersService));
        }


        /// <summary>
        /// Day, Month, Week and Year map to their resource names. Any other period type yields an
        /// empty string, so its title line ends right after the dash.
        /// </summary>
        public static string GetPeriodName(QuataVik.SME.Trade.Common.SmartEnums.DatePeriodTypeSE periodType)
        {
            if (periodType == QuataVik.SME.Trade.Common.SmartEnums.DatePeriodTypeSE.Day)
                return CommonResources.Day;
            if (periodType == QuataVik.SME.Trade.Common.SmartEnums.DatePeriodTypeSE.Month)
                return CommonResources.Month;
            if (periodType == QuataVik.SME.Trade.Common.SmartEnums.DatePeriodTypeSE.Week)
                return CommonResources.Week;
            if (periodType == QuataVik.SME.Trade.Common.SmartEnums.DatePeriodTypeSE.Year)
                return CommonResources.Year;

            return "";
        }

        /// <summary>
        /// First checks the order of the two dates through ValidationService. It then caps the
        /// range length by period type: Day allows 31, Month 36 and Week 36, and a DateDiff result
        /// one above the cap fails because the test is strictly greater. Year and other types have
        /// no cap. A null PeriodType returns early and leaves args as they were. Any exception from
        /// the casts or the calls is passed to Settings.ErrorHandler and marks the dialog invalid
        /// without setting an ErrorContent.
        /// </summary>
        public static void DialogValidation(DialogWindow window, DialogWindowValidationArgs args)
        {
            try
            {
                var dateBegin = (DateOnly)window["DateBegin"];
                var dateEnd = (DateOnly)window["DateEnd"];

                ValidationService.ValidateWrongPeriod((DateOnly)window["DateBegin"], (DateOnly)window["DateEnd"]);

                var val = window["PeriodType"];
                if (val is null)
                    return;

                var period_type = QuataVik.SME.Trade.Common.SmartEnums.DatePeriodTypeSE.FromValue(Convert.ToInt16(val));
                if (period_type == Common.SmartEnums.DatePeriodTypeSE.Day)
                {
                    if (QuataVik.SME.Common.Extensions.DateOnlyExtension.DateDiff(QuataVik.SME.Common.Extensions.DateExtension.Interval.Day, dateBegin, dateEnd) > 31)
                    {
                        args.isValid = false;
                        args.ErrorContent = CommonResources.InvalidDaysCount;
                    }
                }
                else
                    if (period_type == Common.SmartEnums.DatePeriodTypeSE.Month)
                {
                    if (QuataVik.SME.Common.Extensions.DateOnlyExtension.DateDiff(QuataVik.SME.Common.Extensions.DateExtension.Interval.Month, dateBegin, dateEnd) > 36)
                    {
                        args.isValid = false;
                        args.ErrorContent = CommonResources.InvalidMonthsCount;
                    }
                }
                else
                        if (period_type == Common.SmartEnums.DatePeriodTypeSE.Week)
                {
                    if (QuataVik.SME.Common.Extensions.DateOnlyExtension.DateDiff(QuataVik.SME.Common.Extensions.DateExtension.Interval.WeekOfYear, dateBegin, dateEnd) > 36)
                    {
                        args.isValid = false;
                        args.ErrorContent = CommonResources.InvalidWeeksCount;
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                args.isValid = false;
            }
        }

        /// <summary>
        /// Null or empty codes give an empty string. Otherwise the result is the cached group's
        /// Caption, or null when the cache has no item for that code.
        /// </summary>
        public static string GetGroupName(string group)
        {
            if (string.IsNullOrEmpty(group))
                return "";

            return TradeSettings.TradeCacheService.MTGroup.GetItem(group)?.Caption;
        }

        /// <summary>
        /// Same contract as GetGroupName, but it looks the code up in the storage cache.
        /// </summary>
        public static string GetStorageName(string storage)
        {
            if (string.IsNullOrEmpty(storage))
                return "";

            return TradeSettings.TradeCacheService.Storage.GetItem(storage)?.Caption;
        }
    }
}
