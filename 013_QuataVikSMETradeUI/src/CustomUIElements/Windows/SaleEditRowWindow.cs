/*
 * Provides a modal dialog for editing one point-of-sale row: its quantity, price, sum, unit and,
 * for marked goods, its list of marking codes. The constructor copies the row's values into the
 * window's properties and editors. Each editor's change handler reconciles quantity, price, sum
 * and discount and refreshes a one-line calculation summary. Confirming validates all three
 * numbers, writes them back into SaleRow and closes with DialogResult true. Marking codes arrive
 * by scanner, Enter or button and are checked against this row's list and the list passed in by
 * the caller. For a new weighed row with a scale configured, a timer polls the scale and writes
 * each weight into the quantity editor.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using ASCore = QuataVik.SME.Core;

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows;

public partial class SaleEditRowWindow : ThemedWindow, ASCore.UI.IScanable
{
    /// <summary>
    /// These parameter flags are read once, when the window is constructed, so a settings change
    /// made while it is open has no effect on it.
    /// </summary>
    private readonly bool _allowPOSDecreaseQuantity = Settings.ParametersService.AllowPOSDecreaseQuantity();
    private readonly bool _useDiscount = Settings.ParametersService.DiscountUse();
    private readonly bool _allowPOSChangePrice = Settings.ParametersService.AllowPOSChangePrice();
    private readonly bool _priceRecalcFromSum = Settings.ParametersService.PriceRecalcFromSumm();
    /// <summary>
    /// Raw text collected by MarkingTextEdit_PreviewTextInput; Enter uses it in place of the editor
    /// text when it contains the character tested there. It is cleared after each marking attempt,
    /// whether it succeeds or fails.
    /// </summary>
    private string _realText = "";
    /// <summary>
    /// Configured hotkey name; HotKeyRedirector compares it with "F2", and the constructor appends
    /// it to the marking editor's placeholder text.
    /// </summary>
    private readonly string _mtBillInputValueHotKey = Settings.ParametersService.MTBillInputValueHotKey();
    private readonly bool _isReturn;
    private readonly bool _touchMode;
    private readonly bool _isRetail;
    private readonly string _priceListType;
    private readonly string _priceListTypeRoundDgr;
    private readonly string _vatType;
    private readonly DateTime _documentDate;
    private readonly string _currCode;

    private readonly MaterialCacheRow _materialCacheRow;
    private readonly Brush _foregroundBlue = Core.UI.Constants.ColorsAS.Foreground.BlueBrush;
    /// <summary>
    /// Brush chosen by the dark-theme flag; the scale status uses it while the weight read exceeds
    /// the quantity shown.
    /// </summary>
    private readonly Brush _foregroundRed = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#f07174" : "#dd0326")!;
    /// <summary>
    /// Brush chosen by the dark-theme flag; the scale status uses it once the weight read is at or
    /// below the shown quantity plus the tolerance.
    /// </summary>
    private readonly Brush _foregroundGreen = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#4fad77" : "#217346")!;
    /// <summary>
    /// Scale polling can start only when a scale type is configured; see the constructor's weighing
    /// condition.
    /// </summary>
    private readonly bool _weightButtonVisible = !string.IsNullOrWhiteSpace(ElScaleInfo.GetInstance().ElScaleType);

    /// <summary>
    /// Fixed in the constructor: true only when marking is enabled and the row is markable. Tab
    /// order uses it to decide whether the marking editor is a stop.
    /// </summary>
    private readonly bool _isMarkingListVisible;
    /// <summary>
    /// The row being edited. The constructor sets its IsRowMarkable flag, so the caller sees that
    /// change even if the dialog is cancelled; all other values are written back only in
    /// OnConfirmButtonPress.
    /// </summary>
    public BasePOSSaleWindow.SaleRow SaleRow;
    private Helpers.SaleWindowHelper.CurrentFocusedField _currentFocusedElement;

    /// <summary>
    /// Working values for the row. The editors hold what the user typed, and the Validate methods
    /// refresh these properties from the editor text.
    /// </summary>
    public decimal Quantity { get; private set; }
    public decimal Price { get; private set; }
    public decimal Summ { get; private set; }
    public decimal DiscountPercent { get; private set; }
    public decimal DiscountPrice { get; private set; }
    public decimal DiscountSumm { get; private set; }
    public string UnitCode { get; private set; }

    /// <summary>
    /// Non-null only in weighing mode; SetReadOnly treats its presence as the signal to lock every
    /// editable field.
    /// </summary>
    private DispatcherTimer _scaleTimer;
    /// <summary>
    /// The caller's list object itself, not a copy. Deleting a code removes it here as well, while
    /// adding a code only checks it for duplicates.
    /// </summary>
    public readonly List<string> AllMarkingList;
    /// <summary>
    /// Bound to MarkingGrid. It is filled from the row's codes only when the marking fields are
    /// visible.
    /// </summary>
    public readonly BindingList<string> MarkingList = [];
    public SaleEditRowWindow(Window windowOwner, BasePOSSaleWindow.SaleRow saleRow, bool isReturn,
            bool touchMode, bool isRetail, string priceListType, string priceListTypeRoundDgr,
            string vatType, DateTime docuemntDate, string currCode,
            Helpers.SaleWindowHelper.CurrentFocusedField selectedField, List<string> allMarkings,
            bool fromSamplePOS, bool editMode = true)
    {
        InitializeComponent();
        Owner = windowOwner;
        SaleRow = saleRow;
        _isReturn = isReturn;
        _touchMode = touchMode;
        _isRetail = isRetail;
        _priceListType = priceListType;
        _priceListTypeRoundDgr = priceListTypeRoundDgr;
        _vatType = vatType;
        _documentDate = docuemntDate;
        _currCode = currCode;
        // Can be null when the item is not in the cache, which is why each IsWeight check below
        // tests for null first.
        _materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(SaleRow.ItemID);
        // When a hotkey is configured, the placeholder text shows it in parentheses after the
        // caption.
        MarkingTextEdit.NullText = Trade.Common.Resources.InputBoxCaption + (string.IsNullOrWhiteSpace(_mtBillInputValueHotKey) ? "" : " (" + _mtBillInputValueHotKey + ")");
        TE_Item.EditValue = $"{SaleRow.ItemCode} {SaleRow.ItemName.Trim()}";

        UnitCode = SaleRow.UnitCode;
        Quantity = SaleRow.Quantity;
        QuantityTextEdit.EditValue = Quantity;

        Price = SaleRow.Price;
        DiscountPrice = SaleRow.DiscountPrice;
        Summ = SaleRow.Summa;
        DiscountPercent = SaleRow.Discount;
        DiscountSumm = SaleRow.DiscountSumma;

        // A decimal keeps its scale, so 12.00m would display with its zeros. Its truncation, 12,
        // compares equal and is shown instead, while 12.50m is shown as it is.
        var truncatedPrice = decimal.Truncate(Price);
        PriceTextEdit.EditValue = truncatedPrice == Price ? truncatedPrice : Price;

        TE_Unit.EditValue = SaleRow.UnitBrief;

        var truncatedSum = decimal.Truncate(SaleRow.Summa);
        SummTextEdit.EditValue = truncatedSum == SaleRow.Summa ? truncatedSum : SaleRow.Summa;

        // The last argument passes whether the row already carries codes. The out value is
        // discarded; only the boolean result is kept on the row.
        SaleRow.IsRowMarkable = Helpers.MarkingHelpers.IsGoodMarkable(SaleRow.ItemCode,
            Settings.ParametersService.UseMarking(),
            SaleRow.MarkingList.Count != 0, docDate: _documentDate.ToDateOnly(), out _);

        // When marking is hidden, HideMarkingFields also makes the marking editor read-only, and
        // every marking path then stops at its IsReadOnly check.
        _isMarkingListVisible = Settings.ParametersService.UseMarking() && SaleRow.IsRowMarkable;
        if (_isMarkingListVisible)
        {
            foreach (var item in SaleRow.MarkingList)
            {
                MarkingList.Add(item);
            }
        }
        else
        {
            HideMarkingFields();
        }
        // Assigned after the visible-list copy. Duplicate checks in AddMarkingRow consult both
        // lists.
        AllMarkingList = allMarkings;

        MarkingGrid.ItemsSource = MarkingList;

        //SamplePOS
        if (fromSamplePOS)
        {
            SalePriceTitleTextBlock.Text = SME.Common.Resources.Price;
        }
        else
        {
            SalePriceTitleTextBlock.Text = SME.Common.Resources.MTTAccSalePrice;
        }

        if (_useDiscount)
        {
            SummTextEditLabel.Text = Trade.Common.Resources.DiscountedSumm;
        }
        else
        {
            SummTextEditLabel.Text = Trade.Common.Resources.SaleSum;
        }

        // Starts as None; the GotFocus handlers update it, and Tab, the C key and pad input all
        // act on whatever field it records.
        _currentFocusedElement = Helpers.SaleWindowHelper.CurrentFocusedField.None;
        switch (selectedField)
        {
            case Helpers.SaleWindowHelper.CurrentFocusedField.Quantity:
                QuantityTextEdit.SelectAll();
                QuantityTextEdit.Focus();
                break;

            case Helpers.SaleWindowHelper.CurrentFocusedField.SalePrice:
                PriceTextEdit.SelectAll();
                PriceTextEdit.Focus();
                break;

            case Helpers.SaleWindowHelper.CurrentFocusedField.SaleSumm:
                SummTextEdit.SelectAll();
                SummTextEdit.Focus();
                break;

            case Helpers.SaleWindowHelper.CurrentFocusedField.Marking:
                MarkingTextEdit.SelectAll();
                MarkingTextEdit.Focus();
                break;
        }

        // Scale polling runs only when adding rather than editing, for an item cached as weighed,
        // and only when a scale type is configured.
        if (!editMode && _materialCacheRow is not null && _materialCacheRow.IsWeight && _weightButtonVisible)
        {
            _scaleTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(250)
            };
            _scaleTimer.Tick += ScaleTimer_TickAsync;
            _scaleTimer.Start();
        }
        // Must come after the timer is created, because SetReadOnly detects weighing mode from
        // _scaleTimer.
        SetReadOnly();

        ASCore.UI.Helpers.ASFontHelper.SetFontSettings(this);
    }

    /// <summary>
    /// Price and sum are editable only with the change-price permission, and quantity only with the
    /// decrease permission. In weighing mode all fields are read-only and the quantity and unit
    /// buttons are disabled.
    /// </summary>
    private void SetReadOnly()
    {
        var isWeighting = _scaleTimer is not null;

        PriceTextEdit.IsReadOnly = !_allowPOSChangePrice || isWeighting;

        SummTextEdit.IsReadOnly = !_allowPOSChangePrice || isWeighting;

        QuantityTextEdit.IsReadOnly = !_allowPOSDecreaseQuantity || isWeighting;

        // With automatic discount calculation, the sum is hidden with Hidden rather than
        // Collapsed, so it keeps its layout space. Otherwise the else branch replaces the sum's
        // read-only flag, additionally requiring AllowChangeDiscountPrice.
        if (Settings.ParametersService.CalcDiscountAuto() || Settings.ParametersService.AlwaysCalcDiscountAuto())
        {
            SummTextEdit.Visibility = Visibility.Hidden;
            SummTextEditLabel.Visibility = Visibility.Hidden;
        }
        else
        {
            SummTextEdit.Visibility = Visibility.Visible;
            SummTextEditLabel.Visibility = Visibility.Visible;
            SummTextEdit.IsReadOnly = (!_allowPOSChangePrice || !Settings.ParametersService.AllowChangeDiscountPrice()) || isWeighting;
        }

        QuantityDecreaseButton.IsEnabled = !isWeighting;
        QuantityIncreaseButton.IsEnabled = !isWeighting;
        UnitButton.IsEnabled = !isWeighting;
    }

    /// <summary>
    /// Builds "quantity unit x price ± discount(percent%) = sum". A positive or zero discount shows
    /// "-", and a negative one shows "+" with its absolute value. Whole values get precision 0,
    /// other quantities 3 and every other figure 2; for example, quantity 2.5 gets 3 and price 10
    /// gets 0.
    /// </summary>
    private void FillCalcInfoTextBlock()
    {
        var absDiscountSumm = Math.Abs(DiscountSumm);
        string powerSymbol;
        if (DiscountSumm >= 0m)
            powerSymbol = "-";
        else
            powerSymbol = "+";

        CalcInfoTextBlock.Text = $"{Quantity.CurrencyFormat(16, precision: (short)(Quantity == decimal.Floor(Quantity) ? 0 : 3))} {TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode).Brief} x {Price.CurrencyFormat(16, precision: (short)(Price == decimal.Floor(Price) ? 0 : 2))} {powerSymbol} {absDiscountSumm.CurrencyFormat(16, precision: (short)(absDiscountSumm == decimal.Floor(absDiscountSumm) ? 0 : 2))}({DiscountPercent.CurrencyFormat(16, precision: (short)(DiscountPercent == decimal.Floor(DiscountPercent) ? 0 : 2))}%) = {Summ.CurrencyFormat(16, precision: (short)(Summ == decimal.Floor(Summ) ? 0 : 2))}";
    }

    /// <summary>
    /// Opens a unit picker: a touch grid in touch mode, otherwise a modal browser preselected on
    /// the current unit. UnitChanged receives the new code and the still-unchanged UnitCode as the
    /// old one, and updates UnitCode itself.
    /// </summary>
    private void UnitButton_Click(object sender, RoutedEventArgs e)
    {
        var browserDataProvider = new DropDown.MTQntUnits(SaleRow.ItemCode, false, false, "", "0");
        if (_touchMode)
        {
            var modalUnitBrowser = new TouchGridControlWithExtraButtons<DropDownDataProvider.MTQntUnitDataProvider.DataRow>(this, browserDataProvider, "UnitSelectTouchDialog");
            bool? modalResult = modalUnitBrowser.ShowDialog();
            if (modalResult!.Value)
            {
                if (modalUnitBrowser.SelectedRow is not null)
                {
                    TE_Unit.EditValue = modalUnitBrowser.SelectedRow.QntUnitBrief;
                    UnitChanged(modalUnitBrowser.SelectedRow.QntUnit, UnitCode);
                }
            }
        }
        else
        {
            var modalBrowser = new ASCore.UI.DataViews.ModalBrowser(browserDataProvider)
            {
                Owner = Owner,
                LookUpValue = UnitCode,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            var dialogResult = modalBrowser.Show();

            if (dialogResult)
            {
                // The browser returns a value for the selected row, which is resolved to the
                // material's unit row; the brief name is then taken from the unit cache.
                var setValue = browserDataProvider.ValueMember(modalBrowser.SelectedRowIndex);
                MaterialCacheRow.QntUnitRow qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(SaleRow.ItemCode, setValue);

                TE_Unit.EditValue = TradeSettings.TradeCacheService.QntUnit.GetItem(qntUnit.QntUnit).Brief;
                UnitChanged(qntUnit.QntUnit, UnitCode);
            }
        }
    }

    /// <summary>
    /// Without the decrease permission, the same one-step decrease needs a successful
    /// authentication dialog for that parameter. Cancelling leaves the quantity unchanged.
    /// </summary>
    private void QuantityDecreaseButton_Click(object sender, RoutedEventArgs e)
    {
        if (_allowPOSDecreaseQuantity)
        {
            IncreaseDecreaseQuantity(false);
        }
        else
        {
            var userAuthenticationDialogWindow = new UserAuthenticationDialogWindow(this, Trade.Common.Parameters.Definitions.AllowPOSDecreaseQuantity.Id);
            if (userAuthenticationDialogWindow.ShowDialog()!.Value)
            {
                IncreaseDecreaseQuantity(false);
            }
        }
    }

    /// <summary>
    /// Increasing needs no permission. The new value reaches Quantity through the quantity editor's
    /// change handler.
    /// </summary>
    private void QuantityIncreaseButton_Click(object sender, RoutedEventArgs e)
    {
        IncreaseDecreaseQuantity();
    }

    private void OKButton_Click(object sender, RoutedEventArgs e)
    {
        OnConfirmButtonPress();
    }

    private void ExitButton_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Tab cycles Quantity → Price → Sum → Marking (only if visible) → Quantity, and starts at
    /// Quantity from None. Read-only fields are not skipped.
    /// </summary>
    private void TabButton_Click(object sender, RoutedEventArgs e)
    {
        if (_currentFocusedElement == Helpers.SaleWindowHelper.CurrentFocusedField.Quantity)
        {
            PriceTextEdit.Focus();
        }
        else if (_currentFocusedElement == Helpers.SaleWindowHelper.CurrentFocusedField.SalePrice)
        {
            SummTextEdit.Focus();
        }
        else if (_currentFocusedElement == Helpers.SaleWindowHelper.CurrentFocusedField.SaleSumm)
        {
            if (_isMarkingListVisible)
            {
                MarkingTextEdit.Focus();
            }
            else
            {
                QuantityTextEdit.Focus();
            }
        }
        else if (_currentFocusedElement == Helpers.SaleWindowHelper.CurrentFocusedField.Marking)
        {
            QuantityTextEdit.Focus();
        }
        else
        {
            QuantityTextEdit.Focus();
        }
    }

    /// <summary>
    /// ValidateQuantity runs first to refresh Quantity from the editor and throws if the text is
    /// not numeric. Without the decrease permission, authentication is required before anything is
    /// removed.
    /// </summary>
    private void DeleteRowButton_Click(object sender, RoutedEventArgs e)
    {
        ValidateQuantity();
        if (!_allowPOSDecreaseQuantity)
        {
            var userAuthenticationDialogWindow = new UserAuthenticationDialogWindow(this, Trade.Common.Parameters.Definitions.AllowPOSDecreaseQuantity.Id);
            if (!userAuthenticationDialogWindow.ShowDialog()!.Value)
            {
                return;
            }
        }
        var focusedRowMarking = MarkingTableView.FocusedRowHandle;
        var deletedRow = (string)MarkingGrid.GetRow(focusedRowMarking)!;
        // This is tested before the removal, with the old count. For example, Quantity 2 with 3
        // codes steps the quantity down to 1 and then leaves 2 codes. Weighed items never change
        // quantity here.
        if (Quantity < MarkingList.Count && (_materialCacheRow is null || !_materialCacheRow.IsWeight))
        {
            IncreaseDecreaseQuantity(false);
        }
        MarkingList.Remove(deletedRow);
        AllMarkingList.Remove(deletedRow);
        MarkingGrid.RefreshData();
    }

    private void MarkingButton_Click(object sender, RoutedEventArgs e)
    {
        AddMarkingRow();
    }

    /// <summary>
    /// C and BackSpace both clear the whole focused field. Numeric buttons forward their text to
    /// the focused field, and any other command is ignored.
    /// </summary>
    private void NumericTouchPadControlButton_Click(object? sender, Helpers.SaleWindowHelper.ButtonClickEventArgs e)
    {
        if (e.ButtonCommand == Helpers.SaleWindowHelper.ButtonCommands.C ||
            e.ButtonCommand == Helpers.SaleWindowHelper.ButtonCommands.BackSpace)
        {
            ReleaseCButton();
        }
        else if (e.ButtonCommand == Helpers.SaleWindowHelper.ButtonCommands.Numeric)
        {
            ForwardSymbolToFocusedField(((Helpers.SaleWindowHelper.ButtonNumericClickEventArgs)e).ButtonText);
        }
        else
        {
            return;
        };
    }

    /// <summary>
    /// Keys are tested in this order: F2, Escape (cancel), Ctrl+Enter (confirm), then plain Enter.
    /// Because Ctrl+Enter is tested first, it always confirms.
    /// </summary>
    private void ThemedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        try
        {
            if (Core.UI.Constants.HotKeys.Functional.F2.Matches(this, e))
            {
                HotKeyRedirector("F2");
                e.Handled = true;
            }
            else if (Core.UI.Constants.HotKeys.Single.Escape.Matches(this, e))
            {
                DialogResult = false;
                Close();
            }
            else if (Core.UI.Constants.HotKeys.WithModifier.Control_Enter.Matches(this, e))
            {
                e.Handled = true;
                OnConfirmButtonPress();
            }
            else if (Core.UI.Constants.HotKeys.Single.Enter.Matches(this, e))
            {
                e.Handled = true;
                // Enter adds a marking code only when the marking editor is editable, non-blank
                // and holds keyboard focus; in every other case it confirms the row.
                if (!MarkingTextEdit.IsReadOnly && (!string.IsNullOrWhiteSpace(MarkingTextEdit.Text) && MarkingTextEdit.IsKeyboardFocusWithin))
                {
                    // The accumulated raw input is preferred when it contains the tested
                    // character, since it holds what was actually typed. The text is cleaned with
                    // CleanScannerSymbols before being added.
                    MarkingTextEdit.Text = ASCore.UI.Helpers.MarkingHelper.CleanScannerSymbols(_realText.Contains('\x1d') ? _realText : MarkingTextEdit.Text);
                    AddMarkingRow();
                }
                else
                {
                    OnConfirmButtonPress();
                }
            }
            else
            {
                return;
            }
        }
        catch (Exception exc)
        {
            ASCore.UI.Settings.ErrorHandler(exc);
        }
    }

    #region OnGotFocus
    /// <summary>
    /// The GotFocus handlers record which field the pad, C and Tab should act on. Focus moving to a
    /// button does not reset the recorded field.
    /// </summary>
    private void QuantityTextEdit_GotFocus(object sender, RoutedEventArgs e)
    {
        try
        {
            _currentFocusedElement = Helpers.SaleWindowHelper.CurrentFocusedField.Quantity;
        }
        catch (Exception exc)
        {
            ASCore.UI.Settings.ErrorHandler(exc);
        }
    }

    private void PriceTextEdit_GotFocus(object sender, RoutedEventArgs e)
    {
        try
        {
            _currentFocusedElement = Helpers.SaleWindowHelper.CurrentFocusedField.SalePrice;
        }
        catch (Exception exc)
        {
            ASCore.UI.Settings.ErrorHandler(exc);
        }
    }

    private void SummTextEdit_GotFocus(object sender, RoutedEventArgs e)
    {
        try
        {
            _currentFocusedElement = Helpers.SaleWindowHelper.CurrentFocusedField.SaleSumm;
        }
        catch (Exception exc)
        {
            ASCore.UI.Settings.ErrorHandler(exc);
        }
    }

    private void MarkingTextEdit_GotFocus(object sender, RoutedEventArgs e)
    {
        try
        {
            _currentFocusedElement = Helpers.SaleWindowHelper.CurrentFocusedField.Marking;
        }
        catch (Exception exc)
        {
            ASCore.UI.Settings.ErrorHandler(exc);
        }
    }
    #endregion

    /// <summary>
    /// Appends each text fragment before the editor processes it. The buffer is emptied by
    /// AddMarkingRow and GetBarCodeRow, and here if appending fails.
    /// </summary>
    private void MarkingTextEdit_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        try
        {

            _realText += e.Text;

        }
        catch (Exception exc)
        {

            ASCore.UI.Settings.ErrorHandler(exc);

            _realText = "";
        }
    }

    #region OnEditValueChanged

    /// <summary>
    /// The change handlers delegate to the ValueChanged methods; validation exceptions raised there
    /// are shown through ErrorHandler instead of escaping the event.
    /// </summary>
    private void QuantityTextEdit_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        try
        {
            QuantityValueChanged();
        }
        catch (Exception exc)
        {
            ASCore.UI.Settings.ErrorHandler(exc);
        }
    }

    private void PriceTextEdit_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        try
        {
            PriceValueChanged();
        }
        catch (Exception exc)
        {
            ASCore.UI.Settings.ErrorHandler(exc);
        }
    }

    private void SummTextEdit_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        try
        {
            SummValueChanged();
        }
        catch (Exception exc)
        {
            ASCore.UI.Settings.ErrorHandler(exc);
        }
    }
    #endregion

    /// <summary>
    /// A DispatcherTimer tick, so this runs on the UI thread; the awaited work restarts the timer
    /// itself.
    /// </summary>
    private async void ScaleTimer_TickAsync(object? sender, EventArgs e)
    {
        await GetScaleWeightAsync();
    }

    /// <summary>
    /// Stops the timer so reads cannot overlap, reads the scale on a thread-pool thread, and
    /// restarts the timer in finally only while the window is visible. Closing the window therefore
    /// ends polling. A failed read is ignored and polling continues.
    /// </summary>
    private async Task GetScaleWeightAsync()
    {
        try
        {
            _scaleTimer.Stop();
            var weight = await Task.Run(() => ScaleConnector.GetWeight());
            // The quantity shown before the new weight is written; if the text cannot be parsed,
            // qty is 0.
            decimal.TryParse(QuantityTextEdit.Text.Trim(), out decimal qty);
            if (weight == 0)
            {
                ScaleProcessText.Text = Trade.Common.Resources.PlaceProductOnScale;
                ScaleProcessText.Foreground = _foregroundBlue;
                QuantityTextEdit.ClearValue(ForegroundProperty);
            }
            else
            {
                // Tolerance 0.001. With the editor at 1.250 and a weight of 1.252, the difference
                // 0.002 shows the reading state. On the next tick the editor already shows 1.252,
                // so the weight is shown as assigned. A weight below the shown quantity goes
                // straight to assigned.
                if (weight - qty > 0.001m)
                {
                    ScaleProcessText.Text = Trade.Common.Resources.WeightReading;
                    QuantityTextEdit.Foreground = _foregroundRed;
                }
                else
                {
                    ScaleProcessText.Text = Trade.Common.Resources.WeightAssigned;
                    QuantityTextEdit.Foreground = _foregroundGreen;
                }
                ScaleProcessText.Foreground = QuantityTextEdit.Foreground;
            }
            // Always written, even when zero. It passes through the quantity change handler, which
            // recomputes the sum.
            QuantityTextEdit.EditValue = weight;
        }
        catch
        {
            return;
        }
        finally
        {
            if (IsVisible)
            {
                _scaleTimer.Start();
            }
        }
    }

    /// <summary>
    /// Recalculates only when the parsed text differs from Quantity. ValidateQuantity rounds to 3
    /// decimals and writes the value back, and the handler then sees equal values. The sum keeps
    /// the current discount price: DiscountPrice 9.50 and quantity 3 give Summ 28.50, and with
    /// Price 10 DiscountSumm becomes 1.50.
    /// </summary>
    private void QuantityValueChanged()
    {
        if (decimal.TryParse(QuantityTextEdit.Text.Trim(), out var value))
        {
            if (value != Quantity)
            {
                ValidateQuantity();
                Summ = (Quantity * DiscountPrice).RoundAs(2);
                CalculateSumAndDiscountSum(false);
            }

            FillCalcInfoTextBlock();
        }
    }
    /// <summary>
    /// Sets the focused numeric field to 0, or empties the marking text, unless that field is
    /// read-only. It then refocuses the field so the recorded focus is unchanged.
    /// </summary>
    private void ReleaseCButton()
    {
        if (_currentFocusedElement == Helpers.SaleWindowHelper.CurrentFocusedField.Quantity)
        {
            if (QuantityTextEdit.IsReadOnly)
            {
                return;
            }

            QuantityTextEdit.EditValue = 0m;
            QuantityTextEdit.Focus();
        }
        else if (_currentFocusedElement == Helpers.SaleWindowHelper.CurrentFocusedField.SalePrice)
        {
            if (PriceTextEdit.IsReadOnly)
            {
                return;
            }

            PriceTextEdit.EditValue = 0m;
            PriceTextEdit.Focus();
        }
        else if (_currentFocusedElement == Helpers.SaleWindowHelper.CurrentFocusedField.SaleSumm)
        {
            if (SummTextEdit.IsReadOnly)
            {
                return;
            }

            SummTextEdit.EditValue = 0m;
            SummTextEdit.Focus();
        }
        else if (_currentFocusedElement == Helpers.SaleWindowHelper.CurrentFocusedField.Marking)
        {
            if (MarkingTextEdit.IsReadOnly)
            {
                return;
            }

            MarkingTextEdit.EditValue = "";
            MarkingTextEdit.Focus();
        }
    }

    private void HideMarkingFields()
    {
        MarkingTextEdit.IsReadOnly = true;
        TB_Marking.Visibility = Visibility.Hidden;
        MarkingContainerGrid.Visibility = Visibility.Hidden;
        MarkingGrid.Visibility = Visibility.Hidden;
    }

    /// <summary>
    /// Non-retail rows and service items take the price-list price, read from the cache offline or
    /// online by date and currency. A zero result falls back to converting the old price. Without a
    /// price list, the price scales by the unit coefficient ratio: price 12 with coefficients 1 → 6
    /// gives 72. Retail goods always convert. An unknown unit still updates UnitCode and keeps the
    /// price.
    /// </summary>
    private void UnitChanged(string newUnitCode, string oldUnitCode)
    {
        var qntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(newUnitCode);
        if (qntUnit is not null)
        {
            var material = TradeSettings.TradeCacheService.Material.GetItemById(SaleRow.ItemID);
            var materialUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(material, qntUnit.Code);
            var barCode = TradeSettings.TradeCacheService.Material.GetBarCode(material, qntUnit.Code);
            if (!_isRetail || material!.Type == Trade.Common.SmartEnums.ItemTypesSE.Services.Value)
            {
                if (!string.IsNullOrWhiteSpace(_priceListType))
                {
                    decimal newPrice;
                    if (Settings.IsOffline)
                    {
                        newPrice = Helpers.PriceHelper.GetPriceForGivenPriceListAndVATTypeFromCache(_priceListType, _vatType, material.MTCode, qntUnit.Code);
                    }
                    else
                    {
                        newPrice = Helpers.PriceHelper.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, SaleRow.ItemID, qntUnit.Code, _documentDate.ToDateOnly(), _currCode);
                    }
                    if (newPrice == 0)
                    {
                        newPrice = Helpers.PriceHelper.GetPriceForUnit(oldUnitCode, newUnitCode, Price, SaleRow.ItemCode);
                    }
                    Price = Methods.RoundPrice(newPrice, _priceListTypeRoundDgr);
                }
                else
                {
                    var oldMaterialUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(SaleRow.ItemCode, oldUnitCode.ToString());
                    if (barCode is not null && oldMaterialUnit is not null)
                    {
                        Price = ((Price / oldMaterialUnit.Coef) * materialUnit.Coef).RoundAs(2);
                        Price = Methods.RoundPrice(Price, _priceListTypeRoundDgr);
                    }
                }
            }
            else
            {
                Price = Helpers.PriceHelper.GetPriceForUnit(oldUnitCode, newUnitCode, Price, SaleRow.ItemCode);
            }
        }
        UnitCode = newUnitCode;
        // Price is set before the editor, so PriceValueChanged compares against the new value and
        // only refreshes the summary.
        PriceTextEdit.EditValue = Price;

        // Applies the current discount percent: quantity 2, price 72 and 5% give 144 − 7.20 =
        // 136.80 in the sum editor, and DiscountSumm 7.20. That editor write passes through
        // SummValueChanged against the old Summ.
        var initialSumm = Quantity * Price;
        SummTextEdit.EditValue = (initialSumm - (initialSumm * DiscountPercent / 100).RoundAs(2)).RoundAs(2);

        DiscountSumm = (initialSumm - Convert.ToDecimal(SummTextEdit.EditValue)).RoundAs(2);
    }

    /// <summary>
    /// Unparsable quantity text is treated as 1. Quantity is set to the parsed value first, so the
    /// editor write that follows differs from it and triggers the recalculation. A decrease from
    /// exactly 1 does nothing.
    /// </summary>
    private void IncreaseDecreaseQuantity(bool increase = true)
    {
        try
        {
            if (!decimal.TryParse(QuantityTextEdit.Text.Trim(), out var qty))
            {
                qty = 1;
            }
            Quantity = qty;
            if (increase)
            {
                QuantityTextEdit.EditValue = Quantity + 1;
            }
            else
            {
                if (Quantity == 1m)
                {
                    return;
                }

                QuantityTextEdit.EditValue = Quantity - 1;
            }
        }
        catch (Exception exc)
        {

            ASCore.UI.Settings.ErrorHandler(exc);

        }
    }

    /// <summary>
    /// Focuses the marking editor only when "F2" is the configured hotkey and the editor is
    /// editable.
    /// </summary>
    private void HotKeyRedirector(string hotKey)
    {
        if (hotKey == _mtBillInputValueHotKey && !MarkingTextEdit.IsReadOnly)
        {
            MarkingTextEdit.Focus();
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Runs the three change handlers first, to pick up any text not yet reconciled, then validates
    /// strictly: quantity &gt; 0, price &gt; 0, sum ≥ 0. Any exception leaves the window open and
    /// SaleRow untouched. BeginSumma is the undiscounted total, for example 3 × 10.33 = 30.99.
    /// </summary>
    private void OnConfirmButtonPress()
    {
        try
        {
            QuantityValueChanged();
            PriceValueChanged();
            SummValueChanged();

            ValidateQuantity(true);
            ValidatePrice(true);
            ValidateSumm(true);

            SaleRow.DiscountSumma = DiscountSumm;
            SaleRow.Summa = Summ;

            SaleRow.Discount = DiscountPercent;
            SaleRow.Quantity = Quantity;
            SaleRow.Price = Price;
            SaleRow.BeginSumma = (Quantity * Price).RoundAs(2);
            SaleRow.DiscountPrice = DiscountPrice;

            DialogResult = true;
            Close();
        }
        catch (Exception exc)
        {
            ASCore.UI.Settings.ErrorHandler(exc);
        }
    }

    /// <summary>
    /// Pad input goes to quantity with 3 decimals, or to price or sum with 2; read-only fields and
    /// the marking editor are skipped. Exceptions are ignored.
    /// </summary>
    private void ForwardSymbolToFocusedField(string? value)
    {
        try
        {
            if (_currentFocusedElement == Helpers.SaleWindowHelper.CurrentFocusedField.Quantity)
            {
                if (QuantityTextEdit.IsReadOnly)
                {
                    return;
                }

                Helpers.UIHelper.ForwardSymbolFromPadToTextEditPanel(QuantityTextEdit, value, 3);
            }
            else if (_currentFocusedElement == Helpers.SaleWindowHelper.CurrentFocusedField.SalePrice)
            {
                if (PriceTextEdit.IsReadOnly)
                {
                    return;
                }

                Helpers.UIHelper.ForwardSymbolFromPadToTextEditPanel(PriceTextEdit, value, 2);
            }
            else if (_currentFocusedElement == Helpers.SaleWindowHelper.CurrentFocusedField.SaleSumm)
            {
                if (SummTextEdit.IsReadOnly)
                {
                    return;
                }

                Helpers.UIHelper.ForwardSymbolFromPadToTextEditPanel(SummTextEdit, value, 2);
            }
            else
            {
                return;
            }
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>
    /// Called for scanner input whatever the focus: it replaces the marking text with the cleaned
    /// scan and adds it, bypassing the raw-input buffer.
    /// </summary>
    public void OnScanner(string scannerData)
    {
        MarkingTextEdit.Text = ASCore.UI.Helpers.MarkingHelper.CleanScannerSymbols(scannerData);
        AddMarkingRow();
    }

    /// <summary>
    /// Checks run in this order: numeric quantity, markable row, editor validation, non-blank text,
    /// ASCII only, code format, duplicates in both lists, GTIN match, and the return limit. The
    /// first failure is shown through ErrorHandler and clears the raw-input buffer.
    /// </summary>
    private void AddMarkingRow()
    {
        try
        {
            ValidateQuantity();

            if (!SaleRow.IsRowMarkable)
            {
                return;
            }

            MarkingTextEdit.DoValidate();
            if (String.IsNullOrWhiteSpace(MarkingTextEdit.Text))
            {
                return;
            }

            // Encoding.Unicode is UTF-16 little-endian, so each byte pair forms one code unit. 'A'
            // gives 0x41, 0x00, which is 65 and passes. Any unit above 127, as typed under a
            // non-Latin keyboard layout, rejects the code.
            byte[] bytes = Encoding.Unicode.GetBytes(MarkingTextEdit.Text);

            for (int i = 0; i <= (bytes.Length - 1); i += 2)
            {
                if ((bytes[i + 1] << 8 | bytes[i]) > 127)
                {
                    throw new ASCore.UI.ASException(SME.Common.Resources.KeyboardLanguageForMarkingScanShouldBeEnglish);
                }
            }

            ASCore.UI.Helpers.MarkingHelper.ValidateMarkingCode(MarkingTextEdit.Text);


            if (AllMarkingList.Any(c => c == MarkingTextEdit.Text))
            {
                throw new ASCore.UI.ASException(SME.Common.Resources.ValueIsInList);
            }

            if (MarkingList.Any(c => c == MarkingTextEdit.Text))
            {
                throw new ASCore.UI.ASException(SME.Common.Resources.ValueIsInList);
            }

            GetBarCodeRow(MarkingTextEdit.Text);

            // For a return, the count is limited by the quantity the row had when it was opened,
            // not by the edited Quantity.
            if (_isReturn && MarkingList.Count == SaleRow.Quantity)
            {
                throw new ASCore.UI.ASException(string.Format(Trade.Common.Resources.ErrQTYCannotBeMore, SaleRow.ItemCode, SaleRow.ItemName.Trim()));
            }

            MarkingList.Add(MarkingTextEdit.Text);
            // With Quantity 1, adding a second code makes the count 2, so quantity steps up to 2.
            // Weighed items keep their quantity.
            if (Quantity < MarkingList.Count && (_materialCacheRow is null || !_materialCacheRow.IsWeight))
            {
                IncreaseDecreaseQuantity();
            }
            MarkingGrid.RefreshRow(MarkingList.Count - 1);
            MarkingTextEdit.Text = "";
            _realText = "";
            MarkingTextEdit.Focus();
        }
        catch (Exception exc)
        {

            ASCore.UI.Settings.ErrorHandler(exc);

            _realText = "";
        }
    }

    /// <summary>
    /// Extracts a GTIN and the material found for it. If that material's code differs from this
    /// row's item, including when none is found, and the check is enabled, it clears the input and
    /// throws.
    /// </summary>
    private string GetBarCodeRow(string mark)
    {
        var barCode = Helpers.MarkingHelpers.ExtractGTINFromDataMatrix(mark, out var m);

        if (m?.MTCode != SaleRow.ItemCode && Settings.ParametersService.CheckMarkingAndBarCode())
        {
            MarkingTextEdit.Text = "";
            _realText = "";
            MarkingTextEdit.Focus();
            throw new ASCore.UI.ASException(string.Format(SME.Common.Resources.MarkIsWrong, mark, SaleRow.ItemCode));
        }

        return barCode;
    }


    /// <summary>
    /// On unparsable text, Quantity becomes 0 (the TryParse default) before throwing. Only the
    /// final confirmation requires a positive value. The result is rounded to 3 decimals and
    /// written back to the editor.
    /// </summary>
    private void ValidateQuantity(bool editComplete = false)
    {
        if (!decimal.TryParse(QuantityTextEdit.Text.Trim(), out var value))
        {
            Quantity = value;
            throw new ASCore.UI.ASException(Trade.Common.Resources.IsNotNumeric);
        }

        Quantity = value;
        if (editComplete && Quantity <= 0m)
        {
            QuantityTextEdit.Focus();
            throw new ASCore.UI.ASException(string.Format(SME.Common.Resources.FieldValueGraterZero, SME.Common.Resources.Quantity));
        }

        Quantity = Quantity.RoundAs(3);

        QuantityTextEdit.EditValue = Quantity;
    }

    /// <summary>
    /// Same pattern as quantity, but rounded by RoundPrice using the price list's rounding setting;
    /// the final confirmation rejects zero as well as negative values.
    /// </summary>
    private void ValidatePrice(bool editComplete = false)
    {
        if (!decimal.TryParse(PriceTextEdit.Text.Trim(), out var value))
        {
            Price = value;
            throw new ASCore.UI.ASException(Trade.Common.Resources.IsNotNumeric);
        }

        Price = value;
        if (editComplete && Price <= 0m)
        {
            PriceTextEdit.Focus();
            throw new ASCore.UI.ASException(string.Format(SME.Common.Resources.ValueIsNegativeWithName, SME.Common.Resources.MTTAccSalePrice));


        }

        Price = Methods.RoundPrice(Price, _priceListTypeRoundDgr);

        PriceTextEdit.EditValue = Price;
    }

    /// <summary>
    /// Same pattern, rounded to 2 decimals; zero is accepted on the final confirmation, only
    /// negative sums are rejected.
    /// </summary>
    private void ValidateSumm(bool editComplete = false)
    {
        if (!decimal.TryParse(SummTextEdit.Text.Trim(), out var value))
        {
            Summ = value;
            throw new ASCore.UI.ASException(Trade.Common.Resources.IsNotNumeric);
        }

        Summ = value;
        if (editComplete && Summ < 0m)
        {
            SummTextEdit.Focus();
            throw new ASCore.UI.ASException(string.Format(SME.Common.Resources.ValueIsNegativeWithName, Trade.Common.Resources.SaleSum));
        }

        Summ = Summ.RoundAs(2);

        SummTextEdit.EditValue = Summ;
    }

    /// <summary>
    /// When the price text differs from Price, it validates the price and recomputes the discount
    /// price from the unchanged percent, then the sum and discount sum.
    /// </summary>
    private void PriceValueChanged()
    {
        if (decimal.TryParse(PriceTextEdit.Text.Trim(), out var value))
        {
            if (value != Price)
            {
                ValidatePrice();
                CalculateSumAndDiscountSum();
            }

            FillCalcInfoTextBlock();
        }
    }

    /// <summary>
    /// Handles an edited sum. With the change-price permission and recalculation from the sum
    /// enabled, a weighed item gets a new quantity and a piece item gets a new discount price and
    /// percent. Otherwise the discount price, or without discounts the price itself, is derived
    /// from the sum. Revalidation follows, and DiscountSumm is forced to 0 when the percent is 0.
    /// </summary>
    private void SummValueChanged()
    {
        if (decimal.TryParse(SummTextEdit.Text.Trim(), out var value))
        {
            if (value != Summ)
            {
                ValidateQuantity();
                ValidatePrice();
                ValidateSumm();

                if (_allowPOSChangePrice && _priceRecalcFromSum)
                {
                    if (Price != 0m)
                    {
                        if (_materialCacheRow is not null && _materialCacheRow.IsWeight)
                        {
                            // Weighed items adjust quantity instead: sum 25 at price 10 gives 2.5.
                            // The percent reverts to the row's original discount.
                            QuantityTextEdit.EditValue = (Summ / Price).RoundAs(3);
                            DiscountPercent = SaleRow.Discount;
                        }
                        else if (Quantity != 0m)
                        {
                            // Price 10, quantity 3 and sum 27 give discount price 9.00 and percent
                            // 10.00.
                            DiscountPrice = (Summ / Quantity).RoundAs(2);
                            DiscountPercent = (100m * (Price - DiscountPrice) / Price).RoundAs(2);
                        }
                    }
                }
                else
                {
                    if (Quantity != 0m)
                    {
                        // Price 10, quantity 4 and sum 38 give discount price 9.50. With discounts
                        // on, that means 5.00% and a discount sum of 2.00; with discounts off, the
                        // price becomes 9.50.
                        DiscountPrice = Methods.RoundPrice((Summ / Quantity).RoundAs(2), _priceListTypeRoundDgr);
                        if (!_useDiscount)
                        {
                            Price = DiscountPrice;
                        }
                    }

                    if (Price != 0m && _useDiscount)
                    {
                        DiscountPercent = (100m * (Price - DiscountPrice) / Price).RoundAs(2);
                        DiscountSumm = ((Quantity * Price).RoundAs(2) - Summ).RoundAs(2);
                    }

                    if (!_useDiscount && Quantity != 0m)
                    {
                        Price = (Summ / Quantity).RoundAs(2);
                        Price = Methods.RoundPrice(Price, _priceListTypeRoundDgr);
                    }
                }

                ValidateQuantity();
                ValidatePrice();
                ValidateSumm();
                DiscountSumm = DiscountPercent == 0m ? 0m : ((Quantity * Price).RoundAs(2) - Summ).RoundAs(2);
            }

            FillCalcInfoTextBlock();
        }
    }

    /// <summary>
    /// With discounts, the discount price is optionally recomputed from price and percent, rounded
    /// by the price-list rule when one is set and otherwise to 2 decimals: price 10 at 15% gives
    /// 8.50, quantity 2 gives sum 17.00 and discount sum 3.00. Without discounts, the discount
    /// price equals the price and the discount sum is 0.
    /// </summary>
    private void CalculateSumAndDiscountSum(bool calcDiscountPrice = true)
    {
        if (_useDiscount)
        {
            if (calcDiscountPrice)
            {
                if (!string.IsNullOrWhiteSpace(_priceListTypeRoundDgr))
                {
                    DiscountPrice = Methods.RoundPrice(Price * (100 - DiscountPercent) / 100, _priceListTypeRoundDgr);
                }
                else
                {
                    DiscountPrice = (Price * (100 - DiscountPercent) / 100).RoundAs(2);
                }
            }
            Summ = (Quantity * DiscountPrice).RoundAs(2);
            DiscountSumm = ((Quantity * Price).RoundAs(2) - Summ).RoundAs(2);
        }
        else
        {
            DiscountPrice = Price;
            Summ = (Quantity * Price).RoundAs(2);
            DiscountSumm = 0m;
        }

        // Summ is assigned before this write, so the sum change handler compares the editor text
        // against the new value.
        SummTextEdit.EditValue = Summ;
    }
}
