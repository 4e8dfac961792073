/*
 * Shows the saved column layouts of data views and lets the user rename, delete or copy them to
 * other users. Each action reads the panel's focused row, calls the layout service with a key
 * built from that row's user, data view name and caption, and then asks the current panel to
 * reload the affected keys. Renaming and copying run in private dialog classes whose save work is
 * done inside the window validation handler, so a service error is reported through the error
 * handler and the validation is marked as failed.
 */
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Layout;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Documents;
using DevExpress.Data;
using System;
using System.Windows;
using System.Windows.Input;

namespace QuataVik.SME.Core.UI.DataViews.Reports
{
    /// <summary>
    /// Вид данных "Шаблоны расположения и содержания колонок табличной части окон и журналов".
    /// </summary>
    [DataView(Common.SmartEnums.DataProviderTypeSE.DataViewLayoutsConst)]
    public class DataViewLayouts:DataView<DataViewLayoutsDataProvider.DataRow,DataViewLayoutsDataProvider.Param>
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public DataViewLayouts()
        {
            // The provider gets its own API client, and the grid columns are built from it, so the
            // provider must be assigned before FillColumnsFromDataProvider runs.
            DataProvider = new DataViewLayoutsDataProvider(Settings.CreateApiClient());
            FillColumnsFromDataProvider();
        }

