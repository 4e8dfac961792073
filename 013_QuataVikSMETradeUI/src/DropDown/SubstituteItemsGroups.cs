/*
 * A drop-down of substitute item groups that also lets the user create or change a group in a
 * dialog window. Add and edit availability is read from the current user's directory permission
 * every time the property is queried, so it is never cached on the view. AddNew and Edit both go
 * through AddOrEdit. That method opens the directory dialog positioned at the given coordinates.
 * When the dialog is confirmed, it writes the saved code and name back through the ref parameters
 * and reloads the list.
 */
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Common;
using System.Windows;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Directories;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Client.Data;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class SubstituteItemsGroups : DropDownView<CodeCaptionPairsDataProvider.DataRow, CodeCaptionPairsDataProvider.Param>
    {
        public SubstituteItemsGroups()
        {
            // The provider is a SubstituteItemsGroupDataProvider, while the view's row and
            // parameter types are those of CodeCaptionPairsDataProvider.
            DataProvider = new SubstituteItemsGroupDataProvider();
            FillColumnsFromDataProvider();
            Columns.AddSorting("Code", false);
        }

        public override string Caption => QuataVik.SME.Trade.Common.Resources.SubstituteItemsGroups;
        public override ReloadMode ReloadMode => ReloadMode.Always;
        public override short ValueMemberLength() => 5;

        /// <summary>
        /// The permission is fetched anew on each read, so a change in user rights shows up without
        /// recreating the view.
        /// </summary>
        public override bool AddNewSupported
        {
            get
            {
                var permission = UserAccessService.GetDirectoryPermission(DirectoryTypeSE.SubstituteItemsGroups);
                return permission.AllowAdd;
            }
        }

        public override bool EditSupported
        {
            get
            {
                var permission = UserAccessService.GetDirectoryPermission(DirectoryTypeSE.SubstituteItemsGroups);
                return permission.AllowEdit;
            }
        }

        public override string ValueMember(int index)
        {
            return Data[index].Code;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }

        public override bool AddNew(ref string value, ref string comment, Window owner, double top, double left)
        {
            return AddOrEdit(ref value, ref comment, true, owner, top, left);
        }

        /// <summary>
        /// selectedRow is not used; the group to edit is found by the code passed in value.
        /// </summary>
        public override bool Edit(ref string value, ref string comment, Window owner, double top, double left, object selectedRow)
        {
            return AddOrEdit(ref value, ref comment, false, owner, top, left);
        }

        private bool AddOrEdit(ref string value, ref string comment, bool isNew, Window owner, double top, double left)
        {
            bool res = false;
            // New mode opens an empty dialog. Edit mode first loads the directory entry whose code
            // is the current value. Either window is cast to SubstituteItemsGroupsDialogWindow, so
            // a different window type from the service throws InvalidCastException.
            var window = isNew
                ? (SubstituteItemsGroupsDialogWindow)DirectoryService.CreateDialogWindow(DirectoryTypeSE.SubstituteItemsGroups, DialogWindowMode.NewMode)
                : (SubstituteItemsGroupsDialogWindow)DirectoryService.CreateDialogWindow(DirectoryService.Load(DirectoryTypeSE.SubstituteItemsGroups, value, false), DialogWindowMode.EditMode);

            window.Owner = owner;
            window.Top = top;
            window.Left = left;
            if (window.ShowDialog().Value)
            {
                // The loaded flag is cleared before LoadData so the list is read again after the
                // save. The ref parameters receive the saved code and name so the caller can show
                // the group just created or edited.
                DataLoadedAtLeastOnce = false;
                res = true;
                value = window.Directory.Code;
                comment = window.Directory.Name;
                LoadData();
            }
            else
                return false;

            return res;
        }
    }
}
