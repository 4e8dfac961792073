/*
 * Loads a saved customer-return document into the sale window and recalculates discounts, bonuses
 * and gift items on the rows in _materialsRowsList. LoadMTReturnFromCustomerDocument copies the
 * document's header, payment sums and rows into the window's fields and text boxes, then refreshes
 * the status bar, pole display and totals. CalculateDiscount and AutoCalculateDiscount rewrite
 * each row's discount price, sum and discount sum, and put the total discount into TotalInfo. The
 * gift methods add rows flagged IsGift, numbered from the shared _maxRowID counter.
 * AutoCalculateDiscount removes those gift rows before it recalculates.
 */
using QuataVik.SME.Client.Models;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.Common.CommonConst;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Mvvm;
using QuataVik.SME.Trade.UI.Documents.Base;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class SaleWindow : IScanable, IMagneticCardReadable, IComponentConnector
{
    private void LoadMTReturnFromCustomerDocument(MTReturnFromCustomerBase mtReturnFromCustomerBase)
    {
        // Header fields are copied into window state first, so that the later contract lookup,
        // bonus display and RowChanged use this document's partner, contract, currency, storage
        // and cash desk.
        SaleHeader.TB_SaleNum.Text = mtReturnFromCustomerBase.DocNum;
        StatusBar.TB_Time.Text = mtReturnFromCustomerBase.DocDate.ToString();
        _baseDocISN = mtReturnFromCustomerBase.BaseISN;
        _vatType = mtReturnFromCustomerBase.VATType;
        _currCode = mtReturnFromCustomerBase.CurrCode;
        _defaultStorage = mtReturnFromCustomerBase.Storage;
        _defaultCash = mtReturnFromCustomerBase.CashDesk;
        _partnerCode = mtReturnFromCustomerBase.PartnerContractGroup.PartnerCode;
        _partnerID = mtReturnFromCustomerBase.PartnerID;
        _contract = mtReturnFromCustomerBase.PartnerContractGroup.ContractCode;
        _sumFromRound = mtReturnFromCustomerBase.SumFromRound;
        _bankAcquiringContract = mtReturnFromCustomerBase.BankAcquiring.ContractCode;
        _bankAcquiringPartner = mtReturnFromCustomerBase.BankAcquiring.PartnerCode;
        _ecrCheckNum = mtReturnFromCustomerBase.ECRCheckNum;
        // Only the bill-return type carries non-cash method, POS terminal, prepayment check and
        // credit sum, so the base object is cast to MTBillReturn just in that case.
        if (mtReturnFromCustomerBase.POType == DocumentTypeSE.MTBillReturn.Value)
        {
            var doc = (MTBillReturn)mtReturnFromCustomerBase;
            _nonCashPaymentMethod = doc.NonCashPaymentMethod;
            _posTerminalType = doc.POSTerminalType;
            _prePaymentECRCheckNum = doc.PrePaymentECRCheckNum;
            // Card payment counts as selected whenever the returned card sum is positive. For
            // example, 0.01 selects it and 0 leaves it unselected.
            _nonCashPaymentMethodSelected = doc.ECRReturnByCardSum > 0 ? true : false;
            TotalInfo.TB_CreditSale.Text =
                doc.SummaCredit.CurrencyFormat(length: 16, precision: 2);
        }

        PaymentRefundAccepted = mtReturnFromCustomerBase.PaymentRefundAccepted;
        // The contract is found by partner ID and contract code, and the partner row comes back
        // through the out parameter. When no contract is found, the card and bonus display is left
        // as it is.
        var contractRow = TradeSettings.TradeCacheService.Partner.GetContract(_partnerID, _contract, out var partnerRow);
        if (contractRow != null)
        {
            // A contract with no discount card falls back to the partner code as the card
            // identity, and the card number box is blanked.
            if (string.IsNullOrWhiteSpace(contractRow.DiscountCard))
            {
                FillPartnerCardInfo(_partnerCode, partnerRow, contractRow);
                BonusInfo.TB_CardNumber.Text = "";
            }
            else
            {
                FillPartnerCardInfo(contractRow.DiscountCard, partnerRow, contractRow);
            }

            UpdateAccumulatedBonusText();
        }

        // Summ is read through .Value, so the document must carry a total here.
        TotalInfo.TB_Total.Text = mtReturnFromCustomerBase.Summ.Value.CurrencyFormat(length: 16, precision: 2);
        TotalInfo.TB_FromBonus.Text =
            mtReturnFromCustomerBase.SummaPayByBonus.CurrencyFormat(length: 16, precision: 2);
        TotalInfo.TB_Cash.Text = mtReturnFromCustomerBase.ECRReturnByCashSum.CurrencyFormat(length: 16, precision: 2);
        TotalInfo.TB_NoCash.Text =
            mtReturnFromCustomerBase.ECRReturnByCardSum.CurrencyFormat(length: 16, precision: 2);
        TotalInfo.TB_FromPrePay.Text =
            mtReturnFromCustomerBase.ECRReturnByPrePaymentSum.CurrencyFormat(length: 16, precision: 2);
        _maxRowID = mtReturnFromCustomerBase.MaxRowID;
        var totalDiscount = new decimal();
        // The row list is rebuilt from scratch. Deleted rows are still loaded, but their discount
        // is left out of the total.
        _materialsRowsList.Clear();
        foreach (var mtRow in mtReturnFromCustomerBase.MTList)
        {
            var row = new SaleRow(mtRow);
            _materialsRowsList.Add(row);
            if (Convert.ToBoolean(!mtRow.IsDeleted))
            {
                totalDiscount += Convert.ToDecimal(mtRow.DiscountSumma);
            }

            // Each loaded row gets its marking status refreshed as it is added.
            ChangeMarkingStatus(row);
        }

        TotalInfo.TB_Discount.Text =
            totalDiscount.CurrencyFormat(length: 16, precision: 2);
        SetStatusBar_Quantity();

        // Without a contract there is no card holder, so all bonus and discount fields are reset
        // to formatted zeros.
        if (string.IsNullOrWhiteSpace(_contract))
        {
            BonusInfo.TB_CardNumber.Text = "";
            BonusInfo.TB_CardHolderName.Text = "";
            BonusInfo.TB_DiscountPercent.Text = 0M.CurrencyFormat(length: 6, precision: 2);
            BonusInfo.TB_Bonus.Text = 0M.CurrencyFormat(length: 16, precision: 2);
            BonusInfo.TB_AccumulatedBonus.Text = 0M.CurrencyFormat(length: 16, precision: 2);
        }

        SetBuyerInfoToPoleDisplay();
        // RowChanged runs last, once the rows, totals and buyer info are all in place.
        RowChanged();
    }

    /// <summary>
    /// Runs the bonus hook with calculateDiscount false. It then returns the sum of every row's
    /// AccumulatedBonus, deleted rows included, rounded with RoundAs.
    /// </summary>
    private decimal CalculateBonusUsingExtension()
    {
        CallExternalFunction("BonusCalculationForSaleWindow", false);
        return _materialsRowsList.Sum(r => r.AccumulatedBonus).RoundAs();
    }

    private void CalculateDiscountUsingExtension()
    {
        // Same hook as the bonus calculation, but with calculateDiscount set to true.
        CallExternalFunction("DiscountCalculationForSaleWindow", true);
    }

    private void CallExternalFunction(string functionName, bool calculateDiscount)
    {
    }

    /// <summary>
    /// Recomputes row pricing in one of four modes and writes the total discount of non-deleted
    /// rows to TB_Discount. Deleted rows are recalculated too but not counted. With no argument it
    /// uses JSDT_CO, the document-wide percentage.
    /// </summary>
    private void CalculateDiscount(JSDiscType discType = JSDiscType.JSDT_CO)
    {
        var totalDiscount = new decimal();
        switch (discType)
        {
            // Percent given, price derived. With Price 200, Discount 10 and Quantity 3,
            // DiscountPrice is 180, Summa is 540 and DiscountSumma is 600 minus 540, which is 60.
            case JSDiscType.JSDT_DP:
                foreach (var materialRow in _materialsRowsList)
                {
                    materialRow.DiscountPrice =
                        Methods.RoundPrice((materialRow.Price * (1.0m - materialRow.Discount / 100m)).RoundAs(),
                            _priceListTypeRoundDgr);
                    materialRow.Summa = (materialRow.Quantity * materialRow.DiscountPrice).RoundAs();
                    materialRow.DiscountSumma = (materialRow.Quantity * materialRow.Price).RoundAs() - materialRow.Summa;
                    if (!materialRow.IsDeleted)
                    {
                        totalDiscount += materialRow.DiscountSumma;
                    }
                }

                break;

            // Discount price given, percent derived. With Price 200 and DiscountPrice 150,
            // Discount is 25. A zero price gives a zero percent, which avoids dividing by zero.
            case JSDiscType.JSDT_IN:
                foreach (var materialRow in _materialsRowsList)
                {
                    if (materialRow.Price == 0)
                    {
                        materialRow.Discount = 0;
                    }
                    else
                    {
                        materialRow.Discount = (100 * (materialRow.Price - materialRow.DiscountPrice) / materialRow.Price)
                            .RoundAs();
                    }

                    materialRow.Summa = (materialRow.Quantity * materialRow.DiscountPrice).RoundAs();
                    materialRow.DiscountSumma = (materialRow.Quantity * materialRow.Price).RoundAs() - materialRow.Summa;
                    if (!materialRow.IsDeleted)
                    {
                        totalDiscount += materialRow.DiscountSumma;
                    }
                }

                break;

            // Row sum given, unit price and percent derived. Rows with zero quantity are skipped
            // entirely, so their values stay as they were. With Summa 90 and Quantity 2,
            // DiscountPrice is 45 before price rounding.
            case JSDiscType.JSDT_SM:
                foreach (var saleRow in _materialsRowsList)
                {
                    if (saleRow.Quantity != 0)
                    {
                        saleRow.DiscountPrice =
                            Methods.RoundPrice((saleRow.Summa / saleRow.Quantity).RoundAs(), _priceListTypeRoundDgr);
                        if (saleRow.Price == 0)
                        {
                            saleRow.Discount = 0;
                        }
                        else
                        {
                            saleRow.Discount =
                                (100m * (saleRow.Price - saleRow.DiscountPrice) / saleRow.Price).RoundAs();
                        }

                        saleRow.DiscountSumma = (saleRow.Quantity * saleRow.Price).RoundAs() - saleRow.Summa;
                        if (!saleRow.IsDeleted)
                        {
                            totalDiscount += saleRow.DiscountSumma;
                        }
                    }
                }

                break;

            case JSDiscType.JSDT_CO:
                // The percent is parsed from the bonus panel text box. Convert.ToDecimal throws if
                // that text is not a number.
                var discountPercent = Convert.ToDecimal(BonusInfo.TB_DiscountPercent.Text);
                for (var rowIndex = 0; rowIndex < _materialsRowsList.Count; rowIndex++)
                {
                    _materialsRowsList[rowIndex].Discount = discountPercent;
                    // A non-zero percent overrides every row's own discount price. A zero percent
                    // lets CalculateSaleRowDiscountPrice set the price instead.
                    if (discountPercent != 0)
                    {
                        _materialsRowsList[rowIndex].DiscountPrice =
                            Methods.RoundPrice(
                                (_materialsRowsList[rowIndex].Price * (decimal.One - discountPercent / 100m))
                                .RoundAs(), _priceListTypeRoundDgr);
                    }
                    else
                    {
                        var row = _materialsRowsList[rowIndex];
                        // A list element can't be passed by ref, so the row goes through a local
                        // variable and is stored back. This keeps any object the method assigns to
                        // it.
                        CalculateSaleRowDiscountPrice(ref row);
                        _materialsRowsList[rowIndex] = row;
                        // If no discount price results, the row is sold at its full Price, so
                        // DiscountSumma comes out as zero.
                        if (_materialsRowsList[rowIndex].DiscountPrice == 0)
                        {
                            _materialsRowsList[rowIndex].DiscountPrice = _materialsRowsList[rowIndex].Price;
                        }
                    }

                    _materialsRowsList[rowIndex].Summa =
                        (_materialsRowsList[rowIndex].Quantity * _materialsRowsList[rowIndex].DiscountPrice).RoundAs();
                    _materialsRowsList[rowIndex].DiscountSumma =
                        (_materialsRowsList[rowIndex].Quantity * _materialsRowsList[rowIndex].Price).RoundAs() -
                        _materialsRowsList[rowIndex].Summa;
                    if (!_materialsRowsList[rowIndex].IsDeleted)
                    {
                        totalDiscount += _materialsRowsList[rowIndex].DiscountSumma;
                    }
                }

                break;
        }

        TotalInfo.TB_Discount.Text =
            totalDiscount.CurrencyFormat(length: 16, precision: 2);
        // RefreshData makes the grid show the changed row values.
        GridControl.RefreshData();
    }

    private void AutoCalculateDiscount()
    {
        try
        {
            // Nothing is recalculated offline, and the existing gift rows stay in place.
            if (!Settings.IsOffline)
            {
                // Gift rows are removed back to front, so each RemoveAt leaves the indexes still
                // to be visited unchanged. The calculator then works on the list without the gift
                // rows.
                for (var i = _materialsRowsList.Count - 1; i >= 0; i--)
                {
                    if (_materialsRowsList[i].IsGift)
                    {
                        _materialsRowsList.RemoveAt(i);
                    }
                }

                // TotalAmount sums quantity times price over non-deleted rows whose ItemID is not
                // -1, then converts by Rate divided by Base. For example, a sum of 100.00 with
                // Rate 2 and Base 1 gives 200.00.
                _discountsCalculator.DocInfo = new DocumentInfo
                {
                    DocDate = Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(),
                    PartnerCode = _partnerCode,
                    PartnerContract = _contract,
                    CurrBase = _exchangeRate.Base,
                    CurrRate = _exchangeRate.Rate,
                    CurrCode = _currCode,
                    TotalAmount = (_materialsRowsList.Where(r => !r.IsDeleted && r.ItemID != -1)
                                       .Sum(r => r.Quantity * r.Price)
                                   .RoundAs() * _exchangeRate.Rate / _exchangeRate.Base).RoundAs(),
                    VATType = _vatType,
                    PriceType = _priceListType,
                    PriceListTypeRoundDgr = _priceListTypeRoundDgr,
                    Storage = _defaultStorage,
                    Cash = _defaultCash,
                    SaleConsultant = _saleConsultantCode,
                    Rows = _materialsRowsList
                };
                _discountsCalculator.InitializeAndCalculate();
            }
        }
        catch (Exception exception)
        {
            // Any failure, including a time text that won't parse as a date, goes to the global
            // error handler instead of reaching the caller.
            Settings.ErrorHandler(exception);
        }
    }

    private void ShowMessageOnDiscountButtonClick(string msg)
    {
        // Shown as an information box titled with the program name, with a single OK button.
        MessageBox.Show(msg, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
    }

    /// <summary>
    /// For each gift-set discount that asks the user to choose a gift and has parts in docGiftSets,
    /// shows a picker and records one chosen part. Touch modes use a touch grid, and keyboard mode
    /// uses a modal browser. The choices are then passed to the discount calculator and added as
    /// gift rows.
    /// </summary>
    private void SelectAndAddGiftGoodsToDoc(List<DiscountCacheRow> docDiscounts,
        Dictionary<string, List<MTComplectsPartsDataProvider.DataRow>> docGiftSets)
    {
        // Maps each discount code to the material ID of its chosen gift. Dictionary.Add throws if
        // docDiscounts holds the same code twice.
        var giftDiscountsMaterials = new Dictionary<string, int>();
        var selectedGiftSetRows = new List<GiftSetRowsDataProvider.DataRow>();
        foreach (var docDiscount in docDiscounts)
        {
            if (docDiscount.UseType == UsageMethodsSE.GiftSet.Value && docDiscount.SelectGift &&
                docGiftSets.TryGetValue(docDiscount.Code, out var docGiftSetsMTComplectsParts))
            {
                var modalDataProvider = new GiftSetRows(docGiftSetsMTComplectsParts);
                if (TouchMode != POSScreenModesSE.Keyboard.Value)
                {
                    var giftSetGridView = new TouchGridControlWithExtraButtons<GiftSetRowsDataProvider.DataRow>(
                        this, modalDataProvider, "SelectAndAddGiftGoods");
                    giftSetGridView.Title = $"{giftSetGridView.Title} ({docDiscount.Caption})";
                    // The dialog is shown again until a row is selected, so the user cannot leave
                    // without picking a gift.
                    while (giftSetGridView.SelectedRow == null)
                    {
                        if ((bool)giftSetGridView.ShowDialog())
                        {
                            var materialCacheRow =
                                TradeSettings.TradeCacheService.Material.GetItem(giftSetGridView.SelectedRow.MTCode);
                            // A selected part whose material is not in the cache is not recorded,
                            // and no gift row is added for it.
                            if (materialCacheRow != null)
                            {
                                giftDiscountsMaterials.Add(docDiscount.Code, materialCacheRow.Id);
                                selectedGiftSetRows.Add(giftSetGridView.SelectedRow);
                            }
                        }
                    }
                }
                else
                {
                    var modalBrowser = new ModalBrowser(modalDataProvider)
                    {
                        Owner = this
                    };
                    modalBrowser.Caption = $"{modalBrowser.Caption} ({docDiscount.Caption})";
                    modalBrowser.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    // A selected row index of -1 means nothing is chosen yet, so the browser keeps
                    // reopening until a row is picked.
                    while (modalBrowser.SelectedRowIndex == -1)
                    {
                        if (modalBrowser.Show())
                        {
                            var row = modalDataProvider.GetRowByValue(modalDataProvider.ValueMember(modalBrowser.SelectedRowIndex))!;
                            if (row != null)
                            {
                                var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);
                                if (materialCacheRow != null)
                                {
                                    giftDiscountsMaterials.Add(docDiscount.Code, materialCacheRow.Id);
                                    selectedGiftSetRows.Add(row);
                                }
                            }
                        }
                    }
                }
            }
        }

        // For each selected row, the calculator first gets the full code-to-material map to
        // generate and calculate the gift discounts. The gift item is added after that.
        foreach (var giftRow in selectedGiftSetRows)
        {
            _discountsCalculator
                .GenerateNewGiftDiscountsForDocument(giftDiscountsMaterials);
            _discountsCalculator
                .CalculateNewGeneratedGiftDiscount(giftDiscountsMaterials);
            var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(giftRow.MTCode);
            if (materialCacheRow != null)
            {
                AddGiftItemToList(materialCacheRow, giftRow.Summ, giftRow.Quantity);
            }
        }
    }

    /// <summary>
    /// Adds gift rows without asking the user. Each discount of Gift usage type adds its GiftGoodID
    /// material with Amount and GiftQuantity, and each gift-set part adds its source material with
    /// its sum and quantity. Materials missing from the cache are skipped.
    /// </summary>
    private void AddGiftGoodsToDoc(List<DiscountCacheRow> docDiscounts,
        List<MTComplectsPartsDataProvider.DataRow> docGiftSets)
    {
        MaterialCacheRow materialCacheRow;
        foreach (var discountRow in docDiscounts)
        {
            if (discountRow.UseType == UsageMethodsSE.Gift)
            {
                materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(discountRow.GiftGoodID);
                if (materialCacheRow != null)
                {
                    AddGiftItemToList(materialCacheRow, discountRow.Amount, discountRow.GiftQuantity);
                }
            }
        }

        foreach (var docGiftSetsRow in docGiftSets)
        {
            materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(docGiftSetsRow.MTSourceID);
            if (materialCacheRow != null)
            {
                AddGiftItemToList(materialCacheRow, docGiftSetsRow.Summ, docGiftSetsRow.QTY);
            }
        }
    }

    /// <summary>
    /// The new row takes the current _maxRowID, and the counter then moves on. For example, a
    /// counter of 7 gives RowID 7 and leaves the counter at 8. The row uses the material's own
    /// unit.
    /// </summary>
    private void AddGiftItemToList(MaterialCacheRow materialCacheRow, decimal Price, decimal qty)
    {
        var saleRow = new SaleRow()
        {
            IsGift = true,
            RowID = _maxRowID,
        };
        FillSaleWindowSaleRow(saleRow, materialCacheRow, materialCacheRow.Unit, Price, qty);
        _materialsRowsList.Add(saleRow);
        _maxRowID++;
    }

    /// <summary>
    /// Clears the bonus on every row and resets the credit-sale total. It then recalculates change,
    /// payment visibility, focused-row state and the grid display from those cleared values.
    /// </summary>
    private void ClearPartnerRelatedSumms()
    {
        foreach (var materialRow in _materialsRowsList)
        {
            materialRow.AccumulatedBonus = 0m;
        }

        TotalInfo.TB_CreditSale.Text = 0m.CurrencyFormat(length: 16, precision: 2);
        UpdateChangeOrPaySum();
        SetPaymentsVisibility();
        OnFocusedRowHandleChanged();
        GridControl.RefreshData();
    }
}
