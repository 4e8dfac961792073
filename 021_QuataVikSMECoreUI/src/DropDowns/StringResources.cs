/*
 * Lists user string resources in a drop-down and lets administrators add or edit them in a dialog.
 * AddNew and Edit both go through AddOrEdit. It opens the resource window in the matching mode and
 * returns the name and caption that were entered.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.DropDownsData;
using QuataVik.SME.Core.UI.MetaData;
using System.Windows;

namespace QuataVik.SME.Core.UI.DropDowns
{
    /// <summary>
    /// DropDown для пользовательских строковых ресурсов
    /// </summary>
    [DropDown(Common.SmartEnums.DropDownTypeSE.StringResourcesConst)]
    public class StringResources : DropDownView<UserResourcesDataProvider.DataRow, ExtendableParameter>
    {
        public StringResources()
        {
            DataProvider = new StringResourcesDataProvider();
            Caption = Resources.ResourcesCaption;

            FillColumnsFromDataProvider();
        }

        public override string HelpId => string.Empty;

        public override ReloadMode ReloadMode => ReloadMode.Reloadable;
        /// <summary>
        /// All four add and edit switches follow the current login's admin status, which is read
        /// each time they are queried.
        /// </summary>
        public override bool AddNewSupported => Settings.LoginService.IsAdmin;
        public override bool EditSupported => Settings.LoginService.IsAdmin;
        public override bool EditEnabled => Settings.LoginService.IsAdmin;
        public override bool AddNewEnabled => Settings.LoginService.IsAdmin;

        public override string ValueMember(int index) => Data[index].Name;

        public override string CommentMember(int index) => Data[index].Caption;

        public override short ValueMemberLength() => 50;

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
            // Only edit mode passes the current value to the window; a new resource starts from an
            // empty name.
            var window = new UserStringResourceWindow(mode, mode == DialogWindowMode.EditMode ? value : "", null)
            {
                Owner = owner,
                Top = top,
                Left = left
            };

            // On confirmation the loaded flag is cleared so the list counts as not yet loaded, and
            // the new name and caption are written back. On cancel, value and comment stay as they
            // were and false is returned.
            if (window.Invoke())
            {
                DataLoadedAtLeastOnce = false;
                value = window.NameEdit.Text;
                comment = window.CaptionEdit.Text;
                return true;
            }

            return false;
        }
    }
}
