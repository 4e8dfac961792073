/*
 * Shows a modal grid of material rows with their base, old and new prices, lets the user tick rows
 * and adjust prices, and on confirmation sends the ticked changes as one price-formation request.
 * The constructor takes the selected rows, recomputes each markup percent and merges duplicate
 * rows. Invoke then reads the dialog's Properties, builds the grid and its columns, and shows the
 * window. While it is open, grid events keep percent and new price in step, move along the
 * new-price column on Enter, and toggle every checkbox from the header. On validation, ticked rows
 * are compared with prices already stored for the date and price type, turned into request entries
 * through ProcessRow and submitted, and the current-price cache is then refreshed.
 */
using QuataVik.SME.Client.Models.Directories;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.DPR;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;
using Resources = QuataVik.SME.Trade.Common.Resources;
using Settings = QuataVik.SME.Core.UI.Settings;
using TradeResources = QuataVik.SME.Trade.Common.Resources;


namespace QuataVik.SME.Trade.UI.OtherWindows
{
    internal class ConfirmPricesWindow : DialogWindow
    {
        /// <summary>
        /// Rows bound to the grid. CompactRows replaces this list with new row objects, so the grid
        /// shows and edits those objects, not the ones the caller passed in.
        /// </summary>
        private BindingList<SelectedMaterialsRow> _rows;
        private DocumentGridControl _priceFormingGrid;
        private TableView _priceFormingTableView;

        private DocumentGridColumn _mtCodeCol;
        private DocumentGridColumn _mtNameCol;
        private DocumentGridColumn _basePriceCol;
        private DocumentGridColumn _oldPriceCol;
        private DocumentGridColumn _percentCol;
        private DocumentGridColumn _newPriceCol;
        private DocumentGridColumn _qntUnitCol;
        private DocumentGridColumn _isCheckedCol;

        /// <summary>
        /// These values stay empty or default until Invoke fills them from Properties.
        /// InnerCaption, GetPriceTypeCaption and validation all read them, so they must be set
        /// first.
        /// </summary>
        private string _priceType = "";
        private string _priceTypeCaption = "";
        private string _comment = "";
        private string _currCode = "";
        private DateOnly _date;
        private readonly string _operType = "";
        /// <summary>
        /// True for base price types S4, S5 and S7. It makes ProcessRow keep a single entry per
        /// material and unit when rows for them carry different base prices.
        /// </summary>
        private readonly bool _isBasePriceTypePurchaseOrSale;

        /// <summary>
        /// Request entries gathered by ProcessRow during validation and sent together in one
        /// request. If it stays empty, no request is sent.
        /// </summary>
        private readonly List<PriceFormationRequestProperties> _properties = [];

        /// <summary>
        /// Copies the incoming rows into the window's own list, computing each row's markup percent
        /// on the way, and then merges rows that are identical in every priced field.
        /// </summary>
        public ConfirmPricesWindow(List<SelectedMaterialsRow> rows, string operType, string basePriceType) : base(null)
        {
            Caption = TradeResources.PricesFormation;
            _rows = [];
            _operType = operType;
            _isBasePriceTypePurchaseOrSale = basePriceType == "S4" || basePriceType == "S5" || basePriceType == "S7";
            foreach (var row in rows)
            {
                // Percent is the markup of the new price over the base price, rounded to two
                // places. For example, base 100 and new 120 give 120 * 100 / 100 - 100 = 20. Rows
                // with a zero base price keep the Percent they arrived with, which avoids a
                // division by zero.
                if (row.BasePrice != 0)
                {
                    row.Percent = ((row.NewPrice * 100) / row.BasePrice - 100).RoundAs(2);
                }
                _rows.Add(row);
            }
            // This runs after the percent is set because Percent is one of CompactRows' grouping
            // keys.
            CompactRows();
            // Validation runs ConfirmPricesWindowValidation and reports any exception it throws.
            WindowValidation += ConfirmPricesWindow_Validation;
        }

