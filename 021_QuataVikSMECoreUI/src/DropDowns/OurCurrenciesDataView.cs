/*
 * Lists currencies from an AvailableCurrenciesDataProvider sorted on Curr, with Curr as the value
 * and Caption as the comment. It takes no filters and does not override
 * ApplyParametersToDataProvider, the caption or the reload mode.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDownsData;

namespace QuataVik.SME.Core.UI.DropDowns
{
    [DropDown(18)]
    public class OurCurrenciesDataView : DropDownView<AvailableCurrenciesDataProvider.DataRow, AvailableCurrenciesDataProvider.Param>
    {
        public OurCurrenciesDataView()
        {
            DataProvider = new AvailableCurrenciesDataProvider();
            FillColumnsFromDataProvider();
            Columns.AddSorting("Curr", false);
        }

        public override short ValueMemberLength()
        {
            return 3;
        }

        public override string ValueMember(int index)
        {
            return Data[index].Curr;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
    }
}
