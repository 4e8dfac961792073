/*
 * Builds the localized option lists for analysis filters: sum type, compared figure and period.
 */
using System.Collections.Generic;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Parameters;

using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Helpers;

public class FiltersHelper
{
    /// <summary>
    /// The third option is the currency-sum label formatted with the currency returned by MTCurr.
    /// </summary>
    public static List<string> SumTypeList()
    {
        return new List<string>
        {
            TradeResources.AnalysSumTypeNcc,
            TradeResources.AnalysSumTypeVat,
            string.Format(TradeResources.AnalysSumTypeCur, Settings.ParametersService.MTCurr())
        };
    }

    /// <summary>
    /// Order is Quantity, Income, Profit, ProfitPercent, with the first and last optional; both
    /// flags false gives just Income and Profit.
    /// </summary>
    public static List<string> CompareFeaturesList(bool includeProfitPercent = true, bool includeQuantity = true)
    {
        List<string> list = new List<string>();
        if (includeQuantity)
        {
            list.Add(Resources.Quantity);
        }

        list.Add(Resources.Income);
        list.Add(Resources.ProfitWord);
        if (includeProfitPercent)
        {
            list.Add(Resources.ProfitPercent);
        }

        return list;
    }

    public static List<string> PeriodList()
    {
        return new List<string>
        {
            Resources.Dayly, Resources.Monthly, Resources.Yearly, Resources.Weekly
        };
    }
}
