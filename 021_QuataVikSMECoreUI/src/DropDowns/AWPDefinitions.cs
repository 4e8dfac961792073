/*
 * Lists rows from an AWPDefinitionsDataProvider built on a new API client from Settings, with each
 * row's Name as the value and its Caption as the comment. The constructor sets DataProvider before
 * FillColumnsFromDataProvider, which builds the columns from that provider.
 */
using QuataVik.SME.Client.Data.MetaData;
using QuataVik.SME.Core.UI.DataViews;

namespace QuataVik.SME.Core.UI.DropDowns
{
    [DropDown(19)]
    public class AWPDefinitions : DropDownView<AWPDefinitionsDataProvider.DataRow, AWPDefinitionsDataProvider.Param>
    {
        public AWPDefinitions()
        {
            DataProvider = new AWPDefinitionsDataProvider(Settings.CreateApiClient());
            FillColumnsFromDataProvider();
        }

        public override short ValueMemberLength()
        {
            return 20;
        }

        public override string ValueMember(int index)
        {
            return Data[index].Name;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
    }
}
