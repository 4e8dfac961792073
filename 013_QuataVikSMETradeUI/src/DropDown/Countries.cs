/*
 * Country drop-down keyed by a 3-character Code, with Caption as comment. It uses the generic
 * code/caption row and parameter types with a country-specific provider and passes no parameters.
 * The title comes from Resources.Countries, Name is fixed to "Countries", and ReloadMode is
 * ReloadAlways.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.Directories;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class Countries : DropDownView<CodeCaptionPairsDataProvider.DataRow, CodeCaptionPairsDataProvider.Param>
    {
        public Countries()
        {
            DataProvider = new DropDownDataProvider.CountryDataProvider();
            FillColumnsFromDataProvider();
        }

        public override string Caption => Resources.Countries;

        public override string Name => "Countries";

        public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

        public override short ValueMemberLength()
        {
            return 3;
        }

        public override string ValueMember(int index)
        {
            return Data[index].Code;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
    }
}
