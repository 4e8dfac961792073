/*
 * Runs a touch-screen dialog that takes a prepayment amount, and optionally a discount card and a
 * POS terminal, then returns them to the caller through its properties. The single text box
 * TE_Code serves for both amount and card input. On OK, numeric text becomes the amount and the
 * dialog closes with DialogResult true, while non-numeric text is parsed as magnetic card data. A
 * card lookup sets PartnerContractCacheRow, whose setter redraws the card panel through
 * FillParnerCardInfo. POS buttons read entries 5 to 8 of the default cash desk's non-cash info,
 * fill the acquiring properties and switch Mode to card payment through the NonCashMode radio
 * button.
 */
using System;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows
{
    /// <summary> Interaction logic for PrintPrePaymentTouchWindow.xaml</summary>
    public partial class PrintPrePaymentTouchWindow
    {
        private decimal _amount;
        private PartnerCacheRow _partnerCacheRow;
        private PartnerCacheRow.ContractRow _partnerContractRow;
        /// <summary>
        /// Default cash desk code, read once in the constructor; both the caption setup and
        /// POSTerminalButton_Click look the desk up by it.
        /// </summary>
        private readonly string _cashDeskCode = "";

        /// <summary>
        /// Set only by POSTerminalButton_Click; both become empty when the chosen terminal's
        /// partner is not in the partner cache.
        /// </summary>
        public string AcquaringContract { get; private set; }
        public string AcquaringPartner { get; private set; }

        /// <summary>
        /// Like PosTerminalID and PosTerminalAddress, this keeps its previous value when a chosen
        /// terminal's partner is missing from the cache.
        /// </summary>
        public short NonCashPaymentMethod { get; private set; }
        public string PosTerminalID { get; set; }
        public string PosTerminalAddress { get; set; }

        /// <summary>
        /// Сумма 
        /// </summary>
        public decimal Amount
        {
            get => _amount;
            set
            {
                _amount = value;
                // Shows the amount in the input box and focuses it; OK later reads the amount back
                // from this text.
                TE_Code.Text = _amount.ToString();
                TE_Code.Focus();
            }
        }

        /// <summary>
        /// Контракт партнера
        /// </summary>
        public PartnerCacheRow.ContractRow PartnerContractCacheRow
        {
            get => _partnerContractRow;
            set
            {
                _partnerContractRow = value;
                // Any assignment, including null from ClearCardButton_Click, redraws the card
                // panel.
                FillParnerCardInfo();
            }
        }

        /// <summary>
        /// Партнер
        /// </summary>
        public PartnerCacheRow PartnerCacheRow
        {
            get => _partnerCacheRow;
            // Setting the partner alone does not redraw the card panel; only the contract setter
            // does, so set this before PartnerContractCacheRow.
            set => _partnerCacheRow = value;
        }

        /// <summary> Режим печати КО (наличными или безналичными)</summary>
        public SaleWindowHelper.PrintMode Mode { get; set; }

        /// <summary>
        /// Тип показываемого ПОС-терминала
        /// </summary>
        public string POSTerminalType { get; private set; } = "0";

        public PrintPrePaymentTouchWindow(System.Windows.Window owner) : base()
        {
            InitializeComponent();

            Owner = owner;

            Mode = SaleWindowHelper.PrintMode.Cash;
            // The default cash desk decides which non-cash entries label the POS buttons.
            _cashDeskCode = Settings.ParametersService.DefaultCash();
            var cashDesk = TradeSettings.TradeCacheService.Cash.GetItem(_cashDeskCode);
            if (cashDesk != null)
            {
                CashCacheRow.NonCashInfo nonCashInfo = null;
                // Keys 5 to 8 map to POS1Caption to POS4Caption here and to buttons
                // BankCardWithPOS1 to 4 in POSTerminalButton_Click; a missing key leaves that
                // caption unchanged.
                if (cashDesk.NonCashInfoDict.TryGetValue(5, out nonCashInfo))
                {
                    POS1Caption.Text = nonCashInfo.Caption;
                    nonCashInfo = null;
                }
                if (cashDesk.NonCashInfoDict.TryGetValue(6, out nonCashInfo))
                {
                    POS2Caption.Text = nonCashInfo.Caption;
                    nonCashInfo = null;
                }
                if (cashDesk.NonCashInfoDict.TryGetValue(7, out nonCashInfo))
                {
                    POS3Caption.Text = nonCashInfo.Caption;
                    nonCashInfo = null;
                }
                if (cashDesk.NonCashInfoDict.TryGetValue(8, out nonCashInfo))
                {
                    POS4Caption.Text = nonCashInfo.Caption;
                }
            }
            TE_Code.Focus();
            ASFontHelper.SetFontSettings(this);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var strCode = TE_Code.Text.Trim();
                // Numeric text is an amount; anything else must be valid magnetic card data, or
                // the IsNotNumeric error is shown.
                if (!strCode.IsNumeric())
                {
                    if (!MCRInfo.GetInstance().IsValidCard(strCode))
                        throw new ASException(Common.Resources.IsNotNumeric);
                    // ReadMagneticCard reports its own errors, so the window stays open and the
                    // box is cleared for the next entry.
                    ReadMagneticCard(strCode);
                }
                else
                {
                    var amount = Convert.ToDecimal(strCode);
                    // Zero or negative input, e.g. "0" or "-5", is rejected with the
                    // IncrementSumma message formatted with 0.
                    if (amount <= 0)
                        throw new ASException(string.Format(Common.Resources.IncrementSumma, 0));
                    // Writes the field rather than Amount, so the setter does not refill and
                    // refocus the box; e.g. "150.50" leaves Amount at 150.50 for the caller.
                    _amount = Convert.ToDecimal(strCode);
                    // DialogResult true lets the caller tell OK apart from Exit, which closes
                    // without setting it.
                    DialogResult = true;
                    Close();
                }
            }
            catch (Exception x)
            {
                Settings.ErrorHandler(x, true);
            }
            finally
            {
                // Runs even after a successful close, so the box is emptied in every outcome.
                TE_Code.Text = "";
                TE_Code.Focus();
            }
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void CardButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Passing false skips prefix/suffix parsing, so the typed text is taken as the
                // card number as it stands.
                ReadMagneticCard(TE_Code.Text.Trim(), false);
            }
            catch (Exception x)
            {
                Settings.ErrorHandler(x, true);
            }
            finally
            {
                TE_Code.Text = "";
                TE_Code.Focus();
            }
        }

        private void ClearCardButton_Click(object sender, RoutedEventArgs e)
        {
            // Goes through the property so the card panel is blanked.
            PartnerContractCacheRow = null;
        }

        private void POSTerminalButton_Click(object sender, RoutedEventArgs e)
        {
            var button = (CWCSimpleButton)sender;
            var cashDesk = TradeSettings.TradeCacheService.Cash.GetItem(_cashDeskCode);
            if (button != null && cashDesk != null)
            {
                var posTerminalType = "0";
                var posTerminal = "";
                CashCacheRow.NonCashInfo nonCashInfo = null;
                // BankCardWithPOS1 to 4 read keys 5 to 8; any other name leaves nonCashInfo null,
                // and only the display is cleared.
                switch (button.Name)
                {
                    case "BankCardWithPOS1": nonCashInfo = cashDesk.NonCashInfoDict[5]; break;
                    case "BankCardWithPOS2": nonCashInfo = cashDesk.NonCashInfoDict[6]; break;
                    case "BankCardWithPOS3": nonCashInfo = cashDesk.NonCashInfoDict[7]; break;
                    case "BankCardWithPOS4": nonCashInfo = cashDesk.NonCashInfoDict[8]; break;
                }
                if (nonCashInfo != null)
                {
                    // The terminal's partner comes from the partner cache, and its caption becomes
                    // the shown terminal name.
                    var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(nonCashInfo.Partner);
                    if (partnerCacheRow != null)
                    {
                        posTerminal = partnerCacheRow.Caption;
                        AcquaringPartner = partnerCacheRow.PartCode;
                        AcquaringContract = nonCashInfo.Contract;
                        posTerminalType = nonCashInfo.Device;
                        NonCashPaymentMethod = nonCashInfo.ECRPaymentMethod;
                        PosTerminalID = nonCashInfo.POSTerminalID;
                        PosTerminalAddress = nonCashInfo.POSTerminalAddress;
                    }
                    else
                    {
                        // Without a cached partner the terminal name stays empty, so the display
                        // below is cleared and Mode is not switched.
                        AcquaringPartner = "";
                        AcquaringContract = "";
                    }
                }

                // A null device is treated as empty; only "0", "1" or "2" update POSTerminalType,
                // so any other code leaves the previous value while still being used for the
                // caption.
                switch (posTerminalType ?? "")
                {
                    case "0": POSTerminalType = "0"; break;
                    case "1": POSTerminalType = "1"; break;
                    case "2": POSTerminalType = "2"; break;
                }
                if (!string.IsNullOrWhiteSpace(posTerminal))
                {
                    POSTerminal.Text = Common.Resources.POSTerminal;
                    AcquaringInfo.Text = posTerminal;
                    // Type "0" shows the bare partner caption, while e.g. device "1" appends the
                    // helper's caption in parentheses.
                    if (posTerminalType != "0")
                        AcquaringInfo.Text += " (" + POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(posTerminalType) + ")";
                    // Checking NonCashMode raises NonCashMode_Checked, which sets Mode to ByCard.
                    NonCashMode.IsChecked = true;
                    CashMode.IsChecked = false;
                }
                else
                {
                    AcquaringInfo.Text = "";
                    POSTerminal.Text = "";
                }
            }
        }

        private void NumericTouchPadButton_Click(object sender, SaleWindowHelper.ButtonClickEventArgs e)
        {
            if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.C)
            {
                ReleaseCButton();
            }
            else if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.BackSpace)
            {
                ReleaseBackSpaceButton();
            }
            else if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.Numeric)
            {
                // Only numeric commands are cast to ButtonNumericClickEventArgs to read the
                // pressed key's text; C and BackSpace need no payload.
                var button = (SaleWindowHelper.ButtonNumericClickEventArgs)(object)e;
                ForwardSymbolToSearchPanel(button.ButtonText);
            }
        }

        private void PrintPrePaymentTouchWindow_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape sets DialogResult false, which closes a window shown with ShowDialog, and
                // marks the key handled.
                if (Core.UI.Constants.HotKeys.Single.Escape.Matches(this, e))
                {
                    DialogResult = false;
                    e.Handled = true;
                }
            }
            catch (Exception x)
            {
                Settings.ErrorHandler(x, true);
            }
        }

        private void CashMode_Checked(object sender, RoutedEventArgs e)
        {
            Mode = SaleWindowHelper.PrintMode.Cash;
            // The null checks cover the handler running before these named elements exist, as can
            // happen while InitializeComponent applies an initial checked state. Switching back to
            // cash clears the terminal display but not AcquaringPartner, AcquaringContract or the
            // other terminal properties.
            if (AcquaringInfo != null)
                AcquaringInfo.Text = "";
            if (POSTerminal != null)
                POSTerminal.Text = "";
        }

        private void NonCashMode_Checked(object sender, RoutedEventArgs e)
        {
            Mode = SaleWindowHelper.PrintMode.ByCard;
        }

        private void ReleaseBackSpaceButton()
        {
            // Does nothing on an empty box; otherwise it drops the last character, e.g. "125"
            // becomes "12".
            if (TE_Code.Text.Length > 0)
            {
                var str = TE_Code.Text;
                // Clearing, focusing and then assigning follows the same order as
                // ForwardSymbolToSearchPanel, so both edit paths update the box alike.
                TE_Code.Text = "";
                TE_Code.Focus();
                TE_Code.Text = str.Left(str.Length - 1);
            }
        }

        private void ReleaseCButton()
        {
            TE_Code.Focus();
            TE_Code.Text = "";
        }

        private void ForwardSymbolToSearchPanel(string value)
        {
            var str = TE_Code.Text;
            TE_Code.Text = "";
            TE_Code.Focus();
            // Appends the pad key at the end, e.g. "12" plus "5" gives "125", whatever the caret
            // position.
            TE_Code.Text = str + value;
        }

        private void FillParnerCardInfo()
        {
            // Any error, including a failed balance request, is swallowed, so the panel may be
            // left partly updated.
            try
            {
                // Both rows are needed; with either one null the panel shows no card and a zero
                // balance in the theme's normal colour.
                if (PartnerContractCacheRow == null || PartnerCacheRow == null)
                {
                    TB_CardNumber.Text = "";
                    TB_CardHolderName.Text = "";
                    TB_PartSumma.Text = 0.0m.CurrencyFormat();
                    TB_PartSumma.Foreground = Settings.IsDarkTheme
                        ? System.Windows.Media.Brushes.White
                        : System.Windows.Media.Brushes.Black;
                }
                else
                {
                    TB_CardNumber.Text = PartnerContractCacheRow.DiscountCard.Trim();
                    // Shows the holder as partner caption followed by the contract caption in
                    // parentheses.
                    TB_CardHolderName.Text = PartnerCacheRow.Caption + " (" + PartnerContractCacheRow.Caption + ")";
                    // Asks the trade service for the partner's current balance on this contract in
                    // the contract's currency, each time the contract is set.
                    var summ = TradeSettings.CreateTradeClient()
                        .CommonServices.GetCurrentPartnerRemByContract(PartnerCacheRow.Id, PartnerContractCacheRow.Contract, PartnerContractCacheRow.CurrCode);
                    TB_PartSumma.Text = summ.SummCurr.CurrencyFormat();
                    // A negative balance is drawn in red, a lighter shade on the dark theme.
                    if (summ.SummCurr < 0)
                        TB_PartSumma.Foreground =
                            (System.Windows.Media.SolidColorBrush)
                            new System.Windows.Media.BrushConverter().ConvertFrom(
                                Settings.IsDarkTheme ? "#fb7376" : "#dd0326");
                    else
                        TB_PartSumma.Foreground = Settings.IsDarkTheme
                            ? System.Windows.Media.Brushes.White
                            : System.Windows.Media.Brushes.Black;
                }
            }
            catch
            {
            }
        }

        private void ReadMagneticCard(string cardData, bool ByPrefixSuffix = true)
        {
            try
            {
                // Blank input is ignored without an error.
                if (!string.IsNullOrWhiteSpace(cardData))
                {
                    string cardNumber;
                    if (!ByPrefixSuffix)
                    {
                        cardNumber = cardData;
                    }
                    else if (MCRInfo.GetInstance().IsValidCard(cardData))
                    {
                        // With parsing on, MCRInfo extracts the card number from the full card
                        // data.
                        cardNumber = MCRInfo.GetInstance().GetCardNumber(cardData);
                    }
                    else
                        throw new ASException(Common.Resources.InvalidCardCode);
                    PartnerCacheRow partnerRow;
                    // The contract found by discount card goes through the setter and redraws the
                    // panel, and a null result blanks it; the partner returned in partnerRow is
                    // not stored, so PartnerCacheRow must already be set for details to show.
                    PartnerContractCacheRow =
                        TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardNumber, out partnerRow);
                }
            }
            catch (Exception x)
            {
                // Errors, including InvalidCardCode, are reported here and not passed to the
                // caller.
                Settings.ErrorHandler(x, true);
            }
        }
    }
}
