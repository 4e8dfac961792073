/*
 * Handles part of a goods-return document window: the payment buttons (prepayment, cash, credit,
 * erase), adding items from a user's favorites, printing the return check, and recalculating row
 * prices when the price list or VAT type changes. The three payment handlers share one pattern.
 * When the document currency is not "AMD", the current amount is converted to AMD with Rate / Base
 * and shown in a dialog. The accepted amount is then converted back with Base / Rate, and
 * UpdateChangeOrPaySum is called. After the check is printed (_readOnlyAfterCheckPrint), the
 * dialogs receive the recorded amount instead of a proposed one. Price recalculation runs
 * PriceListTypeEditValueChanged, then UpdatePrices, then VATTypeValidate, then the per-row and
 * total calculations, all over the shared _mtBillReturnList.
 */
using QuataVik.TorviLia;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Layout.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TradeMethods = QuataVik.SME.Trade.Common.Methods;
using MTFavorites = QuataVik.SME.Trade.UI.DropDown.MTFavorites;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        /// <summary>
        /// Opens the prepayment dialog. It also passes the prepayment partner and contract chosen
        /// last time and the current change sum, so the dialog can start from the earlier choice.
        /// </summary>
        private void On_UsePrePaymentClick()
        {
            // The handler can be reached while the button is disabled, so it checks the button's
            // state itself and does nothing in that case.
            if (_usePrePayment == null || !_usePrePayment.IsEnabled)
            {
                return;
            }

            decimal operationSumm;
            decimal _paidSumm = 0.0M;

            // A zero prepayment stays zero here. The cash and credit handlers instead fall back to
            // the remaining sum.
            if (_summaPrePayment.Value != 0.00M)
            {
                operationSumm = _summaPrePayment.Value;
            }
            else
            {
                operationSumm = decimal.Zero;
            }

            // Փոխարժեքը վերցնելու համար
            ExchangeRate _mExchangeRate;
            if (_currCode.Code != "AMD")
            {
                _mExchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                // Example: 10.00 in a currency with Rate 400 and Base 1 becomes 10.00 * 400 / 1 =
                // 4000.00 AMD, rounded to 2 places.
                operationSumm = (operationSumm * _mExchangeRate.Rate / _mExchangeRate.Base).RoundAs(2);
            }

            // After the check is printed, the dialog is read-only and must show what was actually
            // recorded as paid, converted the same way.
            if (_readOnlyAfterCheckPrint)
            {
                if (_currCode.Code != "AMD")
                {
                    _mExchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    _paidSumm = (_summaPrePayment.Value * _mExchangeRate.Rate / _mExchangeRate.Base).RoundAs(2);
                }
                else
                {
                    _paidSumm = _summaPrePayment.Value;
                }
            }

            decimal summa = _readOnlyAfterCheckPrint ? _paidSumm : operationSumm;

            var window = new UsePrepaymentDialog(this, summa, RemainSumForPrePayment(), _partner.Code, _contract, _readOnlyAfterCheckPrint, _prepaymentPartnerCode, 
                _prepaymentContractCode, _summaChange.Value);

            // The field and the chosen partner/contract change only when the dialog is accepted.
            // Cancelling keeps the previous values.
            if (window.ShowDialog().Value)
            {
                if (_currCode.Code != "AMD")
                {
                    _mExchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    // Reverse of the earlier conversion: an entered 4000.00 AMD with Rate 400 and
                    // Base 1 becomes 4000.00 * 1 / 400 = 10.00 in the document currency.
                    _summaPrePayment.EditValue = (window.EnteredPrePaymentSum * _mExchangeRate.Base / _mExchangeRate.Rate).RoundAs(2);
                }
                else
                {
                    _summaPrePayment.EditValue = window.EnteredPrePaymentSum;
                }


                // Kept in fields so the next opening of the dialog receives them again and the
                // saved document can use them.
                _prepaymentPartnerCode = window.PrepaymentPartnerCode;
                _prepaymentContractCode = window.PrepaymentContractCode;

                UpdateChangeOrPaySum();
            }

            // Runs even when the dialog was cancelled, so the prepayment row is shown only while a
            // non-zero prepayment exists.
            if (_summaPrePayment.Value != 0.00M)
            {
                ((LayoutItemWithRequired)_summaPrePayment.Parent).Visibility = Visibility.Visible;
            }
            else
            {
                ((LayoutItemWithRequired)_summaPrePayment.Parent).Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Resets every payment amount to zero and clears the non-cash payment method. It hides the
        /// prepayment, card and credit rows but not the cash row, then refreshes the change/pay
        /// totals once at the end.
        /// </summary>
        private void On_ErasePaymentsClick()
        {
            if (_erasePayments == null || !_erasePayments.IsEnabled)
            {
                return;
            }

            _summaCash.Value = 0.00M;
            _summaCredit.Value = 0.00M;
            _summaPlCard.Value = 0.00M;

            _nonCashPaymentMethod = 0;

            _summaPrePayment.Value = decimal.Zero;

            ((LayoutItemWithRequired)_summaPrePayment.Parent).Visibility = System.Windows.Visibility.Collapsed;
            ((LayoutItemWithRequired)_summaPlCard.Parent).Visibility = System.Windows.Visibility.Collapsed;
            ((LayoutItemWithRequired)_summaCredit.Parent).Visibility = System.Windows.Visibility.Collapsed;

            UpdateChangeOrPaySum();
        }

        /// <summary>
        /// Same flow as the prepayment handler, for the cash amount. This handler does not touch
        /// the cash row's visibility.
        /// </summary>
        private void On_SummaCashClick()
        {
            if (_summaPayCash == null || !_summaPayCash.IsEnabled)
            {
                return;
            }

            decimal operationSumm;
            decimal _paidSumm = 0;

            // With no cash entered yet, the dialog proposes the remaining sum. Example: a
            // remaining 2500.00 in an AMD document is shown as 2500.00.
            if (_summaCash.Value != 0.00M)
            {
                operationSumm = _summaCash.Value;
            }
            else
            {
                operationSumm = RemainSumForCashPayment();
            }

            // Փոխարժեքը վերցնելու համար
            ExchangeRate _mExchangeRate;
            if (_currCode.Code != "AMD")
            {
                _mExchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                operationSumm = (operationSumm * _mExchangeRate.Rate / _mExchangeRate.Base).RoundAs(2);
            }

            if (_readOnlyAfterCheckPrint)
            {
                if (_currCode.Code != "AMD")
                {
                    _mExchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    _paidSumm = (_summaCash.Value * _mExchangeRate.Rate / _mExchangeRate.Base).RoundAs(2);
                }
                else
                {
                    _paidSumm = _summaCash.Value;
                }
            }

            decimal summa = _readOnlyAfterCheckPrint ? _paidSumm : operationSumm;

            // The remaining cash sum is passed to the dialog alongside the proposed or recorded
            // amount.
            var window = new CashPaymentDialog(this, summa, RemainSumForCashPayment(), _readOnlyAfterCheckPrint);

            if (window.ShowDialog().Value)
            {
                if (_currCode.Code != "AMD")
                {
                    _mExchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    _summaCash.EditValue = (window.EnteredCashSum * _mExchangeRate.Base / _mExchangeRate.Rate).RoundAs(2);
                }
                else
                {
                    _summaCash.EditValue = window.EnteredCashSum;
                }
                UpdateChangeOrPaySum();
            }
        }

        /// <summary>
        /// Credit payment needs a buyer. The partner check is skipped once the check is printed,
        /// because the dialog is then only viewed.
        /// </summary>
        private void On_CreditClick()
        {
            if (_credit == null || !_credit.IsEnabled)
            {
                return;
            }

            decimal operationSumm;
            decimal _paidSumm = 0;

            if ((string.IsNullOrWhiteSpace(_partner.Code) || !_partner.DoValidate()) && !_readOnlyAfterCheckPrint)
            {
                ControlsHelper.SetFocus(_partner, true);
                // Focus moves to the partner field before the exception, so the user lands on the
                // field to fix.
                throw new ASException(QuataVik.SME.Trade.Common.Resources.CreditSaleBuyer);
            }

            if (_summaCredit.Value != 0.00M)
            {
                operationSumm = _summaCredit.Value;
            }
            else
            {
                // With no credit entered yet, the remaining sum for credit payment is proposed.
                operationSumm = RemainSumForCreditPayment();
            }

            // Փոխարժեքը վերցնելու համար
            ExchangeRate _mExchangeRate;
            if (_currCode.Code != "AMD")
            {
                _mExchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                operationSumm = (operationSumm * _mExchangeRate.Rate / _mExchangeRate.Base).RoundAs(2);
            }

            if (_readOnlyAfterCheckPrint)
            {
                if (_currCode.Code != "AMD")
                {
                    _mExchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    _paidSumm = (_summaCredit.Value * _mExchangeRate.Rate / _mExchangeRate.Base).RoundAs(2);
                }
                else
                {
                    _paidSumm = _summaCredit.Value;
                }
            }

            decimal summa = _readOnlyAfterCheckPrint ? _paidSumm : operationSumm;

            // The partner code and contract are passed so the dialog can attach the credit to that
            // buyer.
            var window = new CreditSaleDialog(this, summa, RemainSumForCreditPayment(), _partner.Code, _contract, _readOnlyAfterCheckPrint);

            if (window.ShowDialog().Value)
            {
                if (_currCode.Code != "AMD")
                {
                    _mExchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    _summaCredit.EditValue = (window.EnteredCreditSum * _mExchangeRate.Base / _mExchangeRate.Rate).RoundAs(2);
                }
                else
                {
                    _summaCredit.EditValue = window.EnteredCreditSum;
                }
                UpdateChangeOrPaySum();
            }

            // As with prepayment, the credit row stays visible only while a non-zero credit amount
            // exists, whether or not the dialog was accepted.
            if (_summaCredit.Value != 0.00M)
            {
                ((LayoutItemWithRequired)_summaCredit.Parent).Visibility = Visibility.Visible;
            }
            else
            {
                ((LayoutItemWithRequired)_summaCredit.Parent).Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Callback that the favorites browser calls for each chosen item. The item code is
        /// resolved through the material cache, and an unknown code stops with an error that names
        /// it.
        /// </summary>
        private void AddFromFavorites(string itemCode, string itemUnitCode)
        {
           var mtCacheRow = TradeSettings.TradeCacheService.Material.GetItem(itemCode);
           if (mtCacheRow == null)
           {
               ControlsHelper.SetFocus(_mtBillReturnGrid.Grid, true);
               throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.MaterialNotExist, itemCode));
           }

           // The row is added with a zero price argument and the unit chosen in the favorites
           // browser.
           AddItemToList(mtCacheRow, itemCode, false, decimal.Zero, itemUnitCode);
        }

        /// <summary>
        /// Opens the favorites browser only if the current user has saved favorites. Otherwise it
        /// shows an instruction message and stops.
        /// </summary>
        private void On_MTFavoritesClick()
        {
            if (_mtFavorites == null || !_mtFavorites.IsEnabled)
            {
                return;
            }

            var trdService = TradeSettings.CreateTradeClient();
            if (!(trdService.CommonServices.FavoriteMTsExists(TradeSettings.LoginService.UserId)))
            {
                QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Trade.Common.Resources.MTFavoriteInstruction, QuataVik.SME.Common.Resources.RibbonPageFavorites, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Resets the default quantity that FillMTBillReturnGridRow uses when it gets no
            // explicit quantity, so favorites start with quantity 1.
            _mQty_Weight = decimal.One;

            // The browser is built for the current price list, document date, VAT type and
            // currency, and gets AddFromFavorites as the way to push items back into this window.
            var view = new MTFavoritesBrowser(
                    new MTFavorites(TradeSettings.LoginService.UserId, false, false, _priceListType, _date.EditValue.Value, _vatType, _currCode.Code),
                    this.AddFromFavorites,
                    _priceListType,
                    _date.EditValue.Value, false, true, false, true);

            // Setting the owner before showing keeps the browser centered over and tied to this
            // window.
            view.Owner = this;
            view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            view.Show(false);
        }

        /// <summary>
        /// Button entry point. It ignores clicks while the print button is missing or disabled,
        /// then runs the shared print flow.
        /// </summary>
        private void On_PrintMTBillReturnClick()
        {
            if (_printBill == null || !_printBill.IsEnabled)
            {
                return;
            }

            PrintMTBillReturnClick();
        }

        /// <summary>
        /// Print flow. For unsaved, draft or deleted documents, the document object is refilled
        /// first. When the "print check and new" parameter is on, a new or changed document is
        /// saved before printing and a fresh document is started afterwards.
        /// </summary>
        private void PrintMTBillReturnClick()
        {
            if (!PO.StoredInDb || PO.State == (byte)DocumentStateSE.Draft || PO.State == (byte)DocumentStateSE.Deleted)
            {
                //Փորձում ենք վերցնել գործընկերոջիը, բայց դա վերականգնել չի պետք
                PO.PartnerID = -1;
                // FillDocument runs after PartnerID is set to -1, so the document object takes the
                // current form values before printing.
                FillDocument(new StoreRequest());
            }

            if (TradeSettings.ParametersService.PrintMTCheckAndNew())
            {
                if (!PO.StoredInDb || IsChanged)
                {
                    // If saving fails, nothing is printed and no new document is started.
                    if (!SaveDocument(false))
                    {
                        return;
                    }
                }
            }

            PrintMTBillReturn();

            if (TradeSettings.ParametersService.PrintMTCheckAndNew())
            {
                // Started only after printing, so the printed check reflects the saved document.
                OnNewAfterSaveUpper();
            }
        }

        /// <summary>
        /// Refills the document from the form and prints it straight to the check printer with the
        /// return-check template.
        /// </summary>
        private void PrintMTBillReturn()
        {
            FillDocument(new StoreRequest());

            string buyerCheckPrintTemplate = TradeSettings.ParametersService.RetCheckTemplate();
            // If no return-check template is configured, the default print template for the MTBill
            // document type is used.
            if (string.IsNullOrWhiteSpace(buyerCheckPrintTemplate))
            {
                var template = CoreCacheService.Template.GetDefaultPrintTemplate(Convert.ToInt16(PrintTemplateDocumentTypeSE.MTBill.Value));
                buyerCheckPrintTemplate = template.Name;
            }

            var templateService = QuataVik.SME.Core.UI.Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>();
            // The check printer name comes from the shared CheckPrinterInfo instance, and the mode
            // sends the document directly to the printer.
            templateService.PrintPreview(PO, PrintMode.PrintDirect, buyerCheckPrintTemplate, CheckPrinterInfo.GetInstance().CheckPrinterName);
        }

        /// <summary>
        /// Adjusts row prices when the price list's VAT type differs from the document's, then
        /// writes the total of row sums into _summa. Prices are changed only for non-retail
        /// documents.
        /// </summary>
        private void VATTypeValidate(string priceListRowVATType)
        {
            decimal vatSum = decimal.Zero, summaSum = decimal.Zero;

            // With no rows there is nothing to adjust, and _summa keeps its current value.
            if (_mtBillReturnList.Count <= 0)
            {
                return;
            }

            // Only VAT types "1", "2" and "5" are handled. Any other value leaves rows and _summa
            // unchanged.
            switch (priceListRowVATType)
            {
                case "1":
                    foreach (var row in _mtBillReturnList)
                    {
                        vatSum += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT.Value);
                        // Սեփ միջոցների համար հաշվարկներր։Անհրաժեշտ չի
                        if (!_retail)
                        {
                            // For document VAT type "2" or "5", the VAT amount is added to both
                            // the begin price and the price, and each is rounded to the price
                            // list's rounding degree. The row sums are then recalculated from
                            // quantity.
                            if (_vatType == "2" || _vatType == "5")
                            {
                                row.BeginPrice += PriceHelper.CalcVATAmountByType(row.BeginPrice, "1", row.VAT.Value);
                                row.BeginPrice = TradeMethods.RoundPrice(row.BeginPrice, _priceListTypeRoundDgr, true);

                                row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", row.VAT.Value);
                                row.Price = TradeMethods.RoundPrice(row.Price, _priceListTypeRoundDgr, true);
                            }

                            row.BeginSumma = (row.Quantity * row.BeginPrice).RoundAs(2);
                            row.Summa = (row.Quantity * row.Price).RoundAs(2);
                        }

                        // Added after the row sum was recalculated, so the total matches the
                        // adjusted rows.
                        summaSum += row.Summa;
                    }
                    _summa.EditValue = summaSum;
                    break;

                case "2":
                case "5":
                    foreach (var item in _mtBillReturnList)
                    {
                        // Here the row sum is added to the total before the row is recalculated.
                        summaSum += item.Summa;

                        // Սեփ միջոցների համար հաշվարկներր։Անհրաժեշտ չի
                        if (!_retail)
                        {
                            // For document VAT type "1", "3" or "4", the VAT part (computed with
                            // type "5") is taken out of the price and rounded again. BeginPrice is
                            // left as it is in this branch.
                            if (_vatType.InList("1", "3", "4"))
                            {
                                item.Price -= PriceHelper.CalcVATAmountByType(item.Price, "5", item.VAT.Value);
                                item.Price = TradeMethods.RoundPrice(item.Price, _priceListTypeRoundDgr, true);
                            }

                            item.Summa = (item.Quantity * item.Price).RoundAs(2);
                        }
                    }
                    _summa.EditValue = summaSum;
                    break;
            }
        }

        /// <summary>
        /// Recalculates all row prices for a newly chosen price list. It returns true only when the
        /// recalculation ran.
        /// </summary>
        private bool PriceListTypeEditValueChanged(string priceListType)
        {
            var createNewGridRowTrue = false;

            //Եթե փոփոխվում է գնացուցակ ապա հարցնում է  արդյո՞ք վերահաշվարկել բոլոր գների դաշտերը
            if (!string.IsNullOrWhiteSpace(priceListType))
            {
                // With a non-zero document total, the user is asked first, with No as the default.
                // An empty document is recalculated without asking.
                if (_summa.Value != decimal.Zero)
                {
                    var validateRes = QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ValidateChangePrices, QuataVik.SME.Core.UI.Settings.ProgramName, MessageBoxButton.YesNo,
                        MessageBoxImage.Question, MessageBoxResult.No);
                    if (validateRes == MessageBoxResult.Yes)
                    {
                        createNewGridRowTrue = true;
                    }
                }
                else
                {
                    createNewGridRowTrue = true;
                }
            }

            if (createNewGridRowTrue)
            {
                // The date is needed for exchange rates and for the price lookup, so an invalid or
                // empty date stops the recalculation with focus on the date field.
                if (!_date.DoValidate() || !_date.EditValue.HasValue)
                {
                    ControlsHelper.SetFocus(_date, true);
                    throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
                }

                PriceHelper.GetPriceListRowVATType(priceListType, out string priceListRowVATType, out string priceListCurrCode);
                // For an AMD document no rate is fetched, and the default ExchangeRate instance is
                // passed on.
                ExchangeRate exchangeRate = new ExchangeRate();
                if (_currCode.Code != "AMD")
                {
                    exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                }

                // The rounding degree is taken for the price list named in the argument and
                // applied to every recalculated price.
                string priceTypeRoundDegree = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(priceListType);
                UpdatePrices(_date.EditValue.Value, priceListCurrCode, priceTypeRoundDegree, exchangeRate);

                //եթե փոփոխվում ա գնացուցակը ապա էն դաշտերի որոնց դեպքում անհրաժեշտ է դաշտերում թարմացավի ԱԱՀ-սի հաշվարկ, իրակցնվելու անհրաժեշտություն չի լինելու
                if (priceListRowVATType != TradeMethods.VATAndRetailVATMapping(_vatType, true))
                {
                    VATTypeValidate(priceListRowVATType);
                }

                //Յուրաքանչյուր տողի համար կատարվելու հաշվարկներ(գումար,զեղչի գումար)
                foreach (var row in _mtBillReturnList)
                {
                    // Row sums and discount sums are recalculated after the prices and VAT are
                    // final. The document totals are computed last.
                    CalculateGridRowSummaAndDiscountSumma(row, true);
                }            

                CalcSummAndSummVAT();
            }
            return createNewGridRowTrue;
        }

        /// <summary>
        /// Re-reads each row's price from the price service on the document date and converts it
        /// from the price list currency to the document currency. The lookup uses the
        /// _priceListType field, not an argument.
        /// </summary>
        private void UpdatePrices(DateOnly docDate, string priceTypeCurr, string priceTypeRoundDegree, ExchangeRate currRate) {
            if (_mtBillReturnList.Count == 0)
            {
                return;
            }

            ExchangeRate priceCurRate = new ExchangeRate();
            // The price list currency rate is fetched once per call, and only when that currency
            // is neither the document currency nor AMD.
            if (priceTypeCurr != _currCode.Code)
            {
                if (priceTypeCurr != "AMD")
                {
                    priceCurRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(priceTypeCurr, docDate);
                }
            }
            foreach (var row in _mtBillReturnList)
            {
                // Փնտրվում է գինը բազայից
                var row2 = TradeSettings.CreateTradeClient().CommonServices.GetPrice(
                    _priceListType, row.ItemID, row.UnitCode, docDate, "");

                if (priceTypeCurr == _currCode.Code)
                {
                    row.BeginPrice = row2.Price;
                }
                else
                {
                    // Example for a price list in AMD and a USD document with Rate 400 and Base 1:
                    // 4000 / 400 * 1 = 10.00.
                    if (priceTypeCurr == "AMD")
                    {
                        row.BeginPrice = (row2.Price / currRate.Rate * currRate.Base).RoundAs(2);
                    }
                    else
                    {
                        // Cross conversion through AMD. Example: 10 EUR with EUR Rate 440 and Base
                        // 1, into a USD document with Rate 400 and Base 1, gives 10 * 440 / 1 /
                        // 400 * 1 = 11.00.
                        row.BeginPrice = (row2.Price *
                            priceCurRate.Rate / priceCurRate.Base / currRate.Rate *
                            currRate.Base).RoundAs(2);
                    }
                }

                // Ստորակետից հետո նիշերի քանակի կարգավորումներ
                row.BeginPrice = TradeMethods.RoundPrice(row.BeginPrice, priceTypeRoundDegree, true);
                // The working price is reset to the new begin price, so any earlier manual price
                // is replaced. Summa is not set here and is recalculated by the caller.
                row.Price = row.BeginPrice;
                row.BeginSumma = TradeMethods.RoundPrice(row.BeginPrice * row.Quantity, priceTypeRoundDegree, true);
            }
        }

        /// <summary>
        /// Copies material data, storage, unit and price into a grid row. A quantity of -1 means no
        /// explicit quantity was given.
        /// </summary>
        private void FillMTBillReturnGridRow(MTRetFromCustSpecificationRow mtBillReturnGridRow,
           MaterialCacheRow materialCacheRow, string unitCode, decimal price, decimal quantity = -1)
        {
            mtBillReturnGridRow.ItemType = materialCacheRow.Type;
            // Only goods carry the document's storage. Other material types get an empty storage
            // code.
            if (materialCacheRow.Type == GoodsTypesSE.Good.Value)
            {
                mtBillReturnGridRow.Storage = _storage.Code;
            }
            else
            {
                mtBillReturnGridRow.Storage = "";
            }
            mtBillReturnGridRow.ItemID = materialCacheRow.Id;
            mtBillReturnGridRow.ItemCode = materialCacheRow.MTCode;
            mtBillReturnGridRow.ItemName = materialCacheRow.Caption;

            var qntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCode);
            mtBillReturnGridRow.UnitCode = unitCode;
            // If the unit is not in the cache, the row still gets the unit code but an empty short
            // name.
            mtBillReturnGridRow.UnitBrief = qntUnit == null ? "" : qntUnit.Brief;
            
            mtBillReturnGridRow.VAT = materialCacheRow.VAT;
            // Example: when called without a quantity after the favorites button set _mQty_Weight
            // to 1, the row gets quantity 1. An explicit 3 stays 3.
            mtBillReturnGridRow.Quantity = quantity != decimal.MinusOne ? quantity : _mQty_Weight;
            mtBillReturnGridRow.Price = price;

            // When discounts are in use, each newly filled row starts with a zero discount.
            if (_useDiscount)
            {
                mtBillReturnGridRow.Discount = decimal.Zero;
            }
        }
    }
}
