/*
 * Builds the whole layout of the goods-return bill window in one pass, top to bottom. The header
 * holds the document parameters, a right-hand column of large payment sums, and rows of action
 * buttons. Below them come the item grid with its toolbar buttons and columns, an optional info
 * panel, and a last row with comment and owner. Each control gets its handlers through
 * SafeDocumentEventHandler bound to this window. Configuration flags and
 * TradeSettings.ParametersService decide which buttons exist, which fields are visible or enabled,
 * and where some controls sit in simple mode. Each setting is applied after its control exists.
 */
namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;
    using System.Windows.Data;

    using QuataVik.SME.Common;
    using QuataVik.SME.Common.Documents;
    using QuataVik.SME.Common.Extensions;
    using QuataVik.SME.Common.PersistableObject;
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.Documents;
    using QuataVik.SME.Core.UI.PersistableObject;
    using QuataVik.SME.Core.UI.Controls;
    using QuataVik.SME.Core.UI.DataViews;
    using QuataVik.SME.Core.UI.HelpClasses;
    using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
    using QuataVik.SME.Trade.UI.DropDown;
    using QuataVik.SME.Trade.Common.Documents;
    using QuataVik.SME.Trade.Common.Models.Documents;
    using QuataVik.SME.Trade.Common.Parameters;
    using QuataVik.SME.Trade.Common.SmartEnums;
    using QuataVik.ECRConnector;
    using DevExpress.Utils;
    using DevExpress.Xpf.Bars;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Grid;
    using DevExpress.Xpf.LayoutControl;

    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        /// <summary>
        /// Every control field used by the other parts of this partial class is assigned here. The
        /// order follows the visual layout, and flag-driven visibility is applied only once all
        /// controls exist.
        /// </summary>
        protected override void ConstructUI()
        {
            // The base class setup runs before anything is added here, so the groups and controls
            // below are built on top of it. Keep this call first.
            base.ConstructUI();

            // The working price list type is reset from _priceListTypeParam every time the UI is
            // constructed.
            _priceListType = _priceListTypeParam;

            // One string holds the caption and tooltip of each button in turn. Every button block
            // below reassigns it before use, so no text carries over from one button to the next.
            string hint = string.Empty;

            // The tree is a horizontal main group with two vertical columns. The left column
            // (mainParamLayoutGroup) holds document parameters and the right column holds the
            // sums. The date and number share a horizontal sub-row.
            LayoutGroupExt mainLayoutGroup = AddLayoutGroup(null, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal, string.Empty);
            LayoutGroupExt mainParamLayoutGroup = AddLayoutGroup(mainLayoutGroup, LayoutGroupView.Group, System.Windows.Controls.Orientation.Vertical, string.Empty);
            LayoutGroupExt docParametersLayoutGroup = AddLayoutGroup(mainParamLayoutGroup, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal, string.Empty);

            // The right margin of 10 keeps the date apart from the document number placed next to
            // it.
            _date = AddDateControl(docParametersLayoutGroup, Definition.Fields["DocDate"], false, HorizontalAlignment.Left, false, string.Empty);
            _date.Margin = new Thickness(0, 0, 10, 0);
            // In simple mode the number moves out of the date row onto its own row in the
            // parameter column. Otherwise it sits beside the date.
            _docNum = AddButtonEditControl(_mtBillSimpleMode ? mainParamLayoutGroup : docParametersLayoutGroup, Definition.Fields["DocNum"], 1, HorizontalAlignment.Left, false, string.Empty);
            // The extra button next to the number shows the DocNextNumbers tooltip, and its click
            // goes to DocNum_MagicClick.
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = QuataVik.SME.Common.Resources.DocNextNumbers;
            // Handlers here and throughout are wrapped in SafeDocumentEventHandler together with
            // this window rather than attached directly.
            _docNum.MagicClick += new ButtonEditExt.MagicClickEventHandler(new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler);
            _docNum.EditValueChanged += new EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler);

            // Offline documents get a base-document control with no journal behind it. Online ones
            // get a bill-document journal limited to Definition.BaseDocTypes.
            if (IsOfflineDoc)
                _baseDocument = AddDropDownCommentControl(mainParamLayoutGroup, QuataVik.SME.Common.Resources.BaseDoc, false, null, 50, HorizontalAlignment.Left, string.Empty, "BaseDocument", false, string.Empty);
            else
            {
                // The journal opens on the first base document type in draft-or-processed state.
                // First() throws InvalidOperationException when BaseDocTypes is empty, so the
                // online path needs at least one type.
                DocumentsJournal baseDocumentsJournal = new DocumentsJournal(this, ReportTypesSE.BillDocument, Definition.BaseDocTypes, false)
                {
                    DocType = Definition.BaseDocTypes.First().ToString(),
                    DocState = DocumentStateSE.DraftOrProcessed.ValueUI
                };

                _baseDocument = AddDropDownCommentControl(mainParamLayoutGroup, QuataVik.SME.Common.Resources.BaseDoc, true, baseDocumentsJournal, 50, HorizontalAlignment.Left, string.Empty, "BaseDocument", false, string.Empty
                );
            }
            // Both branches end up with the same setup. The control has clear and search buttons,
            // its text cannot be typed, and it is 600 wide. Four separate handlers serve
            // drop-down, key change, clear and search.
            _baseDocument.ShowClearButton = true;
            _baseDocument.ShowSearchButton = true;
            _baseDocument.IsTextEditable = false;
            _baseDocument.Width = 600;
            _baseDocument.ClickDropDown += new DropDownCommentControl.ClickDropDownEventHandler(new SafeDocumentEventHandler<DropDownControlEventArgs>(BaseDocument_ClickDropDown, this).Handler);
            _baseDocument.EditKeyValueChanged += new DropDownCommentControl.EditKeyValueChangedEventHandler(new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocument_EditKeyValueChanged, this).Handler);
            _baseDocument.BtnClearClicked += new DropDownCommentControl.BtnClearClickedEventHandler(new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentDelete_Click, this).Handler);
            _baseDocument.BtnSearchClicked += new DropDownCommentControl.BtnSearchClickedEventHandler(new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentSearch_Click, this).Handler);


            // Both ECR check number fields and the cashier shift field use a width of 223, so they
            // line up in the parameter column.
            _ecrCheckNum = AddStringControl(mainParamLayoutGroup, Definition.Fields["ECRCheckNum"], HorizontalAlignment.Left, false, String.Empty);
            _ecrCheckNum.Width = 223;
            _prePaymentECRCheckNum = AddStringControl(mainParamLayoutGroup, Definition.Fields["PrePaymentECRCheckNum"], HorizontalAlignment.Left, false, string.Empty);
            _prePaymentECRCheckNum.Width = 223;
            // The prepayment check number is enabled only when the configured ECR print bonus type
            // equals DiscountAndPrePayment. For any other value it is shown but disabled.
            _prePaymentECRCheckNum.IsEnabled = TradeSettings.ParametersService.ECRCheckPrintBonusType() == PrintBonusTypesSE.DiscountAndPrePayment.Value;

            // Currency is displayed for reference only. It is disabled right after creation, and
            // nothing in this method enables it again.
            _currCode = AddDropDownControl(mainParamLayoutGroup, Definition.Fields["CurrCode"],
                new QuataVik.SME.Core.UI.DropDowns.Currency(true, false, string.Empty),
                false, true, HorizontalAlignment.Left, false, string.Empty);
            _currCode.IsEnabled = false;

            // When the grid shows a per-row storage column, the storage list gets false as its
            // first argument; otherwise it gets null. Header storage becomes required only when
            // that column is off and ShowStorageInMTBill is on.
            _storage = AddDropDownControl(mainParamLayoutGroup, Definition.Fields["Storage"],
                new Storages(_isShowStorageColInMTBill ? (bool?)false : null, null),
                false, true, HorizontalAlignment.Left, false, string.Empty);
            _storage.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(Storage_EditValueChanged, this).Handler);
            if (!_isShowStorageColInMTBill && TradeSettings.ParametersService.ShowStorageInMTBill())
                _storage.IsRequired = true;

            // The cash desk handler is kept in _cashDeskEditValueChangedEventHandler rather than
            // created inline, so the same wrapper instance stays reachable from the rest of the
            // class.
            _cashDesk = AddDropDownControl(mainParamLayoutGroup, Definition.Fields["CashDesk"],
                new Cashes(true, false),
                false, true, HorizontalAlignment.Left, false, string.Empty);
            _cashDeskEditValueChangedEventHandler = new SafeDocumentEventHandler<EditValueChangedEventArgs>(CashDesk_EditValueChanged, this);
            _cashDesk.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(_cashDeskEditValueChangedEventHandler.Handler);

            // Cashier shift number is plain text. It can be hidden in full mode by
            // ShowCashierShiftNumInMTBill.
            _cashierShift = AddStringControl(mainParamLayoutGroup, Definition.Fields["CashierShiftNumber"], HorizontalAlignment.Left, false, String.Empty);
            _cashierShift.Width = 223;

            // The buyer control takes its label from the Buyer resource and is named "Buyer". It
            // is filled from a Contracts list built with the literal arguments shown.
            _partner = AddDropDownControl(mainParamLayoutGroup, QuataVik.SME.Common.Resources.Buyer, false,
                new Contracts(String.Empty, "AMD", false, false, true, true, false),
                true, HorizontalAlignment.Left, string.Empty, "Buyer", false, string.Empty);
            // Opening the list and changing the value are handled by Partner_ClickDropDown and
            // Partner_EditValueChanged.
            _partner.ClickDropDown += new DropDownControl.ClickDropDownEventHandler(new SafeDocumentEventHandler<DropDownControlEventArgs>(Partner_ClickDropDown, this).Handler);
            _partner.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(Partner_EditValueChanged, this).Handler);

            // The sales consultant is picked from Employees(false). Its visibility and enabled
            // state are settled later in the full-mode block.
            _salesConsultant = AddDropDownControl(mainParamLayoutGroup, Definition.Fields["SalesConsultant"],
                new Employees(false),
                true, true, HorizontalAlignment.Left, false, string.Empty);

            // This second vertical column in the main horizontal group is right-aligned and holds
            // all the payment sums.
            LayoutGroupExt summParamLayoutGroup = AddLayoutGroup(mainLayoutGroup, LayoutGroupView.Group, System.Windows.Controls.Orientation.Vertical, string.Empty);
            summParamLayoutGroup.HorizontalAlignment = HorizontalAlignment.Right;
            // The total is shown large and bold and is skipped by Tab. It is required only when
            // AllowUse100PercentSale is off; with that setting on, an empty total is accepted.
            _summa = AddNumericControl(summParamLayoutGroup, Definition.Fields["Summ"], true, HorizontalAlignment.Right, string.Empty, false, string.Empty);
            _summa.EditValueChanged += new EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(Summa_EditValueChanged, this).Handler);
            (_summa.Parent as LayoutItemWithRequired).FontSize = _fontSizeLarge;
            (_summa.Parent as LayoutItemWithRequired).FontWeight = FontWeights.Bold;
            _summa.IsTabStop = false;
            _summa.IsRequired = !TradeSettings.ParametersService.AllowUse100PercentSale();

            // The hot key is appended to the cash label only when one is configured and automatic
            // discount is off. In auto mode the key goes on the separate pay-cash button built
            // further down instead. For example, with key F5 and auto off, the label becomes the
            // resource text followed by "(F5)".
            _summaCash = AddNumericControl(summParamLayoutGroup, Definition.Fields["ECRReturnByCashSum"], true, HorizontalAlignment.Right, string.Empty, false, string.Empty);
            (_summaCash.Parent as LayoutItemWithRequired).Label = Common.Resources.CashPaymentForPrint + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillSummaCashHotKey()) || _isCalcDiscountAuto ? "" : $"({TradeSettings.ParametersService.MTBillSummaCashHotKey()})");
            _summaCash.EditValueChanged += new EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(SummaCash_EditValueChanged, this).Handler);
            // In auto-discount mode cash is entered through the pay-cash button, so Tab skips this
            // field.
            if (_isCalcDiscountAuto)
                _summaCash.IsTabStop = false;

            (_summaCash.Parent as LayoutItemWithRequired).FontSize = _fontSizeLarge;
            (_summaCash.Parent as LayoutItemWithRequired).FontWeight = FontWeights.Bold;
            // One wrapper instance serves the card, bonus and credit sums, so all three changes
            // run OtherPaymentTypes_EditValueChanged. Cash, prepayment and change have their own
            // handlers.
            _otherPaymentTypes_EditValueChangedHandler = new SafeDocumentEventHandler<EditValueChangedEventArgs>(OtherPaymentTypes_EditValueChanged, this);

            // Card, bonus, credit and prepayment sums start collapsed. Only total, cash and change
            // are visible when construction ends.
            _summaPlCard = AddNumericControl(summParamLayoutGroup, Definition.Fields["ECRReturnByCardSum"], true, HorizontalAlignment.Right, string.Empty, false, string.Empty);
            _summaPlCard.EditValueChanged += _otherPaymentTypes_EditValueChangedHandler.Handler;
            _summaPlCard.IsTabStop = false;
            (_summaPlCard.Parent as LayoutItemWithRequired).FontSize = _fontSizeLarge;
            (_summaPlCard.Parent as LayoutItemWithRequired).FontWeight = FontWeights.Bold;
            (_summaPlCard.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;

            _summaPayByBonus = AddNumericControl(summParamLayoutGroup, Definition.Fields["SummaPayByBonus"], true, HorizontalAlignment.Right, string.Empty, false, string.Empty);
            _summaPayByBonus.EditValueChanged += _otherPaymentTypes_EditValueChangedHandler.Handler;
            (_summaPayByBonus.Parent as LayoutItemWithRequired).FontSize = _fontSizeLarge;
            (_summaPayByBonus.Parent as LayoutItemWithRequired).FontWeight = FontWeights.Bold;
            _summaPayByBonus.IsTabStop = false;
            (_summaPayByBonus.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;

            _summaCredit = AddNumericControl(summParamLayoutGroup, Definition.Fields["SummaCredit"], true, HorizontalAlignment.Right, string.Empty, false, string.Empty);
            _summaCredit.EditValueChanged += _otherPaymentTypes_EditValueChangedHandler.Handler;
            _summaCredit.IsTabStop = false;
            (_summaCredit.Parent as LayoutItemWithRequired).FontSize = _fontSizeLarge;
            (_summaCredit.Parent as LayoutItemWithRequired).FontWeight = FontWeights.Bold;
            (_summaCredit.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;

            // Prepayment gets its own SummaPrePayment_EditValueChanged handler instead of the
            // shared one used by card, bonus and credit.
            _summaPrePayment = AddNumericControl(summParamLayoutGroup, Definition.Fields["ECRReturnByPrePaymentSum"], true, HorizontalAlignment.Right, string.Empty, false, string.Empty);
            _summaPrePayment.EditValueChanged += new EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(SummaPrePayment_EditValueChanged, this).Handler);
            _summaPrePayment.IsTabStop = false;
            (_summaPrePayment.Parent as LayoutItemWithRequired).FontSize = _fontSizeLarge;
            (_summaPrePayment.Parent as LayoutItemWithRequired).FontWeight = FontWeights.Bold;
            (_summaPrePayment.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;

            // The change field also has its own handler, SummaChange_EditValueChanged, and is
            // skipped by Tab.
            _summaChange = AddNumericControl(summParamLayoutGroup, Definition.Fields["SummaChange"], true, HorizontalAlignment.Right, string.Empty, false, string.Empty);
            _summaChange.EditValueChanged += new EditValueChangedEventHandler(new SafeDocumentEventHandler<EditValueChangedEventArgs>(SummaChange_EditValueChanged, this).Handler);
            (_summaChange.Parent as LayoutItemWithRequired).FontSize = _fontSizeLarge;
            (_summaChange.Parent as LayoutItemWithRequired).FontWeight = FontWeights.Bold;
            _summaChange.IsTabStop = false;

            // The cash field's width of 250 is set first, because every other sum field then
            // copies the cash field's width and foreground. Moving this assignment below the
            // copies would leave the others at their default width.
            _summaCash.Width = 250;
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

            // Each sum's layout item loses its IsReadOnly binding. The read-only state of these
            // seven fields then no longer follows the binding made when they were added.
            BindingOperations.ClearBinding(_summa.Parent as LayoutItemWithRequired, LayoutItemWithRequired.IsReadOnlyProperty);
            BindingOperations.ClearBinding(_summaChange.Parent as LayoutItemWithRequired, LayoutItemWithRequired.IsReadOnlyProperty);
            BindingOperations.ClearBinding(_summaCredit.Parent as LayoutItemWithRequired, LayoutItemWithRequired.IsReadOnlyProperty);
            BindingOperations.ClearBinding(_summaPlCard.Parent as LayoutItemWithRequired, LayoutItemWithRequired.IsReadOnlyProperty);
            BindingOperations.ClearBinding(_summaPayByBonus.Parent as LayoutItemWithRequired, LayoutItemWithRequired.IsReadOnlyProperty);
            BindingOperations.ClearBinding(_summaPrePayment.Parent as LayoutItemWithRequired, LayoutItemWithRequired.IsReadOnlyProperty);
            BindingOperations.ClearBinding(_summaCash.Parent as LayoutItemWithRequired, LayoutItemWithRequired.IsReadOnlyProperty);

            // Buttons are 135 wide in simple mode and 136 otherwise. The same width is used for
            // the header buttons and the grid toolbar buttons.
            int buttonWidth = _mtBillSimpleMode ? 135 : 136;

            // This row holds the input box followed by the entry buttons. The input label puts a
            // space before the parenthesised hot key, unlike the button captions, which have none.
            LayoutGroupExt mainButtonLayoutGroup = AddLayoutGroup(null, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal, string.Empty);
            _inputValue = AddStringControl(mainButtonLayoutGroup, Common.Resources.InputBoxCaption + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillInputValueHotKey()) ? "" : $" ({TradeSettings.ParametersService.MTBillInputValueHotKey()})"), false, 110, HorizontalAlignment.Stretch, string.Empty, "InputValue", false, string.Empty);
            // Keys pressed in the input box go to InputValue_KeyDown. This is also the control
            // that receives focus at the end of construction.
            _inputValue.KeyDown += new KeyEventHandler(new SafeDocumentEventHandler<KeyEventArgs>(InputValue_KeyDown, this).Handler);
            // Captions follow one pattern: the resource text, plus "(key)" when a hot key is
            // configured. With no key, the plain text is used.
            hint = Common.Resources.cmdBarCodeEnter + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillBarCodeEnterHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillBarCodeEnterHotKey()})");
            // The same hint is passed as both caption and tooltip, so each button shows identical
            // text in both places.
            _barCodeEnter = AddButton(mainButtonLayoutGroup, string.Empty, hint, string.Empty, hint, true, HorizontalAlignment.Left, string.Empty, false, string.Empty);
            _barCodeEnter.Width = buttonWidth;
            _barCodeEnter.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(BarCodeEnter_Click, this).Handler);

            hint = Common.Resources.cmdCodeEnter + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillCodeEnterHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillCodeEnterHotKey()})");
            _codeEnter = AddButton(mainButtonLayoutGroup, string.Empty, hint, string.Empty, hint, true, HorizontalAlignment.Left, string.Empty, false, string.Empty);
            _codeEnter.Width = buttonWidth;
            _codeEnter.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(CodeEnter_Click, this).Handler);

            hint = Common.Resources.cmdNameEnter + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillMTListLikeNameHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillMTListLikeNameHotKey()})");
            _mtListLikeName = AddButton(mainButtonLayoutGroup, string.Empty, hint, string.Empty, hint, true, HorizontalAlignment.Left, string.Empty, false, string.Empty);
            _mtListLikeName.Width = buttonWidth;
            _mtListLikeName.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(MTListLikeName_Click, this).Handler);

            // The variable is reused for a new right-aligned horizontal row of payment and print
            // buttons. The sum column created earlier stays in the tree unchanged.
            summParamLayoutGroup = AddLayoutGroup(null, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal, string.Empty);
            summParamLayoutGroup.HorizontalAlignment = HorizontalAlignment.Right;
            hint = Common.Resources.cmdQtyEnter + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillQtyEnterHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillQtyEnterHotKey()})");
            // In simple mode the quantity button, and the sale price button below, go on the
            // right-hand row. In full mode they join the entry buttons.
            _qtyEnter = AddButton(_mtBillSimpleMode ? summParamLayoutGroup : mainButtonLayoutGroup, string.Empty, hint, string.Empty, hint, true, HorizontalAlignment.Left, string.Empty, false, string.Empty);
            _qtyEnter.Width = buttonWidth;
            _qtyEnter.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(BE_QtyEnter_Click, this).Handler);

            // The sale price button exists only when sale prices may be changed. Otherwise
            // _salePrice is left unset by this method.
            if (_allowChangeSalePrices)
            {
                hint = Common.Resources.SalePriceShort + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillSalePriceHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillSalePriceHotKey()})");
                _salePrice = AddButton(_mtBillSimpleMode ? summParamLayoutGroup : mainButtonLayoutGroup, string.Empty, hint, string.Empty, hint, true, HorizontalAlignment.Left, string.Empty, false, string.Empty);
                _salePrice.IsTabStop = true;
                _salePrice.Width = buttonWidth;
                _salePrice.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(SalePrice_Click, this).Handler);
            }

            // Auto-discount mode adds erase-payments and pay-cash buttons. The pay-cash caption
            // carries the cash hot key that the cash label left out in this mode, so the key
            // appears only once.
            if (_isCalcDiscountAuto)
            {
                hint = Common.Resources.ErasePayments + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillErasePaymentsHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillErasePaymentsHotKey()})");
                _erasePayments = AddButton(summParamLayoutGroup, string.Empty, hint, string.Empty, hint, true, HorizontalAlignment.Left, string.Empty, false, string.Empty);
                _erasePayments.Width = buttonWidth;
                _erasePayments.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(ErasePayments_Click, this).Handler);

                hint = Common.Resources.CashPaymentForPrint + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillSummaCashHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillSummaCashHotKey()})");
                _summaPayCash = AddButton(summParamLayoutGroup, string.Empty, hint, string.Empty, hint, true, HorizontalAlignment.Left, string.Empty, false, string.Empty);
                _summaPayCash.Width = buttonWidth;
                _summaPayCash.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(SummaCash_Click, this).Handler);
            }

            // Prepayment, card and credit buttons are never created in simple mode. In full mode
            // each one appears only when its own ShowButton setting is on.
            if (!_mtBillSimpleMode)
            {
                if (TradeSettings.ParametersService.MTBillUsePrePaymentShowButton())
                {
                    hint = Common.Resources.UsePrePaymentShort + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillUsePrePaymentHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillUsePrePaymentHotKey()})");
                    _usePrePayment = AddButton(summParamLayoutGroup, string.Empty, hint, string.Empty, hint, true, HorizontalAlignment.Left, string.Empty, false, string.Empty);
                    _usePrePayment.Width = buttonWidth;
                    _usePrePayment.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(UsePrePayment_Click, this).Handler);
                }

                if (TradeSettings.ParametersService.MTBillPlCardPaymentShowButton())
                {
                    hint = Common.Resources.PlasticCartPayment + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillPlCardPaymentHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillPlCardPaymentHotKey()})");
                    _plCardPayment = AddButton(summParamLayoutGroup, string.Empty, hint, string.Empty, hint, true, HorizontalAlignment.Left, string.Empty, false, string.Empty);
                    _plCardPayment.Width = buttonWidth;
                    _plCardPayment.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(PlCardPayment_Click, this).Handler);
                }

                if (TradeSettings.ParametersService.MTBillCreditShowButton())
                {
                    hint = Common.Resources.CreditSaleShort + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillCreditHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillCreditHotKey()})");
                    _credit = AddButton(summParamLayoutGroup, string.Empty, hint, string.Empty, hint, true, HorizontalAlignment.Left, string.Empty, false, string.Empty);
                    _credit.Width = buttonWidth;
                    _credit.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(Credit_Click, this).Handler);
                }
            }

            // The ECR check and bill print buttons depend only on their settings, so they appear
            // in both simple and full mode.
            if (TradeSettings.ParametersService.MTBillPrintECRCheckShowButton())
            {
                hint = QuataVik.SME.Common.Resources.ECRC + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillPrintECRCheckHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillPrintECRCheckHotKey()})");
                _printECRCheck = AddButton(summParamLayoutGroup, string.Empty, hint, string.Empty, hint, true, HorizontalAlignment.Left, string.Empty, false, string.Empty);
                _printECRCheck.Width = buttonWidth;
                _printECRCheck.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(BE_PrintECRCheck_Click, this).Handler);
            }

            if (TradeSettings.ParametersService.MTBillPrintBillShowButton())
            {
                hint = Common.Resources.PrintCheck + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillPrintBillHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillPrintBillHotKey()})");
                _printBill = AddButton(summParamLayoutGroup, string.Empty, hint, string.Empty, hint, true, HorizontalAlignment.Left, string.Empty, false, string.Empty);
                _printBill.Width = buttonWidth;
                _printBill.Click += new RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(BE_PrintBill_Click, this).Handler);
            }

            // The item grid is bound to the MTList grid definition. Row add, duplicate, move,
            // delete and dialog add, toolbar refresh and drop-down clicks each get their own
            // handler. HasRowDeletedColumn is turned on.
            _mtBillReturnGrid = AddGrid(null, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch, true);
            _mtBillReturnGrid.AddingRow += new DocumentGridControl.AddingRowEventHandler(new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTBillReturnGrid_AddingRow, this).Handler);
            _mtBillReturnGrid.DuplicatingRow += new DocumentGridControl.DuplicatingRowEventHandler(new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTBillReturnGrid_DuplicatingRow, this).Handler);
            _mtBillReturnGrid.MovingRowUp += new DocumentGridControl.MovingRowUpEventHandler(new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTBillReturnGrid_MovingRowUp, this).Handler);
            _mtBillReturnGrid.MovingRowDown += new DocumentGridControl.MovingRowDownEventHandler(new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTBillReturnGrid_MovingRowDown, this).Handler);
            _mtBillReturnGrid.DeletingRow += new DocumentGridControl.DeletingRowEventHandler(new SafeDocumentEventHandler<DocumentGridDeletingRowEventArgs>(MTBillReturnGrid_DeletingRow, this).Handler);
            _mtBillReturnGrid.DeletedRow += new DocumentGridControl.DeletedRowEventHandler(new SafeDocumentEventHandler<EventArgs>(MTBillReturnGrid_DeletedRow, this).Handler);
            _mtBillReturnGrid.AddingRowWithDialog += new DocumentGridControl.AddingRowWithDialogEventHandler(new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTBillReturnGrid_AddingRowWithDialog, this).Handler);
            _mtBillReturnGrid.RefreshButtons += new DocumentGridControl.RefreshButtonsEventHandler(new SafeDocumentEventHandler<EventArgs>(MTBillReturnGrid_RefreshButtons, this).Handler);
            _mtBillReturnGrid.ClickDropDown += new DocumentGridControl.ClickDropDownEventHandler(new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTBillReturnGrid_ClickDropDown, this).Handler);
            _mtBillReturnGrid.HasRowDeletedColumn = true;

            // Increase and decrease are always added to the grid toolbar, whatever the mode or
            // settings.
            hint = Common.Resources.Increase;
            _increase = _mtBillReturnGrid.AddButton(string.Empty, hint, hint, buttonWidth);
            _increase.Click += new QuataVik.SME.Core.UI.Controls.BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(Increase_Click, this).Handler);

            hint = Common.Resources.Decrease;
            _decrease = _mtBillReturnGrid.AddButton(string.Empty, hint, hint, buttonWidth);
            _decrease.Click += new QuataVik.SME.Core.UI.Controls.BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(Decrease_Click, this).Handler);

            // The weight button is added only when a scale type is configured, meaning ElScaleType
            // is not blank.
            if (!string.IsNullOrWhiteSpace(ElScaleInfo.GetInstance().ElScaleType))
            {
                hint = Common.Resources.Weight + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillWeightHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillWeightHotKey()})");
                _weight = _mtBillReturnGrid.AddButton(string.Empty, hint, hint, buttonWidth);
                _weight.Click += new QuataVik.SME.Core.UI.Controls.BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(Weight_Click, this).Handler);
            }

            // The discount button is created only in full mode with discounts in use. No Click
            // handler is attached to it in this method.
            if (!_mtBillSimpleMode && _useDiscount)
            {
                hint = Common.Resources.GiveDiscount + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillDiscountHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillDiscountHotKey()})");
                _discount = _mtBillReturnGrid.AddButton(string.Empty, hint, hint, buttonWidth);
            }

            // The prices and favorites buttons each depend on their own ShowButton setting and hot
            // key.
            if (TradeSettings.ParametersService.MTBillPricesShowButton())
            {
                hint = QuataVik.SME.Common.Resources.Prices + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillPricesHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillPricesHotKey()})");
                _prices = _mtBillReturnGrid.AddButton(string.Empty, hint, hint, buttonWidth);
                _prices.Click += new QuataVik.SME.Core.UI.Controls.BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(Prices_Click, this).Handler);
            }

            if (TradeSettings.ParametersService.MTBillFavoritesShowButton())
            {
                hint = QuataVik.SME.Common.Resources.RibbonPageFavorites + (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTBillFavoritesHotKey()) ? "" : $"({TradeSettings.ParametersService.MTBillFavoritesHotKey()})");
                _mtFavorites = _mtBillReturnGrid.AddButton(string.Empty, hint, hint, buttonWidth);
                _mtFavorites.Click += new QuataVik.SME.Core.UI.Controls.BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(MTFavorites_Click, this).Handler);
            }

            // The marking button is always created with its icon name. It is hidden near the end
            // of this method when marking is off.
            hint = QuataVik.SME.Common.Resources.Marking;
            _selectMarking = _mtBillReturnGrid.AddButton("datamatrix_blue_16.svg", hint, hint, buttonWidth);
            _selectMarking.Click += new QuataVik.SME.Core.UI.Controls.BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<RoutedEventArgs>(SelectMarking_Click, this).Handler);

            // Rows can be moved up and down, and the grid must contain rows. Column auto-width
            // follows MTBillGridAutoWidth.
            _mtBillReturnGrid.AllowMoveUp = true;
            _mtBillReturnGrid.AllowMoveDown = true;
            _mtBillReturnGrid.IsRequired = true;
            _mtBillReturnGrid.ToolTip = QuataVik.SME.Common.Resources.ItemList;
            _mtBillReturnGrid.View.AutoWidth = TradeSettings.ParametersService.MTBillGridAutoWidth();

            // The view is kept in its own field. The focused-row wrapper is also stored, in
            // _focusedRowHandleChangedEvent, unlike the cell-change, showing-editor and mouse-down
            // wrappers.
            _mtBillReturnTableView = _mtBillReturnGrid.View;
            _focusedRowHandleChangedEvent = new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(MTBillReturnTableView_FocusedRowHandleChanged, this);
            _mtBillReturnTableView.FocusedRowHandleChanged += new FocusedRowHandleChangedEventHandler(_focusedRowHandleChangedEvent.Handler);
            _mtBillReturnTableView.CellValueChanged += new CellValueChangedEventHandler(new SafeDocumentEventHandler<CellValueChangedEventArgs>(MTBillReturnTableView_CellValueChanged, this).Handler);
            _mtBillReturnTableView.ShowingEditor += new ShowingEditorEventHandler(new SafeDocumentEventHandler<ShowingEditorEventArgs>(MTBillReturnTableView_ShowingEditor, this).Handler);
            _mtBillReturnTableView.MouseLeftButtonDown += new MouseButtonEventHandler(new SafeDocumentEventHandler<MouseButtonEventArgs>(MTBillReturnTableView_MouseLeftButtonDown, this).Handler);
            // A row indicator column of width 35 is added before the data columns.
            _mtBillReturnGrid.AddRowIndicator(35);

            // The cancelled flag column appears only when rows may not be changed. It is
            // read-only, not focusable, skipped by Tab, and 35 wide.
            if (!_isAllowChangeGoodRowInBill)
            {
                _canceledCol = _mtBillReturnGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["IsDeleted"]);
                _canceledCol.ReadOnly = true;
                _canceledCol.TabStop = false;
                _canceledCol.AllowFocus = false;
                _canceledCol.Width = 35;
            }

            // Storage per row is added here but hidden later unless _isShowStorageColInMTBill is
            // set.
            _storageCol = _mtBillReturnGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["Storage"], false, GlyphKind.Regular, false, false);

            // The barcode column handles its own drop-down clicks (IsOwnProcessingClickDropDown)
            // and is 120 wide.
            _barCodeCol = _mtBillReturnGrid.AddDropDownCommentColumn(Definition.Grids["MTList"].Columns["BarCode"],
                new MTBarCodes(false, true, false, true),
                20, true, GlyphKind.Regular);
            _barCodeCol.IsOwnProcessingClickDropDown = true;
            _barCodeCol.Width = 120;

            // The item code column is filled through a GoodsFilter built with the literal
            // arguments shown, and is 125 wide.
            _itemCodeCol = _mtBillReturnGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["ItemCode"],
                new GoodsFilter(true, "0", string.Empty, false, string.Empty, true, string.Empty),
                true, true, false);
            _itemCodeCol.Width = 125;

            // The item name column is 225 wide.
            _itemNameCol = _mtBillReturnGrid.AddStringColumn(Definition.Grids["MTList"].Columns["ItemName"], true);
            _itemNameCol.Width = 225;

            // The unit code column can be hidden later by _iIsShowUnitCodeColInBill. The unit
            // brief column is display-only: not editable and not focusable.
            _unitCodeCol = _mtBillReturnGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"], false, GlyphKind.Regular, false, false);
            _unitCol = _mtBillReturnGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"], true);
            _unitCol.AllowEditing = DefaultBoolean.False;
            _unitCol.AllowFocus = false;

            // Quantity passes _isAllowChangeGoodRowInBill as its second argument, the same flag
            // used for the sum, discount sum, bonus and accumulated bonus columns.
            _quantityCol = _mtBillReturnGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"], _isAllowChangeGoodRowInBill, true, false);

            // _retail is false for offline documents. When the document has no storage, it takes
            // the Retail flag of the default storage, or false if no default is set. Otherwise it
            // comes from the document's own storage. For example, a blank PO.Storage with a
            // default storage configured reads that default storage's Retail.
            if (IsOfflineDoc)
                _retail = false;
            else if (string.IsNullOrWhiteSpace(PO.Storage))
                _retail = !string.IsNullOrWhiteSpace(TradeSettings.ParametersService.DefaultStorage()) ? TradeSettings.TradeCacheService.Storage.GetItem(TradeSettings.ParametersService.DefaultStorage(), false).Retail : false;
            else
                _retail = TradeSettings.TradeCacheService.Storage.GetItem(PO.Storage, false).Retail;

            // The begin price, discount percent and discounted price columns use fixed argument
            // sets. Discount percent and discounted price can be hidden by their flags later.
            _priceCol = _mtBillReturnGrid.AddNumberColumn(
                Definition.Grids["MTList"].Columns["BeginPrice"], false, true, true);

            _discountCol = _mtBillReturnGrid.AddNumberColumn(
                Definition.Grids["MTList"].Columns["Discount"], false, true, false);

            _discountPriceCol = _mtBillReturnGrid.AddNumberColumn(
                Definition.Grids["MTList"].Columns["DiscountPrice"], false, true, false);

            // When discounts are used, the sum column's header is renamed to the discounted-sum
            // resource.
            _summaCol = _mtBillReturnGrid.AddNumberColumn(
                Definition.Grids["MTList"].Columns["Summa"], _isAllowChangeGoodRowInBill, true, false);

            if (_useDiscount)
                _summaCol.Header = Common.Resources.DiscountedSumm;

            // The discount sum is display-only. It is hidden when discounts are off here, and
            // again by _isShowDiscountSummColInBill below, so either flag can hide it.
            _discountSummCol = _mtBillReturnGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["DiscountSumma"], _isAllowChangeGoodRowInBill, true, false);
            _discountSummCol.AllowEditing = DefaultBoolean.False;
            _discountSummCol.AllowFocus = false;
            if (!_useDiscount)
            {
                _discountSummCol.Visible = false;
                _discountSummCol.ShowInColumnChooser = false;
            }

            // The used bonus column is display-only and cannot take focus.
            _usedBonusSummCol = _mtBillReturnGrid.AddNumberColumn(
                Definition.Grids["MTList"].Columns["UsedBonus"], _isAllowChangeGoodRowInBill, true, false);
            _usedBonusSummCol.AllowEditing = DefaultBoolean.False;
            _usedBonusSummCol.AllowFocus = false;

            // The marking status column is built from a field name rather than the grid
            // definition. Its settings are cast to ButtonEditSettings, which throws if they are
            // another type. Text typing in it is then disabled.
            _rowMarkingListCol = _mtBillReturnGrid.AddDropDownColumn("MarkingStatus", QuataVik.SME.Common.Resources.Marking, 19, false, GlyphKind.Search, false, false);
            ((DevExpress.Xpf.Editors.Settings.ButtonEditSettings)_rowMarkingListCol.EditSettings).IsTextEditable = false;

            // IsRowMarkable is a hidden, read-only helper column. It is kept in the grid without
            // being shown.
            _isRowMarkable = _mtBillReturnGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["IsRowMarkable"]);
            _isRowMarkable.ReadOnly = true;
            _isRowMarkable.TabStop = false;
            _isRowMarkable.AllowFocus = false;
            _isRowMarkable.Visible = false;

            // The VAT flag column is 45 wide and can be hidden by _isShowVATColInBill.
            _vatCol = _mtBillReturnGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["VAT"]);
            _vatCol.Width = 45;

            // The accumulated bonus column is display-only, like the used bonus column.
            _accumulatedBonusCol = _mtBillReturnGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["AccumulatedBonus"], _isAllowChangeGoodRowInBill, true, false);
            _accumulatedBonusCol.AllowEditing = DefaultBoolean.False;
            _accumulatedBonusCol.AllowFocus = false;

            // The row description column is explicitly editable. It is hidden unless
            // _isShowDescrColInBill is set.
            _rowDescCol = _mtBillReturnGrid.AddStringColumn(Definition.Grids["MTList"].Columns["RowDescription"], true);
            _rowDescCol.AllowEditing = DefaultBoolean.True;

            // The rules from CreateFormatingList are converted once and added to the view as
            // format conditions.
            foreach (var item in ConditionalFormattingHelper.ConvertConditions(CreateFormatingList()))
                _mtBillReturnGrid.View.AddFormatCondition(item);

            // The optional AS info is added to the grid before the column loop below, so any
            // columns it adds also get the loop's settings.
            if (TradeSettings.ParametersService.ShowASInfoInMTBill())
                Helpers.DocumentHelpers.ShowASInfoInGrid(_mtBillReturnGrid);

            // This loop runs after all columns are added, so every column, including optional
            // ones, gets sorting and checked-list filtering. Columns added after it would not.
            foreach (var column in _mtBillReturnGrid.Grid.Columns)
            {
                column.AllowSorting = DefaultBoolean.True;
                column.AllowColumnFiltering = DefaultBoolean.True;
                column.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            // A new empty binding list for return rows is created on each construction.
            _mtBillReturnList = new BindingList<MTRetFromCustSpecificationRow>();

            // The info panel is built only when enabled. Simple mode passes 24 instead of 22, and
            // the panel's parts are copied into separate fields.
            if (_isShowInfoPanel)
            {
                _infoDisplayControls = AddInfoDisplayControls(DocumentTypeSE.MTBillReturn, _isShowItemPictureOnInfoPanel, _isShowStorageAvailabilityOnInfoPanel,
                                                _isShowWholeAvailabilityOnInfoPanel, false, TradeSettings.ParametersService.ShowDescriptionOnInfoPanel(), TradeSettings.ParametersService.EnableSubstituteItems(), _mtBillSimpleMode ? 24 : 22, null);
                _infoItemName = _infoDisplayControls.InfoItemName;
                _infoFormula = _infoDisplayControls.InfoFormula;
                _infoDescription = _infoDisplayControls.InfoDescription;
                _substitutionInfo = _infoDisplayControls.SubstitutionInfo;
                _hintImage = _infoDisplayControls.HintImage;
                _itemImage = _infoDisplayControls.ItemImage;
            }

            // The last row holds the comment and owner. The comment is stretched exactly when the
            // owner is hidden for non-admins denied other owners' documents, so it fills the freed
            // space.
            LayoutGroupExt lastLayoutGroup = AddLayoutGroup(null, LayoutGroupView.Group, System.Windows.Controls.Orientation.Horizontal, string.Empty);
            // The comment combo box offers the captions of the cached standard comments.
            _comment = AddComboBoxControl(lastLayoutGroup, Definition.Fields["Comment"],
                TradeSettings.TradeCacheService.StandardComments.GetCaptionsList(),
                !QuataVik.SME.Core.UI.Settings.LoginService.IsAdmin && TradeSettings.ParametersService.DenyAccessToOtherOwnerDocs() ? HorizontalAlignment.Stretch : HorizontalAlignment.Left,
                false, string.Empty);

            _owner = AddDropDownControl(lastLayoutGroup, Definition.Fields["Owner"],
                new QuataVik.SME.Core.UI.DropDowns.UsersFilter(),
                false, true, HorizontalAlignment.Right, false, string.Empty);

            // The owner shows only a narrow code box with no comment text. Its inner editor is
            // shrunk to its minimum width.
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;

            // The owner is hidden when the setting is off, or for non-admins with
            // DenyAccessToOtherOwnerDocs. Otherwise it is visible and enabled per
            // AllowChangeOwnerInMTBill.
            if (!TradeSettings.ParametersService.ShowOwnerInMTBill())
                (_owner.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
            else if (!QuataVik.SME.Core.UI.Settings.LoginService.IsAdmin && TradeSettings.ParametersService.DenyAccessToOtherOwnerDocs())
                (_owner.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
            else
                _owner.IsEnabled = TradeSettings.ParametersService.AllowChangeOwnerInMTBill();

            // Full mode applies a show setting to storage, cash desk, shift, consultant and
            // comment. Where a field is shown, its enabled state comes from a permission flag.
            if (!_mtBillSimpleMode)
            {
                if (!TradeSettings.ParametersService.ShowStorageInMTBill())
                    (_storage.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
                else
                    _storage.IsEnabled = _isAllowChangeStorageInBill;

                if (!TradeSettings.ParametersService.ShowCashInMTBill())
                    (_cashDesk.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
                else
                    _cashDesk.IsEnabled = _isAllowChangeCashInBill;

                if (!TradeSettings.ParametersService.ShowCashierShiftNumInMTBill())
                    (_cashierShift.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;

                // The buyer is always visible in full mode. Only its enabled state depends on
                // _isAllowChangeBuyerInBill.
                _partner.IsEnabled = _isAllowChangeBuyerInBill;
                if (!TradeSettings.ParametersService.ShowSalesConsultantInMTBill())
                    (_salesConsultant.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
                else
                    _salesConsultant.IsEnabled = _isAllowChangeSaleConsultantInBill;

                if (!TradeSettings.ParametersService.ShowCommentInMTBill())
                    (_comment.Parent as LayoutItemWithRequired).Visibility = Visibility.Collapsed;
                else
                    _comment.IsEnabled = TradeSettings.ParametersService.AllowChangeCommentInMTBill();

                // The document number is editable in full mode only when
                // _isAllowChangeDocNumberInBill is set.
                _docNum.IsEnabled = _isAllowChangeDocNumberInBill;
            }
            else
            {
                // Simple mode locks cash desk, number and date. The other header fields keep the
                // state they were created with.
                _cashDesk.IsEnabled = false;
                _docNum.IsEnabled = false;
                _date.IsEnabled = false;
            }

            // Each hidden optional column is also removed from the column chooser, so users cannot
            // bring it back.
            if (!_isShowStorageColInMTBill)
            {
                _storageCol.Visible = false;
                _storageCol.ShowInColumnChooser = false;
            }

            // The unit code column is hidden unless _iIsShowUnitCodeColInBill is set.
            if (!_iIsShowUnitCodeColInBill)
            {
                _unitCodeCol.Visible = false;
                _unitCodeCol.ShowInColumnChooser = false;
            }

            // The discount percent column is hidden unless _isShowDiscountPercentColInBill is set.
            if (!_isShowDiscountPercentColInBill)
            {
                _discountCol.Visible = false;
                _discountCol.ShowInColumnChooser = false;
            }

            // The discounted price column is hidden unless _isShowDiscountedPriceColInBill is set.
            if (!_isShowDiscountedPriceColInBill)
            {
                _discountPriceCol.Visible = false;
                _discountPriceCol.ShowInColumnChooser = false;
            }

            // The discount sum column is hidden here even when discounts are used, if
            // _isShowDiscountSummColInBill is off.
            if (!_isShowDiscountSummColInBill)
            {
                _discountSummCol.Visible = false;
                _discountSummCol.ShowInColumnChooser = false;
            }

            // The VAT column is hidden unless _isShowVATColInBill is set.
            if (!_isShowVATColInBill)
            {
                _vatCol.Visible = false;
                _vatCol.ShowInColumnChooser = false;
            }

            // The row description column is hidden unless _isShowDescrColInBill is set.
            if (!_isShowDescrColInBill)
            {
                _rowDescCol.Visible = false;
                _rowDescCol.ShowInColumnChooser = false;
            }

            // With marking off, both the marking status column and the marking toolbar button are
            // hidden. They stay in the grid, just invisible.
            if (!_useMarking)
            {
                _rowMarkingListCol.Visible = false;
                _rowMarkingListCol.ShowInColumnChooser = false;
                _selectMarking.IsVisible = false;
            }

            // Focus starts in the input box. The window's PreviewKeyDown goes to
            // DocumentWindow_PreviewKeyDown, and OnRowInfoChange is subscribed to _rowInfoChange.
            QuataVik.SME.Core.UI.Helpers.ControlsHelper.SetFocus(_inputValue, true);
            PreviewKeyDown += new KeyEventHandler(new SafeDocumentEventHandler<KeyEventArgs>(DocumentWindow_PreviewKeyDown, this).Handler);
            _rowInfoChange += OnRowInfoChange;
        }
    }
}