        /// <summary>
        /// Missing, unparsable or non-positive stored sizes leave the current size as it is. The
        /// window always opens in the normal state, whatever WindowState was saved.
        /// </summary>
        protected override void RestoreSettings(RegistryKey rk)
        {
            if (double.TryParse(rk.GetValue("Width", "0").ToString(), out double width) && width > 0)
            {
                Width = width;
            }
            if (double.TryParse(rk.GetValue("Height", "0").ToString(), out double height) && height > 0)
            {
                Height = height;
            }
            WindowState = WindowState.Normal;
            // The column subkey is opened read-only. If it is absent, the helper gets null and
            // changes nothing.
            LoadColumnWidthsFromRegistry(_priceFormingGrid.Grid.Columns, rk.OpenSubKey("PriceFormationColumns", false));
        }

        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
            // Size and state are written only when the window is not maximized, so a maximized
            // session does not overwrite the last normal dimensions.
            if (rk is not null && WindowState != WindowState.Maximized)
            {
                rk.SetValue("Width", Width.ToString());
                rk.SetValue("Height", Height.ToString());
                rk.SetValue("WindowState", WindowState);
            }
            // Column widths are kept in their own subkey, created if needed. The helper closes
            // that subkey after writing.
            SaveColumnWidthsInRegistry(_priceFormingGrid.Grid.Columns, rk.CreateSubKey("PriceFormationColumns"));
        }

