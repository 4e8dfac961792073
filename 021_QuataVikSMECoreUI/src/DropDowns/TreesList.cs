/*
 * Lists trees in a drop-down and opens a dialog to add or edit one. ParamIsSystem is passed to the
 * provider as is. AddNew and Edit differ only in the dialog mode they hand to AddOrEdit.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DataViews.TreeNodes;
using QuataVik.SME.Core.UI.DropDowns;
using System.Windows;

namespace QuataVik.SME.Core.UI.DropDowns
{
    [DropDown(Common.SmartEnums.DropDownTypeSE.TreesConst)]
    public class TreesList : DropDownView<TreesListDataProvider.DataRow, TreesListDataProvider.Param>
    {
        public TreesList()
        {
            DataProvider = new TreesListDataProvider(Settings.CreateApiClient());
            FillColumnsFromDataProvider();
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.IsSystem = ParamIsSystem;
        }

        public override string HelpId => "";

        public override ReloadMode ReloadMode => ReloadMode.Reloadable;

        public bool? ParamIsSystem { get; set; }

        /// <summary>
        /// Tree ids are shown in a value field 8 long, with the caption as comment.
        /// </summary>
        public override short ValueMemberLength() => 8;

        public override string ValueMember(int index) => Data[index].Code;

        public override string CommentMember(int index) => Data[index].Caption;

        public override bool AddNew(ref string value, ref string comment, Window owner, double top, double left)
        {
            return AddOrEdit(ref value, ref comment, owner, top, left, DialogWindowMode.NewModeWithNext);
        }

        public override bool Edit(ref string value, ref string comment, Window owner, double top, double left, object selectedRow)
        {
            return AddOrEdit(ref value, ref comment, owner, top, left, DialogWindowMode.EditMode);
        }

        private bool AddOrEdit(ref string value, ref string comment, Window owner, double top, double left, DialogWindowMode mode)
        {
            // Only edit mode preloads the dialog with the current tree id.
            var window = new TreeAddEditDialog(mode, mode == DialogWindowMode.EditMode ? value : "")
            {
                Owner = owner,
                Top = top,
                Left = left
            };

            // When the dialog is confirmed, the list counts as not loaded and the dialog's tree id
            // and caption are returned through value and comment. A cancelled dialog leaves both
            // untouched.
            if (window.ShowDialog().Value)
            {
                DataLoadedAtLeastOnce = false;
                value = window.TreeId;
                comment = window.TreeCaption;

                return true;
            }

            return false;
        }
    }
}
