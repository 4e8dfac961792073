/*
 * Dialog for returning a prepayment. The cashier types an ECR receipt number into a single text
 * field, using the touch pad or the keyboard, and the window looks up the prepayment cash-in
 * document that the receipt belongs to. The cashier then types the amount and confirms. The same
 * field also takes a loyalty card number, which the partner cache resolves to a contract and a
 * partner whose current balance is shown. DialogResult becomes true only after a base document is
 * loaded and a numeric amount is entered, with BaseDocument and Amount holding the results. The
 * lookup, card and print handlers clear the field and refocus it when they finish, whether or not
 * they succeed.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows
{
    /// <summary>
    /// Реализует функциональность печати возврата предоплаты по ЭККН № чека предоплаты
    /// </summary>
    public partial class PrintPrePaymentReturnTouchWindow
    {
        private PartnerCacheRow _partnerCacheRow;
        private PartnerCacheRow.ContractRow _partnerContractRow;

        private decimal _amount;
        /// <summary>
        /// Setting the amount also writes it into the input field and focuses it. Print stores the
        /// parsed value in the backing field directly, so these side effects do not run on
        /// confirmation.
        /// </summary>
        public decimal Amount
        {
            get => _amount;
            set
            {
                _amount = value;
                TE_Code.Text = _amount.ToString();
                TE_Code.Focus();
            }
        }

        /// <summary>
        /// Assigning the contract refreshes the card panel through FillParnerCardInfo, which reads
        /// PartnerCacheRow as it stands at that moment. Assigning null clears the panel.
        /// </summary>
        public PartnerCacheRow.ContractRow PartnerContractCacheRow
        {
            get => _partnerContractRow;
            set
            {
                _partnerContractRow = value;
                FillParnerCardInfo();
            }
        }

        /// <summary>
        /// Unlike the contract property, setting the partner does not refresh the card panel.
        /// </summary>
        public PartnerCacheRow PartnerCacheRow
        {
            get => _partnerCacheRow;
            set
            {
                _partnerCacheRow = value;
            }
        }

        /// <summary>
        /// Базовый документ приёма предоплаты, по которому выполняется возврат
        /// </summary>
        public CashIn                BaseDocument;

        /// <summary>
        /// Owning sale window. It is cast to SaleWindow when a receipt lookup needs the time shown
        /// in its status bar.
        /// </summary>
        private BasePOSSaleWindow    _owner;

        /// <summary>
        /// The sale window becomes the WPF owner of this dialog.
        /// </summary>
        public PrintPrePaymentReturnTouchWindow(BasePOSSaleWindow saleWindow)
        {
            InitializeComponent();
            _owner = saleWindow;
            Owner = _owner;

            TE_Code.Focus();
            ASFontHelper.SetFontSettings(this);
        }



        private void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A document with an empty ISN counts as not loaded, so printing requires a
                // successful receipt lookup first.
                if ((BaseDocument == null) || (BaseDocument.ISN == Guid.Empty))
                {
                    throw new ASException(QuataVik.SME.Common.Resources.BaseDocNeedsForECRC);
                }

                if (!TE_Code.Text.Trim().IsNumeric())
                {
                    throw new ASException(Trade.Common.Resources.IsNotNumeric);
                }

                // Trimmed text that passed IsNumeric is parsed here. A parse failure is routed to
                // ErrorHandler like the validation errors.
                _amount = Convert.ToDecimal(TE_Code.Text.Trim());

                // DialogResult is set only on the success path, so any thrown validation error
                // leaves the dialog open.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
            finally
            {
                // This also runs on success, so the field is always emptied after Print.
                TE_Code.Text = "";
                TE_Code.Focus();
            }

        }

        private void CardButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The field is treated as a bare card number, without the prefix/suffix validation
                // of the default reader path.
                ReadMagneticCard(TE_Code.Text.Trim(), false);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
            finally
            {
                TE_Code.Text = "";
                TE_Code.Focus();
            }
        }

        /// <summary>
        /// Assigning null to the contract clears the card number, holder and balance fields.
        /// PartnerCacheRow keeps its value.
        /// </summary>
        private void ClearCardButton_Click(object sender, RoutedEventArgs e)
        {
            PartnerContractCacheRow = null;
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ReturnECRNumberButton_Click(object sender, RoutedEventArgs e)
        {
            // Declared outside the try so the catch can tell whether a document had been
            // identified before the failure.
            var docISN = Guid.Empty;
            try
            {
                // Blank input does nothing beyond the finally block clearing the field.
                if (!string.IsNullOrWhiteSpace(TE_Code.Text))
                {
                    if (!TE_Code.Text.Trim().IsNumeric())
                    {
                        throw new ASException(Trade.Common.Resources.IsNotNumeric);
                    }
                    // Receipt numbers are left-padded with zeros to eight characters, e.g. "123"
                    // becomes "00000123". Longer input is left unchanged.
                    if (TE_Code.Text.Length < 8)
                    {
                        TE_Code.Text = new string('0', 8 - TE_Code.Text.Length) + TE_Code.Text;
                    }

                    // Only a SaleWindow owner is searched. For other owners, docISN stays
                    // Guid.Empty when the document is loaded below.
                    var saleWindow = _owner as SaleWindow;
                    if (saleWindow != null)
                    {
                        // The search key is the padded number, the date part of the time shown in
                        // the sale window's status bar, and the cash-in document type.
                        var docIsnList = TradeSettings.CreateTradeClient().CommonServices.GetDocISNByECRN(TE_Code.Text.Trim(), Convert.ToDateTime(saleWindow.StatusBar.TB_Time.Text).Date.ToDateOnly(), DocumentTypeSE.CashIn.Value);

                        // A single match is taken directly. Zero or several matches open a touch
                        // grid so the cashier can pick one; cancelling or selecting nothing leaves
                        // docISN empty.
                        if (docIsnList.Count == 1)
                        {
                            docISN = docIsnList[0];
                        }
                        else
                        {
                            var DropDown = new BaseECRCheckDocuments(TE_Code.Text.Trim(), Convert.ToDateTime(saleWindow.StatusBar.TB_Time.Text).ToDateOnly(), DocumentTypeSE.CashIn.Value.ToString());

                            var screen = new TouchGridControl<BaseECRCheckDocumentsDataProvider.DataRow>(this, DropDown, "BaseECRCheckDocumentsGrid");

                            if (screen.ShowDialog().Value && screen.SelectedRow != null)
                            { 
                                docISN = screen.SelectedRow.ISN;
                            }
                        }
                    }

                    // This replaces any previously loaded base document. The cast throws if the
                    // loaded document is not a CashIn.
                    BaseDocument = (CashIn)Settings.DocumentService.Load(docISN);


                    TB_Base.Text = Trade.Common.Resources.PrePayBase + ':';
                    TB_ReturnInfo1.Text = Trade.Common.Resources.PrePaymentECRN + " " + TE_Code.Text.Trim();
                    // The second line shows the document date, its sum rounded to two places, and
                    // the currency word.
                    TB_ReturnInfo2.Text = (QuataVik.SME.Common.Resources.DateShort + " " + BaseDocument.DocDate.ToShortDateString() + " " +
                                                        BaseDocument.Summ.Value.RoundAs(2) + " " + QuataVik.SME.Common.Resources.DramWordSmallLetter).ToString();

                    TB_ReturnInfo1.Foreground = Settings.IsDarkTheme ? System.Windows.Media.Brushes.White : System.Windows.Media.Brushes.Black; ;
                    TB_ReturnInfo2.Foreground = Settings.IsDarkTheme ? System.Windows.Media.Brushes.White : System.Windows.Media.Brushes.Black; ;
                }
            }
            catch (Exception ex)
            {
                // The prompt text and warning colour are restored only when no document was
                // identified. A failure after a match keeps the labels already shown, and every
                // failure is still reported.
                if (docISN == Guid.Empty)
                {
                    TB_Base.Text = "";
                    TB_ReturnInfo1.Text = Trade.Common.Resources.FilECRNforPrePaymentReturn;
                    TB_ReturnInfo2.Text = Trade.Common.Resources.number;

                    TB_ReturnInfo1.Foreground = (System.Windows.Media.SolidColorBrush)(new System.Windows.Media.BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#fb736f" : "#dd0326"));
                    TB_ReturnInfo2.Foreground = (System.Windows.Media.SolidColorBrush)(new System.Windows.Media.BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#fb736f" : "#dd0326"));
                }

                Settings.ErrorHandler(ex);
            }
            finally
            {
                TE_Code.Text = "";
                TE_Code.Focus();
            }
        }

        /// <summary>
        /// C clears the field, BackSpace drops its last character, and numeric keys append their
        /// text. Other commands are ignored.
        /// </summary>
        private void NumericTouchPadButton_Click(object sender, SaleWindowHelper.ButtonClickEventArgs e)
        {
            if (e.ButtonCommand.Equals(SaleWindowHelper.ButtonCommands.C))
            {
                RelaseCButton();
                return;
            }
            if (e.ButtonCommand.Equals(SaleWindowHelper.ButtonCommands.BackSpace))
            {
                ReleaseBackSpaceButton();
                return;
            }
            if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.Numeric)
            {
                ForwardSymbolToSearchPanel(((SaleWindowHelper.ButtonNumericClickEventArgs)e).ButtonText);
            }
        }

        /// <summary>
        /// The field is emptied and focused before the combined text is written back, so after a
        /// touch key press the field is focused with the digit appended.
        /// </summary>
        private void ForwardSymbolToSearchPanel(string value)
        {
            var currentValue = TE_Code.Text;
            TE_Code.Text = "";
            TE_Code.Focus();
            TE_Code.Text = currentValue + value;
        }

        /// <summary>
        /// Відображає інформацію за карткою лояльності
        /// </summary>
        private void FillParnerCardInfo()
        {
            // Any failure here, including the balance request, is swallowed without a message,
            // which can leave the panel partly updated.
            try
            {
                // Both the contract and the partner must be present. Otherwise the panel shows
                // empty card fields and a zero balance.
                if ((PartnerContractCacheRow == null) || (PartnerCacheRow == null))
                {
                    TB_CardNumber.Text = "";
                    TB_CardHolderName.Text = "";
                    TB_PartSumma.Text = 0M.CurrencyFormat(16, 2);
                    TB_PartSumma.Foreground = Settings.IsDarkTheme ? System.Windows.Media.Brushes.White : System.Windows.Media.Brushes.Black;
                }
                else
                {
                    TB_CardNumber.Text = PartnerContractCacheRow.DiscountCard.Trim();
                    TB_CardHolderName.Text = PartnerCacheRow.Caption + " (" + PartnerContractCacheRow.Caption + ")";

                    // The balance is fetched from the trade service on each refresh by partner id
                    // and contract, with an empty string as the third argument.
                    var summSum = TradeSettings.CreateTradeClient().CommonServices.GetCurrentPartnerRemByContract(
                        PartnerCacheRow.Id,
                        PartnerContractCacheRow.Contract,
                        "");
                    TB_PartSumma.Text = summSum.SummCurr.CurrencyFormat(16, 2);
                    // A negative balance gets a warning colour picked by theme, while zero and
                    // positive balances use the normal text colour.
                    if (summSum.SummCurr < 0)
                    {
                        TB_PartSumma.Foreground = (System.Windows.Media.SolidColorBrush)(new System.Windows.Media.BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#fb7376" : "#dd0326"));
                    }
                    else
                    {
                        TB_PartSumma.Foreground = Settings.IsDarkTheme ? System.Windows.Media.Brushes.White : System.Windows.Media.Brushes.Black;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// With byPrefixSuffix true, the raw reader data must pass MCRInfo validation and the card
        /// number is extracted from it; with false, the input itself is the card number. Blank
        /// input is ignored, and errors go to ErrorHandler rather than to the caller.
        /// </summary>
        private void ReadMagneticCard(string cardData, bool byPrefixSuffix = true)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(cardData))
                {
                    string cardNumber;

                    if (!byPrefixSuffix)
                    {
                        cardNumber = cardData;
                    }
                    else
                    {
                        if (MCRInfo.GetInstance().IsValidCard(cardData))
                        {
                            cardNumber = MCRInfo.GetInstance().GetCardNumber(cardData);
                        }
                        else
                        {
                            throw new ASException(Trade.Common.Resources.InvalidCardCode);
                        }
                    }

                    PartnerCacheRow partner;
                    // The contract is assigned first, which refreshes the panel, and the partner
                    // returned by the same lookup is stored afterwards.
                    PartnerContractCacheRow = TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardNumber, out partner);
                    PartnerCacheRow = partner;
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        private void ReleaseBackSpaceButton()
        {
            if (TE_Code.Text.Length > 0)
            {
                var currentValue = TE_Code.Text;
                TE_Code.Text = "";
                TE_Code.Focus();
                // Left keeps all but the last character, e.g. "1234" becomes "123". An empty field
                // is left as it is.
                TE_Code.Text = currentValue.Left(currentValue.Length - 1);
            }
        }

        /// <summary>
        /// Empties the input field entirely and keeps focus on it.
        /// </summary>
        private void RelaseCButton()
        {
            TE_Code.Focus();
            TE_Code.Text = "";
        }
    }
}
