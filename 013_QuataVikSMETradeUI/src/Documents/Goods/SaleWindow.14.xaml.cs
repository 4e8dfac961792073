/*
 * Handles several point-of-sale actions in the sale window. It checks scanned marking codes, which
 * can remove a code that is already on a row or turn a new one into a GTIN barcode. It also builds
 * cash-in and cash-out documents, deletes rows, sets the next document number, registers a buyer
 * from an unknown card, totals or clears used bonus, and reprices a row after its unit changes.
 * The methods share _materialsRowsList and the CodeTextEdit input (with _realText). When a setting
 * forbids an action, they fall back to a UserAuthenticationDialogWindow for that permission id.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Layout.Core;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using QuataVik.SME.Trade.Client;
using static QuataVik.SME.Core.UI.Settings;
using DataTable = System.Data.DataTable;
using Button = System.Windows.Controls.Button;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    #region Documentation
    /// <inheritdoc />
    /// <summary>
    /// Wpf class - Sale
    /// </summary>
    #endregion
    public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        /// <summary>
        /// Delegate types whose parameter lists match the data used to clear or fill the info panel
        /// and the pole display.
        /// </summary>
        private delegate void DelegateClearInfoPanel();
        private delegate void DelegateClearPoleDisplay(bool clearAll, string messageForPoleDispaly);
        private delegate void DelegateSetBuyerInfoToPoleDisplay(string buyerCode, string buyerName, string contractCode, decimal currentAccumulatedBonus, decimal currentBonusRemain);
        private delegate void DelegateSetChangeInfoToPoleDisplay(decimal change);
        private delegate void DelegateSetRowCountInfoToPoleDisplay(int rowCount);
        private delegate void DelegateSetRowInfoToInfoPanel(SaleRow row);
        private delegate void DelegateSetRowInfoToPoleDisplay(SaleRow row);
        private delegate void DelegateSetTotalInfoToPoleDisplay(decimal total, decimal discountSum, decimal cashSum, decimal nonCashSum, decimal usedBonusSum, decimal fromPrePaySumm, decimal creditSaleSumm, decimal sumForPay);
        private delegate void RowInfoChangedEventHandler(SaleRow saleRow);

        /// <summary>
        /// Returns null and leaves eanBarCode untouched when marking is off. Otherwise it reads
        /// CodeTextEdit.Text as a marking code. A code already on a row starts the removal flow,
        /// returns null and sets skipMarking to true so the caller stops. A new code is validated,
        /// its GTIN replaces eanBarCode, and the matching marking cache row is returned.
        /// </summary>
        private MaterialCacheRow GetMaterialFromScannedMark(ref string eanBarCode, out bool skipMarking)
        {
            skipMarking = false;
            if (_useMarking)
            {
                // Encoding.Unicode is UTF-16 little-endian, so each character takes two bytes, low
                // byte first, and the next lines join them back. Any code unit above 127 means the
                // scan came in with a non-English keyboard layout. For example, U+0430 gives bytes
                // 0x30, 0x04, which join to 1072. The input is then cleared and an ASException is
                // thrown.
                var b = Encoding.Unicode.GetBytes(CodeTextEdit.Text);
                for (var i = 0; i <= b.Length - 2; i += 2)
                {
                    var currentChar = (b[i + 1] << 8) | b[i];
                    if (currentChar > 127)
                    {
                        CodeTextEdit.Text = "";
                        _realText = "";
                        CodeTextEdit.Focus();
                        var message = QuataVik.SME.Common.Resources.KeyboardLanguageForMarkingScanShouldBeEnglish;
                        throw new ASException(message);
                    }
                }

                // A code found in any row's MarkingList counts as a request to take that mark off
                // the row, after confirmation.
                var checkIfMarkingIsAdded = _materialsRowsList.FirstOrDefault(r => r.MarkingList.Contains(CodeTextEdit.Text));
                if (checkIfMarkingIsAdded != null)
                {
                    ScannerMessageBoxWindow scannerMessageBoxWindow = new(Common.Resources.ConfirmDeleteDataMatrix, this);
                    if ((bool)scannerMessageBoxWindow.ShowDialog())
                    {
                        checkIfMarkingIsAdded.MarkingList.Remove(CodeTextEdit.Text);

                        // Quantity is lowered only for rows with at least one unit that are
                        // neither deleted nor gifts. The pattern at the next check is also true
                        // when no material is found, so only weight goods are left out.
                        if (checkIfMarkingIsAdded.Quantity >= 1 && !checkIfMarkingIsAdded.IsDeleted && !checkIfMarkingIsAdded.IsGift)
                        {
                            var currentMaterial = TradeSettings.TradeCacheService.Material.GetItem(checkIfMarkingIsAdded.ItemCode);
                            if (currentMaterial is not { IsWeight: true })
                            {
                                var isAuthenticatedOut = false;
                                var allowPOSDecreaseQuantity = Settings.ParametersService.AllowPOSDecreaseQuantity();

                                // When the setting forbids lowering quantity, a successful
                                // authentication grants it. isAuthenticatedOut also lets the row
                                // be deleted at zero without asking again.
                                if (!allowPOSDecreaseQuantity)
                                {
                                    UserAuthenticationDialogWindow userAuthenticationDialogWindow = new(this,
                                        QuataVik.SME.Trade.Common.Parameters.Definitions.AllowPOSDecreaseQuantity.Id);
                                    isAuthenticatedOut = (bool)userAuthenticationDialogWindow.ShowDialog();
                                    allowPOSDecreaseQuantity = isAuthenticatedOut;
                                }

                                if (allowPOSDecreaseQuantity)
                                {
                                    checkIfMarkingIsAdded.Quantity -= 1;
                                    // At zero the row is deleted if the setting or the earlier
                                    // authentication allows it; otherwise a second authentication
                                    // is asked for. If that is refused, the row stays with
                                    // quantity 0 and the grid is refreshed.
                                    if (checkIfMarkingIsAdded.Quantity == 0)
                                    {
                                        if (Settings.ParametersService.AllowPOSDeleteRow() || isAuthenticatedOut)
                                        {
                                            DeleteRowAndRefreshDocumentFields(checkIfMarkingIsAdded);
                                            // Clearing the reference after deletion makes the
                                            // later ChangeMarkingStatus call return at once.
                                            checkIfMarkingIsAdded = null;
                                        }
                                        else
                                        {
                                            UserAuthenticationDialogWindow userAuthenticationDialogWindow = new(this,
                                                QuataVik.SME.Trade.Common.Parameters.Definitions.AllowPOSDeleteRow.Id);
                                            if ((bool)userAuthenticationDialogWindow.ShowDialog())
                                            {
                                                DeleteRowAndRefreshDocumentFields(checkIfMarkingIsAdded);
                                                checkIfMarkingIsAdded = null;
                                            }
                                            else
                                            {
                                                ChangeQuantityAndRefreshGrid(checkIfMarkingIsAdded,
                                                    checkIfMarkingIsAdded.Quantity);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        ChangeQuantityAndRefreshGrid(checkIfMarkingIsAdded,
                                            checkIfMarkingIsAdded.Quantity);
                                    }
                                }
                            }
                        }

                        // Recomputes the marking status of the surviving row, now with one fewer
                        // mark.
                        ChangeMarkingStatus(checkIfMarkingIsAdded);
                    }

                    // The input is cleared whether or not removal was confirmed. A scan captured
                    // by the dialog while it was open is then put into the input and run through
                    // ReadBarCode.
                    CodeTextEdit.Text = "";
                    _realText = "";
                    CodeTextEdit.Focus();
                    if (!string.IsNullOrWhiteSpace(scannerMessageBoxWindow.ScannerData))
                    {
                        CodeTextEdit.Text = scannerMessageBoxWindow.ScannerData;
                        ReadBarCode(scannerMessageBoxWindow.ScannerData);
                    }

                    skipMarking = true;
                    return null;
                }

                // Validation runs first, so a malformed code throws before any GTIN extraction.
                MarkingHelper.ValidateMarkingCode(CodeTextEdit.Text);

                var output =
                    Helpers.MarkingHelpers.ExtractGTINFromDataMatrix(CodeTextEdit.Text, out var currentMarkingCache);
                eanBarCode = output;

                return currentMarkingCache;
            }

            return null;
        }
        #region Events
        /// <summary>
        /// Handlers are attached before the modal ShowDialog call. Tax code, find buyer and last
        /// ECR check all go to SaleButtonsUserControl_ButtonClick; the remaining buttons go to
        /// SaleOtherButtonsPadWindowButton_Click.
        /// </summary>
        private void OnOtherButtonsButtonClick()
        {
            SaleOtherTouchButtonsPadWindow saleOtherTouchButtonsPadWindow = new(this);
            saleOtherTouchButtonsPadWindow.ButtonClick += SaleOtherButtonsPadWindowButton_Click;
            saleOtherTouchButtonsPadWindow.TaxCodeButtonClick += SaleButtonsUserControl_ButtonClick;
            saleOtherTouchButtonsPadWindow.FindBuyerButtonClick += SaleButtonsUserControl_ButtonClick;
            saleOtherTouchButtonsPadWindow.LastCheckECRButtonClick += SaleButtonsUserControl_ButtonClick;
            saleOtherTouchButtonsPadWindow.ShowDialog();
        }

        /// <summary>
        /// After the amount dialog is confirmed, builds a CashIn or CashOut document, stores it,
        /// shows a notification with the stored number and prints it in one of two ways. isCashIn
        /// picks the document type, the titles and the messages.
        /// </summary>
        private void CashIOClick(bool isCashIn)
        {
            try
            {
                CashIOTouchWindow cashIOTouchWindow = new(this);
                cashIOTouchWindow.Title = isCashIn ? Common.Resources.CashIn : Common.Resources.CashOut;
                if ((bool)cashIOTouchWindow.ShowDialog())
                {
                    // Without a default transit cash desk, OpType "1" is used and the current
                    // buyer and contract are attached if one is set. With one, OpType "2" is used
                    // and the transit desk is set as the other side: CashOutDesk for a cash in,
                    // CashInDesk for a cash out.
                    var defaultTransitCash = Settings.ParametersService.DefaultTransitCash();
                    TradeDocument document;
                    if (isCashIn)
                    {
                        var cashIn = Settings.DocumentService.Create<CashIn>((short)DocumentTypeSE.CashIn);
                        if (string.IsNullOrWhiteSpace(defaultTransitCash))
                        {
                            cashIn.OpType = "1";
                            cashIn.PayerName = Common.Resources.CashIn;
                            if (!string.IsNullOrWhiteSpace(_partnerCode))
                            {
                                cashIn.PartnerContractGroup.PartnerCode = _partnerCode;
                                cashIn.PartnerContractGroup.ContractCode = _contract;
                            }
                        }
                        else
                        {
                            cashIn.CashOutDesk = defaultTransitCash;
                            cashIn.PayerName = Common.Resources.CashIn;
                            cashIn.OpType = "2";
                        }
                        document = cashIn;
                    }
                    else
                    {
                        var cashOut = Settings.DocumentService.Create<CashOut>((short)DocumentTypeSE.CashOut);
                        if (string.IsNullOrWhiteSpace(defaultTransitCash))
                        {
                            cashOut.OpType = "1";
                            cashOut.ReceiverName = Common.Resources.CashOut;
                            if (!string.IsNullOrWhiteSpace(_partnerCode))
                            {
                                cashOut.PartnerContractGroup.PartnerCode = _partnerCode;
                                cashOut.PartnerContractGroup.ContractCode = _contract;
                            }
                        }
                        else
                        {
                            cashOut.CashInDesk = defaultTransitCash;
                            cashOut.ReceiverName = Common.Resources.CashOut;
                            cashOut.OpType = "2";
                        }
                        document = cashOut;
                    }

                    document.CashDesk = _defaultCash; 
                    document.DocDate = DateTime.Now.Date.ToDateOnly();
                    document.CurrCode = _currCode;
                    document.Summ = cashIOTouchWindow.Amount;
                    document.CashierShiftNumber = _currentShiftNum;
                    // For AMD the NCC sum equals the amount. Other currencies fetch the rate for
                    // the document date and use amount times Rate divided by Base, rounded to 2
                    // places; for example, 100 at Rate 400 and Base 1 gives 40000.00.
                    if (document.CurrCode == "AMD")
                    {
                        document.SummNCC = document.Summ;
                    }
                    else
                    {
                        document.ExchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(document.CurrCode, document.DocDate);
                        document.SummNCC = (document.Summ.Value * document.ExchangeRate.Rate / document.ExchangeRate.Base).RoundAs(2);
                    }
                    // The cash desk cache row is read here and passed to PrintCashIOCheck when a
                    // receipt is printed.
                    var cashCacheRow = TradeSettings.TradeCacheService.Cash.GetItem(document.CashDesk);
                    document.Owner = Settings.LoginService.UserName;
                    document.OwnerID = Settings.LoginService.UserId;
                    if (!isCashIn)
                    {
                        // StoreAndLoad returns the saved document, which supplies the DocNum shown
                        // in the notification and the data used for printing.
                        document = Settings.DocumentService.StoreAndLoad((CashOut)document, new StoreRequest { WithoutAccessCheck = true });
                    }
                    else
                    {
                        document = Settings.DocumentService.StoreAndLoad((CashIn)document, new StoreRequest { WithoutAccessCheck = true });
                    }
                    TradeNotificationHelper.ShowTradeDefaultNotification(isCashIn ? Common.Resources.CashIn : Common.Resources.CashOut, isCashIn? string.Format(Common.Resources.CashInCreatedNotification, document.DocNum) : string.Format(Common.Resources.CashOutCreatedNotification, document.DocNum));
                    // Printing takes exactly one path. If the dialog's Print flag is off, the user
                    // may print through the print template set for the current user and document
                    // type, and a missing template shows a stop message. If the flag is on, a
                    // receipt is printed through PrintCashIOCheck.
                    if (!cashIOTouchWindow.Print)
                    {
                        if (MessageBox.Show(string.Format(Common.Resources.PrintDoc, isCashIn ? Common.Resources.CashIn : Common.Resources.CashOut), Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            var printTemplateCode = Settings.ParametersService.GetCurrentUserPrintTemplate(document.POType);
                            if (string.IsNullOrWhiteSpace(printTemplateCode))
                            {
                                MessageBox.Show(string.Format(Common.Resources.PrintTemplateIsMissing, Settings.LoginService.UserName, isCashIn ? Common.Resources.CashIn : Common.Resources.CashOut), Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Stop);
                            }
                            else
                            {
                                Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(document, PrintMode.Print, printTemplateCode, CheckPrinterInfo.GetInstance().CheckPrinterName, 1, true, "");
                            }
                        }
                    }
                    if (cashIOTouchWindow.Print) //Печать чека
                    {
                        PrintCashIOCheck(document, cashCacheRow, isCashIn);
                    }
                }
            }
            catch (Exception ep)
            {
                // Any failure, such as a store error or a failed rate lookup, goes to ErrorHandler
                // and does not leave the click handler.
                ErrorHandler(ep);
            }
        }
        #endregion

        /// <summary>
        /// Удаление строки из документа по нажатию на кнопку "Удалить строку" в гриде
        /// </summary>
        private void OnDeleteRowButtonClick()
        {
            // Acts on the focused grid row. Nothing happens when no row is focused or the row is a
            // gift. Deletion needs either the setting or a successful authentication for the
            // delete permission.
            var focusedRowHandle = InnerView.FocusedRowHandle;
            var saleRowForDelete = (SaleRow)GridControl.GetRow(focusedRowHandle);
            if (saleRowForDelete != null && !saleRowForDelete.IsGift)
            {
                if (Settings.ParametersService.AllowPOSDeleteRow())
                {
                    DeleteRowAndRefreshDocumentFields(saleRowForDelete);
                }
                else
                {
                    var userAuthenticationDialogWindow = new UserAuthenticationDialogWindow(this, QuataVik.SME.Trade.Common.Parameters.Definitions.AllowPOSDeleteRow.Id);
                    if ((bool)userAuthenticationDialogWindow.ShowDialog())
                    {
                        DeleteRowAndRefreshDocumentFields(saleRowForDelete);
                    }
                }
            }
        }

        /// <summary>
        /// Получение номера следующего документа согласно настроенного ид.ключа последовательности
        /// </summary>
        private void SetNextDocumentNumber()
        {
            // Key holds the number shown in the header and Value holds its source, kept in
            // _docNumOfferSource. The title is built after the header text is set, so it shows the
            // new number.
            var documentNumberAndSource = SaleWindowHelper.GetNextDocumentNumberAndRefreshOfflineIfNeeded(_docType);
            SaleHeader.TB_SaleNum.Text = documentNumberAndSource.Key;
            _docNumOfferSource = documentNumberAndSource.Value;
            Title = SaleHeader.TB_SaleNumCaption.Text + SaleHeader.TB_SaleNum.Text;
        }

        /// <summary>
        /// Moving the caret to the end makes further typed or scanned characters append to the
        /// existing text.
        /// </summary>
        private void CodeTextEdit_FocusAndMoveCursorToEnd()
        {
            CodeTextEdit.Focus();
            CodeTextEdit.SelectionStart = CodeTextEdit.Text.Length;
        }
        /// <summary>
        /// A null row does nothing. Whether the row is markable depends on the item, the marking
        /// flag, whether the row already has marks, and the date parsed from the status bar time.
        /// Markable rows get a status built from the mark count against the quantity; other rows
        /// get an empty status.
        /// </summary>
        private void ChangeMarkingStatus(SaleRow row)
        {
            if (row == null)
            {
                return;
            }

            MarkingHelpers.IsGoodMarkable(row.ItemCode, _useMarking, row.MarkingList.Count != 0,
                Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), out bool isMarkable);
            row.IsRowMarkable = isMarkable;
            row.MarkingStatus = isMarkable
                ? MarkingHelper.GetMarkingStatus(row.MarkingList.Count, row.Quantity)
                : "";
        }

        /// <summary>
        /// Открывает окно добавления нового покупателя
        /// </summary>
        /// <param name="cardNumber">Номер карты</param>
        private void AddNewBuyerWindow(string cardNumber)
        {
            // The input is cleared first. Each of the two settings, if it is off, throws an
            // ASException with the "valid card does not exist" message, which the catch below
            // shows. Answering No ends the method quietly.
            try
            {
                CodeTextEdit.Clear();
                if (!Settings.ParametersService.AllowToRegisterNewBuyer())
                {
                    throw new ASException(String.Format(Common.Resources.ValidCardNotExist, cardNumber));
                }

                if (!Settings.ParametersService.AllowToAddNewBuyerWithNotRegisteredBuyerCard())
                {
                    throw new ASException(String.Format(Common.Resources.ValidCardNotExist, cardNumber));
                }

                if (MessageBox.Show(String.Format(Common.Resources.AcceptToAddNewBuyerWithCardCode, cardNumber), Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question) ==
                    MessageBoxResult.No)
                {
                    return;
                }

                var newBuyerWindow = new NewBuyerWindow(this, cardNumber);
                // Buyer fields are filled only if the dialog was confirmed, returned a partner
                // code, and the partner has contracts. Any current buyer is cleared first, and the
                // contract marked IsDefault supplies the discount card.
                if (newBuyerWindow.ShowDialog().Value && !string.IsNullOrWhiteSpace(newBuyerWindow.PartnerCode))
                {
                    var partner = TradeSettings.TradeCacheService.Partner.GetItem(newBuyerWindow.PartnerCode);
                    if (partner.Contracts.Count > 0)
                    {
                        if (!String.IsNullOrWhiteSpace(_partnerCode))
                        {
                            ClearPartnerCard();
                        }

                        var contract = partner.Contracts.First(row => row.IsDefault);
                        FillBuyerFields(contract.DiscountCard, partner, contract);
                    }
                }
            }
            catch (ASException ex)
            {
                ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Суммарная стоимоть использованного бонуса для документа
        /// </summary>
        /// <returns></returns>
        private decimal CalcUsedBonusSumm()
        {
            // Adds up UsedBonus over every row in _materialsRowsList; an empty list gives 0.
            decimal usedBonusSumm = 0;
            foreach (var row in _materialsRowsList)
            {
                usedBonusSumm = usedBonusSumm + row.UsedBonus;
            }

            return usedBonusSumm;
        }

        /// <summary>
        /// Обнуляем использованный бонус для каждой строки
        /// </summary>
        private void RemoveUsedBonusFromRows()
        {
            // Sets UsedBonus to 0 on every row so the bonus can be applied again from scratch.
            foreach (var row in _materialsRowsList)
            {
                row.UsedBonus = 0;
            }
        }

        /// <summary>
        /// Reprices a row whose UnitCode has already been changed and then recomputes its totals.
        /// If the new unit is not in the cache, price and barcode are left as they were.
        /// </summary>
        private void UnitChanged(SaleRow saleRow, string oldUnitCode)
        {
            var unitCode = saleRow.UnitCode;

            var qntUnitCacheRow = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCode);
            if (qntUnitCacheRow != null)
            {
                var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(saleRow.ItemID);
                var curQntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(saleRow.ItemCode, qntUnitCacheRow.Code);
                var curBarCodeRow = TradeSettings.TradeCacheService.Material.GetBarCode(saleRow.ItemID, qntUnitCacheRow.Code);
                // Non-retail sales and service items use the price list when one is set. Offline
                // mode reads the price from the cache; online mode asks by date and currency. A
                // price of 0 falls back to converting the old price between units. Retail goods
                // are always converted between units.
                if (!_isRetail || materialCacheRow.Type == ItemTypesSE.Services.Value)
                {
                    if (!string.IsNullOrWhiteSpace(_priceListType))
                    {
                        decimal price;
                        if (QuataVik.SME.Core.UI.Settings.IsOffline)
                        {
                            price = Helpers.PriceHelper.GetPriceForGivenPriceListAndVATTypeFromCache(_priceListType, _vatType, saleRow.ItemCode, qntUnitCacheRow.Code);
                        }
                        else
                        {
                            price = Helpers.PriceHelper.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, saleRow.ItemID, qntUnitCacheRow.Code, StatusBar.TB_Time.Text.ToDateOnly(), _currCode);
                        }

                        if (price == 0)
                        {
                            price = Helpers.PriceHelper.GetPriceForUnit(oldUnitCode, unitCode, saleRow.Price, saleRow.ItemCode);
                        }

                        saleRow.Price = Common.Methods.RoundPrice(price, _priceListTypeRoundDgr);
                    }
                    else
                    {
                        // Without a price list, the price is scaled by unit coefficients. For
                        // example, 1200 for a unit with Coef 12 becomes 1200 / 12 * 1 = 100 for a
                        // unit with Coef 1. The price stays the same if the old unit is not found.
                        var oldQntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(saleRow.ItemCode, oldUnitCode);
                        if (oldQntUnitRow != null)
                        {
                            saleRow.Price = (saleRow.Price / oldQntUnitRow.Coef * curQntUnitRow.Coef).RoundAs(2);
                            saleRow.Price = Common.Methods.RoundPrice(saleRow.Price, _priceListTypeRoundDgr);
                        }
                    }
                }
                else
                {
                    saleRow.Price = Helpers.PriceHelper.GetPriceForUnit(oldUnitCode, unitCode, saleRow.Price, saleRow.ItemCode);
                }
                // The barcode follows the new unit, or is set to empty when that unit has no
                // barcode.
                saleRow.BarCode = curBarCodeRow == null ? "" : curBarCodeRow.BarCode;
            }

            saleRow.UnitCode = unitCode;

            // Totals follow the price. For example, quantity 3 at price 100 with a 5% discount
            // gives a base of 300, a discount of 15.00, Summa 285.00, DiscountSumma 15.00 and
            // BeginSumma 300.00.
            var tmpSum = saleRow.Quantity * saleRow.Price;
            saleRow.Summa =
                (tmpSum - (tmpSum * saleRow.Discount / 100).RoundAs(2)).RoundAs(2);
            saleRow.DiscountSumma = (tmpSum - saleRow.Summa).RoundAs(2);

            saleRow.BeginSumma = tmpSum.RoundAs(2);
        }
    }
}
