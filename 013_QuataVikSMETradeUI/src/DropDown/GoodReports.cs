/*
 * Drop-down of goods reports that hides the Code column but still returns each row's Code, turned
 * into text, as the selected value.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class GoodReports : DropDownView<GoodReportsDataProvider.DataRow, GoodReportsDataProvider.Param>
    {
        public GoodReports()
        {
            DataProvider = new GoodReportsDataProvider();
            FillColumnsFromDataProvider();
            Columns["Code"].Visible = false;
        }
        public override string ValueMember(int index)
        {
            return Data[index].Code.ToString();
        }
    }
}
