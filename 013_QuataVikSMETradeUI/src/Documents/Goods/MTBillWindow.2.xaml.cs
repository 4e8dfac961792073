/*
 * Distributes a sale quantity over a good's stock parties and handles the bill window's grid
 * focus, keys and buttons. DistributeQtyByExpiredDate converts the quantity to the good's base
 * unit. It fills parties that have a useable date, earliest first, then parties without one, and
 * appends clones of every party to PO.MTExpDocSelectedPartiesList. Key presses arrive through the
 * F-key overrides or DocumentWindow_PreviewKeyDown and become strings such as "Ctrl+F2".
 * HotKeyRedirector matches each string against the hotkeys configured in
 * Settings.ParametersService and runs the same On_... actions that the toolbar click handlers
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Routes;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

/// <summary>
/// Представляет окно документа "Розничная торговля торгового зала"
/// </summary>
public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
{
    /// <summary>
    /// Fills ExpQty on the parties of goodCode for grid row rowID. If goodCode is blank, only the
    /// validation runs and nothing is added. Any exception, including a validation failure, goes to
    /// Settings.ErrorHandler and is not passed to the caller.
    /// </summary>
    private void DistributeQtyByExpiredDate(int rowID, string storage, string goodCode, string unitCode, decimal quantity, string baseUnit = "")
    {
        try
        {
            // Validation comes before any server call, so an incomplete document stops here
            // without loading parties.
            ValidateDocFields();
            // A storage is required only when the storage column is shown in the bill.
            if (_isShowStorageColInMTBill && string.IsNullOrWhiteSpace(storage))
            {
                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyStorage);
            }
            // This starting value is replaced at 49 once the quantity is in base units.
            decimal quantityReminder = quantity;
            List<PartyRow> incomeDatePartyRows = [];
            List<PartyRow> useableDatePartyRows = [];
            List<PartyRow> nonexpiringItems = [];
            // Asked from the server per storage. When true, a quantity larger than the stock on
            // hand is still assigned to parties at 112 and 138.
            bool isNegativPartyAllow = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(storage);
            if (!string.IsNullOrWhiteSpace(goodCode))
            {
                // Parties are read for the document date. A null date makes the forced Value
                // access throw, and the handler at 197 reports it.
                GoodsEngineServicesRoutes.PartyRowAndExpMethod partyRows = TradeSettings.CreateTradeClient().GoodsEngineServices.GetParties(storage, goodCode, _date.EditValue!.Value);
                // The baseUnit argument is always overwritten here, so the value passed in has no
                // effect on the distribution.
                baseUnit = TradeSettings.TradeCacheService.Material.GetItem(goodCode)!.Unit;
                // Converts to base units. For example, 2 packs with a coefficient of 12 become
                // 24.000, rounded by RoundAs(3).
                quantity = (quantity * PriceHelper.GetMTQntUnitCoeff(goodCode, unitCode)).RoundAs(3);
                quantityReminder = quantity;
                unitCode = baseUnit;
                foreach (var row in partyRows.partyRows)
                {
                    // Resets ExpQty so every party starts from zero and is tagged with the grid
                    // row it belongs to.
                    row.ExpQty = decimal.Zero;
                    row.GridRow = rowID;
                    // A party with no useable date goes to the second pass at 116. Only dated
                    // parties are ordered by expiry.
                    if (row.UseableDate == null)
                    {
                        nonexpiringItems.Add(row);
                    }
                    else
                    {
                        useableDatePartyRows.Add(row);
                    }
                }

                // Order of consumption is earliest useable date, then income date, order number
                // and row. For example, a party expiring sooner is filled before an older party
                // that expires later.
                incomeDatePartyRows.AddRange(
                    useableDatePartyRows
                    .OrderBy(ListRow => ListRow.UseableDate)
                    .ThenBy(ListRow => ListRow.IncomeDate)
                    .ThenBy(ListRow => ListRow.OrderNum)
                    .ThenBy(ListRow => ListRow.Row)
                    );
                if (incomeDatePartyRows != null)
                {
                    // Greedy fill that skips parties with zero or negative Qty. For example,
                    // parties 5, 3 and 10 with 7 requested give ExpQty 5, 2 and 0, and the
                    // remainder becomes 0.
                    foreach (var row in incomeDatePartyRows)
                    {
                        if (!isNegativPartyAllow)
                        {
                            if (row.Qty > decimal.Zero)
                            {
                                if (quantityReminder >= row.Qty)
                                {
                                    row.ExpQty = row.Qty;
                                    quantityReminder -= row.Qty;
                                }
                                else
                                {
                                    row.ExpQty = quantityReminder;
                                    quantityReminder = decimal.Zero;
                                }
                            }
                        }
                        else
                        {
                            if (row.Qty > decimal.Zero)
                            {
                                if (quantityReminder >= row.Qty)
                                {
                                    row.ExpQty = row.Qty;
                                    quantityReminder -= row.Qty;
                                }
                                else
                                {
                                    row.ExpQty = quantityReminder;
                                    quantityReminder = decimal.Zero;
                                }
                            }
                        }
                    }

                    // What the dated parties could not cover goes onto the last party in the
                    // server's list, which may be dated or non-expiring. For example, 20 requested
                    // against 18 in stock adds 2 to that party's ExpQty.
                    if (quantityReminder > decimal.Zero && isNegativPartyAllow && partyRows.partyRows.Count >= 1)
                    {
                        partyRows.partyRows[^1].ExpQty += quantityReminder;
                    }
                }

                // Runs only while some quantity is still unassigned after the dated pass.
                if (quantityReminder > decimal.Zero && nonexpiringItems != null)
                {
                    foreach (var row in nonexpiringItems)
                    {
                        // Same greedy fill as the dated pass: only positive Qty parties take
                        // quantity, up to their Qty.
                        if (!isNegativPartyAllow)
                        {
                            if (row.Qty > decimal.Zero)
                            {
                                if (quantityReminder >= row.Qty)
                                {
                                    row.ExpQty = row.Qty;
                                    quantityReminder -= row.Qty;
                                }
                                else
                                {
                                    row.ExpQty = quantityReminder;
                                    quantityReminder = decimal.Zero;
                                }
                            }
                        }
                        else
                        {
                            // When stock may go negative, rows are not filtered by Qty. The last
                            // party of the server list takes everything left, even beyond its Qty.
                            // For example, parties 4 and then 1 (the last) with 9 remaining get 4
                            // and 5. A zero or negative Qty is taken as is, which leaves the
                            // remainder the same or larger.
                            if (quantityReminder >= row.Qty)
                            {
                                if (row == partyRows.partyRows[^1])
                                {
                                    row.ExpQty = quantityReminder;
                                    quantityReminder = decimal.Zero;
                                }
                                else
                                {
                                    row.ExpQty = row.Qty;
                                    quantityReminder -= row.Qty;
                                }
                            }
                            else
                            {
                                row.ExpQty = quantityReminder;
                                quantityReminder = decimal.Zero;
                            }
                        }
                    }
                }
                // Rebuilds the list as dated parties in their sorted order, followed by
                // non-expiring parties in server order.
                partyRows.partyRows = [.. incomeDatePartyRows, .. nonexpiringItems];

                List<PartyRow> incomeDatePartyRowsSort = [];
                if (partyRows.partyRows.Count > 1)
                {
                    if (partyRows.expMethod == "2")
                    {
                        incomeDatePartyRowsSort.AddRange(
                        partyRows.partyRows
                        .OrderByDescending(ListRow => ListRow.IncomeDate)
                        .ThenBy(ListRow => ListRow.OrderNum)
                        .ThenBy(ListRow => ListRow.Row)
                        );
                    }
                    else
                    {
                        incomeDatePartyRowsSort.AddRange(
                       partyRows.partyRows
                       .OrderBy(ListRow => ListRow.IncomeDate)
                       .ThenBy(ListRow => ListRow.OrderNum)
                       .ThenBy(ListRow => ListRow.Row)
                       );
                    }
                }
                else
                {
                    incomeDatePartyRowsSort = partyRows.partyRows;
                }

                // Закидываем в список партий
                foreach (var partyRow in partyRows.partyRows)
                {
                    // Every party is appended, including those left with ExpQty 0. The list is not
                    // cleared here, so each call adds to what earlier calls put there.
                    PO.MTExpDocSelectedPartiesList.Add(partyRow.Clone());
                }
            }
        }
        catch (Exception e)
        {
            // Errors are shown through the common handler and the method simply returns. Parties
            // are appended only at the end, so a failure before 189 adds none.
            Settings.ErrorHandler(e);
        }
    }

    /// <summary>
    /// Reads the handle from the view rather than the event args. GetRow can yield null, for
    /// example when no data row is focused, so the unit view and RowInfoChange are updated only for
    /// a real row.
    /// </summary>
    private void MTBillTableView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
    {
        int focusedRowHandle = _mtBillTableView.FocusedRowHandle;
        var currentRow = (MTBillSpecificationRow)_mtBillGrid.Grid.GetRow(focusedRowHandle);
        if (currentRow != null)
        {
            ChangeColumnAdditonalView(currentRow.ItemCode);
            RowInfoChange?.Invoke(currentRow);
        }
    }

    private void ChangeColumnAdditonalView(string itemCode)
    {
        // Gives the unit column a fresh drop-down source built for this item, so the offered units
        // match the focused good.
        _unitCodeCol.DataView = new MTQntUnits(itemCode, false, false);
    }
    #region MTBill Methods - Button Click Event Handlers
    /// <summary>
    /// Numpad plus, sent from DocumentWindow_PreviewKeyDown, raises the focused row's quantity.
    /// </summary>
    private void OnPlus()
    {
        IncreaseDecreaseRowQty(true);
    }

    /// <summary>
    /// Numpad minus lowers the focused row's quantity.
    /// </summary>
    private void OnMinus()
    {
        IncreaseDecreaseRowQty(false);
    }

    /// <summary>
    /// Each override turns its key into the text form used by the configured hotkey parameters, so
    /// the actual action depends on settings and not on the key itself.
    /// </summary>
    protected override void OnF2()
    {
        HotKeyRedirector("F2");
    }

    protected override void OnF3()
    {
        HotKeyRedirector("F3");
    }

    protected override void OnF4()
    {
        HotKeyRedirector("F4");
    }

    protected override void OnF6()
    {
        HotKeyRedirector("F6");
    }

    protected override void OnF7()
    {
        HotKeyRedirector("F7");
    }

    protected override void OnF8()
    {
        HotKeyRedirector("F8");
    }

    protected override void OnF9()
    {
        HotKeyRedirector("F9");
    }

    protected override void OnF11()
    {
        HotKeyRedirector("F11");
    }

    protected override void OnShiftF8()
    {
        HotKeyRedirector("Shift+F8");
    }

    protected override void OnShiftF9()
    {
        HotKeyRedirector("Shift+F9");
    }

    protected override void OnCtrlF9()
    {
        HotKeyRedirector("Ctrl+F9");
    }

    protected override void OnCtrlF11()
    {
        HotKeyRedirector("Ctrl+F11");
    }

    protected override void OnCtrl1()
    {
        HotKeyRedirector("Ctrl+1");
    }

    /// <summary>
    /// Ignored while typing in the comment, document number or discount percent fields, so plus,
    /// minus and Ctrl-digits stay ordinary input there.
    /// </summary>
    private void DocumentWindow_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (_comment.IsKeyboardFocusWithin || _docNum.IsKeyboardFocusWithin || _discountPercent.IsKeyboardFocusWithin)
            return;

        // Modifiers are compared with ==, so only the exact combination matches. Ctrl+Shift+F2,
        // for example, matches no branch and is left unhandled.
        if (e.Key == Key.Add && Keyboard.Modifiers == ModifierKeys.None)
        {
            OnPlus();
            // Marking the event handled keeps the key from reaching the focused control, so a plus
            // does not also end up typed into a grid cell.
            e.Handled = true;
        }
        else if (e.Key == Key.Subtract && Keyboard.Modifiers == ModifierKeys.None)
        {
            OnMinus();
            e.Handled = true;
        }
        else if (e.Key == Key.F2 && Keyboard.Modifiers == ModifierKeys.Control)
        {
            HotKeyRedirector("Ctrl+F2");
            e.Handled = true;
        }
        else if (e.Key == Key.F3 && Keyboard.Modifiers == ModifierKeys.Control)
        {
            HotKeyRedirector("Ctrl+F3");
            e.Handled = true;
        }
        else if (e.Key == Key.F5 && Keyboard.Modifiers == ModifierKeys.Control)
        {
            HotKeyRedirector("Ctrl+F5");
            e.Handled = true;
        }
        else if (e.Key == Key.D2 && Keyboard.Modifiers == ModifierKeys.Control)
        {
            // Key.D2 to Key.D9 are the top-row digits, so Ctrl with a numpad digit is not caught
            // here.
            HotKeyRedirector("Ctrl+2");
            e.Handled = true;
        }
        else if (e.Key == Key.D3 && Keyboard.Modifiers == ModifierKeys.Control)
        {
            HotKeyRedirector("Ctrl+3");
            e.Handled = true;
        }
        else if (e.Key == Key.D4 && Keyboard.Modifiers == ModifierKeys.Control)
        {
            HotKeyRedirector("Ctrl+4");
            e.Handled = true;
        }
        else if (e.Key == Key.D5 && Keyboard.Modifiers == ModifierKeys.Control)
        {
            HotKeyRedirector("Ctrl+5");
            e.Handled = true;
        }
        else if (e.Key == Key.D6 && Keyboard.Modifiers == ModifierKeys.Control)
        {
            HotKeyRedirector("Ctrl+6");
            e.Handled = true;
        }
        else if (e.Key == Key.D7 && Keyboard.Modifiers == ModifierKeys.Control)
        {
            HotKeyRedirector("Ctrl+7");
            e.Handled = true;
        }
        else if (e.Key == Key.D8 && Keyboard.Modifiers == ModifierKeys.Control)
        {
            HotKeyRedirector("Ctrl+8");
            e.Handled = true;
        }
        else if (e.Key == Key.D9 && Keyboard.Modifiers == ModifierKeys.Control)
        {
            HotKeyRedirector("Ctrl+9");
            e.Handled = true;
        }
        else if (e.Key == Key.F2 && Keyboard.Modifiers == ModifierKeys.Shift)
        {
            HotKeyRedirector("Shift+F2");
            e.Handled = true;
        }
        else if (e.Key == Key.F3 && Keyboard.Modifiers == ModifierKeys.Shift)
        {
            HotKeyRedirector("Shift+F3");
            e.Handled = true;
        }
        else if (e.Key == Key.F5 && Keyboard.Modifiers == ModifierKeys.Shift)
        {
            HotKeyRedirector("Shift+F5");
            e.Handled = true;
        }
        else if (e.Key == Key.F6 && Keyboard.Modifiers == ModifierKeys.Shift)
        {
            HotKeyRedirector("Shift+F6");
            e.Handled = true;
        }
        else if (e.Key == Key.F7 && Keyboard.Modifiers == ModifierKeys.Shift)
        {
            HotKeyRedirector("Shift+F7");
            e.Handled = true;
        }
        else if (e.Key == Key.F11 && Keyboard.Modifiers == ModifierKeys.Shift)
        {
            HotKeyRedirector("Shift+F11");
            e.Handled = true;
        }
        else if (e.Key == Key.F12 && Keyboard.Modifiers == ModifierKeys.Shift)
        {
            HotKeyRedirector("Shift+F12");
            e.Handled = true;
        }
    }

    /// <summary>
    /// Each guard re-reads its hotkey from Settings.ParametersService on every call, so changed
    /// settings take effect at once. Cases are tried top to bottom. If two parameters hold the same
    /// string, only the earlier action runs, and a string that matches none does nothing.
    /// </summary>
    private void HotKeyRedirector(string hotKey)
    {
        switch (hotKey)
            {
                case var _ when hotKey == ParametersExtensions.MTBillInputValueHotKey(Settings.ParametersService):
                    // Focus moves to the input field only when it is editable. Otherwise the key
                    // is ignored.
                    if (!_inputValue.IsReadOnly)
                        _inputValue.SetFocus();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillSummaCashHotKey(Settings.ParametersService):
                    // With an automatic discount mode on, the key runs the cash-sum action
                    // directly instead of moving focus to the cash field.
                    if (_anyAutoDiscountModeIsEnabled)
                    {
                        On_SummaCashClick();
                    }
                    else if (!_summaCash.IsReadOnly)
                    {
                        _summaCash.SetFocus();
                    }
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillSetFocusOnGridHotKey(Settings.ParametersService):
                    // Moves keyboard focus into the bill's grid.
                    _mtBillGrid.Grid.SetFocus();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillBarCodeEnterHotKey(Settings.ParametersService):
                    On_BarCodeEnterClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillCodeEnterHotKey(Settings.ParametersService):
                    On_CodeEnterClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillMTListLikeNameHotKey(Settings.ParametersService):
                    On_MTListLikeNameClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillSalePriceHotKey(Settings.ParametersService):
                    On_SalePriceClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillUsePrePaymentHotKey(Settings.ParametersService):
                    On_UsePrePaymentClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillPlCardPaymentHotKey(Settings.ParametersService):
                    On_PlCardPaymentClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillCreditHotKey(Settings.ParametersService):
                    On_CreditClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillUseBonusHotKey(Settings.ParametersService):
                    On_UseBonusClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillPrintECRCheckHotKey(Settings.ParametersService):
                    On_PrintECRCheckClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillPrintBillHotKey(Settings.ParametersService):
                    On_PrintMTBillClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillWeightHotKey(Settings.ParametersService):
                    On_WeightClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillComplectHotKey(Settings.ParametersService):
                    On_ComplectClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillDiscountHotKey(Settings.ParametersService):
                    On_DiscountClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillCalcBonusHotKey(Settings.ParametersService):
                    On_CalcBonusClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillPricesHotKey(Settings.ParametersService):
                    On_PricesClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillQtyEnterHotKey(Settings.ParametersService):
                    On_QtyEnterClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillFavoritesHotKey(Settings.ParametersService):
                    On_MTFavoritesClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillFilteredSearchHotKey(Settings.ParametersService):
                    On_FilteredSearchClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillErasePaymentsHotKey(Settings.ParametersService):
                    On_ErasePaymentsClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillAddToBonusHotKey(Settings.ParametersService):
                    On_AddBonusClick();
                    break;

                case var _ when hotKey == ParametersExtensions.MTBillSubstituteItemsHotKey(Settings.ParametersService):
                    On_SubstituteItemsClick();
                    break;

                // The unit switch and e-mark receipt hotkeys come from parameters that are not
                // specific to this bill, unlike the MTBill ones above.
                case var _ when hotKey == ParametersExtensions.UnitCodeSwitchHotKey(Settings.ParametersService):
                    OnSwitchUnit();
                    break;

                case var _ when hotKey == ParametersExtensions.EMarkReceiptHotKey(Settings.ParametersService):
                    EMarkReceipt();
                    break;
            }
        }
        /// <summary>
        /// Toolbar buttons call the same actions as the hotkeys, so an action behaves the same
        /// whichever way it is started.
        /// </summary>
        private void Increase_Click(object sender, RoutedEventArgs e)
        {
            // Same row quantity change as the numpad plus key.
            IncreaseDecreaseRowQty(true);
        }

        private void Decrease_Click(object sender, RoutedEventArgs e)
        {
            // Same row quantity change as the numpad minus key.
            IncreaseDecreaseRowQty(false);
        }

        private void Discount_Click(object sender, RoutedEventArgs e)
        {
            On_DiscountClick();
        }

        private void Weight_Click(object sender, RoutedEventArgs e)
        {
            On_WeightClick();
        }

        private void SalePrice_Click(object sender, RoutedEventArgs e)
        {
            On_SalePriceClick();
        }

        private void Complect_Click(object sender, RoutedEventArgs e)
        {
            On_ComplectClick();
        }

        private void BarCodeEnter_Click(object sender, RoutedEventArgs e)
        {
            On_BarCodeEnterClick();
        }

        private void CodeEnter_Click(object sender, RoutedEventArgs e)
        {
            On_CodeEnterClick();
        }

        private void MTListLikeName_Click(object sender, RoutedEventArgs e)
        {
            On_MTListLikeNameClick();
        }

        private void QtyEnter_Click(object sender, RoutedEventArgs e)
        {
            On_QtyEnterClick();
        }

        private void PrintECRCheck_Click(object sender, RoutedEventArgs e)
        {
            On_PrintECRCheckClick();
        }

        private void PrintBill_Click(object sender, RoutedEventArgs e)
        {
            On_PrintMTBillClick();
        }

        private void UseBonus_Click(object sender, RoutedEventArgs e)
        {
            On_UseBonusClick();
        }

        private void Credit_Click(object sender, RoutedEventArgs e)
        {
            On_CreditClick();
        }

        private void PlCardPayment_Click(object sender, RoutedEventArgs e)
        {
            On_PlCardPaymentClick();
        }

        private void CalcBonus_Click(object sender, RoutedEventArgs e)
        {
            On_CalcBonusClick();
        }

        private void AddBonus_Click(object sender, RoutedEventArgs e)
        {
            On_AddBonusClick();
        }

        private void FilteredSearch_Click(object sender, RoutedEventArgs e)
        {
            On_FilteredSearchClick();
        }

        private void MTFavorites_Click(object sender, RoutedEventArgs e)
        {
            On_MTFavoritesClick();
        }

        private void Prices_Click(object sender, RoutedEventArgs e)
        {
            On_PricesClick();
        }

        private void UsePrePayment_Click(object sender, RoutedEventArgs e)
        {
            On_UsePrePaymentClick();
        }

        private void SummaCash_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the hotkey path at 408, the button always runs the cash-sum action and never
            // just focuses the field.
            On_SummaCashClick();
        }

        private void BE_ErasePayments_Click(object sender, RoutedEventArgs e)
        {
            // Shares its action with the erase-payments hotkey at 495.
            On_ErasePaymentsClick();
        }

        private void SubstituteItems_Click(object sender, RoutedEventArgs e)
        {
            // Shares its action with the substitute-items hotkey at 503.
            On_SubstituteItemsClick();
        }
        #endregion
    }
