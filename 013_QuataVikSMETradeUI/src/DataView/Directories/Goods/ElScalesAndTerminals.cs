/*
 * Directory view of electronic scales and terminals, filtered by a device-type parameter, with
 * actions that export goods to the devices. Before load it hides internal columns and turns the
 * ExportFile column into a hyperlink. That link either opens Explorer at a local path or tests a
 * TCP "ip:port" endpoint. After load it fills each row's model caption from known scale and
 * terminal model lists. The context menu offers goods export, plus viewing and erasing scale items
 * for five direct-sync scale models. The parameter dialog and ApplyParametersToDataProvider carry
 * the device type through the ElType property into the provider.
 */
using System.Windows;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.DataProviders.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView.Reports;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using System;
using System.IO;
using System.Net.Sockets;
using System.Linq;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Automation;
using System.Windows.Controls;
using DevExpress.Xpf.Editors.Settings;
using QuataVik.SME.Common.Models.Caches;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Core.UI.UserControls;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.UI.DataView.Directories.Goods
{
    [DataView(10123)]
    public class ElScalesAndTerminals : TradeDirectoryDataView<ElScalesAndTerminalsDataProvider.DataRow, ElScalesAndTerminalsDataProvider.Param>
    {
        public override short DirectoryType => DirectoryTypeSE.ElScaleOrTerminal;

        protected override bool IsPOWindow => true;

        public override string HelpId => "Sales_lists_el_scales_terminals(off-line)";

        /// <summary>
        /// The same SmartEnum drop-down instance feeds both the ElType parameter and the dialog's
        /// drop-down, so both offer the same device-type list.
        /// </summary>
        private readonly IDropDownView _dropDown = new SmartEnum(typeof(DeviceTypesSE));
        /// <summary>
        /// The provider gets its own trade client. The parameter and columns are registered after
        /// the provider is assigned, with ElType starting empty.
        /// </summary>
        public ElScalesAndTerminals() : base()
        {
            DataProvider = new ElScalesAndTerminalsDataProvider(TradeSettings.CreateTradeClient());
            AddParameter(nameof(ElScalesAndTerminalsDataProvider.DataRow.ElType), Trade.Common.Resources.DeviceType, "", "", true, _dropDown);
            FillColumnsFromDataProvider();
        }

        /// <summary>
        /// The hidden fields stay on each row and are only removed from the grid. A new hyperlink
        /// editor is attached to ExportFile on every load, with text wrapping and the navigation
        /// handler below.
        /// </summary>
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.ElType), false);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.ElModel), false);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.AsNameChoose), false);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.AsCodeExport), false);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.PriceList), false);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.ExportForAdditionalQntUnit), false);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.DeleteAllItemsBeforeExporting), false);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.IsSelected), false);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.WeightLabelN), false);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.WeightBarCodeN), false);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.PieceLabelN), false);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.PieceBarCodeN), false);
            dvp.Set_ColumnVisible(nameof(ElScalesAndTerminalsDataProvider.DataRow.Password), false);

            var hyperlinkEditSettings = new HyperlinkEditSettings();
            hyperlinkEditSettings.TextWrapping = TextWrapping.WrapWithOverflow;
            hyperlinkEditSettings.RequestNavigation += Hyperlink_RequestNavigation;
            dvp.InnerGrid().Columns[nameof(ElScalesAndTerminalsDataProvider.DataRow.ExportFile)].EditSettings = hyperlinkEditSettings;
        }

        public static void Hyperlink_RequestNavigation(object sender, HyperlinkEditRequestNavigationEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.NavigationUrl)) return;
            var m = Regex.Match(e.NavigationUrl, @"^(?<ip>(\d{1,3}\.){3}\d{1,3}):(?<port>\d+)$");
            if (!m.Success)
            {
                // Проверяем, относится ли ссылка к локальному существующему файлу или каталогу
                if (File.Exists(e.NavigationUrl))
                {
                    System.Diagnostics.Process.Start("explorer.exe", $"/select,\"{e.NavigationUrl}\"");
                    return;
                }
                if (System.IO.Directory.Exists(e.NavigationUrl))
                {
                    System.Diagnostics.Process.Start("explorer.exe", $"\"{e.NavigationUrl}\"");
                    return;
                }
                // A path that is neither an existing file nor a directory still opens its parent
                // folder when that folder exists. Otherwise nothing happens and no message is
                // shown.
                var diDir = Path.GetDirectoryName(e.NavigationUrl);
                if (diDir != null && System.IO.Directory.Exists(diDir))
                {
                    System.Diagnostics.Process.Start("explorer.exe", $"\"{diDir}\"");
                    return;
                }
                return;
            }
            var ip = m.Groups["ip"].Value;
            // A port string too long for int ends the handler silently.
            if (!int.TryParse(m.Groups["port"].Value, out var port))
                return;
            try
            {
                using var client = new TcpClient();
                // The connect attempt is waited on for at most two seconds. On timeout, or when
                // the client is not connected, the Disconnected message is shown, and the using
                // block disposes the client.
                var connectTask = client.BeginConnect(ip, port, null, null);
                // Ждем подключение максимум 2 секунды
                var success = connectTask.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(2));
                if (success && client.Connected)
                {
                    // EndConnect completes the async call. Any exception from it, or from
                    // BeginConnect (for example a port beyond the valid range), lands in the empty
                    // catch, so no message appears.
                    client.EndConnect(connectTask);
                    MessageBox.Show(Common.Resources.Connected, "", MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                }
                else
                {
                    MessageBox.Show(SME.Common.Resources.Disconnected, "", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                }
            }
            catch
            {
                // Ничего не делаем при ошибках соединения
            }
        }

        /// <summary>
        /// ElModel is trimmed before every lookup. For scales, the ElScaleTypesSE caption is used
        /// first, then the helper's ElScaleTypes ScaleType, else an empty string. For other
        /// devices, the TerminalTypesSE caption is used, else the Brand from the helper's
        /// TerminalTypes indexed by the model.
        /// </summary>
        public override void AfterLoadData(DataViewPanel dvp)
        {
            base.AfterLoadData(dvp);
            
            foreach (var row in Data)
            {
                if (row.ElType == DeviceTypesSE.ElScale)
                {
                    if (ElScaleTypesSE.TryFromValue(row.ElModel.Trim(), out var elScaleType))
                    {
                        row.ElModelCaption = elScaleType.Caption;
                    }
                    else
                    {
                        ElScaleAndTerminalHelper.ElScaleTypes.TryGetValue(row.ElModel.Trim(), out var caption);
                        row.ElModelCaption = caption != null ? caption.ScaleType : "";
                    }
                }
                else
                {
                    if (TerminalTypesSE.TryFromValue(row.ElModel.Trim(), out var elScaleType))
                    {
                        row.ElModelCaption = elScaleType.Caption;
                    }
                    else
                    {
                        row.ElModelCaption = ElScaleAndTerminalHelper.TerminalTypes[row.ElModel.Trim()].Brand;
                    }
                }
            }
        }

        /// <summary>
        /// Base functions come first. The device functions are added only when a row is focused and
        /// AllowOperation holds. The direct-sync check looks only at the focused row, although
        /// export then acts on every selected row.
        /// </summary>
        public override void InitContextFunctions()
        {
            base.InitContextFunctions();
            var dvp = HostingEnvironment.CurrentViewPanel;
            var focusedRow = (ElScalesAndTerminalsDataProvider.DataRow)dvp.FocusedRow();
            if (focusedRow != null && AllowOperation)
            {
                dvp.AddContextFunction("ContextFunctions", nameof(ExportForElScaleOrTerminal), Trade.Common.Resources.ExportForElScaleAndTerminal, ExportForElScaleOrTerminal, "scale_import_16.svg");
                // Пряма синхронізація.
                if (focusedRow.ElModel == ElScaleTypesSE.MassaK || focusedRow.ElModel == ElScaleTypesSE.CasDirect || focusedRow.ElModel == ElScaleTypesSE.DigiDirect || focusedRow.ElModel == ElScaleTypesSE.TMADirect || focusedRow.ElModel == ElScaleTypesSE.MertechDirect)
                {
					dvp.AddContextFunction("ContextFunctions", nameof(ElScaleAndTerminalHelper.DirectImportFromElScale), Trade.Common.Resources.ViewScaleItemList, ElScaleAndTerminalHelper.DirectImportFromElScale, "scale_view_16.svg");
					dvp.AddContextSeparator("ContextFunctions");
					dvp.AddContextFunction("ContextFunctions", nameof(EraseItemsFromScale), Trade.Common.Resources.EraseItemsFromScale, EraseItemsFromScale);
                }
            }
        }

        public override bool DialogSupported => true;

        /// <summary>
        /// Add, edit, view and delete follow AllowOperation, but copying stays allowed regardless.
        /// </summary>
        public override bool AllowAdd => AllowOperation;

        public override bool AllowEdit => AllowOperation;

        public override bool AllowView => AllowOperation;

        public override bool AllowDelete => AllowOperation;

        public override bool AllowCreateCopy => true;

        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode) => new DataViewDialog(this, useParamValues);
        /// <summary>
        /// The dialog has one device-type drop-down. It is prefilled with the current ElType when
        /// useParamValues is true, else left empty, and ApplyParams writes the chosen code back
        /// into ElType.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private readonly ElScalesAndTerminals _dataView;
            private readonly DropDownControl _elType;
            public DataViewDialog(ElScalesAndTerminals dataView, bool useParamValues) : base(dataView)
            {
                _dataView = dataView;
                Caption = _dataView.Caption;
                _elType = AddDropDownControl(nameof(ElScalesAndTerminalsDataProvider.DataRow.ElType), Trade.Common.Resources.DeviceType, _dataView._dropDown);
                _elType.Code = useParamValues ? dataView.ElType : string.Empty;
            }

            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.ElType = _elType.Code;
            }
        }

        #region -=Contextes=-
        private void EraseItemsFromScale()
        {
            // The confirmation defaults to No, so only an explicit Yes reaches the erase.
            if (MessageBox.Show(Trade.Common.Resources.ConfirmErasingItemsFromScale, SME.Common.Resources.Delete, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                ElScaleAndTerminalHelper.EraseItemsFromScale();
            }
        }

        private void ExportForElScaleOrTerminal()
        {
            var dvp = HostingEnvironment.CurrentViewPanel;
            // Rows come from ParentViewPanel. The date dialog defaults to today, and cancelling it
            // returns before any device is touched. The chosen value is read back as text and
            // parsed with DDMMYYYYToDate.
            var selectedRows = ParentViewPanel.GetSelectedOrFocusedRows<ElScalesAndTerminalsDataProvider.DataRow>();
            var dialog = new DialogWindow();
            dialog.Caption = Trade.Common.Resources.ExportProducts;
            dialog.AddDateControl("Date", SME.Common.Resources.DateWord).EditValue = DateExtension.ToDateOnly(DateTime.Today);
            DateTime date;
            if (dialog.ShowDialog() == true)
            {
                date = dialog["Date"].ToString().DDMMYYYYToDate();
            }
            else return;
            // Weighted goods of type Good go to scales, and DocumentHelpers.GetSourceList supplies
            // the terminal list. Only the generic scale export and the terminal export write into
            // the shared report.
            var allGoods = TradeSettings.TradeCacheService.Material.GetList(x => x.Type == GoodsTypesSE.Good && x.IsWeight);
            var goodsTerminal = DocumentHelpers.GetSourceList();
            var reportScaleAutoGroup = new MessageWithHeaderReport(SME.Common.Resources.Export);
            foreach (var row in selectedRows)
            {
                try
                {
                    if (row.ElType == DeviceTypesSE.ElScale)
                    {
                        // A group replaces the goods with that group's weighted goods, and a
                        // segment then keeps only goods whose MTCode the segment provider returns.
                        // For example, 40 group goods with a segment naming 10 of them plus 5
                        // others leave 10 to export.
                        var goods = allGoods;
                        if (!string.IsNullOrWhiteSpace(row.Group))
                        {
                            var items = TradeSettings.TradeCacheService.Material.GetItems(row.Group);
                            goods = items.Where(x => x.Type == GoodsTypesSE.Good && x.IsWeight).ToList();
                        }
                        if (!string.IsNullOrWhiteSpace(row.Segment))
                        {
                            var goodsBySegment = new GoodsBySegmentDataProvider.Param()
                            {
                                SegmentCode = row.Segment
                            };
                            var list = new GoodsBySegmentDataProvider(TradeSettings.CreateTradeClient()).Execute(goodsBySegment, null).Rows;
                            var myCodes = list.Select(g => g.MTCode).ToHashSet();
                            List<MaterialCacheRow> result = new List<MaterialCacheRow>();
                            result.AddRange(goods.Where(g => myCodes.Contains(g.MTCode)));
                            goods = result;
                        }

                        // The five direct models each use a dedicated helper that takes no report.
                        // Any other scale model uses the generic scale export.
                        if (row.ElModel == ElScaleTypesSE.MassaK)
                        {
                            ElScaleAndTerminalHelper.ExportGoodsForMassak(date, goods, row);
                        }
                        else if (row.ElModel == ElScaleTypesSE.CasDirect)
                        {
                            ElScaleAndTerminalHelper.ExportForCAS(date, goods, row);
                        }
                        else if (row.ElModel == ElScaleTypesSE.DigiDirect)
                        {
                            ElScaleAndTerminalHelper.ExportForDigi(date, goods, row);
                        }
                        else if (row.ElModel == ElScaleTypesSE.TMADirect)
                        {
                            ElScaleAndTerminalHelper.ExportForTMA(date, goods, row);
                        }
                        else if (row.ElModel == ElScaleTypesSE.MertechDirect)
                        {
                            ElScaleAndTerminalHelper.ExportForMertech(date, goods, row);
                        }
                        else
                        {
                            ElScaleAndTerminalHelper.ExportGoodsForElScales(date, goods, reportScaleAutoGroup, row);
                        }
                    }
                    else
                    {
                        ElScaleAndTerminalHelper.ExportGoodsForTerminals(date, goodsTerminal, reportScaleAutoGroup, row);
                    }
                    // After a device's export succeeds, its row is refreshed in the panel by code.
                    // A failure goes to ErrorHandler, and the loop moves on to the next device.
                    HostingEnvironment.FindDataViewPanel(DVP.Id).Update(row.Code);
                }
		        catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }
            }
            // The completion message and report appear only when some export added report rows.
            if (reportScaleAutoGroup.RowsCount != 0)
            {
                MessageBox.Show(SME.Common.Resources.OlapExpDone, SME.Common.Resources.Export, MessageBoxButton.OK, MessageBoxImage.Information);
                reportScaleAutoGroup.Show();
            }
        }
        #endregion

        #region -=Parameters=-

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.ElType = ElType;
        }

        /// <summary>
        /// Uses the same key the constructor registered, DataRow.ElType's name.
        /// </summary>
        public string ElType
        {
            get => (string)(Parameters[nameof(ElScalesAndTerminalsDataProvider.DataRow.ElType)].Value);
            set => Parameters[nameof(ElScalesAndTerminalsDataProvider.DataRow.ElType)].Value = value;
        }
        #endregion -=Parameters=-
    }
}