        /// <summary>
        /// Properties must already hold PriceType, CurrCode, Date as a DateOnly, PriceTypeCaption,
        /// Comment, VAT, BasePriceType, BasePriceCurrCode, BasePriceVAT and AutoForming as a bool,
        /// plus Group and MTID for the caption. The casts throw when a value has another type.
        /// Returns the dialog result once the window closes.
        /// </summary>
        internal bool Invoke()
        {
            _priceType = Properties["PriceType"].ToString().Trim();
            _currCode = Properties["CurrCode"].ToString().Trim();
            _date = (DateOnly)Properties["Date"];
            _priceTypeCaption = Properties["PriceTypeCaption"].ToString().Trim();
            _comment = Properties["Comment"].ToString().Trim();
            var vat = Properties["VAT"].ToString().Trim();
            var basePriceType = Properties["BasePriceType"].ToString().Trim();
            var basePriceCurrCode = Properties["BasePriceCurrCode"].ToString().Trim();
            var basePriceVat = Properties["BasePriceVAT"].ToString().Trim();
            var autoForming = (bool)Properties["AutoForming"];
            // The caption is built only after the fields above are set, because it uses the date,
            // the currency and the price type.
            Caption = InnerCaption();
            var priceFormationCtrlPanel = AddHorizontalLayoutGroup();
            _priceFormingGrid = AddGridControl(priceFormationCtrlPanel, "PriceForming");
            _priceFormingGrid.Width = SizeCalculator.Width(860);
            _priceFormingGrid.Height = SizeCalculator.Height(400);
            _priceFormingGrid.AllowAdd = false;
            _priceFormingGrid.AllowDelete = false;
            _priceFormingGrid.AllowDuplicate = false;
            _priceFormingGrid.ShowButtons = false;
            // The grid edits the compacted row objects directly, and validation later reads the
            // values from those same objects.
            _priceFormingGrid.ItemsSource = _rows;
            _priceFormingTableView = _priceFormingGrid.View;
            _priceFormingTableView.AllowMoveColumnToDropArea = false;
            _priceFormingTableView.IsColumnMenuEnabled = false;
            _priceFormingTableView.AllowColumnMoving = true;
            _priceFormingTableView.AutoWidth = true;

            // These three handlers are attached before the columns are added, so they refer to
            // column fields that are filled in below.
            _priceFormingGrid.KeyDown += PriceFormingGrid_KeyDown;
            _priceFormingTableView.ColumnHeaderClick += PriceFormingTableView_ColumnHeaderClick;
            _priceFormingTableView.CellValueChanging += PriceFormingTableView_CellValueChanging;

            // The tick column cannot be edited in its cells. In this code, ticks change only
            // through the header click, and SelectDeselect acts only while this column's editing
            // is switched off.
            _isCheckedCol = _priceFormingGrid.AddBooleanColumn("IsChecked", string.Empty);
            _isCheckedCol.Width = 50;
            _isCheckedCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _isCheckedCol.AllowSorting = DevExpress.Utils.DefaultBoolean.False;

            _mtCodeCol = _priceFormingGrid.AddStringColumn("MTCode", SME.Common.Resources.Code, 20);
            _mtCodeCol.Width = 100;
            _mtCodeCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            _mtCodeCol.HorizontalHeaderContentAlignment = HorizontalAlignment.Center;
            _mtCodeCol.AllowFocus = false;
            _mtCodeCol.AllowSorting = DevExpress.Utils.DefaultBoolean.False;

            _mtNameCol = _priceFormingGrid.AddStringColumn("MTName", SME.Common.Resources.Name, 50);
            _mtNameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            _mtNameCol.Width = 280;
            _mtNameCol.HorizontalHeaderContentAlignment = HorizontalAlignment.Center;
            _mtNameCol.AllowFocus = false;
            _mtNameCol.AllowSorting = DevExpress.Utils.DefaultBoolean.False;

            _qntUnitCol = _priceFormingGrid.AddStringColumn("QntUnitName", TradeResources.QU, 3);
            _qntUnitCol.Width = 50;
            _qntUnitCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            _qntUnitCol.HorizontalHeaderContentAlignment = HorizontalAlignment.Center;
            _qntUnitCol.AllowFocus = false;
            _qntUnitCol.AllowSorting = DevExpress.Utils.DefaultBoolean.False;

            // In auto-forming, the base column header shows the base price type and currency, with
            // the base VAT appended except for types S4 to S7, which get no VAT suffix. Otherwise
            // it shows the window's own price type, currency and VAT.
            string columnName;
            if (autoForming)
            {
                columnName = basePriceType == "S4" || basePriceType == "S5" || basePriceType == "S6" || basePriceType == "S7" ? "" : ", " + basePriceVat;
            }
            else
            {
                columnName = ", " + vat;
            }
            _basePriceCol = _priceFormingGrid.AddNumberColumn("BasePrice", string.Format(TradeResources.BasePriceCurrVAT, GetPriceTypeCaption(autoForming ? basePriceType : _priceType), autoForming ? basePriceCurrCode : _currCode, columnName), 16, 2, false, false);
            _basePriceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            _basePriceCol.Width = 155;
            _basePriceCol.Visible = autoForming;
            // When the base column is hidden, its width is given to the name column, so 280 + 155
            // = 435.
            if (!_basePriceCol.Visible)
            {
                _mtNameCol.Width = _mtNameCol.Width.Value + _basePriceCol.Width.Value;
            }
            _basePriceCol.HorizontalHeaderContentAlignment = HorizontalAlignment.Center;
            _basePriceCol.AllowFocus = false;
            _basePriceCol.AllowSorting = DevExpress.Utils.DefaultBoolean.False;

            _oldPriceCol = _priceFormingGrid.AddNumberColumn("OldPrice", TradeResources.FormingPriceOldValues, 16, 2, false, false);
            _oldPriceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            _oldPriceCol.Width = 155;
            _oldPriceCol.HorizontalHeaderContentAlignment = HorizontalAlignment.Center;
            _oldPriceCol.AllowFocus = false;
            _oldPriceCol.AllowSorting = DevExpress.Utils.DefaultBoolean.False;

            // The percent column exists only outside the prices-inputting operation, so
            // _percentCol stays null in that case.
            if (_operType != PriceFormationOpTypeSE.PricesInputing.Value)
            {
                _percentCol = _priceFormingGrid.AddNumberColumn("Percent", "%", 6, 2);
                _percentCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                _percentCol.HorizontalHeaderContentAlignment = HorizontalAlignment.Center;
                _percentCol.AllowSorting = DevExpress.Utils.DefaultBoolean.False;
            }

            _newPriceCol = _priceFormingGrid.AddNumberColumn("NewPrice", string.Format(TradeResources.FormingPriceCurrVAT, GetPriceTypeCaption(_priceType), _currCode, vat), 16, 2, false, false);
            _newPriceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _newPriceCol.Width = 155;
            _newPriceCol.HorizontalHeaderContentAlignment = HorizontalAlignment.Center;
            _newPriceCol.AllowSorting = DevExpress.Utils.DefaultBoolean.False;

            // Focus starts in the new-price cell of row handle 0.
            SelectCellInGrid(_priceFormingTableView, _priceFormingGrid, 0, _newPriceCol.Name);

            // This is the same subkey name that the settings methods use for column widths.
            _registryKey = "PriceFormationColumns";
            // Asks for confirmation when the window closes without a true result.
            Closing += ConfirmClosing;
            return ShowDialog().Value;
        }

