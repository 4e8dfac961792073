/*
 * Shows a dialog that lists the active electronic scales and terminals, lets the user tick some of
 * them and pick a date, and on confirmation exports goods to each ticked device. The constructor
 * loads the device rows, optionally limited to one device type. Initialize fills each row's model
 * caption, and InnerInitialize binds the same row objects to a grid, so ticking a checkbox sets
 * IsSelected on the list that DialogValidation later reads. Clicking the header of the checkbox
 * column ticks or clears all visible rows at once.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.DataView.Reports;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView.Directories.Goods;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.DataProviders.Directories;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
    public class GroupElScaleAndTerminalExportWindow : DialogWindow
    {
        private DateEditControl? _date;
        private DocumentGridControl? _elScalesAndTerminalsGrid;
        private TableView? _elScalesAndTerminalsTableView;

        /// <summary>
        /// Serves both as the grid's ItemsSource and as the list DialogValidation filters by
        /// IsSelected, so both always see the same row objects.
        /// </summary>
        private readonly List<ElScalesAndTerminalsDataProvider.DataRow> _scaleList;
        private readonly List<TerminalRow> _sourceDelegate;

        /// <summary>
        /// When null, DialogValidation fills this on the first scale export and keeps it for every
        /// later scale and any later validation.
        /// </summary>
        private List<MaterialCacheRow>? _goods;

        private DocumentGridColumn? _selectCol;
        private DocumentGridColumn? _nameCol;
        private DocumentGridColumn? _typeCol;
        private DocumentGridColumn? _modelCol;
        private DocumentGridColumn? _exportFileCol;

        public GroupElScaleAndTerminalExportWindow(List<MaterialCacheRow> goods, List<TerminalRow> sourceDelegate, string? elType = null)
        {
            HelpId = "Sale_Operations_Export(El_Scale_Terminal)";
            Caption = TradeResources.ExportProducts;

            var scaleList = new ElScalesAndTerminalsDataProvider(TradeSettings.CreateTradeClient()).GetRows(new() { ElType = elType, ShowOnlyActives = true }, false);

            _scaleList = scaleList;
            _sourceDelegate = sourceDelegate;
            _goods = goods;

            // Captions are filled before InnerInitialize binds the list, so the grid shows them on
            // first display.
            Initialize();

            InnerInitialize();
        }

        private void Initialize()
        {
            foreach (var item in _scaleList)
            {
                // Only the scale type gets the scale lookup; any other device type is treated as a
                // terminal.
                if (item.ElType == DeviceTypesSE.ElScale.Value)
                {
                    // Tries the smart enum on the trimmed model first, then the helper's scale
                    // table, and leaves an empty caption when neither knows the model.
                    if (ElScaleTypesSE.TryFromValue(item.ElModel.Trim(), out var model))
                    {
                        item.ElModelCaption = model.Caption;
                    }
                    else
                    {
                        item.ElModelCaption = ElScaleAndTerminalHelper.ElScaleTypes.TryGetValue(item.ElModel.Trim(), out var elScaleType) ? elScaleType.ScaleType : "";
                    }
                }
                else
                {
                    if (TerminalTypesSE.TryFromValue(item.ElModel.Trim(), out var model))
                    {
                        item.ElModelCaption = model.Caption;
                    }
                    else
                    {
                        // Terminal models missing from the smart enum take the Brand of the
                        // helper's TerminalTypes entry for the trimmed model directly.
                        item.ElModelCaption = ElScaleAndTerminalHelper.TerminalTypes[item.ElModel.Trim()].Brand;
                    }
                }
            }
        }

        private void InnerInitialize()
        {
            #region Filters

            _date = AddDateControl(nameof(_date), CommonResources.DateWord, false);
            // Defaults the export date to the host environment's current date.
            _date.EditValue = Settings.HostingEnvironment.CurrentDate;

            #endregion

            #region Scales

            _elScalesAndTerminalsGrid = AddGridControl("ScaleList");

            _elScalesAndTerminalsGrid.Width = SizeCalculator.Width(880);
            _elScalesAndTerminalsGrid.Height = SizeCalculator.Height(250);

            _elScalesAndTerminalsGrid.AllowAdd = false;
            _elScalesAndTerminalsGrid.AllowDelete = false;
            _elScalesAndTerminalsGrid.AllowDuplicate = false;
            _elScalesAndTerminalsGrid.ShowButtons = false;
            _elScalesAndTerminalsGrid.AllowDrop = false;
            // Editing is on for the grid only so the checkbox column can change; every other
            // column turns its own editing off.
            _elScalesAndTerminalsGrid.AllowEdit = true;
            _elScalesAndTerminalsGrid.IsRequired = true;
            _elScalesAndTerminalsGrid.Caption = TradeResources.ElScalesAndTerminals;

            _elScalesAndTerminalsTableView = _elScalesAndTerminalsGrid.View;
            _elScalesAndTerminalsTableView.AllowMoveColumnToDropArea = false;
            _elScalesAndTerminalsTableView.IsColumnMenuEnabled = false;
            _elScalesAndTerminalsTableView.AutoWidth = true;
            // Lets a click on the checkbox header toggle all rows instead of sorting.
            _elScalesAndTerminalsTableView.ColumnHeaderClick += MTListView_ColumnHeaderClick;

            #region Columns

            // Bound to IsSelected with an empty header, so the header only acts as the select-all
            // toggle.
            _selectCol = _elScalesAndTerminalsGrid.AddBooleanColumn("IsSelected", "");
            _selectCol.Width = 50.0;
            _selectCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            _selectCol.AllowSorting = DevExpress.Utils.DefaultBoolean.True;

            _nameCol = _elScalesAndTerminalsGrid.AddStringColumn("Name", CommonResources.Name, 15, true);
            _nameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            _typeCol = _elScalesAndTerminalsGrid.AddStringColumn("ElTypeCaption", TradeResources.DeviceType, 15, true);
            _typeCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            _modelCol = _elScalesAndTerminalsGrid.AddStringColumn("ElModelCaption", CommonResources.DeviceModel, 15, true);
            _modelCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            // One column shows either a file path or an IP address, depending on the device, and
            // is rendered as a hyperlink.
            _exportFileCol = _elScalesAndTerminalsGrid.AddStringColumn("ExportFile", TradeResources.FileToExport + " / " + CommonResources.IPAddress, 15, true);
            _exportFileCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            HyperlinkEditSettings editSettings = new HyperlinkEditSettings();
            editSettings.TextWrapping = System.Windows.TextWrapping.NoWrap;
            // Clicks on the hyperlink are handled by
            // ElScalesAndTerminals.Hyperlink_RequestNavigation.
            editSettings.RequestNavigation += ElScalesAndTerminals.Hyperlink_RequestNavigation;
            _exportFileCol.EditSettings = editSettings;

            #endregion

            _elScalesAndTerminalsGrid.ItemsSource = _scaleList;
            #endregion

        }

        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            base.DialogValidation(args);

            // Deferred query, so the selection is read when the loop below runs, after the user
            // has ticked rows.
            var selectedScales = _scaleList.Where(x => x.IsSelected);

            var errors = new MessageWithHeaderReport(CommonResources.Export);

            // Default set for scales: every cached material of the Good type that is sold by
            // weight.
            var goods = TradeSettings.TradeCacheService.Material.GetList().Where(x => x.Type == GoodsTypesSE.Good.Value && x.IsWeight);

            foreach (var item in selectedScales)
            {
                try
                {
                    if (item.ElType == DeviceTypesSE.ElScale.Value)
                    {
                        // The goods set is built only when none was passed in or built yet; after
                        // this it is reused unchanged for every later scale.
                        if (_goods == null)
                        {
                            // A row group replaces the default set with that group's weight goods
                            // from the cache.
                            if (!string.IsNullOrWhiteSpace(item.Group))
                                goods = TradeSettings.TradeCacheService.Material.GetItems(item.Group).Where(x => x.Type == GoodsTypesSE.Good.Value && x.IsWeight);

                            // A segment further narrows the current set to goods whose MTCode
                            // appears in the segment's rows.
                            if (!string.IsNullOrWhiteSpace(item.Segment))
                            {
                                var param = new GoodsBySegmentDataProvider.Param
                                {
                                    SegmentCode = item.Segment!
                                };

                                var rows = new GoodsBySegmentDataProvider(TradeSettings.CreateTradeClient()).Execute(param, null).Rows;
                                // Example: current goods with codes A, B and C and segment rows A
                                // and C leave a list with only A and C.
                                var myCodes = rows.Select(x => x.MTCode).ToHashSet();
                                var list = new List<MaterialCacheRow>();
                                list.AddRange(goods.Where(g => myCodes.Contains(g.MTCode)));

                                goods = list;
                            }

                            _goods = goods.ToList();
                        }

                        // Picks the export routine by the scale model; only the generic scale
                        // export and the terminal export receive the errors report.
                        if (item.ElModel == ElScaleTypesSE.MassaK)
                        {
                            ElScaleAndTerminalHelper.ExportGoodsForMassak(_date!.EditValue!.Value.ToDateTime(), _goods, item);
                        }
                        else if (item.ElModel == ElScaleTypesSE.CasDirect.Value)
                        {
                            ElScaleAndTerminalHelper.ExportForCAS(_date!.EditValue!.Value.ToDateTime(), _goods, item);
                        }
                        else if (item.ElModel == ElScaleTypesSE.DigiDirect.Value)
                        {
                            ElScaleAndTerminalHelper.ExportForDigi(_date!.EditValue!.Value.ToDateTime(), _goods, item);
                        }
                        else if (item.ElModel == ElScaleTypesSE.TMADirect.Value)
                        {
                            ElScaleAndTerminalHelper.ExportForTMA(_date!.EditValue!.Value.ToDateTime(), _goods, item);
                        }
                        else if (item.ElModel == ElScaleTypesSE.MertechDirect.Value)
                        {
                            ElScaleAndTerminalHelper.ExportForMertech(_date!.EditValue!.Value.ToDateTime(), _goods, item);
                        }
                        else
                        {
                            ElScaleAndTerminalHelper.ExportGoodsForElScales(_date!.EditValue!.Value.ToDateTime(), _goods, errors, item);
                        }
                    }
                    else
                    {
                        // Terminals are sent the terminal rows passed to the constructor rather
                        // than the goods set.
                        ElScaleAndTerminalHelper.ExportGoodsForTerminals(_date!.EditValue!.Value.ToDateTime(), _sourceDelegate, errors, item);
                    }
                }
                catch (Exception ex)
                {
                    // An exception from one device is passed to the error handler and the loop
                    // goes on to the next selected device.
                    Settings.ErrorHandler(ex, true);
                }
            }
            // The completion message and the report are shown only when some export added rows to
            // the errors report.
            if (errors.RowsCount != 0)
            {
                MessageBox.Show(CommonResources.OlapExpDone, CommonResources.Export, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);

                errors.Show(false);
            }
        }

        private void MTListView_ColumnHeaderClick(object sender, ColumnHeaderClickEventArgs e)
        {
            // Acts only on the checkbox column and only when rows are visible; setting Handled
            // stops the grid's default header-click behaviour.
            if (e.Column == _selectCol && _elScalesAndTerminalsGrid!.Grid.VisibleRowCount != 0)
            {
                SelectDeselect();
                _elScalesAndTerminalsGrid!.Grid.RefreshData();
                e.Handled = true;
            }
        }
        private void SelectDeselect()
        {
            // Does nothing when the checkbox column is read-only.
            if (_selectCol!.AllowEditing != DevExpress.Utils.DefaultBoolean.False)
            {
                // Becomes false if any row in the whole list is unticked, including rows hidden by
                // a filter.
                bool selectAll = true;

                foreach (var item in _scaleList)
                {
                    if (!item.IsSelected)
                    {
                        selectAll = false;
                        break;
                    }
                }

                // Changes only visible rows. Example: with three rows all ticked, every visible
                // row is cleared; with one unticked, every visible row is ticked.
                for (int visibleIndex = 0; visibleIndex <= _elScalesAndTerminalsGrid!.Grid.VisibleRowCount - 1; visibleIndex++)
                {
                    var rowHandle = _elScalesAndTerminalsGrid!.Grid.GetRowHandleByVisibleIndex(visibleIndex);
                    var row = (ElScalesAndTerminalsDataProvider.DataRow)_elScalesAndTerminalsGrid!.Grid.GetRow(rowHandle);

                    if (row != null)
                    {
                        if (selectAll == true)
                            row.IsSelected = false;
                        else row.IsSelected = true;
                    }
                }
                // Redraws the grid so the checkboxes show the new values.
                _elScalesAndTerminalsGrid!.Grid.RefreshData();
            }
        }
    }
}
