/*
 * Shows a dialog for entering or viewing one card payment: the sum, the card payment system, the
 * POS terminal type and the acquiring bank partner and contract. The constructor copies the
 * caller's values into the public properties and private fields, and only then calls
 * InnerInitialize, which builds the controls from those values and subscribes the handlers. While
 * the dialog is open, the handlers change only the controls, apart from the POS drop-down, which
 * also sets the terminal type, ID and address. The WindowValidation handler copies the control
 * values back into the public properties, and the caller reads them once the dialog has closed.
 * When editMode is true, every input is locked and the window switches to view mode.
 */
using QuataVik.ECRConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using System;
using Ardalis.SmartEnum;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using static QuataVik.SME.Trade.UI.Helpers.POSTerminalHelpers;
using DevExpress.Xpf.Bars;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.Editors;
using System.Collections.Generic;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    /// <summary>
    /// Специальное диалоговое окно, предназначенное для ввода даных о платежах по оплате пластиком
    /// </summary>
    public class NonCashPaymentDialog : DialogWindow
    {
        #region Объявление переменных

        /// <summary>
        /// Хранит тип POS-терминала
        /// </summary>
        private ComboBoxExt _posTerminalTypes;

        /// <summary>
        /// Lists the POS terminals returned by GetPOSInfoByCashDesk for _cashDesk. Clicking an item
        /// fills the terminal type, payment method, ID, address, contract and partner from that
        /// item.
        /// </summary>
        private DevExpress.Xpf.Core.DropDownButton _cashDeskPOSTerminals;

        private string _partCode;

        /// <summary>
        /// Хранит введенную или отредактированную сумму платежа
        /// </summary>
        public decimal EnteredNonCashSum { get; set; }
        /// <summary>
        /// Хранит платежную систему для оплаты пластиком
        /// </summary>
        public short NonCashPaymentMethod { get; set; }
        /// <summary>
        /// Хранит введенный или отредактированный код банка сквайринга
        /// </summary>
        public string EnteredBankAcquiringPartnerCode { get; set; }
        /// <summary>
        /// Хранит введенный или отредактированный код договора сквайринга
        /// </summary>
        public string EnteredBankAcquiringContractCode { get; set; }
        /// <summary>
        /// Хранит тип POS-терминала
        /// </summary>
        public string POSTerminalType { get; private set; } = "0";
        /// <summary>
        /// Хранит идентификатор POS-терминала
        /// </summary>
        public string POSTerminalID { get; set; } = "";
        /// <summary>
        /// Хранит адрес POS-терминала
        /// </summary>
        public string POSTerminalAddress { get; set; } = "";

        /// <summary>
        /// Holds the acquiring partner and contract code editors. The partner's layout row is
        /// collapsed, but its code is still set and read back.
        /// </summary>
        PartnerContractGroupControls _bankAcquiringContainer;
        private ComboBoxExt _nonCashPaymentMethods;
        private Button _loadSum;
        PopupCalcEditExt _nonCashPaySum;
        private bool _editMode;
        /// <summary>
        /// This is the amount that LoadSum_Click writes into the sum editor.
        /// </summary>
        private decimal _remainSum;
        /// <summary>
        /// The cash desk code, which defaults to "". It is used to pick the default payment method
        /// and to list the cash desk's POS terminals.
        /// </summary>
        private string _cashDesk { get; set; } = "";

        #endregion Объявление переменных

        #region Construct

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public NonCashPaymentDialog(Window owner, decimal plCardPaySum, decimal remainSum, short nonCashPaymentMethod, bool editMode, string bankAcquiringPartnerCode, string bankAcquiringContractCode, string cashdeskCode = "", string posTerminalType = "0", string partCode = "", string posTerminalID = "", string posTerminalAddress = "")
        {
            // Every value must be stored before InnerInitialize runs, because it reads these
            // fields to build and fill the controls.
            Owner = owner;
            EnteredNonCashSum = plCardPaySum;
            _remainSum = remainSum;
            NonCashPaymentMethod = nonCashPaymentMethod;
            _editMode = editMode;
            EnteredBankAcquiringPartnerCode = bankAcquiringPartnerCode;
            EnteredBankAcquiringContractCode = bankAcquiringContractCode;
            _cashDesk = cashdeskCode;
            POSTerminalType = posTerminalType;
            _partCode = partCode;
            POSTerminalID = posTerminalID;
            POSTerminalAddress = posTerminalAddress;
            InnerInitialize();
        }
        #endregion Construct

        #region UI functions

        /// <summary>
        /// Метод, инициализирующий компоненты диалогового окна
        /// </summary>
        private void InnerInitialize()
        {
            Caption = Common.Resources.PlasticCartPaymentDialog;
            Name = "PlCardPayment";

            // With no payment method given (0) outside edit mode, the default comes from the cash
            // desk's cache entry stored under key 5. If the cash desk or that entry is missing,
            // the method stays 0.
            if (NonCashPaymentMethod == 0 && !_editMode)
            {
                var cashRow = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk);
                if (cashRow != null && cashRow.NonCashInfoDict.TryGetValue(5, out var foundPaymentInfo))
                {
                    NonCashPaymentMethod = foundPaymentInfo.ECRPaymentMethod;
                }
            }

            _bankAcquiringContainer = new PartnerContractGroupControls(this);
            //Layout для данных об эквайринге
            LayoutGroupExt bankContainer = AddVerticalLayoutGroup();
            // Builds the partner and contract editors inside bankContainer. The next line
            // collapses the partner group's layout item, so only the contract is shown.
            _bankAcquiringContainer.ConstructDlgUI(bankContainer, true,
                                              Common.Resources.POSTerminalPart, false, false, false, false,
                                              Common.Resources.POSTerminalContract, "", false, true, false);
            ((LayoutItemWithRequired)_bankAcquiringContainer.PartnerGroup.Parent).Visibility = Visibility.Collapsed;
            //Layout для данных об оплате
            LayoutGroupExt paymentContainer = AddHorizontalLayoutGroup();
            paymentContainer.HorizontalAlignment = HorizontalAlignment.Stretch;
            // The items are the captions of POSTerminalTypesSE, ordered by Value. The selection is
            // therefore a caption, which validation turns back into a code with
            // GetPOSTerminalTypeCodeByCaption.
            _posTerminalTypes = new ComboBoxExt()
            {
                ItemsSource = Ardalis.SmartEnum.SmartEnum<POSTerminalTypesSE, string>.List.OrderBy(x => x.Value).Select(x => x.Caption).ToList(),
            };

            AddControl(paymentContainer, "POSTerminalType",
                                     Common.Resources.PluggedDevice, _posTerminalTypes);

            // Shows the caption for the code passed in, which is "0" when the caller gives none.
            _posTerminalTypes.SelectedItem = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(POSTerminalType);

            var posAcquiringInfo = GetPOSInfoByCashDesk(_cashDesk);

            List<BarButtonItem> acquiringInfo = new List<BarButtonItem>();
            // When the cash desk has no POS info, the drop-down button is created with an empty
            // item list.
            if (posAcquiringInfo != null)
            {
                foreach (var info in posAcquiringInfo)
                {
                    var dropDownItem = new BarButtonItem { Content = info };
                    // Every item shares one handler, which tells the items apart by their Content.
                    dropDownItem.ItemClick += CashDeskPOSTerminals_SelectionChanged;
                    acquiringInfo.Add(dropDownItem);
                }
            }

            _cashDeskPOSTerminals = AddDropDownButton(paymentContainer, "CashDeskPOSTerminals", "fill_left_16.svg", QuataVik.SME.Common.Resources.ButtonLoad, "", "", false, HorizontalAlignment.Left, 16, 16, acquiringInfo, true);
            _cashDeskPOSTerminals.Width = 100;
            _cashDeskPOSTerminals.Margin = new Thickness(18, 0, 0, 0);

            var showSumEditGroup = AddHorizontalLayoutGroup();
            _nonCashPaySum = AddNumericControl(showSumEditGroup, "NonCashPaySum",
                                                                     QuataVik.SME.Common.Resources.Summa, 16, 2, false, false);
            // A negative sum is shown as positive, so -150.00 appears as 150.00. Validation then
            // reads EnteredNonCashSum from the editor, not from the original argument.
            _nonCashPaySum.EditValue = Math.Abs(EnteredNonCashSum);
            _loadSum = AddButton(showSumEditGroup, "Fill", "fill_left_16.svg", "", "", QuataVik.SME.Common.Resources.ButtonLoad);
            _loadSum.Click += LoadSum_Click;
            //Добавление контрола выбора платежной системы карты
            string paymentSystem = QuataVik.SME.Common.Resources.PaymentSystem;
            _nonCashPaymentMethods = new ComboBoxExt()
            {
                ItemTemplate = (DataTemplate)System.Windows.Application.Current.Resources["PlasticCardTemplate"],
                ItemsSource = NonCashPaymentHelpers.GetNonCashPayments(true),
            };
            AddControl("PlasticCartType", paymentSystem, _nonCashPaymentMethods);
            _nonCashPaymentMethods.IsEnabled = true;
            _nonCashPaymentMethods.SelectedItem = NonCashPaymentHelpers.GetPaymentItem(NonCashPaymentMethod);

            _nonCashPaymentMethods.Width = _nonCashPaySum.Width - 18;
            if (_posTerminalTypes is not null)
            {

                _posTerminalTypes.Width = _nonCashPaySum.Width - 18;
            }

            // Despite the name, editMode true makes the dialog read-only: the sum, method,
            // terminal type and both buttons are locked, and the window enters view mode.
            if (_editMode)
            {
                _nonCashPaySum.IsReadOnly = true;
                _nonCashPaymentMethods.IsReadOnly = true;
                _nonCashPaymentMethods.IsEnabled = false;
                _loadSum.IsEnabled = false;
                _posTerminalTypes.IsReadOnly = true;
                _posTerminalTypes.IsEnabled = false;
                _cashDeskPOSTerminals.IsEnabled = false;
                Mode = DialogWindowMode.ViewMode;
            }
            SetFocusOnActivation = _nonCashPaySum;
            // These codes are assigned before PartnerCodeEditValueChanged is subscribed, so they
            // do not trigger the default-contract lookup that would replace the caller's contract.
            _bankAcquiringContainer.PartnerCode.Code = EnteredBankAcquiringPartnerCode;
            _bankAcquiringContainer.Contract.Code = EnteredBankAcquiringContractCode;
            _bankAcquiringContainer.PartnerCode.IsReadOnly = _editMode;
            _bankAcquiringContainer.Contract.IsReadOnly = _editMode;
            _bankAcquiringContainer.PartnerCode.IsRequired = !_editMode;
            _bankAcquiringContainer.Contract.IsRequired = !_editMode;
            // The handlers are attached only after the initial values are set, so filling the
            // controls during setup does not run them.
            _nonCashPaySum.EditValueChanged += NonCashPaySum_EditValueChanged;
            WindowValidation += NonCashPaymentDialog_WindowValidation;
            _bankAcquiringContainer.PartnerCodeEditValueChanged += BankAcquiringContainer_PartnerCodeEditValueChanged;
        }

        #endregion UI functions

        #region События
        /// <summary>
        /// Only items whose Content is a POSAcquiringInfoAsListItem are applied; any other content
        /// does nothing.
        /// </summary>
        private void CashDeskPOSTerminals_SelectionChanged(object sender, ItemClickEventArgs e)
        {
            var posInfo = ((BarButtonItem)sender).Content as POSTerminalHelpers.POSAcquiringInfoAsListItem;
            if (posInfo != null)
            {
                // If the type combo box is disabled, it is re-enabled and the payment method is
                // reset to the first item before the terminal's own values are applied.
                if (!_posTerminalTypes.IsEnabled)
                {
                    _posTerminalTypes.IsEnabled = true;
                    _nonCashPaymentMethods.SelectedIndex = 0;
                }
                _posTerminalTypes.SelectedItem = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(posInfo.Device);
                // This value is recalculated in validation from the combo box caption, so the
                // caption shown is what counts on save.
                POSTerminalType = posInfo.Device;
                _nonCashPaymentMethods.SelectedItem = NonCashPaymentHelpers.GetPaymentItem(posInfo.NonCashPaymentMethod);
                POSTerminalID = posInfo.POSTerminalID;
                POSTerminalAddress = posInfo.POSTerminalAddress;
                _bankAcquiringContainer.Contract.Code = posInfo.Contract;
                _bankAcquiringContainer.PartnerCode.Code = posInfo.Partner;
            }
        }

        /// <summary>
        /// When the sum becomes 0, the payment method falls back to the first item in the list.
        /// </summary>
        private void NonCashPaySum_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_nonCashPaySum.Value == 0)
            {
                _nonCashPaymentMethods.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The properties are assigned one by one, so an exception leaves the earlier ones already
        /// updated. Any exception, such as an empty selection in either combo box, is reported, the
        /// save is marked invalid and focus returns to the sum.
        /// </summary>
        void NonCashPaymentDialog_WindowValidation(object sender, DialogWindowValidationArgs e)
        {
            try
            {
                EnteredNonCashSum = _nonCashPaySum.Value;
                NonCashPaymentMethod = ((NonCashPaymentHelpers.NonCashPaymentItem)_nonCashPaymentMethods.SelectedItem).PaymentType.Value;
                EnteredBankAcquiringPartnerCode = _bankAcquiringContainer.PartnerCode.Code;
                EnteredBankAcquiringContractCode = _bankAcquiringContainer.Contract.Code;
                string _posTermType = _posTerminalTypes.SelectedItem.ToString();
                POSTerminalType = POSTerminalHelpers.GetPOSTerminalTypeCodeByCaption(_posTermType);
            }
            catch (Exception exp)
            {
                Settings.ErrorHandler(exp, true);
                e.isValid = false;
                e.SetFocusWhenInvalidSave = _nonCashPaySum;
            }
        }

        /// <summary>
        /// A read-only sum, as in edit mode, is left unchanged. Otherwise the remaining sum
        /// replaces whatever was typed.
        /// </summary>
        private void LoadSum_Click(object sender, RoutedEventArgs e)
        {
            if (!_nonCashPaySum.IsReadOnly)
                _nonCashPaySum.EditValue = _remainSum;
        }

        /// <summary>
        /// When the partner code is non-blank, its default contract replaces the contract code. If
        /// the partner has no default contract, the current contract is kept.
        /// </summary>
        void BankAcquiringContainer_PartnerCodeEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_bankAcquiringContainer.PartnerCode.Code) &&
                !string.IsNullOrWhiteSpace(_bankAcquiringContainer.PartnerCode.Code))
            {
                var defaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(_bankAcquiringContainer.PartnerCode.Code);

                if (defaultContract != null)
                {
                    _bankAcquiringContainer.Contract.Code = defaultContract.Contract;
                }
            }
        }
        #endregion
    }
}
