/*
 * Shows the online licenses registered for one key and lets the customer's owner revoke them. The
 * constructor asks the cloud service whether the current user owns the key's customer and loads
 * the license rows from the data provider. It then builds read-only fields for the key, the
 * customer and the workstation limit. Below them come a grid of license rows and a collapsible
 * group whose grid lists the application instances of the focused row. Focus changes in the first
 * grid run OnRowInfoChanged, which rebinds the instance grid and rewrites the group header count.
 * Revoking calls the cloud service first and only then deletes the row from the grid, so the user
 * token and key are kept in fields for use after construction.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Client;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.Controls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.HelpClasses;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI.DataViewsData;

namespace QuataVik.SME.Core.UI
{
    public class OnlineLicensesWindow : DialogWindow
    {
        #region Поля класса

        private readonly DocumentGridControl _firstGrid;
        /// <summary>
        /// Loaded once in the constructor and bound as the first grid's source; Hyperlink_RemoveRow
        /// checks its count after a deletion to decide whether to clear the instance grid.
        /// </summary>
        private readonly List<OnlineLicensesWithInstancesDataProvider.DataRow> _firstList;
        private readonly LayoutGroup _workingAppsLayout;
        private readonly DocumentGridControl _secondGrid;
        /// <summary>
        /// Not readonly because it is replaced by the focused row's Instances on every focus
        /// change; it stays null when no row is focused or the row has no instances.
        /// </summary>
        private List<OnlineLicensesWithInstancesDataProvider.Instance> _secondList;
        /// <summary>
        /// Kept so that revoking a license can open a new authenticated cloud client after the
        /// constructor has returned.
        /// </summary>
        private readonly string _userToken;
        private readonly KeyInfoExt _keyInfo;

        #endregion

        public OnlineLicensesWindow(KeyInfoExt keyInfo, string userToken)
            : base(null)
        {
            this._userToken = userToken;
            this._keyInfo = keyInfo;
            // The initial value is overwritten by the ownership check below; if that call throws,
            // the constructor fails and the window is never built.
            bool hasOwnerMarker = true;
            // The client is disposed right after the ownership check, and Hyperlink_RemoveRow
            // creates its own client for each revocation.
            using (var cloudClient = new CloudClient("", Settings.B2BCloudBaseAddress))
            {
                cloudClient.UserToken = userToken;
                hasOwnerMarker = cloudClient.PRIVIDEX.IsMeOwnerForCustomer(keyInfo.CustomerId);
            }

            var provider = new DataViewsData.OnlineLicensesWithInstancesDataProvider();
            // Rows are fetched synchronously, before any controls exist, so the window opens with
            // its data already loaded.
            _firstList = provider.Execute(new DataViewsData.OnlineLicensesWithInstancesDataProvider.Param
            {
                Key = keyInfo.Serial,
                UserToken = userToken
            }, null).Rows;

            Title = QuataVik.SME.Common.Resources.OnlineLicenses;
            Height = 450;
            Width = 700;
            WindowStyle = WindowStyle.ToolWindow;
            ShowIcon = false;
            // The inherited status line is hidden because this window has no status to report.
            _txtStatus.Visibility = Visibility.Collapsed;
            SizeToContent = SizeToContent.Manual;
            WindowState = WindowState.Normal;

            var txtEdit1 = AddStringControl("KeySerial", QuataVik.SME.Common.Resources.Key, 500, false, false);
            txtEdit1.IsReadOnly = true;
            txtEdit1.EditValue = keyInfo.Serial;
            txtEdit1.HorizontalAlignment = HorizontalAlignment.Stretch;
            txtEdit1.Width = 450;

            var txtEdit2 = AddStringControl("Customer", QuataVik.SME.Common.Resources.Client, 500, false, false);
            txtEdit2.IsReadOnly = true;
            txtEdit2.EditValue = keyInfo.Customername;
            txtEdit2.HorizontalAlignment = HorizontalAlignment.Stretch;
            txtEdit2.Width = 450;

            var txtEdit3 = AddStringControl("WSLimit", QuataVik.SME.Common.Resources.WorkstationsLimit, 500, false, false);
            txtEdit3.IsReadOnly = true;
            txtEdit3.EditValue = keyInfo.WSLimit;
            txtEdit3.Width = 450;

            _firstGrid = AddGridControl("firstGrid");
            _firstGrid.AllowAdd = false;
            _firstGrid.AllowDelete = false;
            _firstGrid.AllowDrop = false;
            _firstGrid.AllowEdit = false;
            _firstGrid.ShowButtons = false;
            _firstGrid.View.AutoWidth = true;

            var column11 = _firstGrid.AddStringColumn("Station", QuataVik.SME.Common.Resources.Workstation, 8, true);
            column11.ReadOnly = true;

            var column12 = _firstGrid.AddStringColumn("LastRenewed", QuataVik.SME.Common.Resources.RenewDate, 7, true);
            column12.ReadOnly = true;
            column12.Width = 150;

            var column13 = _firstGrid.AddStringColumn("IPAddress", QuataVik.SME.Common.Resources.IPAddress, 7, true);
            column13.ReadOnly = true;

            var column14 = _firstGrid.AddStringColumn("User", QuataVik.SME.Common.Resources.UserName, 10, true);
            column14.ReadOnly = true;

            // Only owners get the remove column; for anyone else every column is read-only and the
            // window is view-only.
            if (hasOwnerMarker)
            {
                var column15 = _firstGrid.AddStringColumn("Remove", "", 6, true);
                column15.ReadOnly = true;
                var hyperLink1 = new HyperlinkEditSettings();
                hyperLink1.TextWrapping = TextWrapping.NoWrap;
                // Clicking the hyperlink raises RequestNavigation, which is routed to
                // Hyperlink_RemoveRow instead of navigating anywhere.
                hyperLink1.RequestNavigation += new HyperlinkEditRequestNavigationEventHandler(
                    new SafeEventHandler<HyperlinkEditRequestNavigationEventArgs>(Hyperlink_RemoveRow).Handler);
                column15.EditSettings = hyperLink1;
            }

            _firstGrid.ItemsSource = _firstList;

            // If a row is already focused right after binding, its instance count goes into the
            // header; otherwise the header shows "0".
            var focusedRow = _firstGrid.Grid.GetFocusedRow();
            if (focusedRow != null)
            {
                _secondList = ((OnlineLicensesWithInstancesDataProvider.DataRow)focusedRow).Instances;
            }

            // The group starts collapsed, so the instance grid only shows when the user expands
            // it; the header carries the count, e.g. a row with 3 instances gives "3".
            _workingAppsLayout = AddVerticalLayoutGroup(null, LayoutGroupView.Group,
                string.Format(QuataVik.SME.Common.Resources.CurrentWorkingApps, _secondList != null ? _secondList.Count.ToString() : "0"));
            _workingAppsLayout.IsCollapsible = true;
            _workingAppsLayout.IsCollapsed = true;

            _secondGrid = AddGridControl(_workingAppsLayout, "secondGrid");
            _secondGrid.AllowAdd = false;
            _secondGrid.AllowDelete = false;
            _secondGrid.AllowDrop = false;
            _secondGrid.AllowEdit = false;
            _secondGrid.ShowButtons = false;
            _secondGrid.View.AutoWidth = true;

            var column21 = _secondGrid.AddStringColumn("DBName", QuataVik.SME.Common.Resources.DataBaseName, 10, true);
            column21.ReadOnly = true;

            var column22 = _secondGrid.AddStringColumn("User", QuataVik.SME.Common.Resources.UserName, 13, true);
            column22.ReadOnly = true;

            var column23 = _secondGrid.AddStringColumn("ServerName", QuataVik.SME.Common.Resources.Server, 10, true);
            column23.ReadOnly = true;

            var column24 = _secondGrid.AddStringColumn("Version", QuataVik.SME.Common.Resources.VersionCapital, 5, true);
            column24.ReadOnly = true;

            var column25 = _secondGrid.AddStringColumn("ProcessId", QuataVik.SME.Common.Resources.ProcessId, 5, true);
            column25.ReadOnly = true;

            // Subscribed only after both grids and the layout group exist, because the handler
            // touches all of them.
            _firstGrid.View.FocusedRowHandleChanged += new FocusedRowHandleChangedEventHandler(
                new SafeEventHandler<FocusedRowHandleChangedEventArgs>(OnRowInfoChanged).Handler);

            // Called directly because no focus-change event has fired yet, so without this the
            // instance grid would start empty even when a row is focused.
            OnRowInfoChanged();
        }

        private void Hyperlink_RemoveRow(object sender, HyperlinkEditRequestNavigationEventArgs e)
        {
            // Acts on the grid's focused row, not on anything carried by the event arguments.
            var focusedRow = (OnlineLicensesWithInstancesDataProvider.DataRow)_firstGrid.Grid.GetFocusedRow();
            if (focusedRow != null)
            {
                // No is the default button, so pressing Enter does not revoke the license.
                if (MessageBox.Show(QuataVik.SME.Common.Resources.ConfirmLicenseRevocation, "", MessageBoxButton.YesNo,
                        MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    using (var cloudClient = new CloudClient("", Settings.B2BCloudBaseAddress))
                    {
                        cloudClient.UserToken = _userToken;
                        // The license id is turned into text and parsed as a Guid, so a value not
                        // in Guid format throws FormatException. If this call throws, the grid is
                        // left unchanged because the local delete comes after it.
                        cloudClient.PRIVIDEX.RemoveOlineLicense(Guid.Parse(focusedRow.LicenseId.ToString()),
                            _keyInfo.Serial);
                    }

                    var focusedIndex = _firstGrid.View.FocusedRowHandle;
                    // DeleteRow takes a visible index, so the focused row handle is converted
                    // first.
                    _firstGrid.View.DeleteRow(_firstGrid.Grid.GetRowVisibleIndexByHandle(focusedIndex));
                    _firstGrid.Grid.RefreshData();

                    // With no rows left, nothing is focused for OnRowInfoChanged to rebind, so the
                    // instance grid's first row is removed and the header is reset to "0" here.
                    if (_firstList == null || _firstList.Count == 0)
                    {
                        _secondGrid.View.DeleteRow(0);
                        _workingAppsLayout.Header = string.Format(QuataVik.SME.Common.Resources.CurrentWorkingApps, "0");
                        _workingAppsLayout.UpdateLayout();
                    }
                }
            }
        }

        /// <summary>
        /// Adapts the focus-change event to the parameterless overload.
        /// </summary>
        private void OnRowInfoChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            OnRowInfoChanged();
        }

        /// <summary>
        /// Rebinds the instance grid to the focused row's Instances and sets the header count, e.g.
        /// null Instances gives a null source and "0". With no focused row, the previous binding
        /// and header stay as they were. Any exception is swallowed, which also leaves the earlier
        /// state visible.
        /// </summary>
        private void OnRowInfoChanged()
        {
            try
            {
                var focusedRow = (OnlineLicensesWithInstancesDataProvider.DataRow)_firstGrid.Grid.GetFocusedRow();
                if (focusedRow != null)
                {
                    this._secondList = focusedRow.Instances;
                    this._secondGrid.ItemsSource = _secondList;
                    _workingAppsLayout.Header = string.Format(QuataVik.SME.Common.Resources.CurrentWorkingApps,
                        _secondList != null ? _secondList.Count.ToString() : "0");
                    _workingAppsLayout.UpdateLayout();
                }
            }
            catch (Exception) { }
        }
    }
}
