/*
 * Defines a directory view of product barcodes, optionally narrowed to one product by MTCode,
 * which is passed to the provider as its parameter. The view adds context functions that work on
 * the selected rows, or on the focused row when none is selected. These functions print labels,
 * export weight goods for scales or goods for terminals, and assign new internal barcodes. The
 * product data for every function is looked up by code in the shared material cache. Barcode
 * assignment reads and advances a stored counter in the parameters service. There are two
 * variants, and the parameter that selects EAN format decides which one runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common.Models.Directories;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
using QuataVik.SME.Trade.UI.Directories;
using MTBarCodesDataProvider = QuataVik.SME.Trade.Client.Data.Directories.MTBarCodesDataProvider;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.UI.OtherWindows;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataViewAttribute(10028)]
    public class MTBarCodes : TradeDirectoryDataView<MTBarCodesDataProvider.DataRow, MTBarCodesDataProvider.Param>
    {
        public override short DirectoryType => (short)DirectoryTypeSE.MTBarCode;

        public string MTCode { get; set; }

        public bool IsShowOnlyComplects { get; set; }

        public string Group { get; set; }

        public string ItemType { get; set; }

        public MTBarCodes()
        {
            DataProvider = new MTBarCodesDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible("MTID", false);
            dvp.Set_ColumnVisible("QntUnitCaption", false);
            dvp.Set_ColumnVisible("ImageExists", false);
            // With a product code set, the product code and caption columns are hidden, and the
            // product is named in Caption instead.
            dvp.Set_ColumnVisible("MTCode", string.IsNullOrWhiteSpace(MTCode));
            dvp.Set_ColumnVisible("MTCaption", string.IsNullOrWhiteSpace(MTCode));
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("MTCode", DevExpress.Data.ColumnSortOrder.Ascending);
            }
            // Makes MTCode a link to the Goods directory, using MTCaption as its display text.
            Columns.AddDirectoryLinkColumn(Common.SmartEnums.DirectoryTypeSE.Goods, "MTCode", "MTCaption",
                                          "", QuataVik.SME.Common.Resources.Product, true, true);
        }

        public override string Caption
        {
            get
            {
                string result = base.Caption;
                // For example, a base caption "Barcodes" with MTCode "A1" cached as "Tea" gives
                // "Barcodes, A1 - Tea".
                if (!string.IsNullOrWhiteSpace(MTCode))
                {
                    result = result + ", " + MTCode + " - " + TradeSettings.TradeCacheService.Material.GetItem(MTCode, false).Caption;
                }
                return result;
            }
        }

        public override string HelpId => "Purchases_Lists_Productsandservicessublist_Barcodes";

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.MTCode = MTCode;
        }

        public override void Add()
        {
            var win = new ItemBarCodesDialogWindow(DialogWindowMode.NewMode) { DVPId = HostingEnvironment.CurrentViewPanel.Id };
            // The new barcode dialog is prefilled with the focused row's product. Only when no row
            // is focused does it fall back to the view's MTCode filter.
            var dataRow = (MTBarCodesDataProvider.DataRow?)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (dataRow != null)
            {
                win.Directory.MTCode = dataRow.MTCode;
            }
            else
            {
                win.Directory.MTCode = MTCode;
            }
            
            win.ShowDialog();
        }

        public override void InitContextFunctions()
        {
            base.InitContextFunctions();
            HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "PrintLabel", Resources.PrintLabel, PrintLabel);
            HostingEnvironment.CurrentViewPanel.AddContextMenuGroup("Export", QuataVik.SME.Common.Resources.Export, "export_16.svg");
            HostingEnvironment.CurrentViewPanel.AddContextFunction("Export", "ExportForScale", Resources.ByScaleFormat, ExportForScale);
            HostingEnvironment.CurrentViewPanel.AddContextFunction("Export", "ExportForTerminal", Resources.ByTerminalFormat, ExportForTerminal);

            // Barcode generation is offered only when AllowOperation is true. The print and export
            // functions are always added.
            if (AllowOperation)
            {
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "GenerateNewBarcode", QuataVik.SME.Trade.Common.Resources.AssignNewBarcode, GenerateNewBarcode);
            }
        }

        private void PrintLabel()
        {
            var barCodes = new List<GoodLabelRow>();
            // Rows whose product is missing from the material cache are skipped. Each label is
            // built from the cached product, but it uses the row's own barcode.
            foreach (var dataRow in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<MTBarCodesDataProvider.DataRow>())
            {
                var mtRow = TradeSettings.TradeCacheService.Material.GetItem(dataRow.MTCode, false);
                if (mtRow != null)
                {
                    var mt = Helpers.InitContextFunctionsHelper.BuildLabelGoodRow(mtRow);
                    mt.BarCode = dataRow.BarCode;

                    barCodes.Add(mt);
                }
            }

            var dialog = new PrintLabelDialog(null, null, barCodes);
            dialog.Invoke();
        }

        private void ExportForScale()
        {
            var items = new List<MaterialCacheRow>();
            foreach (var dataRow in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<MTBarCodesDataProvider.DataRow>())
            {
                MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(dataRow.MTCode, false);
                // Only cached items of the Good type that are sold by weight are passed to the
                // scale export. Anything else is left out.
                if (item != null && item.Type == (string)GoodsTypesSE.Good && item.IsWeight)
                {
                    items.Add(item);
                }
            }
            var win = new ElScaleExportWindow(items);
            win.ShowDialog();
        }

        private void ExportForTerminal()
        {
            var win = new TerminalExportWindow(GetSourceList());
            win.ShowDialog();
        }

        private static List<TerminalRow> GetSourceList()
        {
            // Every terminal row gets a quantity of 1 and a null barcode. Only items of the Good
            // type are included.
            int qnt = 1;
            var sourceList = new List<TerminalRow>();

            foreach (var dataRow in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<MTBarCodesDataProvider.DataRow>())
            {
                MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(dataRow.MTCode, false);
                if (item.Type == (string)GoodsTypesSE.Good)
                {
                    sourceList.Add(new TerminalRow()
                    {
                        Id = dataRow.MTID,
                        Code = dataRow.MTCode,
                        Name = item.Caption,
                        Unit = item.Unit,
                        AlternativeUnit = item.AltUnit,
                        BarCode = null,
                        Quantity = qnt
                    });
                }
            }
            return sourceList;
        }

        private void GenerateNewBarcode()
        {
            int cnt = 0;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The selection is read once. Its count decides how the per-row helpers handle
                // failures.
                var selectedRows = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<MTBarCodesDataProvider.DataRow>();
                string nextBarCode = "";
                if (ParametersExtensions.InternalBarcodeEANFormat(Settings.ParametersService))
                {
                    foreach (var row in selectedRows)
                    {
                        // The helper's last argument is true when more than one row is selected.
                        // Then a failure on any row rethrows, ends the loop and reaches the catch
                        // below. With a single row, a failure returns 0 and the completion message
                        // is still shown.
                        cnt += GenerateNewEANBarcodeForOneRow(row.MTCode, ref nextBarCode, selectedRows.Count > 1);
                        // Refreshes the panel for the row's key and for the barcode value that was
                        // stored before this row's update.
                        HostingEnvironment.CurrentViewPanel.Update(GetKey(row));
                        HostingEnvironment.CurrentViewPanel.Update(nextBarCode);
                    }
                }
                else
                {
                    foreach (var row in selectedRows)
                    {
                        cnt += GenerateNewBarcodeForOneRow(row.MTCode, ref nextBarCode, selectedRows.Count > 1);
                        HostingEnvironment.CurrentViewPanel.Update(GetKey(row));
                        HostingEnvironment.CurrentViewPanel.Update(nextBarCode);
                    }
                }
                // The wait cursor is reset on both the success path and the error path before any
                // message is shown.
                Mouse.OverrideCursor = null;
                // The message reports cnt, the number of rows whose product was stored
                // successfully.
                MessageBox.Show(string.Format(Common.Resources.GenerateBarcodeCompleted, cnt), Common.Resources.ProgramName, MessageBoxButton.OK);
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Assigns a newly generated internal barcode to one product and then advances the stored
        /// counter. Load runs outside the try, so a load failure always propagates whatever the
        /// flag is.
        /// </summary>
        private int GenerateNewEANBarcodeForOneRow(string goodCode, ref string nextBarCode, bool singleRow = false)
        {
            var good = Settings.DirectoryService.Load<Good>(DirectoryType, goodCode);
            try
            {
                // nextBarCode receives the counter value as it was before this call, and the
                // caller uses it for the panel refresh.
                nextBarCode = ParametersExtensions.InternalBarcodeNext(Settings.ParametersService);
                good.BarCode = MaterialHelpers.GenerateInnerBarcode();
                Settings.DirectoryService.Store(good, new DirStoreRequest());
                // The counter is advanced from its current stored value with NextDocNum. The
                // barcode that was just generated is not used for this.
                ParametersExtensions.InternalBarcodeNext_set(Settings.ParametersService, StringExtensions.NextDocNum(ParametersExtensions.InternalBarcodeNext(Settings.ParametersService), 10));
                return 1;
            }
            catch
            {
                if (singleRow)
                    throw;
            }
            return 0;
        }

        /// <summary>
        /// Assigns the stored counter value itself as the product's barcode, then stores the
        /// counter advanced from that barcode. Successive rows therefore receive successive values.
        /// </summary>
        private static int GenerateNewBarcodeForOneRow(string goodCode, ref string nextBarCode, bool singleRow = false)
        {
            var good = Settings.DirectoryService.Load<Good>(DirectoryTypeSE.Goods, goodCode);
            try
            {
                nextBarCode = ParametersExtensions.InternalBarcodeNext(Settings.ParametersService);
                good.BarCode = ParametersExtensions.InternalBarcodeNext(Settings.ParametersService);

                Settings.DirectoryService.Store(good, new DirStoreRequest());
                // The counter moves forward only after the store succeeds, so a failed store
                // leaves it unchanged for the next row.
                ParametersExtensions.InternalBarcodeNext_set(Settings.ParametersService, StringExtensions.NextDocNum(good.BarCode, 20));
                return 1;
            }
            catch
            {
                if (singleRow)
                    throw;
            }
            return 0;
        }
        /// <summary>
        /// Card view is enabled. Its header, body and print templates are looked up by key in the
        /// application resources.
        /// </summary>
        public override bool CardViewAllowed() { return true; }
        public override DataTemplate GetCardHeaderTemplate()
        {
            return (DataTemplate)Application.Current.Resources["GoodsQUCardHeaderTemplate"];
        }
        public override DataTemplate GetCardTemplate()
        {
            return  (DataTemplate)Application.Current.Resources["GoodsQUCardTemplate"];
        }
        public override DataTemplate GetCardPrintTemplate()
        {
            return (DataTemplate)Application.Current.Resources["GoodsQUCardPrintTemplate"];
        }
    }
}
