/*
 * Complect drop-down keyed by a 20-character MTCode, with Caption as comment, sorted by MTCode. It
 * is filtered by Group, which ApplyParametersToDataProvider copies into the provider parameters.
 * The title comes from Resources.Complects and Name is fixed to "Complects". ReloadMode is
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
    public class Complects : DropDownView<DropDownDataProvider.ComplectDataProvider.DataRow, DropDownDataProvider.ComplectDataProvider.Param>
    {
        public Complects(string group = "")
        {
            DataProvider = new DropDownDataProvider.ComplectDataProvider();
            FillColumnsFromDataProvider();
            Columns.AddSorting("MTCode", false);
            Group = group;
        }

        public string Group { get; set; }

        protected override void ApplyParametersToDataProvider() {
            ParametersProvider.Group = Group;
        }

        public override string Caption => Resources.Complects;

        public override string Name => "Complects";

        public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

        public override short ValueMemberLength()
        {
            return 20;
        }

        public override string ValueMember(int index)
        {
            return Data[index].MTCode;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
    }
}
