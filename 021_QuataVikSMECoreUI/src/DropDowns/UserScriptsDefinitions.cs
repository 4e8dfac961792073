/*
 * Lists user script definitions from a provider built on a new API client from Settings, with Name
 * as the value and Caption as the comment.
 */
using QuataVik.SME.Client.Data.MetaData;
using QuataVik.SME.Core.UI.DataViews;

namespace QuataVik.SME.Core.UI.DropDowns
{
    [DropDown(22)]
    public class UserScriptsDefinitions : DropDownView<UserScriptsDefinitionsDataProvider.DataRow, UserScriptsDefinitionsDataProvider.Param>
    {
        public UserScriptsDefinitions()
        {
            DataProvider = new UserScriptsDefinitionsDataProvider(Settings.CreateApiClient());
            FillColumnsFromDataProvider();
        }

        public override short ValueMemberLength()
        {
            // The value length is 32, longer than the 20 used by AWPDefinitions.
            return 32;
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
