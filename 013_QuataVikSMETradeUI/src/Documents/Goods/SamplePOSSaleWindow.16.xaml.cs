/*
 * Part of the touch POS sale window: it handles rescanned and new marking codes, cash-in and
 * cash-out documents, row deletion, registering a buyer from an unknown card, repricing a row
 * after its unit changes, and numbering the sale. The methods share the search box text, which is
 * cleared together with _realText and refocused after each scan, as well as the sale rows and the
 * buyer fields. Actions the parameters forbid fall back to a UserAuthenticationDialogWindow for
 * that parameter's Id. Cash documents are stored first and printed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.IO.Ports;
using DevExpress.Xpf.Printing;

using Ardalis.SmartEnum;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Caches;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Constants;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using QuataVik.ECRConnector;
using QuataVik.EMarkReceiptClient;
using QuataVik.ElScaleConnector;

using System.Linq;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using QuataVik.TaxService;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.SmartEnums;
using Microsoft.Extensions.DependencyInjection;
using System.Windows.Media.TextFormatting;
using QuataVik.SME.Trade.UI.Documents.Goods;
using System.Media;
using DevExpress.Xpf.Editors;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Interaction logic for SamplePOSSaleWindow.xaml
    /// </summary>
    public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        /// <summary>
        /// Returns null with skipMarking false when marking is off. When the scanned code is
        /// already on a row, it handles removing it and returns null with skipMarking true, so the
        /// caller should stop processing. For a new code it returns the unit material and replaces
        /// eanBarCode with the GTIN taken from the code.
        /// </summary>
        private Common.Models.Caches.MaterialCacheRow GetMaterialFromScannedMark(ref string eanBarCode, out bool skipMarking)
        {
            skipMarking = false;

            #region Отмеченный товар

            if (_useMarking)
            {
                // Encoding.Unicode is UTF-16 little-endian, so each character is two bytes and the
                // loop steps by 2.
                byte[] data = Encoding.Unicode.GetBytes(_posSearchPanelControl.CodeSearchTextEdit.Text);
                for (var i = 0; i <= data.Length - 1; i += 2)
                {
                    // Rebuilds the character code from the high byte data[i+1] and the low byte
                    // data[i]. For example, 'A' is bytes 0x41,0x00, giving 65, which passes; a
                    // Cyrillic 'а' is 0x30,0x04, giving 1072, which is above 127 and rejects the
                    // scan.
                    var value = data[i + 1] << 8 | data[i];
                    if (value > 127)
                    {
                        // Clears and refocuses the search box before throwing, so the next scan
                        // starts from an empty field.
                        _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                        _realText = "";
                        _posSearchPanelControl.CodeSearchTextEdit.Focus();
                        throw new ASException(
                                QuataVik.SME.Common.Resources.KeyboardLanguageForMarkingScanShouldBeEnglish);
                    }
                }

                // Matches the exact scanned text against every row's MarkingList. Scanning a code
                // that is already on the sale is treated as a request to remove it.
                SaleRow markedRow = _materialsRowsList.FirstOrDefault(r => r.MarkingList.Contains(_posSearchPanelControl.CodeSearchTextEdit.Text));

                if (markedRow != null)
                {
                    // ScannerData on this window can hold a code scanned while the dialog was
                    // open. It is replayed further down whatever the answer was.
                    ScannerMessageBoxWindow window =
                        new ScannerMessageBoxWindow(Trade.Common.Resources.ConfirmDeleteDataMatrix, this);
                    if (window.ShowDialog().Value)
                    {
                        markedRow.MarkingList.Remove(_posSearchPanelControl.CodeSearchTextEdit.Text);
                        // Quantity is reduced only for a live, non-gift row with a quantity of at
                        // least 1. Otherwise only the code is removed.
                        if (markedRow.Quantity >= 1 && !markedRow.IsDeleted && !markedRow.IsGift)
                        {
                            // An item missing from the cache counts as non-weight through "??
                            // false". Weight items keep their quantity.
                            if (!(TradeSettings.TradeCacheService.Material.GetItem(markedRow.ItemCode, false)?.IsWeight ?? false))
                            {
                                // userAuthenticated stays true after a successful supervisor
                                // login, so the delete check below can reuse it without a second
                                // prompt.
                                bool userAuthenticated = false;
                                bool allowPOSDecreaseQuantity =
                                    TradeSettings.ParametersService.AllowPOSDecreaseQuantity();
                                if (!allowPOSDecreaseQuantity)
                                {
                                    userAuthenticated = new UserAuthenticationDialogWindow(this, Trade.Common.Parameters.Definitions.AllowPOSDecreaseQuantity.Id).ShowDialog().Value;
                                    allowPOSDecreaseQuantity = userAuthenticated;
                                }

                                if (allowPOSDecreaseQuantity)
                                {
                                    markedRow.Quantity--;
                                    // Short-circuit order matters here: the delete authentication
                                    // dialog opens only when quantity reaches 0 and neither the
                                    // parameter nor the earlier login allows deletion. For
                                    // example, quantity 1 becomes 0 and the row is deleted if
                                    // permitted. If the login is refused, the row stays with
                                    // quantity 0.
                                    if (markedRow.Quantity == 0 &&
                                        (TradeSettings.ParametersService.AllowPOSDeleteRow() || userAuthenticated ||
                                         new UserAuthenticationDialogWindow(this, Trade.Common.Parameters.Definitions.AllowPOSDeleteRow.Id).ShowDialog().Value))
                                    {
                                        DeleteRowAndRefreshDocumentFields(markedRow);
                                        // Nulling the reference makes ChangeMarkingStatus skip the
                                        // row that was just deleted.
                                        markedRow = null;
                                    }
                                    else
                                    {
                                        ChangeQuantityAndRefreshGrid(markedRow, markedRow.Quantity);
                                    }
                                }
                            }
                        }
                        // Runs whenever the code was removed, even if quantity was not decreased,
                        // because the marking count changed.
                        ChangeMarkingStatus(markedRow);
                    }
                    _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                    _realText = "";
                    _posSearchPanelControl.CodeSearchTextEdit.Focus();
                    // A code captured by the confirmation window is put back into the search box
                    // and processed as a fresh scan.
                    if (!String.IsNullOrWhiteSpace(window.ScannerData))
                    {
                        _posSearchPanelControl.CodeSearchTextEdit.Text = window.ScannerData;
                        ReadBarCode(window.ScannerData);
                    }
                    skipMarking = true;
                    return null;
                }

                // New codes are validated before the GTIN is extracted. ExtractGTINFromDataMatrix
                // also looks up the unit material through its out parameter.
                MarkingHelper.ValidateMarkingCode(_posSearchPanelControl.CodeSearchTextEdit.Text);
                eanBarCode = MarkingHelpers.ExtractGTINFromDataMatrix(_posSearchPanelControl.CodeSearchTextEdit.Text, out MaterialCacheRow unitMaterial);

                return unitMaterial;
            }
            #endregion Отмеченный товар

            return null;
        }

        /// <summary>
        /// Handlers are attached before ShowDialog because the pad window is modal. Three of its
        /// four events go to the same handler as the main button control.
        /// </summary>
        private void OnOtherButtonsButtonClick()
        {

            SamplePOSSaleOthersButtonsPadWindow saleOtherButtonsPadWindow = new SamplePOSSaleOthersButtonsPadWindow(this);

            saleOtherButtonsPadWindow.ButtonClick += SaleOtherButtonsPadWindowButton_Click;
            saleOtherButtonsPadWindow.TaxCodeButtonClick += SaleButtonsUserControl_ButtonClick;
            saleOtherButtonsPadWindow.FindBuyerButtonClick += SaleButtonsUserControl_ButtonClick;
            saleOtherButtonsPadWindow.LastCheckECRButtonClick += SaleButtonsUserControl_ButtonClick;
            saleOtherButtonsPadWindow.ShowDialog();

        }

        /// <summary>
        /// Մուտքի/Ելքի կատարում POS-տպիչով
        /// </summary>
        private void CashIOClick(bool isCashIn)
        {
            // Asks for an amount, builds a CashIn or CashOut document, converts it to the national
            // currency, stores it, notifies the user and then prints it. Any exception, including
            // one raised after storing, is passed to Settings.ErrorHandler.
            try
            {
                CashIOTouchWindow getAmount = new CashIOTouchWindow(this)
                {
                    Title = isCashIn ? Trade.Common.Resources.CashIn : Trade.Common.Resources.CashOut
                };
                if (getAmount.ShowDialog().Value)
                {
                    // Whether a default transit cash desk is set decides the operation type. With
                    // none, OpType is "1" and the current buyer is attached if there is one. With
                    // one set, OpType is "2" and that desk becomes the counterpart.
                    string cashOutDesk = TradeSettings.ParametersService.DefaultTransitCash();
                    TradeDocument doc;
                    if (isCashIn)
                    {
                        CashIn cashIn = TradeSettings.DocumentService.Create<CashIn>((short)DocumentTypeSE.CashIn);
                        if (string.IsNullOrWhiteSpace(cashOutDesk))
                        {
                            cashIn.OpType = "1";
                            cashIn.PayerName = Trade.Common.Resources.CashIn;
                            if (!string.IsNullOrWhiteSpace(_partnerCode))
                            {
                                cashIn.PartnerContractGroup.PartnerCode = _partnerCode;
                                cashIn.PartnerContractGroup.ContractCode = _contract;
                            }
                        }
                        else
                        {
                            // For a cash-in the transit desk is the source, so it goes in
                            // CashOutDesk; the cash-out branch puts it in CashInDesk instead.
                            cashIn.CashOutDesk = cashOutDesk;
                            cashIn.PayerName = Trade.Common.Resources.CashIn;
                            cashIn.OpType = "2";
                        }
                        doc = cashIn;
                    }
                    else
                    {
                        CashOut cashOut = TradeSettings.DocumentService.Create<CashOut>((short)DocumentTypeSE.CashOut);
                        if (string.IsNullOrWhiteSpace(cashOutDesk))
                        {
                            cashOut.OpType = "1";
                            cashOut.ReceiverName = Trade.Common.Resources.CashOut;
                            if (!string.IsNullOrWhiteSpace(_partnerCode))
                            {
                                cashOut.PartnerContractGroup.PartnerCode = _partnerCode;
                                cashOut.PartnerContractGroup.ContractCode = _contract;
                            }
                        }
                        else
                        {
                            cashOut.CashInDesk = cashOutDesk;
                            cashOut.ReceiverName = Trade.Common.Resources.CashOut;
                            cashOut.OpType = "2";
                        }
                        doc = cashOut;
                    }
                    // These fields are shared by both document types, so they are set on the
                    // TradeDocument base after the branch.
                    doc.CashDesk = _defaultCash;
                    doc.DocDate = DateTime.Now.Date.ToDateOnly();
                    doc.CurrCode = _currCode;
                    doc.Summ = getAmount.Amount;
                    doc.CashierShiftNumber = _currentShiftNum;
                    // Amounts in other currencies are converted as Summ * Rate / Base, rounded to
                    // 2 places. For example, 100 at Rate 400 with Base 1 gives SummNCC 40000.
                    if (doc.CurrCode != "AMD")
                    {
                        doc.ExchangeRate =
                            TradeSettings.CreateTradeClient()
                                .CommonServices.GetExchangeRates(doc.CurrCode, doc.DocDate);
                        doc.SummNCC = (doc.Summ.Value * doc.ExchangeRate.Rate / doc.ExchangeRate.Base).RoundAs(2);
                    }
                    else
                    {
                        doc.SummNCC = doc.Summ;
                    }
                    // The cash desk row is read before storing and is only used by
                    // PrintCashIOCheck.
                    CashCacheRow cash = TradeSettings.TradeCacheService.Cash.GetItem(doc.CashDesk, false);
                    doc.Owner = TradeSettings.LoginService.UserName;
                    doc.OwnerID = TradeSettings.LoginService.UserId;
                    // StoreAndLoad returns the saved document, and doc is reassigned to it, so the
                    // notification shows the DocNum assigned on save. The store skips access
                    // checks.
                    doc = isCashIn
                        ? TradeSettings.DocumentService.StoreAndLoad((CashIn)doc, new StoreRequest { WithoutAccessCheck = true })
                        : TradeSettings.DocumentService.StoreAndLoad((CashOut)doc, new StoreRequest { WithoutAccessCheck = true });
                    TradeNotificationHelper.ShowTradeDefaultNotification(isCashIn ? Trade.Common.Resources.CashIn : Trade.Common.Resources.CashOut, isCashIn ? string.Format(Trade.Common.Resources.CashInCreatedNotification, doc.DocNum) : string.Format(Trade.Common.Resources.CashOutCreatedNotification, doc.DocNum));
                    // When the amount dialog did not ask for a check, the user may still print
                    // through their print template for this POType. A missing template is reported
                    // instead of printed.
                    if (!getAmount.Print)
                    {
                        if (MessageBox.Show(string.Format(Trade.Common.Resources.PrintDoc, isCashIn ? Trade.Common.Resources.CashIn : Trade.Common.Resources.CashOut), Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            string printTemplate = TradeSettings.ParametersService.GetCurrentUserPrintTemplate(doc.POType);
                            if (string.IsNullOrWhiteSpace(printTemplate))
                                MessageBox.Show(string.Format(Trade.Common.Resources.PrintTemplateIsMissing,TradeSettings.LoginService.UserName,isCashIn ? Trade.Common.Resources.CashIn : Trade.Common.Resources.CashOut), Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error);
                            else
                                Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(doc, PrintMode.PrintDirect, printTemplate, CheckPrinterInfo.GetInstance().CheckPrinterName);
                        }
                    }
                    // A check requested in the amount dialog goes to the POS printer together with
                    // the cash desk row.
                    if (getAmount.Print)
                    {
                        PrintCashIOCheck(doc, cash, isCashIn);
                    }
                }
            }
            catch (Exception error)
            {
                Settings.ErrorHandler(error, true);
            }
        }

        /// <summary>
        /// Deletes the focused grid row. Gift rows and an empty focus are ignored. Without the
        /// AllowPOSDeleteRow parameter, a supervisor login is required first.
        /// </summary>
        private void OnDeleteRowButtonClick()
        {
            int rowHandle = MaterialsGridTableView.FocusedRowHandle;
            SaleRow row = (SaleRow)MaterialsGridControl.GetRow(rowHandle);
            if (row != null && !row.IsGift)
            {
                if (TradeSettings.ParametersService.AllowPOSDeleteRow())
                {
                    DeleteRowAndRefreshDocumentFields(row);

                }
                else
                {
                    UserAuthenticationDialogWindow dWindow = new UserAuthenticationDialogWindow(this,
                        Trade.Common.Parameters.Definitions.AllowPOSDeleteRow.Id);
                    if (dWindow.ShowDialog().Value)
                    {
                        DeleteRowAndRefreshDocumentFields(row);
                    }
                }
            }
        }

        
        /// <summary>
        /// Takes the next number and where it came from, which may refresh offline data. The title
        /// is built from the header caption plus the number, so the number must be written to the
        /// header first.
        /// </summary>
        private void SetNextDocumentNumber()
        {
            KeyValuePair<string, DocNumOfferSource> result = SaleWindowHelper.GetNextDocumentNumberAndRefreshOfflineIfNeeded(_docType);
            SamplePOSSaleHeader.TB_SaleNum.Text = result.Key;
            _docNumOfferSource = result.Value;
            Title = SamplePOSSaleHeader.TB_SaleNumCaption.Text + SamplePOSSaleHeader.TB_SaleNum.Text;
        }


        /// <summary>
        /// Putting SelectionStart at the text length places the caret after the existing text, so
        /// further input is appended.
        /// </summary>
        private void CodeTextEdit_FocusAndMoveCursorToEnd()
        {
            _posSearchPanelControl.CodeSearchTextEdit.Focus();
            _posSearchPanelControl.CodeSearchTextEdit.SelectionStart = _posSearchPanelControl.CodeSearchTextEdit.Text.Length;
        }

        /// <summary>
        /// Recomputes whether the row needs marking and its status text, and does nothing for null.
        /// The date comes from parsing the status bar time text with Convert.ToDateTime, which
        /// throws on text that is not a date. A row that cannot be marked gets an empty status.
        /// </summary>
        private void ChangeMarkingStatus(SaleRow row)
        {
            if (row == null)
            {
                return;
            }

            MarkingHelpers.IsGoodMarkable(row.ItemCode, _useMarking, row.MarkingList.Count != 0, Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), out bool isMarkable);
            row.IsRowMarkable = isMarkable;
            row.MarkingStatus = isMarkable ? MarkingHelper.GetMarkingStatus(row.MarkingList.Count, row.Quantity) : "";
        }

        /// <summary>
        /// Delegate signatures for updating the pole display and the info panel with buyer, total,
        /// change, row and row-count data, and for clearing them.
        /// </summary>
        private delegate void DelegateSetBuyerInfoToPoleDisplay(
        string buyerCode,
        string buyerName,
        string contractCode,
        decimal currentAccumulatedBonus,
        decimal currentBonusRemain);
        private delegate void DelegateSetTotalInfoToPoleDisplay(
            decimal total,
            decimal discountSum,
            decimal cashSum,
            decimal nonCashSum,
            decimal usedBonusSum,
            decimal fromPrePaySumm,
            decimal creditSaleSumm,
            decimal sumForPay);
        private delegate void DelegateSetChangeInfoToPoleDisplay(
            decimal change);
        private delegate void DelegateClearInfoPanel();
        private delegate void DelegateSetRowInfoToInfoPanel(SaleRow row);
        private delegate void DelegateSetRowInfoToPoleDisplay(SaleRow row);
        private delegate void DelegateSetRowCountInfoToPoleDisplay(int rowCount);
        private delegate void DelegateClearPoleDisplay(
            bool clearAll,
            string messageForPoleDispaly);
        private delegate void RowInfoChangedEventHandler(SaleRow saleRow);

        /// <summary>
        /// Runs for a card number with no valid card. It clears the search box first, then requires
        /// both buyer-registration parameters; either one being off raises the same
        /// ValidCardNotExist error. Only ASException is caught and reported here.
        /// </summary>
        private void AddNewBuyerWindow(string cardNumber)
        {
            try
            {
                _posSearchPanelControl.CodeSearchTextEdit.Clear();

                if (!TradeSettings.ParametersService.AllowToRegisterNewBuyer())
                {
                    throw new ASException(string.Format(Trade.Common.Resources.ValidCardNotExist, cardNumber));
                }

                if (!TradeSettings.ParametersService.AllowToAddNewBuyerWithNotRegisteredBuyerCard())
                {
                    throw new ASException(string.Format(Trade.Common.Resources.ValidCardNotExist, cardNumber));
                }

                var messageResult = MessageBox.Show(string.Format(
                        Trade.Common.Resources.AcceptToAddNewBuyerWithCardCode,
                        cardNumber), Trade.Common.Resources.ProgramName,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                // Answering No leaves the current buyer unchanged.
                if (messageResult == MessageBoxResult.No)
                {
                    return;
                }

                SamplePOSNewBuyerWindow posNewBuyerWindow = new SamplePOSNewBuyerWindow(this, cardNumber);

                // The new buyer is applied only when the dialog succeeds and returns a partner
                // code.
                if (posNewBuyerWindow.ShowDialog().Value && !string.IsNullOrWhiteSpace(posNewBuyerWindow.PartnerCode))
                {
                    PartnerCacheRow partner =
                        TradeSettings.TradeCacheService.Partner.GetItem(
                            posNewBuyerWindow.PartnerCode, false);
                    // A partner without contracts is not attached. Otherwise any current buyer is
                    // cleared first, and the default contract's card and data are filled in. First
                    // throws if no contract is marked default.
                    if (partner.Contracts.Count > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(_partnerCode))
                        {
                            ClearPartnerCard();
                        }

                        PartnerCacheRow.ContractRow selectedContract = partner.Contracts.First(row => row.IsDefault);
                        FillPartnerCardInfo(selectedContract.DiscountCard, partner, selectedContract, false);
                    }


                }

            }
            catch (ASException ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// On entry saleRow.UnitCode already holds the new unit, and oldUnitCode is the previous
        /// one. If the new unit is not in the cache, price and barcode stay unchanged and only the
        /// sums are recalculated.
        /// </summary>
        private void UnitChanged(SaleRow saleRow, string oldUnitCode)
        {
            string newUnitCode = saleRow.UnitCode;
            var newMaterialUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(newUnitCode, false);

            if (newMaterialUnit != null)
            {
                MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItemById(saleRow.ItemID, false);
                MaterialCacheRow.QntUnitRow newQntUnitrow = TradeSettings.TradeCacheService.Material.GetQntUnit(saleRow.ItemCode,
                    newMaterialUnit.Code, false);
                MaterialCacheRow.BarCodeRow barCode = TradeSettings.TradeCacheService.Material.GetBarCode((int)saleRow.ItemID,
                    newMaterialUnit.Code, false);

                // Wholesale sales and service items are repriced from the price list or from the
                // unit coefficients. Retail goods use GetPriceForUnit.
                if (!_isRetail || materialRow.Type == ItemTypesSE.Services.Value)
                {
                    if (!string.IsNullOrWhiteSpace(_priceListType))
                    {
                        decimal newPrice;
                        // Offline mode reads the price from the cache. Online mode also passes the
                        // status bar date and the currency.
                        if (Settings.IsOffline)
                        {
                            newPrice = PriceHelper.GetPriceForGivenPriceListAndVATTypeFromCache(_priceListType, _vatType, saleRow.ItemCode, newMaterialUnit.Code);
                        }
                        else
                        {
                            newPrice = PriceHelper.GetPriceForGivenPriceListAndVATType(_priceListType,
                                           _vatType, (int)saleRow.ItemID, newMaterialUnit.Code, StatusBar.TB_Time.Text.ToDateOnly(), _currCode);
                        }

                        // A zero price-list price is treated as no price, so the old price is
                        // converted to the new unit instead.
                        if (newPrice == 0)
                        {
                            newPrice = PriceHelper.GetPriceForUnit(oldUnitCode, newUnitCode, saleRow.Price,
                                saleRow.ItemCode);
                        }
                        saleRow.Price = Methods.RoundPrice(newPrice, _priceListTypeRoundDgr);
                    }
                    else
                    {
                        MaterialCacheRow.QntUnitRow row = TradeSettings.TradeCacheService.Material.GetQntUnit(saleRow.ItemCode,
                            oldUnitCode, false);
                        if (row != null)
                        {
                            // Scales the price by the ratio of the coefficients. For example,
                            // price 500 for a unit with coefficient 1, moved to coefficient 12,
                            // gives 500 / 1 * 12 = 6000, which is then rounded to the price list's
                            // digits.
                            saleRow.Price = (saleRow.Price / row.Coef * newQntUnitrow.Coef).RoundAs(2);
                            saleRow.Price = Methods.RoundPrice(saleRow.Price, _priceListTypeRoundDgr);
                        }

                    }
                }
                else
                {
                    saleRow.Price = PriceHelper.GetPriceForUnit(oldUnitCode, newUnitCode, saleRow.Price,
                        saleRow.ItemCode);
                }

                // Sets the new unit's barcode, or an empty string if that unit has none.
                saleRow.BarCode = barCode == null ? "" : barCode.BarCode;
            }

            saleRow.UnitCode = newUnitCode;
            // Recomputes the sums from the percentage discount. For example, quantity 3 at price
            // 200 with a 10% discount gives summa 600, Summa 540, DiscountSumma 60 and BeginSumma
            // 600.
            decimal summa = saleRow.Quantity * saleRow.Price;
            saleRow.Summa = (summa - (summa * saleRow.Discount / 100).RoundAs(2)).RoundAs(2);
            saleRow.DiscountSumma = (summa - saleRow.Summa).RoundAs(2);
            saleRow.BeginSumma = summa.RoundAs(2);
        }


    }
}