        /// <inheritdoc />
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            // The user id column stays hidden; users are shown by the UserName column instead.
            dvp.Set_ColumnVisible(nameof(DataViewLayoutsDataProvider.DataRow.UserID), false);
            // The default ordering is data view, then caption, then user name. It is applied only
            // when the panel has no sort yet, so a sort the user picked is kept.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder(nameof(DataViewLayoutsDataProvider.DataRow.DataView), ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder(nameof(DataViewLayoutsDataProvider.DataRow.Caption), ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder(nameof(DataViewLayoutsDataProvider.DataRow.UserName), ColumnSortOrder.Ascending);
            }
        }

        /// <inheritdoc />
        public override string HelpId => "DataViewLayouts";

        /// <inheritdoc />
        public override bool AllowEdit => true;

        /// <inheritdoc />
        public override bool AllowDelete => true;

        /// <inheritdoc />
        public override bool AllowCreateCopy => true;

        /// <inheritdoc />
        public override void Edit()
        {
            var dlg = new EditLayoutDialog(this);
            dlg.Invoke();
        }

        /// <inheritdoc />
        public override void Delete()
        {
            // The delete works on the focused row. Nothing happens when no row is focused or the
            // user does not answer Yes; the default answer is No.
            var row = (DataViewLayoutsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null
                && MessageBox.Show(Resources.ConfirmLayoutDelete, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                // A layout is identified by the triple of user id, data view name (sent as Name)
                // and caption.
                Settings.LayoutService.Delete(new LayoutRow { UserId = row.UserID, Name = row.DataView, Caption = row.Caption });
                // The same triple is used as the grid key, so after the deletion the panel reloads
                // that one row.
                Settings.HostingEnvironment.CurrentViewPanel.Update(new DataViewLayoutsDataProvider.DataRow.DataRowKey { UserID = row.UserID, DataView = row.DataView, Caption = row.Caption });
            }
        }

        /// <inheritdoc />
        public override void CreateCopy()
        {
            var dlg = new CopyLayoutDialog(this);
            dlg.Invoke();
        }

        /// <summary>
        /// This dialog renames the focused layout. Its only editable field is the caption, which is
        /// required and limited to 50 characters.
        /// </summary>
        private class EditLayoutDialog: DialogWindow
        {
            private TextEditExt _layoutCaption;
            DataViewLayoutsDataProvider.DataRow currentRow;
            private readonly DataViewLayouts _dataView;

            public EditLayoutDialog(DataViewLayouts idv ) : base()
            {
                Caption = Common.Resources.LayoutTitle + " (" + Common.Resources.Edit + ")";
                _dataView = idv;
            }

            internal bool Invoke()
            {
                // The focused row is captured once here. The validation handler uses it later as
                // the old key, after the caption has been edited.
                currentRow = (DataViewLayoutsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
                HelpId = _dataView.HelpId;
                _layoutCaption = AddStringControl(nameof(DataViewLayoutsDataProvider.DataRow.Caption), Common.Resources.LayoutName,
                    length: 50, isRequired: true);
                _layoutCaption.EditValue = currentRow.Caption;
                WindowValidation += EditLayoutDialog_WindowValidation;
                // ShowDialog returns a nullable bool. Convert.ToBoolean turns a null result into
                // false, so only an explicit true counts as accepted.
                return Convert.ToBoolean(ShowDialog());
            }

            private void EditLayoutDialog_WindowValidation(DialogWindow window, DialogWindowValidationArgs args)
            {
                try
                {
                    EditValidation();
                }
                catch (Exception exception)
                {
                    Settings.ErrorHandler(exception);
                    // When the rename throws, the failure is reported and the validation is marked
                    // as failed.
                    args.isValid = false;
                }
            }

            private void EditValidation()
            {
                // The wait cursor is shown while the rename is done by the service during
                // validation.
                Mouse.OverrideCursor = Cursors.Wait;
                var caption = _layoutCaption.Text.Trim();
                // The rename is sent with the old triple from the captured row and the trimmed new
                // caption. For example, editing " Main " stores the caption "Main".
                Settings.LayoutService.EditCaption(new LayoutRow() { UserId = currentRow.UserID, Name = currentRow.DataView, Caption = currentRow.Caption }, caption);
                // The panel is updated twice. The first call uses the old caption key, so the
                // entry that used to exist is reloaded. The second call uses the new caption key,
                // so the renamed layout is picked up.
                Settings.HostingEnvironment.CurrentViewPanel.Update(new DataViewLayoutsDataProvider.DataRow.DataRowKey() { UserID = currentRow.UserID, DataView = currentRow.DataView, Caption = currentRow.Caption });
                Settings.HostingEnvironment.CurrentViewPanel.Update(new DataViewLayoutsDataProvider.DataRow.DataRowKey() { UserID = currentRow.UserID, DataView = currentRow.DataView, Caption = caption });
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// This dialog copies the focused layout to one or more users, optionally under a new
        /// caption. The data view, its caption and the source user are displayed read-only for
        /// context.
        /// </summary>
        private class CopyLayoutDialog : DialogWindow
        {
            private readonly DataViewLayouts _dataView;
            private TextEditExt _dataViewTE;
            private TextEditExt _dataViewCaptionTE;
            private TextEditExt _userNameTE;
            private TextEditExt _layoutCaption;
            private MultiSelectDropDownControl _userNames;
            private DataViewLayoutsDataProvider.DataRow currentRow;

            public CopyLayoutDialog(DataViewLayouts idv ) : base()
            {
                Caption = Common.Resources.LayoutTitle + " (" + Common.Resources.Copy + ")";
                _dataView = idv;
            }

            internal bool Invoke()
            {
                currentRow = (DataViewLayoutsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
                HelpId = _dataView.HelpId;
                _dataViewTE = AddStringControl(nameof(DataViewLayoutsDataProvider.DataRow.DataView), Common.Resources.DataViewDefinition,
                    length: 50);
                _dataViewTE.EditValue = currentRow.DataView;
                _dataViewTE.IsReadOnly = true;

                _dataViewCaptionTE = AddStringControl(nameof(DataViewLayoutsDataProvider.DataRow.DataViewCaption), Common.Resources.DataViewCaption,
                    length: 255);
                _dataViewCaptionTE.EditValue = currentRow.DataViewCaption;
                _dataViewCaptionTE.IsReadOnly = true;

                // The field name is the literal "USER" rather than a nameof of a row property.
                _userNameTE = AddStringControl("USER", Common.Resources.User,
                     length: 50);
                _userNameTE.EditValue = currentRow.UserName;
                _userNameTE.IsReadOnly = true;

                _layoutCaption = AddStringControl(nameof(DataViewLayoutsDataProvider.DataRow.Caption), Common.Resources.LayoutName,
                    length: 50, isRequired: true);
                _layoutCaption.EditValue = currentRow.Caption;

                // This multi-select of users picks the copy targets. A failed copy moves the focus
                // back to this control.
                _userNames = AddMultiSelectDropDownControl("UserNames", Common.Resources.Users, new UsersFilter(), true);
                WindowValidation += CopyLayoutDialog_WindowValidation;
                return Convert.ToBoolean(ShowDialog());
            }

            private void CopyLayoutDialog_WindowValidation(DialogWindow window, DialogWindowValidationArgs args)
            {
                try
                {
                    CopyValidation();
                }
                catch (Exception exception)
                {
                    Settings.ErrorHandler(exception);
                    args.isValid = false;
                    args.SetFocusWhenInvalidSave = _userNames;
                }
            }

            private void CopyValidation()
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The selected users arrive as one comma-separated string of names, and each piece
                // is resolved to a user id below.
                var users = _userNames.SelectedString.Split(',');
                // The layout body is fetched once from the source layout and reused for every
                // target user.
                var strLayout = Settings.LayoutService.GetBody(new LayoutRow() { UserId = currentRow.UserID, Name = currentRow.DataView, Caption = currentRow.Caption });
                var caption = _layoutCaption.Text.Trim();
                var updatedUserIDs = new System.Collections.Generic.List<int>();
                foreach (var u in users)
                {
                    var uId = Settings.CoreCacheService.User.GetItemByName(u).UserId;
                    // A copy is skipped only when it would land on the source itself, meaning the
                    // same user and the same caption. For example, with the source owned by A
                    // under the caption "X", selecting A and B with "X" unchanged stores only B's
                    // copy. Changing the caption to "Y" stores copies for both A and B.
                    if (uId != currentRow.UserID || currentRow.Caption != caption)
                    {
                        // The copy keeps the source's data view name and layout type, and takes
                        // the new caption and the shared body.
                        Settings.LayoutService.Store(new LayoutRow
                        {
                            UserId = uId,
                            Name = currentRow.DataView,
                            Caption = caption,
                            LayoutType = (byte)currentRow.Type,
                            Body = strLayout
                        });
                        updatedUserIDs.Add(uId);
                    }
                }

                // The grid is refreshed only for the users whose layouts were actually stored,
                // each under the new caption.
                foreach (var u in updatedUserIDs)
                {
                    Settings.HostingEnvironment.CurrentViewPanel.Update(new DataViewLayoutsDataProvider.DataRow.DataRowKey() { UserID = u, DataView = currentRow.DataView, Caption = caption });
                }

                Mouse.OverrideCursor = null;
            }
        }
    }
}