        /// <summary>
        /// Enter in the new-price column commits the edit and moves focus to the same column on the
        /// next visible row. On the last row, focus stays where it is. The key is marked handled in
        /// both cases, so no other handler acts on that Enter.
        /// </summary>
        private void PriceFormingGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && _priceFormingGrid.Grid.CurrentColumn.Name == _newPriceCol.Name)
            {
                _priceFormingTableView.CommitEditing();
                var visibleListIndex = _priceFormingGrid.Grid.FindRow(_priceFormingGrid.Grid.CurrentItem);
                if (visibleListIndex != (_priceFormingGrid.Grid.VisibleRowCount - 1))
                {
                    var rowHandle = _priceFormingGrid.Grid.GetRowHandleByVisibleIndex(visibleListIndex + 1);
                    // Redraws the target row before focus moves into it.
                    _priceFormingGrid.Grid.RefreshRow(rowHandle);
                    SelectCellInGrid(_priceFormingTableView, _priceFormingGrid, rowHandle, _newPriceCol.Name);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// A click on the tick column's header toggles all ticks at once, but only when there are
        /// visible rows. The click is marked handled so the grid does not run its own header-click
        /// behavior.
        /// </summary>
        private void PriceFormingTableView_ColumnHeaderClick(object sender, ColumnHeaderClickEventArgs e)
        {
            if (e.Column == _isCheckedCol && _priceFormingGrid.Grid.VisibleRowCount != 0)
            {
                SelectDeselect();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Works as a toggle. If every row is ticked, all are unticked; otherwise all are ticked.
        /// For example, with 3 rows of which 2 are ticked, one click ticks all 3 and a second click
        /// unticks all 3.
        /// </summary>
        private void SelectDeselect()
        {
            if (_isCheckedCol.AllowEditing != DevExpress.Utils.DefaultBoolean.True)
            {
                var same = true;
                foreach (var row in _rows)
                {
                    if (!row.IsChecked)
                    {
                        same = false;
                        break;
                    }
                }
                // The state is judged over all of _rows, but the change is applied to the visible
                // rows, each read through its row handle.
                for (var i = 0; i <= _priceFormingGrid.Grid.VisibleRowCount - 1; i++)
                {
                    var rowHandle = _priceFormingGrid.Grid.GetRowHandleByVisibleIndex(i);
                    if (_priceFormingGrid.Grid.GetRow(rowHandle) is SelectedMaterialsRow row)
                    {
                        if (same)
                        {
                            row.IsChecked = false;
                        }
                        else
                        {
                            row.IsChecked = true;
                        }
                    }
                }
                // The ticks are changed on the row objects rather than through cell editing, so
                // the grid is refreshed to show them.
                _priceFormingGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// Any close whose DialogResult is not true asks the question, and answering No cancels the
        /// close. A null result converts to false, so it asks too.
        /// </summary>
        private void ConfirmClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!Convert.ToBoolean(DialogResult) && Core.UI.MessageBox.Show(SME.Common.Resources.QuestionWhenCloseWindow, Trade.Common.Resources.PricesFormation, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Any exception from validation, including one from sending the request, goes to the
        /// shared error handler and marks the validation as failed.
        /// </summary>
        private void ConfirmPricesWindow_Validation(DialogWindow window, DialogWindowValidationArgs args)
        {
            try
            {
                ConfirmPricesWindowValidation();
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
                args.isValid = false;
            }
        }

        /// <summary>
        /// The two price fields are linked only in the auto-forming operation. Editing Percent
        /// recomputes NewPrice from the base, and editing NewPrice recomputes Percent unless the
        /// base is zero. For example, base 100 with percent 15 gives 100 * (1 + 15 / 100) = 115.00.
        /// In every operation the edit is then committed and the row redrawn.
        /// </summary>
        private void PriceFormingTableView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (_operType == PriceFormationOpTypeSE.AutoForming.Value)
            {
                if (_priceFormingGrid.Grid.GetRow(e.RowHandle) is not SelectedMaterialsRow row)
                {
                    return;
                }
                if (e.Column == _percentCol)
                {
                    row.NewPrice = (row.BasePrice * (decimal.One + (decimal)e.Value / 100)).RoundAs(2);
                }
                else
                {
                    if (e.Column == _newPriceCol)
                    {
                        if (row.BasePrice != 0)
                        {
                            row.Percent = ((decimal)e.Value * 100 / row.BasePrice - 100).RoundAs(2);
                        }
                    }
                }
            }
            _priceFormingGrid.View.CommitEditing();
            _priceFormingGrid.Grid.RefreshRow(e.RowHandle);
        }

        /// <summary>
        /// Only rows that are ticked, have a positive new price and differ from their old price are
        /// sent. For a row that already has a stored price, the user is asked once whether to
        /// overwrite. Yes sends that row, and every later row with a stored price, through
        /// ProcessRow in edit mode. No skips all such rows for the rest of the loop. Rows with no
        /// stored price are always added as new entries.
        /// </summary>
        private void ConfirmPricesWindowValidation()
        {
            // Commits any pending cell edit so the row values read below are final.
            _priceFormingGrid.View.CommitEditing();

            var overwriteQuestionShown = false;
            var overwrite = true;
            var pricesDataProvider = new PricesDataProvider(TradeSettings.CreateTradeClient());
            // Stored prices are fetched once for the single date and price type, and every row is
            // matched against this list.
            var prices = pricesDataProvider.GetRows(new PricesDataProvider.Param { StartDate = _date, EndDate = _date, PriceType = _priceType });
            var priceRow = new PricesDataProvider.DataRow();

            foreach (var row in _rows)
            {
                if (row.IsChecked && row.NewPrice > 0 && row.OldPrice != row.NewPrice)
                {
                    if (IsPriceAlreadyExist(prices, row.MTID, row.QntUnit, ref priceRow))
                    {
                        if (overwrite)
                        {
                            if (!overwriteQuestionShown)
                            {
                                if (Core.UI.MessageBox.Show(string.Format(TradeResources.OverwritePrices, _date.FormatDDMMYY()), TradeResources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                                {
                                    overwriteQuestionShown = true;
                                    ProcessRow(row);
                                }
                                else
                                {
                                    overwrite = false;
                                }
                            }
                            else
                            {
                                ProcessRow(row);
                            }
                        }
                    }
                    else
                    {
                        ProcessRow(row, false);
                    }
                }
            }
            // All entries go out in one PriceFormation request, and then the cached current prices
            // are refreshed.
            if (_properties.Count > 0)
            {
                var model = new PriceFormationRequestModel() { Properties = _properties };
                DataProcessingRequestHelper.Execute<PriceFormationRequestModel, DirectoryStoreRequestModel<Price>>(DPRType.Other, "PriceFormation", model);
                TradeSettings.TradeCacheService.CurrentPrices.Refresh();
            }
        }

        /// <summary>
        /// Adds one request entry for the row. In edit mode the entry also fills the Old fields
        /// with the row's own code, unit, price type and date. Entries for rows without a stored
        /// price leave those fields unset.
        /// </summary>
        private void ProcessRow(SelectedMaterialsRow row, bool editMode = true)
        {
            if (editMode)
            {
                // For base types S4, S5 and S7, only one entry is kept per material and unit when
                // rows disagree on base price. Take rows A (base 100) and B (base 110) with the
                // same material and unit. A finds unskipped B, is marked Skipped, and adds
                // nothing. B then finds only the skipped A and is added, so the last such row
                // processed wins.
                if (_isBasePriceTypePurchaseOrSale)
                {
                    if (IsLastUnSkippedRow(row))
                    {
                        _properties.Add(new PriceFormationRequestProperties
                        {
                            MTID = row.MTID,
                            MTCode = row.MTCode,
                            PriceType = _priceType,
                            QntUnit = row.QntUnit,
                            PriceDate = _date,
                            Curr = _currCode,
                            ItemPrice = row.NewPrice,
                            Comment = _comment,
                            MTCodeOld = row.MTCode,
                            QntUnitOld = row.QntUnit,
                            PriceTypeOld = _priceType,
                            PriceDateOld = _date
                        });
                    }
                    else
                    {
                        row.Skipped = true;
                        return;
                    }
                }
                else
                {
                    _properties.Add(new PriceFormationRequestProperties
                    {
                        MTID = row.MTID,
                        MTCode = row.MTCode,
                        PriceType = _priceType,
                        QntUnit = row.QntUnit,
                        PriceDate = _date,
                        Curr = _currCode,
                        ItemPrice = row.NewPrice,
                        Comment = _comment,
                        MTCodeOld = row.MTCode,
                        QntUnitOld = row.QntUnit,
                        PriceTypeOld = _priceType,
                        PriceDateOld = _date
                    });
                }
            }
            else
            {
                _properties.Add(new PriceFormationRequestProperties
                {
                    MTID = row.MTID,
                    MTCode = row.MTCode,
                    PriceType = _priceType,
                    QntUnit = row.QntUnit,
                    PriceDate = _date,
                    Curr = _currCode,
                    ItemPrice = row.NewPrice,
                    Comment = _comment
                });
            }
        }

        /// <summary>
        /// Returns false as soon as another unskipped row has the same material and unit but a
        /// different base price. The scan covers all rows, whether ticked or not.
        /// </summary>
        private bool IsLastUnSkippedRow(SelectedMaterialsRow row)
        {
            var rows = _rows.Where(x => x.MTID == row.MTID && x.QntUnit == row.QntUnit && x.BasePrice != row.BasePrice && !x.Skipped);
            foreach (var otherRow in rows)
            {
                row = otherRow;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Matches on material id and on the unit code with spaces trimmed on both sides. When
        /// matches exist, the first one is passed back through priceRow and true is returned.
        /// </summary>
        private static bool IsPriceAlreadyExist(List<PricesDataProvider.DataRow> pricesList, int mtID, string qntUnit, ref PricesDataProvider.DataRow priceRow)
        {
            qntUnit = qntUnit.Trim();
            var rows = pricesList.Where(row => row.MTID == mtID && row.QntUnit.Trim() == qntUnit);
            if (rows.Any())
            {
                priceRow = rows.ElementAtOrDefault(0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The caption names the date, price type and currency, plus a group suffix. With a group
        /// code and MTID -1, it shows the code and the group's cached caption, left blank if the
        /// group is not cached. With MTID -1, no group and at most one row, it shows the "all"
        /// group text. In every other case there is no suffix.
        /// </summary>
        private string InnerCaption()
        {
            var materialStrGrp = "";
            var strMtGrp = Properties["Group"].ToString().Trim();
            var materialID = Convert.ToInt32(Properties["MTID"]);
            var multipleRows = _rows.Count > 1;
            if (!string.IsNullOrWhiteSpace(strMtGrp) && materialID == -1)
            {
                var grp = "";

                var row = TradeSettings.TradeCacheService.MTGroup.GetItem(strMtGrp, false);
                if (row is not null)
                {
                    grp = row.Caption.Trim();
                }
                materialStrGrp = string.Format(", {0}` {1} - {2}", SME.Common.Resources.Group, strMtGrp, grp);
            }
            else if (materialID == -1 && !multipleRows)
            {
                materialStrGrp = string.Format(", {0}` {1}", SME.Common.Resources.Group, SME.Common.Resources.All);
            }

            return string.Format("{0} - {1} ({2}, {3}` - {4}{5})", TradeResources.PricesFormation, _date.FormatDDMMYY(), GetPriceTypeCaption(_priceType), SME.Common.Resources.Curr, _currCode, materialStrGrp);
        }

        /// <summary>
        /// Codes S1 to S7 map to fixed resource captions, and S3 also includes the materials
        /// currency from the parameters. Any other code becomes the code, a dash and a caption. The
        /// caption comes from Properties when the code is this window's price type, and from the
        /// price-type cache otherwise. If the type is not cached, nothing is added after the dash.
        /// </summary>
        private string GetPriceTypeCaption(string priceType)
        {
            string priceTypeCaption;
            switch (priceType)
            {
                case "S1":
                    priceTypeCaption = TradeResources.CostSummaNCC + " " + TradeResources.WithoutNDS;
                    break;
                case "S2":
                    priceTypeCaption = TradeResources.CostSummaNCC + " " + TradeResources.WithNDS;
                    break;
                case "S3":
                    priceTypeCaption = string.Format(TradeResources.CostSummaCurr, Settings.ParametersService.MTCurr());
                    break;
                case "S4":
                    priceTypeCaption = TradeResources.PurchasePrice;
                    break;
                case "S5":
                    priceTypeCaption = TradeResources.SalePrice;
                    break;
                case "S6":
                    priceTypeCaption = TradeResources.RetailAvailabilityPrice;
                    break;
                case "S7":
                    return TradeResources.DocDiscountPrice;
                default:
                    priceTypeCaption = priceType + " - ";
                    if (priceType == _priceType)
                    {
                        priceTypeCaption += _priceTypeCaption;
                    }
                    else
                    {
                        priceTypeCaption += TradeSettings.TradeCacheService.PriceType.GetItem(priceType, false)?.Caption;
                    }
                    break;
            }
            return priceTypeCaption;
        }

        /// <summary>
        /// Rebuilds _rows from new row objects, ordered by RowNum, with one object per distinct
        /// combination of material, code, name, base, percent, old and new price, unit, unit name
        /// and comment. GroupBy keeps the order of first occurrence, so the result follows RowNum
        /// order. Only the grouped fields are copied, so RowNum, IsChecked and Skipped are not
        /// carried over. A null or empty list gives an empty list.
        /// </summary>
        private void CompactRows()
        {
            var validatedRows = new BindingList<SelectedMaterialsRow>();
            if (_rows is not null && _rows.Count > 0)
            {
                foreach (var rowGroup in _rows.OrderBy(row => row.RowNum).GroupBy(row => new { row.MTID, row.MTCode, row.MTName, row.BasePrice, row.Percent, row.OldPrice, row.NewPrice, row.QntUnit, row.QntUnitName, row.Comment }))
                {
                    var newRow = new SelectedMaterialsRow
                    {
                        MTID = rowGroup.Key.MTID,
                        MTCode = rowGroup.Key.MTCode,
                        MTName = rowGroup.Key.MTName,
                        BasePrice = rowGroup.Key.BasePrice,
                        OldPrice = rowGroup.Key.OldPrice,
                        Percent = rowGroup.Key.Percent,
                        NewPrice = rowGroup.Key.NewPrice,
                        QntUnit = rowGroup.Key.QntUnit,
                        QntUnitName = rowGroup.Key.QntUnitName,
                        Comment = rowGroup.Key.Comment
                    };
                    validatedRows.Add(newRow);
                }
            }
            _rows = validatedRows;
        }

        /// <summary>
        /// Applies stored widths by column name, ignoring missing, unparsable or non-positive
        /// values, and then closes the key. A null key, as from an absent subkey, is ignored.
        /// </summary>
        private static void LoadColumnWidthsFromRegistry(GridColumnCollection columns, RegistryKey registryKey)
        {
            if (registryKey is not null)
            {
                foreach (GridColumn column in columns)
                {
                    if (double.TryParse(registryKey.GetValue(column.Name.Trim(), "0").ToString(), out double width) && width > 0)
                    {
                        column.Width = width;
                    }
                }
                registryKey.Close();
            }
        }

        /// <summary>
        /// Stores each column's rendered width under its name, skipping any column whose
        /// ActualWidth formats as NaN, and then closes the key.
        /// </summary>
        private static void SaveColumnWidthsInRegistry(GridColumnCollection columns, RegistryKey registryKey)
        {
            if (registryKey is not null)
            {
                foreach (GridColumn column in columns)
                {
                    var width = column.ActualWidth.ToString();
                    if (width != "NaN")
                    {
                        registryKey.SetValue(column.Name.Trim(), width);
                    }
                }
                registryKey.Close();
            }
        }
    }
}
