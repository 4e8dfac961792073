/*
 * Builds the whole editing surface of the sale bill window in one ConstructUI override. It adds
 * header fields, a column of payment sums, an input row with action buttons, the goods grid and
 * its columns, an optional info panel, comment and owner fields, and a collapsed discount-log
 * grid. Controls are created in layout order and kept in fields, and every control event is routed
 * through a SafeDocumentEventHandler bound to this window. ParametersService settings and flags
 * such as _mtBillSimpleMode, _useMarking, _allowUseBonus and _anyAutoDiscountModeIsEnabled are
 * read here, so they must hold their values before this runs. The document's PO is read only to
 * choose the retail flag, and the last steps focus the input box and hook window-level key
 * handling.
 */
using System;
using System.ComponentModel;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using QuataVik.ECRConnector;
using QuataVik.EMarkReceiptClient;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.HelpClasses;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.TaxService.Client;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        /// <summary>
        /// Здесь размещаем всё, что относится к <b>ConstructUI</b>.
        /// </summary>
        protected override void ConstructUI()
        {
            // The base construction runs first, so every group and control below is added after
            // whatever the base window builds.
            base.ConstructUI();

#pragma warning disable S1481 // Remove the unused local variables
            string hint = "";
#pragma warning restore S1481 // Remove the unused local variables

            // Adds a ribbon item before any layout exists. The discount-log group near the end of
            // this method is shown or collapsed by _showDiscCalcSteps.
            AddShowDiscCalcItemToRibbon();

            // Layout skeleton: a horizontal outer group holds the vertical property column on the
            // left and, added later, the sums column on the right. Inside the property column a
            // horizontal row carries the date and, in normal mode, the document number.
            LayoutGroupExt container = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal);
            LayoutGroupExt containerForMainPropsControls = AddLayoutGroup(container, LayoutGroupView.Group, Orientation.Vertical);
            LayoutGroupExt containerForAllPropsControls = AddLayoutGroup(containerForMainPropsControls, LayoutGroupView.Group, Orientation.Horizontal);
            // The date control is placed in the horizontal row, so later controls added to that
            // row line up beside it.
            _date = AddDateControl(containerForAllPropsControls, Definition.Fields["DocDate"]);

            // Date edits go to Date_EditValueChanged. Like nearly every handler in this method, it
            // is wrapped in a SafeDocumentEventHandler that is given this window.
            _date.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler;

            // The right margin of 10 separates the date from the number box, which sits next to it
            // in normal mode.
            _date.Margin = new Thickness(0, 0, 10, 0);
            // Placement depends on the mode. In simple mode the number box goes into the vertical
            // property column under the date row. Otherwise it joins the date in the horizontal
            // row.
            _docNum = _mtBillSimpleMode
                ? AddButtonEditControl(containerForMainPropsControls, Definition.Fields["DocNum"])
                : AddButtonEditControl(containerForAllPropsControls, Definition.Fields["DocNum"]);
            // Enables the extra "magic" button on the number box. Its tooltip is the next-numbers
            // text, and its click is handled by DocNum_MagicClick.
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = CommonResources.DocNextNumbers;
            _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
            // Number changes are handled separately from the magic-button click.
            _docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;

            // The check-number fields, payment id and cashier shift all use width 223, so the
            // string fields line up in the property column.
            _ecrCheckNum = AddStringControl(containerForMainPropsControls, Definition.Fields["ECRCheckNum"]);
            _ecrCheckNum.Width = 223;

            // The prepayment check number gets the same fixed width as the ECR check number above
            // it.
            _prePaymentECRCheckNum = AddStringControl(containerForMainPropsControls, Definition.Fields["PrePaymentECRCheckNum"]);
            _prePaymentECRCheckNum.Width = 223;

            // A horizontal sub-group keeps the payment id box and its status image on one line.
            _paymentSystemLayout = AddLayoutGroup(containerForMainPropsControls, LayoutGroupView.Group, Orientation.Horizontal);

            // The payment id lives inside the sub-group rather than directly in the property
            // column.
            _nonCashPaymentId = AddStringControl(_paymentSystemLayout, Definition.Fields["PaymentId"]);
            _nonCashPaymentId.Width = 223;

            // A 20 by 20 image named "PaymentStatusImage" sits to the left, centred vertically
            // beside the payment id. Its menu appears on hover, and a click always opens the load
            // dialog.
            _paymentStatusImage = AddImageControl(_paymentSystemLayout, 20, 20,
                showMenuMode: ShowMenuMode.Hover, showLoadDialogOnClickMode: ShowLoadDialogOnClickMode.Always, stretch: Stretch.Uniform,
                verticalAlignment: VerticalAlignment.Center, horizontalAlignment: HorizontalAlignment.Left, name: "PaymentStatusImage");

            // The currency dropdown is shown but disabled, so users cannot change the currency
            // here.
            _currCode = AddDropDownControl(containerForMainPropsControls, Definition.Fields["CurrCode"], new Currency());
            _currCode.IsEnabled = false;
            // The storage list filter receives false when the grid's storage column is shown, and
            // null otherwise. The same flag decides at the next lines whether the header storage
            // is required.
            _storage = AddDropDownControl(containerForMainPropsControls, Definition.Fields["Storage"],
                new Storages(_isShowStorageColInMTBill ? false : (bool?)null), false, true, HorizontalAlignment.Left, false, "");
            // This is the only handler in this method marked with
            // HandleOnLoadingDocumentToControls = true; all the other wrappers keep their default
            // for that flag.
            _storage.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Storage_EditValueChanged, this) { HandleOnLoadingDocumentToControls = true }.Handler;
            // Example: with the grid storage column hidden and ShowStorageInMTBill true, the
            // header storage becomes required. With the column shown, the header field is not
            // forced.
            if (!_isShowStorageColInMTBill && ParametersService.ShowStorageInMTBill()) { _storage.IsRequired = true; }

            // Cash desk changes go to CashDesk_EditValueChanged. Whether the desk is visible or
            // editable is decided further down, per mode.
            _cashDesk = AddDropDownControl(containerForMainPropsControls, Definition.Fields["CashDesk"], new Cashes());
            _cashDesk.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(CashDesk_EditValueChanged, this).Handler;
            // The cashier shift number is a plain string field with the shared 223 width. It is
            // hidden in normal mode when ShowCashierShiftNumInMTBill is false.
            _cashierShift = AddStringControl(containerForMainPropsControls, Definition.Fields["CashierShiftNumber"]);
            _cashierShift.Width = 223;

            // The buyer dropdown is always required. Its label comes from CommonResources.Buyer
            // rather than from a field definition, and its contract list is created with currency
            // code "AMD".
            _partner = AddDropDownControl(containerForMainPropsControls, CommonResources.Buyer, isRequired: true, idv: new Contracts(currCode: "AMD"));
            // Opening the buyer list and changing the buyer are handled separately: ClickDropDown
            // fires on the list button, and EditValueChanged fires on a new value.
            _partner.ClickDropDown += new SafeDocumentEventHandler<DropDownControlEventArgs>(Partner_ClickDropDown, this).Handler;
            _partner.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Partner_EditValueChanged, this).Handler;
            // This is a checkbox bound to PrintPartnerTinOnCheck. Its visibility and editability
            // are set in the normal-mode block below.
            _printPartnerTinOnCheck = AddBooleanControl(containerForMainPropsControls, Definition.Fields["PrintPartnerTinOnCheck"]);
            // The sales consultant list is built from Employees(true).
            _salesConsultant = AddDropDownControl(containerForMainPropsControls, Definition.Fields["SalesConsultant"], new Employees(true));

            // container for the sums
            var containerForSums = AddLayoutGroup(container, LayoutGroupView.Group, Orientation.Vertical);
            // The sums column is right-aligned inside the horizontal outer group, so the totals
            // stay at the window's right edge.
            containerForSums.HorizontalAlignment = HorizontalAlignment.Right;
            // The discount percent is the first field of the sums column.
            _discountPercent = AddNumericControl(containerForSums, Definition.Fields["Discount"], true, HorizontalAlignment.Right);
            // The handler wrapper is kept in a field instead of being created inline, so the same
            // instance remains reachable after construction.
            _discountPercent_EditValueChangedHandler = new SafeDocumentEventHandler<EditValueChangedEventArgs>(DiscountPercent_EditValueChanged, this);
            _discountPercent.EditValueChanged += _discountPercent_EditValueChangedHandler.Handler;
            // control for setting total sum manually without discount

            _summa = AddNumericControl(containerForSums, Definition.Fields["Summ"], true, horizontalAlignment: HorizontalAlignment.Right);

            // The total sum has its own change handler. Its layout item is styled with the large
            // font and bold weight used for all payment fields.
            _summa.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Summa_EditValueChanged, this).Handler;
            ((LayoutItemWithRequired)_summa.Parent).FontSize = _fontSizeLarge;
            ((LayoutItemWithRequired)_summa.Parent).FontWeight = FontWeights.Bold;
            // Tab navigation skips the total. The total's IsRequired flag is set to the inverse of
            // AllowUse100PercentSale, so when fully discounted sales are allowed the total is not
            // a required field.
            _summa.IsTabStop = false;
            // End

            // control for setting total sum when confirming sale that is 100% discounted

            _summa.IsRequired = !ParametersService.AllowUse100PercentSale();

            // End

            _addedBonus = AddNumericControl(containerForSums, Definition.Fields["SumAddedBonus"], true, horizontalAlignment: HorizontalAlignment.Right);

            // The added-bonus field is created with a handler, but its layout item is collapsed
            // right away. It stays hidden unless other code makes it visible.
            _addedBonus.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(AddedBonus_EditValueChanged, this).Handler;
            ((LayoutItemWithRequired)_addedBonus.Parent).FontSize = _fontSizeLarge;
            ((LayoutItemWithRequired)_addedBonus.Parent).FontWeight = FontWeights.Bold;
            _addedBonus.IsTabStop = false;
            ((LayoutItemWithRequired)_addedBonus.Parent).Visibility = Visibility.Collapsed;

            // The cash payment field is named "SummaCash". It is the one whose width and
            // foreground the other sum fields copy further down.
            _summaCash = AddNumericControl(containerForSums, Definition.Fields["SummaCash"], true, horizontalAlignment: HorizontalAlignment.Right, name: "SummaCash");

            // The label is built from the cash caption plus the hotkey. Example: hotkey "F9" and
            // no auto-discount mode give the caption followed by "(F9)". In auto-discount mode the
            // label shows no hotkey, and the hotkey moves to _summaCashButton.
            _summaCash.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(SummaCash_EditValueChanged, this).Handler;
            ((LayoutItemWithRequired)_summaCash.Parent).Label =
                TradeResources.CashPaymentForPrint + (!string.IsNullOrWhiteSpace(ParametersService.MTBillSummaCashHotKey())
                    && !_anyAutoDiscountModeIsEnabled
                        ? "(" + ParametersService.MTBillSummaCashHotKey() + ")"
                        : "");
            // In auto-discount mode the cash field is also dropped from the tab order, which
            // matches the existing read-only note. The cash button created later takes its role.
            if (_anyAutoDiscountModeIsEnabled)
            {
                // Must be readonly
                _summaCash.IsTabStop = false;
            }
            ((LayoutItemWithRequired)_summaCash.Parent).FontSize = _fontSizeLarge;
            ((LayoutItemWithRequired)_summaCash.Parent).FontWeight = FontWeights.Bold;

            // One handler wrapper is shared by the card, bonus-payment and credit fields.
            // Prepayment and change each get their own handler.
            _otherPaymentTypes_EditValueChangedHandler = new SafeDocumentEventHandler<EditValueChangedEventArgs>(OtherPaymentTypes_EditValueChanged, this);
            // Прочие
            _summaPlCard = AddNumericControl(containerForSums, Definition.Fields["SummaPlCard"], true, HorizontalAlignment.Right);
            // Card payment starts collapsed and outside the tab order, like the other secondary
            // payment fields.
            _summaPlCard.EditValueChanged += _otherPaymentTypes_EditValueChangedHandler.Handler;
            _summaPlCard.IsTabStop = false;
            ((LayoutItemWithRequired)_summaPlCard.Parent).FontSize = _fontSizeLarge;
            ((LayoutItemWithRequired)_summaPlCard.Parent).FontWeight = FontWeights.Bold;
            ((LayoutItemWithRequired)_summaPlCard.Parent).Visibility = Visibility.Collapsed;
            // End
            // PayByBonus
            _summaPayByBonus = AddNumericControl(containerForSums, Definition.Fields["SummaPayByBonus"], true, horizontalAlignment: HorizontalAlignment.Right);
            // The bonus-payment field uses the shared handler and starts collapsed.
            _summaPayByBonus.EditValueChanged += _otherPaymentTypes_EditValueChangedHandler.Handler;

            ((LayoutItemWithRequired)_summaPayByBonus.Parent).FontSize = _fontSizeLarge;
            ((LayoutItemWithRequired)_summaPayByBonus.Parent).FontWeight = FontWeights.Bold;
            _summaPayByBonus.IsTabStop = false;
            ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
            // End
            // Кредит
            _summaCredit = AddNumericControl(containerForSums, Definition.Fields["SummaCredit"], true, horizontalAlignment: HorizontalAlignment.Right);

            // Credit uses the shared handler and starts collapsed.
            _summaCredit.EditValueChanged += _otherPaymentTypes_EditValueChangedHandler.Handler;
            _summaCredit.IsTabStop = false;
            ((LayoutItemWithRequired)_summaCredit.Parent).FontSize = _fontSizeLarge;
            ((LayoutItemWithRequired)_summaCredit.Parent).FontWeight = FontWeights.Bold;
            ((LayoutItemWithRequired)_summaCredit.Parent).Visibility = Visibility.Collapsed;
            // End
            // Аванс
            _summaPrePayment = AddNumericControl(containerForSums, Definition.Fields["SummaPrePayment"], true, horizontalAlignment: HorizontalAlignment.Right);
            // Prepayment has a dedicated handler, unlike card, bonus and credit. It also starts
            // collapsed.
            _summaPrePayment.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(SummaPrePayment_EditValueChanged, this).Handler;
            _summaPrePayment.IsTabStop = false;
            ((LayoutItemWithRequired)_summaPrePayment.Parent).FontSize = _fontSizeLarge;
            ((LayoutItemWithRequired)_summaPrePayment.Parent).FontWeight = FontWeights.Bold;
            ((LayoutItemWithRequired)_summaPrePayment.Parent).Visibility = Visibility.Collapsed;
            // End
            // Сдача
            _summaChange = AddNumericControl(containerForSums, Definition.Fields["SummaChange"], true, horizontalAlignment: HorizontalAlignment.Right);
            // Change is the only payment field below the cash field that is not collapsed at
            // creation. It is skipped by tab navigation.
            _summaChange.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(SummaChange_EditValueChanged, this).Handler;
            ((LayoutItemWithRequired)_summaChange.Parent).FontSize = _fontSizeLarge;
            ((LayoutItemWithRequired)_summaChange.Parent).FontWeight = FontWeights.Bold;
            _summaChange.IsTabStop = false;
            // End

            _summaCash.Width = 250;
            // Each sum field copies the cash field's foreground and its width of 250, which is
            // assigned just before. Setting that width later would leave the copies with the old
            // value.
            _summa.Foreground = _summaCash.Foreground;
            _summa.Width = _summaCash.Width;
            _summaChange.Foreground = _summaCash.Foreground;
            _summaChange.Width = _summaCash.Width;
            _summaCredit.Foreground = _summaCash.Foreground;
            _summaCredit.Width = _summaCash.Width;
            _summaPlCard.Foreground = _summaCash.Foreground;
            _summaPlCard.Width = _summaCash.Width;
            _summaPayByBonus.Foreground = _summaCash.Foreground;
            _summaPayByBonus.Width = _summaCash.Width;
            _summaPrePayment.Foreground = _summaCash.Foreground;
            _summaPrePayment.Width = _summaCash.Width;
            _addedBonus.Foreground = _summaCash.Foreground;
            _addedBonus.Width = _summaCash.Width;

            // Remove Binding
            BindingOperations.ClearBinding(((LayoutItemWithRequired)_summa.Parent), LayoutItemWithRequired.IsReadOnlyProperty);
            // For each sum field, any binding on its layout item's IsReadOnly property is removed,
            // so read-only no longer follows a bound source and can be set directly. The total and
            // added bonus get only this step, with no new brush.
            LayoutItemWithRequired summaChangeLIWR = (LayoutItemWithRequired)_summaChange.Parent;
            BindingOperations.ClearBinding(summaChangeLIWR, LayoutItemWithRequired.IsReadOnlyProperty);
            // The change item gets a brush parsed from a hex string that differs from the one used
            // for the payment items below.
            summaChangeLIWR.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#A9A9A9 ");
            LayoutItemWithRequired summaCreditLIWR = (LayoutItemWithRequired)_summaCredit.Parent;
            BindingOperations.ClearBinding(summaCreditLIWR, LayoutItemWithRequired.IsReadOnlyProperty);
            // Credit, card, bonus-payment, prepayment and cash items all share the same parsed
            // brush. A new converter and brush are created for each one.
            summaCreditLIWR.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#1a73e8");
            LayoutItemWithRequired summaPlCardLIWR = (LayoutItemWithRequired)_summaPlCard.Parent;
            BindingOperations.ClearBinding(summaPlCardLIWR, LayoutItemWithRequired.IsReadOnlyProperty);
            summaPlCardLIWR.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#1a73e8");
            LayoutItemWithRequired summaPayByBonusLIWR = (LayoutItemWithRequired)_summaPayByBonus.Parent;
            BindingOperations.ClearBinding(summaPayByBonusLIWR, LayoutItemWithRequired.IsReadOnlyProperty);
            summaPayByBonusLIWR.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#1a73e8");
            LayoutItemWithRequired summaPrePaymentLIWR = (LayoutItemWithRequired)_summaPrePayment.Parent;
            BindingOperations.ClearBinding(summaPrePaymentLIWR, LayoutItemWithRequired.IsReadOnlyProperty);
            summaPrePaymentLIWR.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#1a73e8");
            // The added-bonus layout item loses its IsReadOnly binding but keeps its default
            // foreground.
            BindingOperations.ClearBinding(((LayoutItemWithRequired)_addedBonus.Parent), LayoutItemWithRequired.IsReadOnlyProperty);
            LayoutItemWithRequired summaCashLIWR = (LayoutItemWithRequired)_summaCash.Parent;
            BindingOperations.ClearBinding(summaCashLIWR, LayoutItemWithRequired.IsReadOnlyProperty);
            summaCashLIWR.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#1a73e8");

            // Buttons begin
            int buttonSize = _mtBillSimpleMode ? 135 : 136;
            // The input row holds the text box plus the barcode, code and name search buttons.
            // Button width is 135 in simple mode and 136 otherwise.
            var containerForInput = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal);
            // The input caption gets " (hotkey)" with a leading space when a hotkey is set. Button
            // hints below append "(hotkey)" with no space.
            _inputValue = AddStringControl(containerForInput, TradeResources.InputBoxCaption + (string.IsNullOrWhiteSpace(ParametersService.MTBillInputValueHotKey()) ? "" : " (" + ParametersService.MTBillInputValueHotKey() + ")"),
                                                                                                           false, 0, HorizontalAlignment.Stretch, name: "InputValue");
            // Typed text is screened in PreviewTextInput before it reaches the box, and key
            // presses go to InputValue_KeyDown.
            _inputValue.PreviewTextInput += new SafeDocumentEventHandler<TextCompositionEventArgs>(InputValue_PreviewTextInput, this).Handler;
            _inputValue.KeyDown += new SafeDocumentEventHandler<KeyEventArgs>(InputValue_KeyDown, this).Handler;

            // The hint string is reused as both caption arguments of AddButton, with an empty
            // image name. The same pattern repeats for most buttons.
            hint = TradeResources.cmdBarCodeEnter + (string.IsNullOrWhiteSpace(ParametersService.MTBillBarCodeEnterHotKey()) ? "" : "(" + ParametersService.MTBillBarCodeEnterHotKey() + ")");
            _barCodeEnter = AddButton(containerForInput, "", hint, "", hint);
            _barCodeEnter.Width = buttonSize;
            _barCodeEnter.Click += new SafeDocumentEventHandler<RoutedEventArgs>(BarCodeEnter_Click, this).Handler;
            hint = TradeResources.cmdCodeEnter + (string.IsNullOrWhiteSpace(ParametersService.MTBillCodeEnterHotKey()) ? "" : "(" + ParametersService.MTBillCodeEnterHotKey() + ")");
            _codeEnter = AddButton(containerForInput, "", hint, "", hint);
            _codeEnter.Width = buttonSize;
            _codeEnter.Click += new SafeDocumentEventHandler<RoutedEventArgs>(CodeEnter_Click, this).Handler;
            // The name-search button's hint uses the MTListLikeName hotkey parameter.
            hint = TradeResources.cmdNameEnter + (string.IsNullOrWhiteSpace(ParametersService.MTBillMTListLikeNameHotKey()) ? "" : "(" + ParametersService.MTBillMTListLikeNameHotKey() + ")");

            _mtListLikeName = AddButton(containerForInput, "", hint, "", hint);
            _mtListLikeName.Width = buttonSize;
            _mtListLikeName.Click += new SafeDocumentEventHandler<RoutedEventArgs>(MTListLikeName_Click, this).Handler;

            // A second right-aligned row receives the payment and print buttons.
            var containerForFirstButtonsRow = AddLayoutGroup(null);
            containerForFirstButtonsRow.HorizontalAlignment = HorizontalAlignment.Right;

            hint = TradeResources.cmdQtyEnter + (string.IsNullOrWhiteSpace(ParametersService.MTBillQtyEnterHotKey()) ? "" : "(" + ParametersService.MTBillQtyEnterHotKey() + ")");
            // In simple mode the quantity button moves to the right-hand button row. In normal
            // mode it stays on the input row beside the search buttons.
            _qtyEnter = AddButton(_mtBillSimpleMode ? containerForFirstButtonsRow : containerForInput, "", hint, "", hint);
            _qtyEnter.Width = buttonSize;
            _qtyEnter.Click += new SafeDocumentEventHandler<RoutedEventArgs>(QtyEnter_Click, this).Handler;
            // The marking, quantity-check and return buttons exist only in normal mode, each
            // behind its own parameter.
            if (!_mtBillSimpleMode)
            {
                // Кнопка ЕМП чека
                if (_useMarking && ParametersService.EMarkReceiptShowButton())
                {
                    // The marking receipt button needs both _useMarking and its show parameter. It
                    // carries an image and a fixed width of 150 instead of the shared button size.
                    hint = TradeResources.EMarkReceiptButton + (string.IsNullOrWhiteSpace(ParametersService.EMarkReceiptHotKey()) ? "" : "(" + ParametersService.EMarkReceiptHotKey() + ")");
                    _eMarkReceipt = AddButton(containerForFirstButtonsRow, "emark_16.svg", hint, "", hint);
                    _eMarkReceipt.Width = 150;
                    _eMarkReceipt.Click += new SafeDocumentEventHandler<RoutedEventArgs>(EMarkReceipt_Click, this).Handler;
                }
                // End;
                // Кнопка проверить информацию о марке
                if (ParametersService.ActualQuantitiesCheckShowButton())
                {
                    // The actual-quantities check button is added only when its show parameter is
                    // on.
                    hint = TradeResources.AQCheck + (string.IsNullOrWhiteSpace(ParametersService.ActualQuantitiesCheckHotKey()) ? "" : "(" + ParametersService.ActualQuantitiesCheckHotKey() + ")");
                    _actualQuantitiesCheck = AddButton(containerForFirstButtonsRow, "", hint, "", hint);
                    _actualQuantitiesCheck.Width = buttonSize;
                    _actualQuantitiesCheck.Click += new SafeDocumentEventHandler<RoutedEventArgs>(ActualQuantitiesCheck_Click, this).Handler;
                }
                // End;
                // Кнопка "Возврат по реализации"
                if (ParametersService.MTBillReturnBillShowButton())
                {
                    // Unlike the other buttons, the return button's tooltip always shows the fixed
                    // text "(Shift+F12)" and does not read a hotkey parameter.
                    hint = TradeResources.DocMTBillReturn;
                    _returnBill = AddButton(containerForFirstButtonsRow, "", hint, "", TradeResources.DocMTBillReturn + "(Shift+F12)");
                    _returnBill.Width = buttonSize;
                    _returnBill.Click += new SafeDocumentEventHandler<RoutedEventArgs>(ReturnBill_Click, this).Handler;
                }
            }
            //End
            if (_allowChangeSalePrices)
            {
                // The sale price button exists only when price changes are allowed. Like the
                // quantity button, it goes to the button row in simple mode and to the input row
                // otherwise.
                hint = TradeResources.SalePriceShort + (string.IsNullOrWhiteSpace(ParametersService.MTBillSalePriceHotKey()) ? "" : "(" + ParametersService.MTBillSalePriceHotKey() + ")");
                _salePrice = AddButton(_mtBillSimpleMode ? containerForFirstButtonsRow : containerForInput, "", hint, "", hint);
                _salePrice.IsTabStop = true;
                _salePrice.Width = buttonSize;
                _salePrice.Click += new SafeDocumentEventHandler<RoutedEventArgs>(SalePrice_Click, this).Handler;
            }
            // Auto-discount mode adds an erase-payments button and a separate cash button. The
            // cash button takes the cash hotkey that the cash field's label drops in this mode.
            if (_anyAutoDiscountModeIsEnabled)
            {
                hint = TradeResources.ErasePayments + (string.IsNullOrWhiteSpace(ParametersService.MTBillErasePaymentsHotKey()) ? "" : "(" + ParametersService.MTBillErasePaymentsHotKey() + ")");
                _erasePayments = AddButton(containerForFirstButtonsRow, "", hint, "", hint);
                _erasePayments.Width = buttonSize;
                _erasePayments.Click += new SafeDocumentEventHandler<RoutedEventArgs>(BE_ErasePayments_Click, this).Handler;
                hint = TradeResources.CashPaymentForPrint + (string.IsNullOrWhiteSpace(ParametersService.MTBillSummaCashHotKey()) ? "" : "(" + ParametersService.MTBillSummaCashHotKey() + ")");
                _summaCashButton = AddButton(containerForFirstButtonsRow, "", hint, "", hint);
                _summaCashButton.Width = buttonSize;
                _summaCashButton.Click += new SafeDocumentEventHandler<RoutedEventArgs>(SummaCash_Click, this).Handler;
            }
            // Prepayment, card, credit and bonus-use buttons appear only in normal mode, each
            // controlled by its own parameter or by _allowUseBonus.
            if (!_mtBillSimpleMode)
            {
                // Кнопка использовать аванс
                if (ParametersService.MTBillUsePrePaymentShowButton())
                {
                    hint = TradeResources.UsePrePaymentShort + (string.IsNullOrWhiteSpace(ParametersService.MTBillUsePrePaymentHotKey()) ? "" : "(" + ParametersService.MTBillUsePrePaymentHotKey() + ")");
                    _usePrePayment = AddButton(containerForFirstButtonsRow, "", hint, "", hint);
                    _usePrePayment.Width = buttonSize;

                    // Prepayment clicks go to UsePrePayment_Click. The prepayment sum field itself
                    // starts collapsed.
                    _usePrePayment.Click += new SafeDocumentEventHandler<RoutedEventArgs>(UsePrePayment_Click, this).Handler;
                }
                // End
                // Кнопка пластиковая карта
                if (ParametersService.MTBillPlCardPaymentShowButton())
                {
                    hint = TradeResources.PlasticCartPayment + (string.IsNullOrWhiteSpace(ParametersService.MTBillPlCardPaymentHotKey()) ? "" : "(" + ParametersService.MTBillPlCardPaymentHotKey() + ")");
                    _plCardPayment = AddButton(containerForFirstButtonsRow, "", hint, "", hint);
                    _plCardPayment.Width = buttonSize;

                    // The card payment button is added only when its show parameter is on, and its
                    // clicks go to PlCardPayment_Click.
                    _plCardPayment.Click += new SafeDocumentEventHandler<RoutedEventArgs>(PlCardPayment_Click, this).Handler;
                }
                // End

                // Кнопка в кредит
                if (ParametersService.MTBillCreditShowButton())
                {
                    hint = TradeResources.CreditSaleShort + (string.IsNullOrWhiteSpace(ParametersService.MTBillCreditHotKey()) ? "" : "(" + ParametersService.MTBillCreditHotKey() + ")");
                    _credit = AddButton(containerForFirstButtonsRow, "", hint, "", hint);
                    _credit.Width = buttonSize;
                    // The credit button is added only when its show parameter is on, and its
                    // clicks go to Credit_Click.
                    _credit.Click += new SafeDocumentEventHandler<RoutedEventArgs>(Credit_Click, this).Handler;
                }
                // End

                // Кнопка использовать бонусы
                if (_allowUseBonus)
                {
                    hint = TradeResources.BonusUseShort + (string.IsNullOrWhiteSpace(ParametersService.MTBillUseBonusHotKey()) ? "" : "(" + ParametersService.MTBillUseBonusHotKey() + ")");
                    // The bonus-use button passes an extra false argument to AddButton and is then
                    // explicitly put into the tab order.
                    _useBonus = AddButton(containerForFirstButtonsRow, "", hint, "", hint, false);
                    _useBonus.IsTabStop = true;
                    _useBonus.Width = buttonSize;
                    _useBonus.Click += new SafeDocumentEventHandler<RoutedEventArgs>(UseBonus_Click, this).Handler;
                }
                // End
            }

            // Кнопка распечатать чек
            if (ParametersService.MTBillPrintECRCheckShowButton())
            {
                // The ECR check print button is available in both modes, depending only on its
                // show parameter.
                hint = CommonResources.ECRC + (string.IsNullOrWhiteSpace(ParametersService.MTBillPrintECRCheckHotKey()) ? "" : "(" + ParametersService.MTBillPrintECRCheckHotKey() + ")");
                _printECRCheck = AddButton(containerForFirstButtonsRow, "", hint, "", hint);
                _printECRCheck.Width = buttonSize;
                _printECRCheck.Click += new SafeDocumentEventHandler<RoutedEventArgs>(PrintECRCheck_Click, this).Handler;
            }
            // End

            // Кнопка распечатать опись отгруженных товаров

            if (ParametersService.MTBillPrintBillShowButton())
            {
                // The bill print button is also independent of the mode.
                hint = TradeResources.PrintCheck + (string.IsNullOrWhiteSpace(ParametersService.MTBillPrintBillHotKey()) ? "" : "(" + ParametersService.MTBillPrintBillHotKey() + ")");
                _printBill = AddButton(containerForFirstButtonsRow, "", hint, "", hint);
                _printBill.Width = buttonSize;
                _printBill.Click += new SafeDocumentEventHandler<RoutedEventArgs>(PrintBill_Click, this).Handler;
            }
            // End
            //Buttons end

            // BillSpecification begin

            // MTBillList grid
            _mtBillGrid = AddGrid(null, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);

            // Plain row operations on the goods grid (add, duplicate, move, delete and
            // after-delete) each get their own handler.
            _mtBillGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTBillGrid_AddingRow, this).Handler;
            _mtBillGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTBillGrid_DuplicatingRow, this).Handler;
            _mtBillGrid.MovingRowUp += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTBillGrid_MovingRowUp, this).Handler;
            _mtBillGrid.MovingRowDown += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTBillGrid_MovingRowDown, this).Handler;
            _mtBillGrid.DeletingRow += new SafeDocumentEventHandler<DocumentGridDeletingRowEventArgs>(MTBillGrid_DeletingRow, this).Handler;
            _mtBillGrid.DeletedRow += new SafeDocumentEventHandler<EventArgs>(MTBillGrid_DeletedRow, this).Handler;

            // The dialog-based add, duplicate and edit actions are handled separately from the
            // plain row operations above.
            _mtBillGrid.AddingRowWithDialog += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTBillGrid_AddingRowWithDialog, this).Handler;
            _mtBillGrid.DuplicatingRowWithDialog += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTBillGrid_DuplicatingRowWithDialog, this).Handler;
            _mtBillGrid.EditingRowWithDialog += new SafeDocumentEventHandler<DocumentGridEditingRowEventArgs>(MTBillGrid_EditingRowWithDialog, this).Handler;

            // ClickDropDown covers dropdown cells in the grid. RefreshButtons lets the window
            // react when the grid re-evaluates its buttons.
            _mtBillGrid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTBillGrid_ClickDropDown, this).Handler;
            _mtBillGrid.RefreshButtons += new SafeDocumentEventHandler<EventArgs>(MTBillGrid_RefreshButtons, this).Handler;

            // HasRowDeletedColumn is turned on before any columns are added to the grid.
            _mtBillGrid.HasRowDeletedColumn = true;
            hint = TradeResources.Increase;
            // The increase and decrease buttons are always added to the grid toolbar, whatever the
            // mode.
            _increase = _mtBillGrid.AddButton("", hint, hint, buttonSize);
            _increase.Click += new SafeDocumentEventHandler<RoutedEventArgs>(Increase_Click, this).Handler;
            hint = TradeResources.Decrease;
            _decrease = _mtBillGrid.AddButton("", hint, hint, buttonSize);
            _decrease.Click += new SafeDocumentEventHandler<RoutedEventArgs>(Decrease_Click, this).Handler;

            // The weight button appears only when the ElScaleInfo instance reports a non-empty
            // scale type.
            if (!string.IsNullOrWhiteSpace(ElScaleInfo.GetInstance().ElScaleType))
            {
                hint = TradeResources.Weight + (string.IsNullOrWhiteSpace(ParametersService.MTBillWeightHotKey()) ? "" : "(" + ParametersService.MTBillWeightHotKey() + ")");
                _weight = _mtBillGrid.AddButton("", hint, hint, buttonSize);
                _weight.Click += new SafeDocumentEventHandler<RoutedEventArgs>(Weight_Click, this).Handler;
            }
            if (!_mtBillSimpleMode)
            {
                // Complect, discount, bonus-calculation and add-to-bonus buttons exist only in
                // normal mode, each behind its own switch.
                if (ParametersService.MTBillComplectShowButton())
                {
                    hint = CommonResources.Complect + (string.IsNullOrWhiteSpace(ParametersService.MTBillComplectHotKey()) ? "" : "(" + ParametersService.MTBillComplectHotKey() + ")");
                    _complect = _mtBillGrid.AddButton("", hint, hint, buttonSize);
                    _complect.Click += new SafeDocumentEventHandler<RoutedEventArgs>(Complect_Click, this).Handler;
                }

                // The discount button depends on _paramUseDiscount. The same flag later renames
                // the sum column and hides the discount-sum column.
                if (_paramUseDiscount)
                {
                    hint = TradeResources.GiveDiscount + (string.IsNullOrWhiteSpace(ParametersService.MTBillDiscountHotKey()) ? "" : "(" + ParametersService.MTBillDiscountHotKey() + ")");
                    _discount = _mtBillGrid.AddButton("", hint, hint, buttonSize);
                    _discount.Click += new SafeDocumentEventHandler<RoutedEventArgs>(Discount_Click, this).Handler;
                }
                if (_allowUseBonus)
                {
                    // The bonus-calculation and add-to-bonus buttons both depend on
                    // _allowUseBonus.
                    hint = TradeResources.CalcBonusesShort + (string.IsNullOrWhiteSpace(ParametersService.MTBillCalcBonusHotKey()) ? "" : "(" + ParametersService.MTBillCalcBonusHotKey() + ")");
                    _calcBonus = _mtBillGrid.AddButton("", hint, hint, buttonSize);
                    _calcBonus.Click += new SafeDocumentEventHandler<RoutedEventArgs>(CalcBonus_Click, this).Handler;

                    hint = TradeResources.AddToBonusShort + (string.IsNullOrWhiteSpace(ParametersService.MTBillAddToBonusHotKey()) ? "" : "(" + ParametersService.MTBillAddToBonusHotKey() + ")");
                    _addBonus = _mtBillGrid.AddButton("", hint, hint, buttonSize);
                    _addBonus.Click += new SafeDocumentEventHandler<RoutedEventArgs>(AddBonus_Click, this).Handler;
                }
            }
            // The prices button is added in both modes, depending only on its show parameter.
            if (ParametersService.MTBillPricesShowButton())
            {
                hint = CommonResources.Prices + (string.IsNullOrWhiteSpace(ParametersService.MTBillPricesHotKey()) ? "" : "(" + ParametersService.MTBillPricesHotKey() + ")");
                _prices = _mtBillGrid.AddButton("", hint, hint, buttonSize);
                _prices.Click += new SafeDocumentEventHandler<RoutedEventArgs>(Prices_Click, this).Handler;
            }
            // The group-addition search is added only in normal mode, and only when its show
            // parameter is on.
            if (!_mtBillSimpleMode && ParametersService.MTBillFilteredSearchShowButton())
            {
                hint = TradeResources.GroupAddition + (string.IsNullOrWhiteSpace(ParametersService.MTBillFilteredSearchHotKey()) ? "" : "(" + ParametersService.MTBillFilteredSearchHotKey() + ")");
                _filteredSearch = _mtBillGrid.AddButton("", hint, hint, buttonSize);
                _filteredSearch.Click += new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, this).Handler;
            }
            // The favorites button is added in both modes, depending only on its show parameter.
            if (ParametersService.MTBillFavoritesShowButton())
            {
                hint = CommonResources.RibbonPageFavorites +
                       (string.IsNullOrWhiteSpace(ParametersService.MTBillFavoritesHotKey()) ? ""
                           : "(" + ParametersService.MTBillFavoritesHotKey() + ")");
                _mtFavorites = _mtBillGrid.AddButton("", hint, hint, buttonSize);
                _mtFavorites.Click += new SafeDocumentEventHandler<RoutedEventArgs>(MTFavorites_Click, this).Handler;
            }
            // The substitute-items button needs both the global substitute switch and the
            // bill-specific show parameter.
            if (ParametersService.EnableSubstituteItems() && ParametersService.MTBillSubstituteItemsShowButton())
            {
                hint = TradeResources.Substitute +
                       (string.IsNullOrWhiteSpace(ParametersService.MTBillSubstituteItemsHotKey()) ? ""
                           : "(" + ParametersService.MTBillSubstituteItemsHotKey() + ")");
                _substituteItems = _mtBillGrid.AddButton("", hint, hint, buttonSize);
                _substituteItems.Click += new SafeDocumentEventHandler<RoutedEventArgs>(SubstituteItems_Click, this).Handler;
            }

            // The marking selection button is always created. It is hidden near the end of this
            // method when _useMarking is false.
            hint = CommonResources.Marking;
            _selectMarking = _mtBillGrid.AddButton("datamatrix_blue_16.svg", hint, hint, buttonSize);
            _selectMarking.Click += new SafeDocumentEventHandler<RoutedEventArgs>(SelectMarking_Click, this).Handler;
            _mtBillGrid.AllowMoveUp = true;
            _mtBillGrid.AllowMoveDown = true;
            // Automatic column width comes from the MTBillGridAutoWidth parameter.
            _mtBillGrid.View.AutoWidth = ParametersService.MTBillGridAutoWidth();
            // The grid's view is kept in a field. All later view events are attached through this
            // reference.
            _mtBillTableView = _mtBillGrid.View;

            // The focused-row handler wrapper is stored in a field, so the same instance remains
            // reachable later.
            _focusedRowHandleChangedEvent = new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(MTBillTableView_FocusedRowHandleChanged, this);
            _mtBillTableView.FocusedRowHandleChanged += _focusedRowHandleChangedEvent.Handler;
            _mtBillTableView.CellValueChanged += new SafeDocumentEventHandler<CellValueChangedEventArgs>(MTBillTableView_CellValueChanged, this).Handler;
            _mtBillTableView.ShowingEditor += new SafeDocumentEventHandler<ShowingEditorEventArgs>(MTBillTableView_ShowingEditor, this).Handler;
            _mtBillTableView.MouseLeftButtonDown += new SafeDocumentEventHandler<MouseButtonEventArgs>(MTBillTableView_MouseLeftButtonDown, this).Handler;

            // Adds a row indicator of width 35 before the data columns.
            _mtBillGrid.AddRowIndicator(35);

            // The read-only "IsDeleted" column is added only when row changes are disallowed at
            // this point. This check runs before the deleted-rows test that can clear the flag.
            if (!_isAllowChangeGoodRowInBill)
            {
                _canceledCol = _mtBillGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["IsDeleted"]);
                _canceledCol.ReadOnly = true;
                _canceledCol.TabStop = false;
                _canceledCol.AllowFocus = false;
                _canceledCol.Width = 35;
            }

            // A document with deleted rows clears the flag here. As a result, the quantity, sum,
            // discount-sum, used-bonus and accumulated-bonus columns below are built with the flag
            // false.
            if (HasDeletedRow())
            {
                _isAllowChangeGoodRowInBill = false;
            }

            // The gift flag column exists but is hidden, read-only and not focusable.
            _isGiftCol = _mtBillGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["IsGift"]);
            _isGiftCol.ReadOnly = true;
            _isGiftCol.TabStop = false;
            _isGiftCol.AllowFocus = false;
            _isGiftCol.Visible = false;

            _storageCol = _mtBillGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["Storage"], false);
            // The barcode column uses a dropdown-with-comment editor of length 20 and a width of
            // 120.
            _barCodeCol = _mtBillGrid.AddDropDownCommentColumn(Definition.Grids["MTList"].Columns["BarCode"], new MTBarCodes(false, true, false, true), length: 20);

            _barCodeCol.IsOwnProcessingClickDropDown = true; // Т.к. для грида.
            _barCodeCol.Width = 120;
            // The item code column is a dropdown over a GoodsFilter built from the fixed arguments
            // shown.
            _itemCodeCol = _mtBillGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["ItemCode"], new GoodsFilter(true, "0", "", false, "", true, ""), true, true);
            _itemCodeCol.Width = 125;
            // The item name is read-only and is not edited directly in the grid.
            _itemNameCol = _mtBillGrid.AddStringColumn(Definition.Grids["MTList"].Columns["ItemName"]);
            _itemNameCol.ReadOnly = true;
            _itemNameCol.Width = 225;
            _unitCodeCol = _mtBillGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"], false);
            // The unit brief column cannot be edited or focused. Unit changes go through the unit
            // code column above it.
            _unitCol = _mtBillGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"], true);
            _unitCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _unitCol.AllowFocus = false;
            // Quantity editability follows _isAllowChangeGoodRowInBill as it stands after the
            // deleted-rows check.
            _quantityCol = _mtBillGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"], _isAllowChangeGoodRowInBill);
            // Price is created with the extra true arguments shown, while the discount and
            // discounted-price columns pass false.
            _priceCol = _mtBillGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Price"], false, true, true);
            _discountCol = _mtBillGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Discount"], false);
            _discountPriceCol = _mtBillGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["DiscountPrice"], false);
            _summaCol = _mtBillGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Summa"], _isAllowChangeGoodRowInBill);
            // When discounts are in use, the sum column header is changed to the discounted-sum
            // caption.
            if (_paramUseDiscount)
            {
                _summaCol.Header = TradeResources.DiscountedSumm;
            }
            // The discount sum is created, then locked against editing and focus. It is also
            // hidden from the column chooser when discounts are off.
            _discountSummCol = _mtBillGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["DiscountSumma"], _isAllowChangeGoodRowInBill);
            _discountSummCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _discountSummCol.AllowFocus = false;

            if (!_paramUseDiscount)
            {
                _discountSummCol.Visible = false;
                _discountSummCol.ShowInColumnChooser = false;
            }

            // The used-bonus column can never be edited or focused, whatever flag it is created
            // with.
            _usedBonusSummCol = _mtBillGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["UsedBonus"], _isAllowChangeGoodRowInBill);
            _usedBonusSummCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _usedBonusSummCol.AllowFocus = false;

            // The marking status column is a dropdown with an Info glyph, and its text cannot be
            // typed.
            _rowMarkingListCol = _mtBillGrid.AddDropDownColumn("MarkingStatus", CommonResources.Marking, 19, false, GlyphKind.Info);
            ((ButtonEditSettings)_rowMarkingListCol.EditSettings).IsTextEditable = false;

            // IsRowMarkable is a hidden, read-only helper column that users never see.
            _isRowMarkable = _mtBillGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["IsRowMarkable"]);
            _isRowMarkable.ReadOnly = true;
            _isRowMarkable.TabStop = false;
            _isRowMarkable.AllowFocus = false;
            _isRowMarkable.Visible = false;

            // The VAT column is a checkbox of width 45. It is hidden later when
            // _isShowVATColInBill is false.
            _vatCol = _mtBillGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["VAT"]);
            _vatCol.Width = 45;

            // Accumulated bonus is shown but can never be edited or focused.
            _accumulatedBonusCol = _mtBillGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["AccumulatedBonus"], _isAllowChangeGoodRowInBill);
            _accumulatedBonusCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _accumulatedBonusCol.AllowFocus = false;

            _partyCol = _mtBillGrid.AddDropDownColumn("PartyMethodName", CommonResources.Party, 19, glyphKind: GlyphKind.Info);
            ((ButtonEditSettings)_partyCol.EditSettings).IsTextEditable = false;
            // The row description is marked ReadOnly but also has AllowEditing set to True. Both
            // settings are kept as written.
            _rowDescCol = _mtBillGrid.AddStringColumn(Definition.Grids["MTList"].Columns["RowDescription"]);
            _rowDescCol.ReadOnly = true;
            _rowDescCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;

            // Conditional formatting rules from CreateFormatingList are converted and added to the
            // grid view one by one.
            foreach (FormatConditionBase item in ConditionalFormattingHelper.ConvertConditions(CreateFormatingList()))
            {
                _mtBillGrid.View.AddFormatCondition(item);
            }

            // The retail flag is always false for offline documents. Otherwise it follows the
            // storage.
            if (IsOfflineDoc)
            {
                _retail = false;
            }
            else
            {
                // With no storage on the document, the default storage's Retail flag is used, but
                // only if a default storage is configured. Example: empty PO.Storage and empty
                // DefaultStorage give false without any cache lookup.
                if (string.IsNullOrWhiteSpace(PO.Storage))
                {
                    _retail = !string.IsNullOrWhiteSpace(ParametersService.DefaultStorage())
                              && TradeSettings.TradeCacheService.Storage.GetItem(ParametersService.DefaultStorage()).Retail;
                }
                else
                {
                    // With a storage on the document, its Retail flag is read from the trade
                    // cache.
                    _retail = TradeSettings.TradeCacheService.Storage.GetItem(PO.Storage).Retail;
                }
            }

            // The flag is restored from AllowChangeMTBillGoodRow. Example: with deleted rows and
            // the parameter true, the columns above stay non-editable, but the full read-only
            // sweep below is skipped.
            if (HasDeletedRow())
            {
                _isAllowChangeGoodRowInBill = ParametersService.AllowChangeMTBillGoodRow();
            }

            // When row changes are disallowed, every column becomes read-only and add, edit and
            // duplicate are turned off. Delete is not changed here.
            if (!_isAllowChangeGoodRowInBill)
            {
                foreach (GridColumn gc in _mtBillGrid.Grid.Columns)
                {
                    gc.ReadOnly = true;
                }
                _mtBillGrid.AllowAdd = false;
                _mtBillGrid.AllowEdit = false;
                _mtBillGrid.AllowDuplicate = false;
            }

            if (ParametersService.ShowASInfoInMTBill())
            {
                // AS info columns are added before the sorting pass, so they also receive the
                // sorting and filter settings.
                DocumentHelpers.ShowASInfoInGrid(_mtBillGrid);
            }

            // Every column, including hidden ones, gets sorting and column filtering with a
            // checked-list filter popup.
            foreach (GridColumn gc in _mtBillGrid.Grid.Columns)
            {
                gc.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
                gc.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
                gc.FilterPopupMode = FilterPopupMode.CheckedList;
            }
            // Starts with an empty item list for the bill's goods.
            _mtBillList = [];
            // End

            // Инфо панель
            if (_isShowInfoPanel)
            {
                // The info panel is built only when enabled. It passes 24 in simple mode and 22
                // otherwise as its last argument.
                _infoDisplayControls = AddInfoDisplayControls(DocumentTypeSE.MTBill, _isShowItemPictureOnInfoPanel, _isShowStorageAvailabilityOnInfoPanel,
                    _isShowWholeAvailabilityOnInfoPanel, false, ParametersService.ShowDescriptionOnInfoPanel(),
                     ParametersService.EnableSubstituteItems(), _mtBillSimpleMode ? 24 : 22);
                // The panel's parts are copied into window fields. When the panel is off, this
                // method leaves them unset.
                _infoItemName = _infoDisplayControls.InfoItemName;
                _infoFormula = _infoDisplayControls.InfoFormula;
                _infoDescription = _infoDisplayControls.InfoDescription;
                _substitutionInfo = _infoDisplayControls.SubstitutionInfo;
                _hintImage = _infoDisplayControls.HintImage;
                _itemImage = _infoDisplayControls.ItemImage;
            }
            // End
            var containerForAdditionalControls = AddLayoutGroup(null);

            // Comment suggestions come from the cached standard comments. The field stretches when
            // a non-admin is denied other owners' documents, which is the same case that hides the
            // owner field below.
            _comment = AddComboBoxControl(containerForAdditionalControls, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList(), !LoginService.IsAdmin && ParametersService.DenyAccessToOtherOwnerDocs()? HorizontalAlignment.Stretch : HorizontalAlignment.Left);
            // The owner dropdown is right-aligned on the same row as the comment.
            _owner = AddDropDownControl(containerForAdditionalControls, Definition.Fields["Owner"], new UsersFilter(), false, true, HorizontalAlignment.Right);

            // The owner code box is shrunk to its minimum width and the owner name is hidden,
            // keeping the field compact.
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // The owner is hidden when ShowOwnerInMTBill is off, or when a non-admin is denied
            // other owners' documents. Only otherwise is it shown, and editable per
            // AllowChangeOwnerInMTBill.
            if (!ParametersService.ShowOwnerInMTBill())
            {
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
            }
            else if (!LoginService.IsAdmin && ParametersService.DenyAccessToOtherOwnerDocs())
            {
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
            }
            else
            {
                _owner.IsEnabled = ParametersService.AllowChangeOwnerInMTBill();
            }

            // The discount log sits in a collapsible group box that starts collapsed.
            _lgDiscountLogs = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Horizontal, TradeResources.DiscountLogsJournal);
            _lgDiscountLogs.IsCollapsible = true;
            _lgDiscountLogs.IsCollapsed = true;

            // The log grid is fully read-only, with no add, delete, duplicate, edit or toolbar
            // buttons.
            _discountlogsGrid = AddGrid(_lgDiscountLogs, TradeResources.DiscountLogsJournal, HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _discountlogsGrid.AllowAdd = false;
            _discountlogsGrid.AllowDelete = false;
            _discountlogsGrid.AllowDuplicate = false;
            _discountlogsGrid.ShowButtons = false;
            _discountlogsGrid.AllowEdit = false;
            _discountlogsGrid.IsVisibleViewEditButton = false;

            // Each log column is bound by property name to DiscountLogRow fields. Widths are set
            // only on the code, caption and merge-method columns.
            _discountlogsGrid.AddNumberColumn("RowNumber", TradeResources.RowNumber, 5, 0, false, false, true,false);
            _discountlogsGrid.AddStringColumn("GoodCode", CommonResources.Code, 20).Width = 125;
            _discountlogsGrid.AddStringColumn("GoodCaption", CommonResources.Name, 200).Width = 225;
            _discountlogsGrid.AddStringColumn("DiscountGroupCode", TradeResources.DiscountGroup, 5);
            _discountlogsGrid.AddNumberColumn("DiscountGroupPriority", TradeResources.Priority, 3, 0, false, false, false,false);
            _discountlogsGrid.AddStringColumn("GroupMergeMethodCaption", TradeResources.DiscountsMergeMethod, 200).Width = 225;
            _discountlogsGrid.AddStringColumn("DiscountCode", TradeResources.Discount, 5);
            _discountlogsGrid.AddStringColumn("DiscountCaption", TradeResources.DiscountCaption, 5);
            _discountlogsGrid.AddNumberColumn("DiscountPriority", TradeResources.Priority, 3, 0, false, false, false,false);
            _discountlogsGrid.AddNumberColumn("DiscountedSum", TradeResources.DiscountSumm, 16, 2, false, false, true,false);
            _discountlogsGrid.AddNumberColumn("Percent", CommonResources.DiscountPercent, 6, 2, false, false, true,false);
            // A BindingList serves as the item source, so adding or removing log rows updates the
            // grid without rebinding.
            _discountLogsList = new BindingList<DiscountLogRow>();
            _discountlogsGrid.ItemsSource = _discountLogsList;
            _discountlogsGrid.View.AutoWidth = true;
            _discountLogsTableView = _discountlogsGrid.View;
            // Column moves, the column menu, sorting and editing are all switched off, so the log
            // keeps its given order.
            _discountLogsTableView.AllowMoveColumnToDropArea = false;
            _discountLogsTableView.IsColumnMenuEnabled = false;
            _discountLogsTableView.AllowSorting = false;
            _discountLogsTableView.AllowEditing = false;

            // The whole log group is visible only when _showDiscCalcSteps is set.
            _lgDiscountLogs.Visibility = _showDiscCalcSteps ? Visibility.Visible : Visibility.Collapsed;

            // Доступность
            // MTBillControls begin
            if (!_mtBillSimpleMode) // MTBillMode.Normal
            {
                // Склад
                if (!ParametersService.ShowStorageInMTBill())
                {
                    ((LayoutItemWithRequired)_storage.Parent).Visibility = Visibility.Collapsed;
                }
                else
                {
                    // In normal mode, storage is hidden when ShowStorageInMTBill is off. Otherwise
                    // it is editable per _isAllowChangeStorageInBill.
                    _storage.IsEnabled = _isAllowChangeStorageInBill;
                }
                // End
                // Касса
                if (!ParametersService.ShowCashInMTBill())
                {
                    ((LayoutItemWithRequired)_cashDesk.Parent).Visibility = Visibility.Collapsed;
                }
                else
                {
                    // In normal mode, the cash desk is hidden when ShowCashInMTBill is off.
                    // Otherwise it is editable per _isAllowChangeCashInBill. The buyer's
                    // editability follows _isAllowChangeBuyerInBill.
                    _cashDesk.IsEnabled = _isAllowChangeCashInBill;
                }
                // End
                // Номер смены кассира
                if (!ParametersService.ShowCashierShiftNumInMTBill())
                {
                    ((LayoutItemWithRequired)_cashierShift.Parent).Visibility = Visibility.Collapsed;
                }
                // End
                // Агент/Покупатель
                _partner.IsEnabled = _isAllowChangeBuyerInBill;
                // End
                // Печатать УНП
                if (!ParametersService.ShowPrintExpJustifyingCheckInMTBill())
                {
                    ((LayoutItemWithRequired)_printPartnerTinOnCheck.Parent).Visibility = Visibility.Collapsed;
                }
                else
                {
                    // The print checkbox is hidden or made editable based on its two parameters.
                    _printPartnerTinOnCheck.IsEnabled = ParametersService.AllowChangePrintExpJustifyingCheckInMTBill();
                }
                // End
                // Продавец-консультант
                if (!ParametersService.ShowSalesConsultantInMTBill())
                {
                    ((LayoutItemWithRequired)_salesConsultant.Parent).Visibility = Visibility.Collapsed;
                }
                else
                {
                    // The sales consultant is hidden or made editable per
                    // _isAllowChangeSaleConsultantInBill.
                    _salesConsultant.IsEnabled = _isAllowChangeSaleConsultantInBill;
                }
                // End
                // Скидка
                if (!ParametersService.ShowDiscountInMTBill())
                {
                    ((LayoutItemWithRequired)_discountPercent.Parent).Visibility = Visibility.Collapsed;
                }
                else
                {
                    // The discount percent is hidden or made editable per
                    // _isAllowChangeDiscountInBill. The document number's editability follows
                    // _isAllowChangeDocNumberInBill.
                    _discountPercent.IsEnabled = _isAllowChangeDiscountInBill;
                }
                // Номер
                _docNum.IsEnabled = _isAllowChangeDocNumberInBill;
                // Примечание
                if (!ParametersService.ShowCommentInMTBill())
                {
                    ((LayoutItemWithRequired)_comment.Parent).Visibility = Visibility.Collapsed;
                }
                else
                {
                    // The comment is hidden or made editable per AllowChangeCommentInMTBill.
                    _comment.IsEnabled = ParametersService.AllowChangeCommentInMTBill();
                }
                // End
            }
            // Simple mode skips the visibility rules above and locks the cash desk, number and
            // date. Those fields stay visible but cannot be edited.
            if (_mtBillSimpleMode) // MTBillMode.Simple
            {
                _cashDesk.IsEnabled = false;
                _docNum.IsEnabled = false;
                _date.IsEnabled = false;
            }
            // MTBillControls end

            if (!_isShowStorageColInMTBill)
            {
                // Hidden columns are also removed from the column chooser, so users cannot bring
                // them back from the grid.
                _storageCol.Visible = false;
                _storageCol.ShowInColumnChooser = false;
            }
            // The unit code, discount percent, discounted price, discount sum, VAT, party and
            // description columns are hidden the same way, each by its own flag.
            if (!_isShowUnitCodeColInBill)
            {
                _unitCodeCol.Visible = false;
                _unitCodeCol.ShowInColumnChooser = false;
            }
            if (!_isShowDiscountPercentColInBill)
            {
                _discountCol.Visible = false;
                _discountCol.ShowInColumnChooser = false;
            }
            if (!_isShowDiscountedPriceColInBill)
            {
                _discountPriceCol.Visible = false;
                _discountPriceCol.ShowInColumnChooser = false;
            }
            if (!_isShowDiscountSummColInBill)
            {
                _discountSummCol.Visible = false;
                _discountSummCol.ShowInColumnChooser = false;
            }
            if (!_isShowVATColInBill)
            {
                _vatCol.Visible = false;
                _vatCol.ShowInColumnChooser = false;
            }
            if (!_isShowPartyColInBill)
            {
                _partyCol.Visible = false;
                _partyCol.ShowInColumnChooser = false;
            }
            if (!_isShowDescrColInBill)
            {
                _rowDescCol.Visible = false;
                _rowDescCol.ShowInColumnChooser = false;
            }
            // Without marking, both the marking status column and the marking selection button are
            // hidden.
            if (!_useMarking)
            {
                _rowMarkingListCol.Visible = false;
                _rowMarkingListCol.ShowInColumnChooser = false;
                _selectMarking.IsVisible = false;
            }

            // Focus starts in the input box, ready for a barcode or code.
            ControlsHelper.SetFocus(_inputValue);

            // PreviewKeyDown on the window sees key presses before the focused control does.
            PreviewKeyDown += new SafeDocumentEventHandler<KeyEventArgs>(DocumentWindow_PreviewKeyDown, this).Handler;

            // RowInfoChange is the only event in this method attached directly, without a
            // SafeDocumentEventHandler wrapper.
            RowInfoChange += OnRowInfoChange;
        }
    }
}
