/*
 * Offers the goods group directory as a drop-down that can be shown either as a tree or as a flat
 * list. The constructor sets column visibility from the two display flags and sorts by Path.
 * ParentFieldName and KeyFieldName name the Parent and Code columns as the parent and key fields.
 * Adding or editing goes through a dialog window created by the directory service; after a
 * successful save the view reloads its data at once and returns the new code and name.
 */
using System.Windows;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Directory;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.GoodGroupDataProvider;
using CommonResources = QuataVik.SME.Trade.Common.Resources;
using Settings = QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
    #region GoodsGroups

    /// <summary>
    /// Группы ТМЦ
    /// </summary>
    public class GoodsGroups : DropDownView<DataRow, Param>
    {
        public GoodsGroups(bool showAsTree = true, bool filteredSearch = false)
        {
            DataProvider = new GoodGroupDataProvider();

            FillColumnsFromDataProvider();

            //Настройка перечня колонок
            this.Columns["Path"].Visible = false;
            // Example: showAsTree true and filteredSearch false show Parent and CodeForTree and
            // hide Code. With filteredSearch true, Parent and CodeForTree are hidden and Code is
            // shown whatever showAsTree is. With showAsTree false, Code is shown. The
            // non-short-circuit | on two bools gives the same result as ||.
            this.Columns["Parent"].Visible = !filteredSearch;
            this.Columns["CodeForTree"].Visible = showAsTree && !filteredSearch;
            this.Columns["Code"].Visible = !showAsTree | filteredSearch;
            this.Columns["CaptionEn"].Visible = false;
            this.Columns["CaptionRu"].Visible = false;

            //сортировка таким образом, чтобы группы сгрупировались по родительским узлам
            this.Columns.AddSorting("Path", false);
        }

        public override string Caption
        {
            get
            {
                return CommonResources.MaterGrps;
            }
        }

        public override string Name
        {
            get
            {
                return "MTGroup";
            }
        }

        public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

        public override bool AddNewSupported
        {
            get
            {
                var goodGroupDirectoryPermission = Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.MTGroup);
                return goodGroupDirectoryPermission.AllowAdd;
            }
        }

        public override bool EditSupported
        {
            get
            {
                var goodGroupDirectoryPermission = Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.MTGroup);
                return goodGroupDirectoryPermission.AllowEdit;
            }
        }

        public override short ValueMemberLength()
        {
            return 5;
        }

        public override string ValueMember(int index)
        {
            return Data[index].Code;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }

        public override string ParentFieldName()
        {
            return "Parent";
        }

        public override string KeyFieldName()
        {
            return "Code";
        }

        public override bool AddNew(ref string value, ref string comment, Window owner, double top, double left)
        {
            return AddOrEdit(ref value, ref comment, true, owner, top, left);
        }

        public override bool Edit(ref string value, ref string comment, Window owner, double top, double left, object selectedRow)
        {
            return AddOrEdit(ref value, ref comment, false, owner, top, left);
        }

        /// <summary>
        /// The dialog comes from DirectoryService.CreateDialogWindow and is cast to
        /// MTGroupDialogWindow: a new-mode dialog when adding, or an edit-mode dialog around the
        /// group loaded by the current value. value receives Directory.NewCode, so a code changed
        /// in the dialog is what the caller gets back.
        /// </summary>
        private bool AddOrEdit(ref string value, ref string comment, bool isNew, Window owner, double top, double left)
        {
            var isDataModified = false;
            var window = isNew ?
                (MTGroupDialogWindow)Settings.DirectoryService.CreateDialogWindow((short)DirectoryTypeSE.MTGroup, DialogWindowMode.NewMode) :
                (MTGroupDialogWindow)Settings.DirectoryService.CreateDialogWindow(Settings.DirectoryService.Load((short)DirectoryTypeSE.MTGroup, value, false), DialogWindowMode.EditMode);
            window.Owner = owner;
            window.Top = top;
            window.Left = left;
            if (window.ShowDialog().Value)
            {
                DataLoadedAtLeastOnce = false;
                isDataModified = true;
                value = window.Directory.NewCode;
                comment = window.Directory.Name;
                // Unlike the goods views in this document, the list is reloaded immediately after
                // the loaded flag is cleared, using LoadSource.None.
                LoadData(LoadSource.None);
            }

            return isDataModified;
        }
    }

    #endregion
}
