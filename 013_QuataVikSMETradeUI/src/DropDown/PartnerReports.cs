/*
 * Lists reports available for partners, with columns taken from PartnerReportsDataProvider. The
 * Code column is hidden, yet Code, converted to text, is what a selection returns as the value.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.PartnerReportsDataProvider;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown;

/// <summary>
/// Отчеты для Контрагента
/// </summary>
public class PartnerReports : DropDownView<DataRow, Param>
{
    public PartnerReports()
    {
        DataProvider = new PartnerReportsDataProvider();
        FillColumnsFromDataProvider();
        Columns["Code"].Visible = false;
    }

    public override string ValueMember(int index) => Data[index].Code.ToString();
}
