/*
 * Handles the sale-row price and discount arithmetic, the document totals and the attaching of a
 * buyer or discount card for a point-of-sale window that serves both sales and returns. Buyers
 * enter through the tax code button, the buyer picker, the card button, the new-buyer dialog or a
 * card read. Each path resolves a partner and its default contract through the trade cache and
 * fills the card panel. For sales it may then switch the price list type or run a discount
 * calculation. Most paths finish with CalculateDocumentSumma, which rebuilds the totals from the
 * non-deleted rows. Exceptions go to Settings.ErrorHandler, and several paths clear the search box
 * and _realText in finally blocks so the next scan starts empty.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpf.Bars;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.ServiceModel;
using System.Text.Json;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Enums;
using QuataVik.SME.Trade.UI.Printing;
using Image = System.Windows.Controls.Image;
using System.Collections.Concurrent;
using QuataVik.SME.Common.Models.Directories;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Interaction logic for SamplePOSSaleWindow.xaml
    /// </summary>
    /// <inheritdoc cref="BasePOSSaleWindow" />
    public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        #region Helpers

        /// <summary>
        /// Զեղչի գրանցման գնաչափի գնի կլորացում
        /// </summary>
        /// <param name="saleRow">Գործողության տողը</param>
        private void CalculateSaleRowDiscountPrice(ref SaleRow saleRow)
        {
            // Only sales with discount use turned on are touched. For returns, or with discounts
            // off, the row keeps whatever DiscountPrice and Discount it already had.
            if (_docIsSale && Settings.ParametersService.DiscountUse())
            {
                // When no discount price list type is chosen, DiscountPrice is reset to default
                // (zero) and Price and Discount are left unchanged.
                if (string.IsNullOrWhiteSpace(_discountPriceListType))
                {
                    saleRow.DiscountPrice = default;
                    return;
                }

                decimal? discountPirice;
                // Offline, the price comes from the local current-prices cache, keyed by item,
                // price type and unit. Online, the trade service is asked for the price on the
                // date parsed from the status bar time text. Both paths yield null when no price
                // is found.
                if (Settings.IsOffline)
                {
                    discountPirice = TradeSettings.TradeCacheService!.CurrentPrices.GetItem(new CurrentPricesCacheRow.RowKey
                    {
                        MTID = saleRow.ItemID,
                        PriceType = _discountPriceListType,
                        Unit = saleRow.UnitCode
                    }, false)?.Price;
                }
                else
                {
                    discountPirice = TradeSettings.CreateTradeClient().CommonServices.GetPrice(
                        _discountPriceListType, saleRow.ItemID, saleRow.UnitCode, StatusBar.TB_Time.Text.ToDateOnly(), "")?.Price;
                }


                // There are three outcomes. A found non-zero price is converted and VAT-adjusted.
                // A found zero price, or no price at all, falls back to the percentage typed in
                // the discount panel.
                if (discountPirice.HasValue)
                {
                    if (discountPirice.Value != default(decimal))
                    {
                        // The currency is converted into the document currency and rounded to 2
                        // decimals. With the same currency the price is used as is.
                        if (_discountPriceListCurr == _currCode)
                        {
                            saleRow.DiscountPrice = discountPirice.Value;
                        }
                        else
                        {
                            if (_discountPriceListCurr == "AMD")
                            {
                                // The list price is divided by the document rate per base. For
                                // example, price 5000, Rate 500 and Base 1 give 10.00.
                                saleRow.DiscountPrice = (discountPirice.Value / _exchangeRate.Rate * _exchangeRate.Base).RoundAs(2);
                            }
                            else
                            {
                                // The price goes through the list's own rate and then the document
                                // rate. For example, 20 × 400 / 1 / 500 × 1 gives 16.00.
                                saleRow.DiscountPrice = (discountPirice.Value * _discountPriceListExchangeRate.Rate /
                                                         _discountPriceListExchangeRate.Base / _exchangeRate.Rate *
                                                         _exchangeRate.Base).RoundAs(2);
                            }
                        }

                        // VAT is adjusted only when the mapped VAT type of the list differs from
                        // the document's _vatType and the row is VAT-bearing. Here saleRow.VAT is
                        // assumed non-null. Combinations not named in the switch leave the price
                        // unchanged.
                        if (Methods.VATAndRetailVATMapping(_discountPriceListVATType, true) != _vatType)
                        {
                            if (saleRow.VAT!.Value)
                            {
                                switch (_discountPriceListVATType)
                                {
                                    case "1":
                                        if (_vatType.InList("2", "5"))
                                        {
                                            // A list of type "1" sold under document type "2" or
                                            // "5" gets the VAT amount added on top.
                                            saleRow.DiscountPrice += QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalcVATAmountByType(saleRow.DiscountPrice, "1", saleRow.VAT.Value);
                                        }

                                        break;
                                    case "2":
                                    case "5":
                                        if (_vatType.InList("1", "3", "4"))
                                        {
                                            // A list of type "2" or "5" sold under document type
                                            // "1", "3" or "4" has the VAT amount taken out,
                                            // computed with type "5".
                                            saleRow.DiscountPrice -= QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalcVATAmountByType(saleRow.DiscountPrice, "5", saleRow.VAT.Value);
                                        }

                                        break;
                                }
                            }
                        }

                        // The final rounding uses the discount price type's own round degree, not
                        // _priceListTypeRoundDgr, so the two can round differently.
                        saleRow.DiscountPrice = Methods.RoundPrice(saleRow.DiscountPrice, _discountPriceTypeRoundDegree, true);

                        //Եթե ապրանքի վաճառքի գինը 0 է, ասում է գործողության գինը հավասարեցնում բաժանորդագրային գնաչափով սահմանվաց գնին 
                        if (saleRow.Price == default) saleRow.Price = saleRow.DiscountPrice;
                        else
                        {
                            // The discount percent is derived back from the two prices. For
                            // example, Price 1000 and DiscountPrice 850 give 100 × 150 / 1000 =
                            // 15.00.
                            saleRow.Discount = (new decimal(100) * (saleRow.Price - saleRow.DiscountPrice) / saleRow.Price).RoundAs(2);
                        }
                    }
                    else
                    {
                        //Եթե գնաչափերի ցանկում ապրանքի զեղչի գինը 0 է պետք է հաշվի առնել նաև դաշտի տոկոսային զեղչը։
                        if (Convert.ToDecimal(_modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text) != default)
                        {
                            // The panel percentage is applied to the sale price and then rounded
                            // with the document price list's degree. For example, Price 1000 at
                            // 12.5 gives 875.00 before that rounding.
                            saleRow.Discount = Convert.ToDecimal(_modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text);
                            saleRow.DiscountPrice = Methods.RoundPrice(
                                (saleRow.Price * (100 - saleRow.Discount) / 100).RoundAs(2), _priceListTypeRoundDgr, true);
                        }
                        else
                        {
                            // With no percent in the panel, the row carries no discount: the
                            // discount price equals the price.
                            saleRow.DiscountPrice = saleRow.Price;
                            saleRow.Discount = default;
                        }
                    }
                }
                else
                {
                    //Եթե գնաչափերի ցանկում ապրանքի զեղչի գինը 0 է պետք է հաշվի առնել նաև դաշտի տոկոսային զեղչը։
                    if (Convert.ToDecimal(_modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text) != default)
                    {
                        // This is the same fallback as for a zero list price, used when no price
                        // was found at all.
                        saleRow.Discount = Convert.ToDecimal(_modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text);
                        saleRow.DiscountPrice = Methods.RoundPrice((saleRow.Price * (100 - saleRow.Discount) / 100).RoundAs(2), _priceListTypeRoundDgr, true);
                    }
                    else
                    {
                        // No panel percent either, so the row is left undiscounted.
                        saleRow.DiscountPrice = saleRow.Price;
                        saleRow.Discount = default;
                    }
                }
            }
        }
        
        /// <summary>
        /// Գործողության տողի գնի և զեղչի գնի հանած գործողության գումարային գործողության տարբեհրաության հաշվարկը և զեղչի տոկոսի հաշվարկը
        /// </summary>
        /// <param name="row">Փոփոխվող տողը</param>
        /// <param name="calcDiscountPrice">Նշում է թե պետք է հաշվայել արդյոք գործողության տողի զեղչի գինը</param>
        /// <param name="fromEditRowWindow">Նշում է թե կանչվել է արդյոք խմբագրման պատուհանից</param>
        private void CalculateSaleRowSummaAndDiscountSumma(SaleRow row, bool calcDiscountPrice = true,
            bool fromEditRowWindow = false)
        {
            // With discounts turned off, the row is reduced to price × quantity with every
            // discount field zeroed.
            if (!Settings.ParametersService.DiscountUse())
            {
                CalculateSaleRowSumma(row);
                return;
            }

            // With calcDiscountPrice false, the existing DiscountPrice is kept and only the sums
            // below are recomputed.
            if (calcDiscountPrice)
            {
                if (fromEditRowWindow)
                {
                    // From the edit window the user has set Summa directly, so the unit discount
                    // price is recovered from it. For example, Summa 90 and Quantity 4 give 22.50
                    // before price rounding.
                    row.DiscountPrice = Methods.RoundPrice((row.Summa / row.Quantity).RoundAs(2), _priceListTypeRoundDgr, true);

                    // The percent is measured against Price. For example, Price 25 and
                    // DiscountPrice 22.50 give 10.00. A zero or negative Price gives 0 instead of
                    // dividing by it.
                    row.Discount = row.Price > 0
                        ? (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2)
                        : decimal.Zero;
                }
                else
                {
                    // Otherwise the discount price follows from the percent. For example, Price 25
                    // at Discount 10 gives 22.50, then it is rounded with _priceListTypeRoundDgr.
                    row.DiscountPrice =
                        Methods.RoundPrice(
                            (row.Price * (new decimal(100) - row.Discount) / new decimal(100)).RoundAs(2),
                            _priceListTypeRoundDgr, true);
                }
            }

            // A Summa typed in the edit window is kept as entered. In every other case it is
            // recomputed as Quantity × DiscountPrice.
            if (!fromEditRowWindow)
            {
                row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
            }
            // The discount sum is the gross amount minus Summa, each rounded to 2 decimals. For
            // example, 4 × 25 = 100.00 minus 90.00 gives 10.00.
            row.DiscountSumma = ((row.Quantity * row.Price).RoundAs(2) - row.Summa).RoundAs(2);
        }

        /// <summary>
        /// This is the no-discount form of the row sums. It is the only place here that sets
        /// BeginSumma, copying Summa into it.
        /// </summary>
        private static void CalculateSaleRowSumma(SaleRow row)
        {
            row.DiscountPrice = row.Price;
            row.Summa = PriceHelper.CalculateSum(row.DiscountPrice, row.Quantity);
            row.Discount = default;
            row.DiscountSumma = default;
            row.BeginSumma = row.Summa;
        }

        /// <summary>
        /// _saleTotalAmmount holds the raw row total without bill rounding. The on-screen totals
        /// are built next, then the change or pay amount, the focused row and the grid are
        /// refreshed in that order.
        /// </summary>
        private void CalculateDocumentSumma()
        {
            _saleTotalAmmount = _materialsRowsList.Where(r => !r.IsDeleted).Sum(r => r.Summa);
            CalculateTotalAmount();
            UpdateChangeOrPaySum();
            OnFocusedRowHandleChanged();
            MaterialsGridControl.RefreshData();
        }
        private void CalculateTotalAmount()
        {
            // Both accumulators restart from zero, so repeated calls never double count. Deleted
            // rows are skipped just as in CalculateDocumentSumma.
            decimal total = default;
            _temporaryDiscountSumm = default;
            foreach (var row in _materialsRowsList.Where(r => !r.IsDeleted))
            {
                total = Convert.ToDecimal(total + row.Summa);
                _temporaryDiscountSumm += row.DiscountSumma;
            }

            decimal roundTotal = total;

            // Bill rounding applies only when a round degree parameter is set. Otherwise
            // roundTotal equals total and _sumFromRound becomes 0.
            if (!string.IsNullOrWhiteSpace(Settings.ParametersService.MTBillRoundDegree()))
            {
                roundTotal = Methods.RoundPrice(total, Settings.ParametersService.MTBillRoundDegree(), Settings.ParametersService.MTBillSummRoundUp());
            }

            // _sumFromRound keeps the rounding difference. For example, if 1234.40 is rounded to
            // 1235.00 it holds 0.60, and it can be negative when rounding goes down.
            _sumFromRound = roundTotal - total;

            // Must-pay and total both show the rounded amount, while the discount field shows the
            // unrounded sum of row discounts. The pole display is updated from these values.
            _modernPOSSaleTotalUserControl.TB_MustPay.Text = roundTotal.CurrencyFormat();
            _modernPOSSaleTotalUserControl.TB_Total.Text = roundTotal.CurrencyFormat();
            _modernPOSSaleTotalUserControl.TB_Discount.Text = _temporaryDiscountSumm.CurrencyFormat();

            SetTotalInfoToPoleDisplay();
        }

        private int CalcMTBillListRowCount(bool includeDeleted)
        {
            // Counts every row, including those marked deleted, only when includeDeleted is true.
            return includeDeleted
            ? _materialsRowsList.Count
            : _materialsRowsList.Count(r => !r.IsDeleted);
        }

        private void OnTaxCodeButtonClick()
        {
            var taxCodeDialog = new CustomBarCodeOrTINSearchWindow(this, SearchModes.TaxCode);
            // Only a confirmed dialog changes anything. An attached partner card is cleared first
            // so the new lookup starts from an empty card.
            if (taxCodeDialog.ShowDialog() == true)
            {
                if (!string.IsNullOrWhiteSpace(_partnerCode))
                {
                    ClearPartnerCard();
                }

                GetPartnerByTaxCode(taxCodeDialog.SearchText);
            }
        }

        /// <summary>
        /// Գնորդի որոնման գործառույթ
        /// </summary>
        private void OnFindBuyerButtonClick()
        {
            // The search box and _realText are emptied before the picker opens. partCode stays
            // empty when the picker is cancelled or nothing is selected.
            string partCode = "";
            _posSearchPanelControl.CodeSearchTextEdit.Text = "";
            _realText = "";
            var partnersFilter = new PartnersFilter(PartnersFilter.ShowPartnersModeType.FindBuyerPOS);
            var ff = new TouchGridControlWithExtraButtons<PartnersFilterDataProvider.DataRow>(this, partnersFilter,
                "FindBuyerTouchDialog");
            if ((bool)ff.ShowDialog() && ff.SelectedRow != null)
            {
                if (!string.IsNullOrWhiteSpace(_partnerCode))
                {
                    ClearPartnerCard();
                }

                partCode = ff.SelectedRow.PartCode;
                RowChanged();
            }

            // With no selection the buyer lookup is skipped, but the pole display is still
            // refreshed.
            if (!string.IsNullOrWhiteSpace(partCode))
            {
                GetBuyerByCode(partCode);
            }
            SetBuyerInfoToPoleDisplay();
        }

        /// <summary>
        /// Զեղչի, բոնուս քարտի կարդալու կոճակի իրականացման գործառույթ
        /// </summary>
        private void OnDiscountButtonClickBonusCardButtonClick()
        {
            try
            {
                // A return that is based on an existing document may not change its card, so an
                // exception is raised before anything is read.
                if (!_docIsSale && _baseDocISN != Guid.Empty)
                {
                    throw new ASException(TradeResources.NotAllowChangeCardForReturn);
                }

                // The search text is validated before its trimmed text is read as card data below.
                _posSearchPanelControl.CodeSearchTextEdit.DoValidate();
                bool allowChangeCard = false;
                bool byCleanButton = false;
                short parameterId = 0;
                // The permission that applies depends on whether a partner is attached. With none,
                // keyboard card input is checked. With a partner, card removal is checked, and
                // byCleanButton makes ReadMagneticCard clear the card instead of reading one.
                if (string.IsNullOrWhiteSpace(_partnerCode))
                {
                    allowChangeCard = Settings.ParametersService.AllowPOSInputFromKeyboard();
                    allowChangeCard = Settings.ParametersService.AllowPOSInputFromKeyboard();
                    parameterId = QuataVik.SME.Trade.Common.Parameters.Definitions.AllowPOSInputFromKeyboard.Id;
                }
                else
                {
                    allowChangeCard = Settings.ParametersService.AllowPOSRemoveCard();
                    allowChangeCard = Settings.ParametersService.AllowPOSRemoveCard();
                    parameterId = QuataVik.SME.Trade.Common.Parameters.Definitions.AllowPOSRemoveCard.Id;
                    byCleanButton = true;
                }

                if (allowChangeCard)
                {
                    ReadMagneticCard(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim(), false, byCleanButton);
                }
                else
                {
                    // Without the permission, an authentication dialog for the same parameter id
                    // must be confirmed before the card action runs.
                    var dialog = new UserAuthenticationDialogWindow(this, parameterId);
                    if (dialog.ShowDialog() == true)
                    {
                        ReadMagneticCard(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim(), false, byCleanButton);
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
            finally
            {
                // Whatever the outcome, including errors and denied authentication, the search box
                // is emptied and focus returns to it.
                _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                _realText = "";
                CodeTextEdit_FocusAndMoveCursorToEnd();
            }
        }

        private void EMarkReceiptClick()
        {
               // Passes this window as owner and _defaultStorage to the e-mark receipt export.
               MarkingHelpers.ExportEMarkReceipts(this,false,true,_defaultStorage);
        }

        private void NewBuyerClick()
        {
            try
            {
                var dialog = new SamplePOSNewBuyerWindow(this);
                // Nothing happens unless the dialog is confirmed and returns a partner code.
                if (dialog.ShowDialog() == true && !string.IsNullOrWhiteSpace(dialog.PartnerCode))
                {
                    if (!string.IsNullOrWhiteSpace(_partnerCode))
                    {
                        // Any current card is cleared before the bonus-card check, so a rejected
                        // new buyer still leaves the document with no card.
                        ClearPartnerCard();
                    }

                    var contract = TradeSettings.TradeCacheService!.Partner.GetDefaultContract(dialog.PartnerCode, out var partnerRow);
                    if (contract.IsBonusCard)
                    {
                        throw new ASException(TradeResources.BonusCardIsNotAllowedInSamplePOS);
                    }

                    // Only a contract without a bonus card reaches the buyer fields, using the
                    // contract's discount card as the card number.
                    FillBuyerFields(contract.DiscountCard, partnerRow!, contract);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }


        private void GetPartnerByTaxCode(string taxCode)
        {
            try
            {
                // This guard matches the card button: a return based on an existing document
                // cannot take a new card.
                if (!_docIsSale && _baseDocISN != Guid.Empty)
                {
                    throw new ASException(TradeResources.NotAllowChangeCardForReturn);
                }

                // The tax code is stored before the lookup, so it stays set even when the steps
                // below fail. If several partners share the tax code, the first one returned is
                // used.
                _partnerTaxCode = taxCode;
                var partner = TradeSettings.TradeCacheService!.Partner.GetPartnersByTaxCode(taxCode).FirstOrDefault();
                if (partner == null)
                {
                    // Creating a buyer is refused offline. Online, a customer (not a supplier) is
                    // created with the next partner code and stored. The access check is skipped
                    // when AllowToRegisterNewBuyer is set.
                    if (Settings.IsOffline)
                    {
                        throw new ASException(
                            string.Format(TradeResources.CurrentOperationIsNotAvailableInOfflineMode, TradeResources.NewBuyer));
                    }
                    var newPartner = Settings.DirectoryService!.Create<Partner>(DirectoryTypeSE.Partner.Value);
                    newPartner.Code = Settings.ParametersService.NextPartner();
                    newPartner.Name = TradeResources.BuyerAddedFromPOS;
                    newPartner.FullCaption = TradeResources.BuyerAddedFromPOS;
                    newPartner.TaxCode = taxCode;
                    newPartner.Supplier = false;
                    newPartner.Customer = true;
                    Settings.DirectoryService!.Store(newPartner,
                        new DirStoreRequest
                        {
                            LogComment = TradeResources.BuyerAddedFromPOS,
                            WithoutAccessCheck = Settings.ParametersService.AllowToRegisterNewBuyer()
                        }, false);

                    // If the new partner has no default contract, the partner fields are not
                    // filled, but the document totals are still recalculated below.
                    var contract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(newPartner.Code!, out var partnerRow);
                    if (contract != null)
                    {
                        _contract = contract.Contract;
                        _partnerID = partnerRow!.Id;
                        _partnerCode = partnerRow.PartCode;
                        var saleDate = StatusBar.TB_Time.Text.ToDateOnly();
                        // The card counts as valid when the sale date falls inside the start and
                        // end bounds, where a null bound is open. With the discount server
                        // connection a start date is also required.
                        _isPartBonusCardValid = (contract.BonusCardValidPeriodStart == null
                                                 || contract.BonusCardValidPeriodStart <= saleDate)
                                                && (contract.BonusCardValidPeriodEnd == null ||
                                                    contract.BonusCardValidPeriodEnd >= saleDate);

                        if (_connectTob2bquatavikDiscountServer)
                        {
                            _isPartBonusCardValid = _isPartBonusCardValid &&
                                                    contract.BonusCardValidPeriodStart != null;
                        }

                        // For sales, a cancelled or invalid card clears the card and throws. This
                        // skips the panel update and CalculateDocumentSumma, leaving only the
                        // error report and the finally cleanup.
                        if (_docIsSale)
                        {
                            if (contract.BonusCardCanceled)
                            {
                                ClearPartnerCard();
                                throw new ASException(TradeResources.CardIsCanceled);
                            }
                            if (!_isPartBonusCardValid)
                            {
                                ClearPartnerCard();
                                throw new ASException(TradeResources.CardIsNotValid);
                            }
                        }


                        // The card number field shows the tax-code label with the code, and the
                        // discount percent starts at zero.
                        _modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text = QuataVik.SME.Common.Resources.OptionsTaxCode + " - " + taxCode;
                        _modernPOSSaleDiscountInfoUserControl.TB_CardHolderName.Text = newPartner.Name + " (" +
                                                                                       TradeResources.DefaultContract + ")";

                        _modernPOSSaleDiscountInfoUserControl.DiscountGrid.Visibility = Visibility.Visible;
                        _modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text =
                            0m.CurrencyFormat(6, 2);
                        ModifyPartnerCardButtonText(taxCode);
                    }

                    // An automatic discount for the new buyer runs only for sales, online, with
                    // discount use and AlwaysCalcDiscountAuto both on.
                    if (_docIsSale)
                    {
                        if (Settings.ParametersService.DiscountUse())
                        {
                            if (Settings.ParametersService.AlwaysCalcDiscountAuto() && 
                                !Settings.IsOffline)
                            {
                                AutoCalculateDiscount();
                            }
                        }
                    }
                }
                else
                {
                    // For an existing partner, the contract's discount card is used as the card
                    // number when it has one, otherwise the tax code is used.
                    var contract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partner);
                    if (contract != null)
                    {
                        if (string.IsNullOrWhiteSpace(contract.DiscountCard))
                        {
                            FillPartnerCardInfo(taxCode, partner, contract, true);
                        }
                        else
                        {
                            FillPartnerCardInfo(contract.DiscountCard, partner, contract);
                        }

                        // A sale switches to the contract's price list type when that type is set
                        // and differs from the current one.
                        if (_docIsSale && !string.IsNullOrWhiteSpace(contract.PriceType) &&
                            _priceListType != contract.PriceType)
                        {
                            PriceListTypeEditValueChanged(contract.PriceType);
                        }
                    }
                }

                // Totals and the pole display are refreshed after every path that did not throw.
                CalculateDocumentSumma();
                SetBuyerInfoToPoleDisplay();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
            finally
            {
                _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                _realText = "";
            }
        }

        private void GetBuyerByCode(string code)
        {
            try
            {
                // _partnerCode is set before the cache lookup, so it stays set even when no
                // partner is found.
                _partnerCode = code;
                var partner = TradeSettings.TradeCacheService!.Partner.GetItem(code);
                if (partner != null)
                {
                    var contract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partner);
                    if (contract != null)
                    {
                        // Without a discount card, the panel is filled using the partner code and
                        // the card number field is then blanked.
                        if (string.IsNullOrWhiteSpace(contract.DiscountCard))
                        {
                            FillPartnerCardInfo(code, partner, contract);
                            _modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text = "";
                        }
                        else
                        {
                            FillPartnerCardInfo(contract.DiscountCard, partner, contract);
                        }

                        if (_docIsSale)
                        {
                            if (Settings.ParametersService.DiscountUse())
                            {
                                //Կանխավ վաճառքի գնաչափի տեսակի սահմանվելու դեպքում գործակալ-գործերիշակ գործողության գնաչափի տեսակի փոփոխման փորձ իրականցաման կատարման գործառույթը 
                                if (!string.IsNullOrWhiteSpace(contract.PriceType) &&
                                    _priceListType != contract.PriceType)
                                {
                                    // A different contract price type takes priority over the
                                    // discount calculation.
                                    PriceListTypeEditValueChanged(contract.PriceType);
                                }
                                else
                                {
                                    if (!Settings.ParametersService.AlwaysCalcDiscountAuto() && 
                                        (!Settings.IsOffline ||
                                         !Settings.ParametersService.CalcDiscountAuto()))
                                    {
                                        // The contract discount runs when AlwaysCalcDiscountAuto
                                        // is off, except offline with CalcDiscountAuto on.
                                        CalculateDiscount(CommonConst.JSDiscType.JSDT_CO);
                                    }
                                }
                            }
                            else
                            {
                                // Կանխավ վաճառքի գնաչափի տեսակի սահմանվելու դեպքում գործակալ-գործերիշակ գործողության գնաչափի տեսակի փոփոխման փորձ իրականցաման կատարման գործառույթը 
                                if (!string.IsNullOrWhiteSpace(contract.PriceType) &&
                                    _priceListType != contract.PriceType)
                                {
                                    // With discount use off, only the price list type switch is
                                    // attempted.
                                    PriceListTypeEditValueChanged(contract.PriceType);
                                }
                            }
                        }
                    }
                }

                // Recalculated even when the partner code is not found in the cache.
                CalculateDocumentSumma();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
            finally
            {
                _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                _realText = "";
            }
        }

        private void ReadMagneticCard(string cardData, bool byMagneticCardPrefixSuffix = true,
            bool byCleanButtonClick = false)
        {
            try
            {
                string cardNumber = "";

                // The prefix and suffix are stripped only when byMagneticCardPrefixSuffix is true,
                // as for a real card swipe. Text from the search box passes false.
                cardNumber = GetCardNumberWithoutPrefixSuffix(cardData, byMagneticCardPrefixSuffix);

                // In clean mode the card data is ignored. The card is cleared only when a partner
                // is attached, and no recalculation follows here.
                if (byCleanButtonClick)
                {
                    if (!string.IsNullOrWhiteSpace(_partnerCode))
                    {
                        _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                        _realText = "";
                        _posSearchPanelControl.CodeSearchTextEdit.Focus();
                        ClearPartnerCard();
                    }
                }
                else
                {
                    // An empty card number stops the read with no lookup and no recalculation.
                    if (string.IsNullOrWhiteSpace(cardNumber))
                        return;

                    // A number that is not a sale consultant card opens the new-buyer flow for
                    // that number.
                    if (!ReadSaleConsultantMagneticCard(cardNumber))
                    {
                        AddNewBuyerWindow(cardNumber);
                    }

                    // The contract lookup by discount card runs even after a consultant card is
                    // recognized. The contract may be null, so its price type is read with ?.
                    // below.
                    var contract = TradeSettings.TradeCacheService!.Partner.GetContractByDiscountCard(cardNumber, out var _partnerRow);
                    FillPartnerCardInfo(cardNumber, _partnerRow, contract);

                    if (_docIsSale)
                    {
                        if (Settings.ParametersService.DiscountUse())
                        {
                            //Կանխավ վաճառքի գնաչափի տեսակի սահմանվելու դեպքում գործակալ-գործերիշակ գործողության գնաչափի տեսակի փոփոխման փորձ իրականցաման կատարման գործառույթը 
                            if (!string.IsNullOrWhiteSpace(contract?.PriceType) &&
                                _priceListType != contract.PriceType)
                            {
                                PriceListTypeEditValueChanged(contract.PriceType);
                            }
                            else
                            {
                                // The discount rule is the same as in GetBuyerByCode: it runs when
                                // AlwaysCalcDiscountAuto is off, except offline with
                                // CalcDiscountAuto on.
                                if (!Settings.ParametersService.AlwaysCalcDiscountAuto() && 
                                    (!Settings.IsOffline ||
                                     !Settings.ParametersService.CalcDiscountAuto()))
                                {
                                    CalculateDiscount(CommonConst.JSDiscType.JSDT_CO);
                                }
                            }
                        }
                        else
                        {
                            // Կանխավ վաճառքի գնաչափի տեսակի սահմանվելու դեպքում գործակալ-գործերիշակ գործողության գնաչափի տեսակի փոփոխման փորձ իրականցաման կատարման գործառույթը 
                            if (!string.IsNullOrWhiteSpace(contract?.PriceType) &&
                                _priceListType != contract.PriceType)
                            {
                                PriceListTypeEditValueChanged(contract.PriceType);
                            }
                        }
                    }

                    // Totals are rebuilt after a card read. Unlike the other lookups, this method
                    // leaves the search box for its callers to clear.
                    CalculateDocumentSumma();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
        #endregion
    }
}
