/*
 * Fills a generic goods-income document window from a base document, copies its grid rows into the
 * document before storing, saves and restores window settings in the registry, drives the info
 * panel for the selected goods row, and reacts to currency and date changes. CreateBasedOnDoc
 * resets _mtIncomeList and _maxRowId, copies header fields and builds rows for each supported base
 * document type, and gives each row the current _maxRowId before raising it. FillDocument later
 * copies those rows into PO.MTList and saves the counter as PO.MaxRowID. Info panel updates are
 * queued on the dispatcher and put IsChanged back afterwards, and the currency and date handlers
 * set the exchange rate and the price and sum column headers.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Core.UI;
using Microsoft.Win32;
using System.Data;
using System.ComponentModel;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Common.Extensions;
using System.ServiceModel;
using static QuataVik.SME.Trade.Common.Resources;
using DevExpress.Xpf.Editors.Popups;
using System.Windows.Media.TextFormatting;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTIncomeBaseWindow<T> : TradeDocumentWindow<T> where T : MTIncomeBase, new()
    {
        /// <summary>
        /// Builds the grid rows from BaseDocument according to its POType. Each case compares
        /// against a DocumentTypeSE value cast to short inside a when guard. If the type matches no
        /// case, the list stays empty, but the VAT checkbox, the grid refresh and the totals still
        /// run at the end.
        /// </summary>
        protected void CreateBasedOnDoc()
        {
            // Both resets are needed so that rows from an earlier fill do not remain and new
            // RowIDs start again at 0.
            _mtIncomeList.Clear();
            _maxRowId = 0;
            var poType = BaseDocument.POType;
            switch (poType)
            {
                //Ստացված հաշիվ ապրանքի մուտքի հիմքի վրա
                case var _ when poType == (short)DocumentTypeSE.ReceivedTaxInvoice:
                    var receivedTaxInvoice = (ReceivedTaxInvoice)BaseDocument;
                    // When the invoice Type equals 3, the flag is set and each row's excise is
                    // added to its sum further down.
                    var isTransportationService = receivedTaxInvoice.Type == Convert.ToInt16("3");
                    // The supplier is the first cached partner whose TaxCode equals the invoice
                    // SupplierTIN. If there is none, the partner and contract fields keep their
                    // current values, and the partner quantity coefficient is skipped for every
                    // row.
                    var supp = TradeSettings.TradeCacheService.Partner.GetList(_partCache => _partCache.TaxCode == receivedTaxInvoice.SupplierTIN).FirstOrDefault();
                    if (supp != null)
                    {
                        _supplierContractContainer.PartnerCode.Code = supp.PartCode;
                        var supplierContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(supp);
                        _supplierContractContainer.Contract.Code = supplierContract?.Contract;
                    }

                    _date.EditValue = receivedTaxInvoice.DocDate;
                    // With series "Բ" or "B", the VAT type is forced to CostWithoutVAT unless it
                    // is already CostWithoutVAT or CostZeroVAT. Any other series forces
                    // CostWithVAT unless the type is already CostWithVAT or CostWithInVAT. Either
                    // way, a choice the user already made inside the allowed pair is kept.
                    if (receivedTaxInvoice.Series.InList("Բ", "B"))
                    {
                        if (!_vatType.Code.InList(VatTypesSE.CostWithoutVAT.Value, VatTypesSE.CostZeroVAT.Value))
                        {
                            _vatType.Code = VatTypesSE.CostWithoutVAT.Value;
                        }
                    }
                    else
                    {
                        if (!_vatType.Code.InList(VatTypesSE.CostWithVAT.Value, VatTypesSE.CostWithInVAT.Value))
                        {
                            _vatType.Code = VatTypesSE.CostWithVAT.Value;
                        }
                    }

                    // Series and tax number are joined with no separator.
                    _invoiceNumber.Text = receivedTaxInvoice.Series + receivedTaxInvoice.TaxNumber;
                    _invoiceDate.EditValue = receivedTaxInvoice.InvoiceDate;

                    _trust.Text = receivedTaxInvoice.MediatorLicenseNumber;
                    _comment.Text = receivedTaxInvoice.AdditionalInfo;

                    foreach (var item in receivedTaxInvoice.Items)
                    {
                        // Only invoice rows that have an item code and are of the Goods type
                        // become grid rows.
                        if (String.IsNullOrWhiteSpace(item.ItemCode) || item.ItemType != ItemTypesSE.Goods.Value)
                        {
                            continue;
                        }

                        // Summa is rounded to 2 decimals, but Quantity is truncated to 3 decimals,
                        // so 2.3459 becomes 2.345, not 2.346.
                        var row = new MTIncomeSpecificationRow
                        {
                            RowID = _maxRowId,
                            Summa = item.Sum.RoundAs(2),
                            Quantity = Math.Truncate(item.Quantity * 1000) / 1000,
                            VAT = item.SumVAT > 0
                        };

                        var mt = TradeSettings.TradeCacheService.Material.GetItem(item.ItemCode);
                        // If the item code is not in the material cache, the row gets no MTID,
                        // code, name or unit, but it is still added.
                        if (mt != null)
                        {
                            row.MTID = mt.Id;
                            row.MTCode = mt.MTCode;
                            row.MTName = mt.Caption;
                            row.UnitCode = item.UnitCodeFromDirectory;
                            row.UnitBrief = item.UnitBriefFromDirectory;
                        }

                        // When the VAT type code is "2", the invoice VAT amount is added to the
                        // row sum. Example: sum 1000 and VAT 200 give a Summa of 1200.
                        if (_vatType.Code == "2")
                        {
                            row.Summa = row.Summa + item.SumVAT.RoundAs(2);
                        }

                        if (isTransportationService)
                        {
                            row.Summa = row.Summa + item.Excise.RoundAs(2);
                        }

                        if (supp != null)
                        {
                            var partnerMT = TradeSettings.TradeCacheService.PartnerGood.GetItemFromMapping(supp.Id, item.ItemExternalCode);
                            // A partner mapping coefficient other than 0 or 1 rescales the
                            // quantity before any price is derived. Example: 2 with a coefficient
                            // of 12 becomes 24, so the unit price below is computed per converted
                            // unit.
                            if (partnerMT != null && partnerMT.Coeff != 0 && partnerMT.Coeff != 1)
                            {
                                row.Quantity = (row.Quantity * partnerMT.Coeff).RoundAs(3);
                            }
                        }

                        // The unit price is derived from the sum. Example: 1000 / 24 = 41.666…,
                        // rounded to 41.67. With a zero quantity, DiscountPrice keeps its default
                        // value.
                        if (row.Quantity != 0)
                        {
                            row.DiscountPrice = (row.Summa / row.Quantity).RoundAs(2);
                        }

                        // When purchase discounts are allowed, Price is grossed up from
                        // DiscountPrice. Example: DiscountPrice 90 with a 10% discount gives 100 *
                        // 90 / 90 = 100. A discount of 100 would divide by zero, so both 100 and 0
                        // reset the discount to 0 and make Price equal to DiscountPrice.
                        if (_allowDiscountInPurchase)
                        {
                            row.Discount = item.Discount.RoundAs(2);
                            if (row.Discount == 100 || row.Discount == 0)
                            {
                                row.Discount = 0;
                                row.Price = row.DiscountPrice;
                            }
                            else
                            {
                                row.Price = (100 * row.DiscountPrice / (100 - row.Discount)).RoundAs(2);
                            }
                        }
                        else
                        {
                            row.Discount = 0;
                            row.Price = row.DiscountPrice;
                        }

                        // Only when the window is not a plain income document is the sale side
                        // filled. ExtraPercent falls back to the global Extra parameter when the
                        // material is missing or its Extra is 0. For a storage flagged Retail,
                        // UpdateSalePriceAndSaleSumma is used; otherwise FillSalePriceAndSaleSumma
                        // is used.
                        if (!_isMTIncomeDoc)
                        {
                            row.ExtraPercent = mt == null || mt.Extra == 0 ? Core.UI.Settings.ParametersService.Extra() : mt.Extra;
                            if (!string.IsNullOrWhiteSpace(_storage.Code) && TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code)?.Retail==true)
                            {
                                UpdateSalePriceAndSaleSumma(row);
                            }
                            else
                            {
                                FillSalePriceAndSaleSumma(row);
                            }
                        }

                        _mtIncomeList.Add(row);
                        _maxRowId++;
                    }

                    break;
                //Գնումների պատվեր ապրանքի մուտքի հիմքի վրա
                case var _ when poType == (short)DocumentTypeSE.MTPurchaseOrder:
                    _comment.EditValue = BaseDocument.Comment;
                    var purchaseOrder = (MTPurchaseOrder)BaseDocument;
                    // Partner and default contract come from the order's PartnerID. Purchase-order
                    // rows below carry only code, name, unit and quantity, so prices stay at their
                    // defaults.
                    var purchaseSupplierContract = TradeSettings.TradeCacheService.Partner.GetItemById(purchaseOrder.PartnerID);
                    _supplierContractContainer.PartnerCode.Code = purchaseSupplierContract?.PartCode;
                    var purchaseDefaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(purchaseSupplierContract);
                    _supplierContractContainer.Contract.Code = purchaseDefaultContract?.Contract;

                    foreach (var item in purchaseOrder.MTList)
                    {
                        var row = new MTIncomeSpecificationRow
                        {
                            RowID = _maxRowId,
                            MTCode = item.MTCode,
                            MTName = item.MTName,
                            UnitCode = item.UnitCode,
                            UnitBrief = item.UnitBrief,
                            Quantity = item.Quantity
                        };

                        // Material data found in the cache adds the ID, VAT flag, country and
                        // producer to the row.
                        var mt = TradeSettings.TradeCacheService.Material.GetItem(item.MTCode);
                        if (mt != null)
                        {
                            row.MTID = mt.Id;
                            row.VAT = mt.VAT;
                            row.Country = mt.Country;
                            row.Producer = mt.Producer;
                        }

                        _mtIncomeList.Add(row);
                        _maxRowId++;
                    }

                    // Last purchase prices are put into the column only when the global
                    // cost-display parameter and ShowLastPurchasePrices are both true.
                    if (Core.UI.Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && ShowLastPurchasePrices)
                    {
                        SetLastPurchaseInfoToColumn();
                    }
                    break;

                //Ապրանքի վերադարձի օրդեր
                case var _ when poType == (short)DocumentTypeSE.MTReturnToSupplier:
                    var returnToSupplier = (MTReturnToSupplier)BaseDocument;
                    var retToSupSupplierContract = TradeSettings.TradeCacheService.Partner.GetItemById(returnToSupplier.PartnerID);
                    _supplierContractContainer.PartnerCode.Code = retToSupSupplierContract?.PartCode;
                    var retToSupDefaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(retToSupSupplierContract);
                    _supplierContractContainer.Contract.Code = retToSupDefaultContract?.Contract;

                    _comment.EditValue = BaseDocument.Comment;
                    _priceListType.Code = returnToSupplier.PriceListType;
                    _vatType.Code = returnToSupplier.VATType;
                    _currCode.Code = returnToSupplier.CurrCode;
                    _discountPercent.Value = returnToSupplier.Discount;

                    // The storage is taken from the first returned row only. For an income
                    // document it is applied only if it is not a retail storage and the server
                    // reports it as available. For other documents, availability is the only
                    // check.
                    var retToSupStorage = returnToSupplier.MTList.First().Storage;
                    if (!string.IsNullOrWhiteSpace(retToSupStorage))
                    {
                        if (_isMTIncomeDoc)
                        {
                            if (TradeSettings.TradeCacheService.Storage.GetItem(retToSupStorage)?.Retail != true && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(retToSupStorage))
                            {
                                _storage.Code = retToSupStorage;
                            }
                        }
                        else
                        {
                            if (TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(retToSupStorage))
                            {
                                _storage.Code = retToSupStorage;
                            }
                        }
                    }

                    foreach (var item in returnToSupplier.MTList)
                    {
                        // Return rows copy prices, discounts, sums and sale values unchanged.
                        var row = new MTIncomeSpecificationRow
                        {
                            RowID = _maxRowId,
                            MTID = item.MTID,
                            MTCode = item.MTCode,
                            MTName = item.MTName,
                            FullName = item.FullName,
                            UnitCode = item.UnitCode,
                            UnitBrief = item.UnitBrief,
                            Quantity = item.Quantity,
                            Price = item.Price,
                            Discount = item.Discount,
                            DiscountPrice = item.DiscountPrice,
                            Summa = item.Summa,
                            SalePrice = item.SalePrice,
                            SaleSumma = item.SaleSumma,
                            VAT = item.VAT
                        };

                        // The material is looked up by ID, not by code. When it is found, its VAT
                        // flag replaces the one copied from the return row.
                        var mt = TradeSettings.TradeCacheService.Material.GetItemById(item.MTID);
                        if (mt != null)
                        {
                            row.VAT = mt.VAT;
                            row.Country = mt.Country;
                            row.Producer = mt.Producer;
                        }

                        _mtIncomeList.Add(row);
                        _maxRowId++;
                    }
                    break;

                //Եկամուտների օրդեր, Ծախսերի օրդեր
                case var _ when poType == (short)DocumentTypeSE.MTBill:
                // MTBill and MTSaleRetail share this branch through the MTInvoiceBase cast.
                case var _ when poType == (short)DocumentTypeSE.MTSaleRetail:
                    var invoice = (MTInvoiceBase)BaseDocument;
                    _comment.EditValue = BaseDocument.Comment;
                    _vatType.Code = invoice.VATType;
                    _currCode.Code = invoice.CurrCode;
                    _storage.Code = invoice.Storage;

                    foreach (var item in invoice.MTList)
                    {
                        // Non-goods rows and rows flagged as deleted are skipped.
                        if (item.ItemType != InvoiceRowTypeSE.Goods || item.IsDeleted)
                        {
                            continue;
                        }

                        // The base row's discounted price and sum become the income row's sale
                        // price and sale sum.
                        var row = new MTIncomeSpecificationRow
                        {
                            RowID = _maxRowId,
                            MTCode = item.ItemCode,
                            MTName = item.ItemName,
                            FullName = item.FullName,
                            UnitCode = item.UnitCode,
                            UnitBrief = item.UnitBrief,
                            Quantity = item.Quantity,
                            Summa = item.Summa,
                            SalePrice = item.DiscountPrice,
                            SaleSumma = item.Summa
                        };

                        // When discounts are allowed, price, discount and discounted price are
                        // copied. Otherwise the discounted price becomes both Price and
                        // DiscountPrice, and Discount stays at its default, so the row's price
                        // still matches its sum.
                        if (Core.UI.Settings.ParametersService.AllowDiscountInPurchase())
                        {
                            row.Price = item.Price;
                            row.Discount = item.Discount;
                            row.DiscountPrice = item.DiscountPrice;
                        }
                        else
                        {
                            row.Price = item.DiscountPrice;
                            row.DiscountPrice = row.Price;
                        }

                        var mt = TradeSettings.TradeCacheService.Material.GetItem(item.ItemCode);
                        if (mt != null)
                        {
                            row.MTID = mt.Id;
                            row.VAT = mt.VAT;
                            row.Country = mt.Country;
                            row.Producer = mt.Producer;
                        }

                        _mtIncomeList.Add(row);
                        _maxRowId++;
                    }

                    break;

                //Պաշարների հաշվառում, Պաշարների հաշվառում մանրածախ
                case var _ when poType == (short)DocumentTypeSE.MTStockTakingRetail:
                case var _ when poType == (short)DocumentTypeSE.MTStockTaking:
                    var stockTaking = (MTStockTaking)BaseDocument;

                    // The flag is cleared while the currency and rate are set, so that
                    // CurrCode_EditValueChanged, which reads it, does not re-price rows while this
                    // fill is in progress. It is turned back on right after.
                    _isAskQuestionConfirmSummChange = false;
                    _currCode.Code = stockTaking.CurrCode;
                    // A retail stock-taking uses a rate of 1 over 1; a regular stock-taking
                    // carries over its own exchange rate.
                    if (stockTaking.POType == (short)DocumentTypeSE.MTStockTakingRetail)
                    {
                        _currExChngRate.Rate = 1;
                        _currExChngRate.Base = 1;
                    }
                    else if (stockTaking.POType == (short)DocumentTypeSE.MTStockTaking)
                    {
                        _currExChngRate.Rate = stockTaking.ExchangeRate.Rate;
                        _currExChngRate.Base = stockTaking.ExchangeRate.Base;
                    }
                    _isAskQuestionConfirmSummChange = true;

                    // The VAT type is always set to "3" for documents based on a stock-taking.
                    _vatType.Code = "3";
                    _comment.EditValue = stockTaking.Comment;
                    _storage.Code = stockTaking.Storage;

                    foreach (var item in stockTaking.MTList)
                    {
                        // Only surplus lines, where the variance quantity is greater than 0,
                        // become income rows.
                        if (item.VarianceQuantity <= 0)
                        {
                            continue;
                        }

                        var row = new MTIncomeSpecificationRow
                        {
                            RowID = _maxRowId,
                            MTID = item.MTID,
                            MTCode = item.MTCode,
                            MTName = item.MTName,
                            UnitCode = item.UnitCode,
                            UnitBrief = item.UnitBrief,
                            Quantity = item.VarianceQuantity
                        };

                        MaterialCacheRow mt = TradeSettings.TradeCacheService.Material.GetItem(item.MTCode);
                        // A material missing from the cache counts as having no VAT.
                        row.VAT = mt?.VAT ?? false;

                        // The condition holds for every income document and for a non-income
                        // document based on a regular stock-taking. Those fill the cost side.
                        // Example: actual sum 150, accounted sum 100 and quantity 4 give Summa 50
                        // and Price 12.5. If the actual sum is not greater, the cost stays empty.
                        if (_isMTIncomeDoc || (!_isMTIncomeDoc && BaseDocument.POType == (short)DocumentTypeSE.MTStockTaking))
                        {
                            if (item.ActualSum > item.AccSum && row.Quantity != 0)
                            {
                                row.Summa = (item.ActualSum - item.AccSum).RoundAs(2);
                                row.Price = (row.Summa / row.Quantity).RoundAs(2);
                                row.DiscountPrice = row.Price;
                            }
                        }
                        else
                        {
                            // This branch is reached only by a non-income document based on a
                            // retail stock-taking, which fills the sale side and the extra percent
                            // instead.
                            if (mt != null)
                            {
                                row.ExtraPercent = mt.Extra == 0 ? Core.UI.Settings.ParametersService.Extra() : mt.Extra;
                            }
                            else
                            {
                                row.ExtraPercent = Core.UI.Settings.ParametersService.Extra();
                            }

                            if (row.Quantity != 0)
                            {
                                row.SalePrice = ((item.ActualSum - item.AccSum) / row.Quantity).RoundAs(2);
                            }
                            // SaleSumma is recomputed from the rounded price, so it can differ
                            // from the variance sum. Example: a difference of 100 over quantity 3
                            // gives a price of 33.33 and a SaleSumma of 99.99.
                            row.SaleSumma = (row.Quantity * row.SalePrice).RoundAs(2);
                        }

                        _mtIncomeList.Add(row);
                        _maxRowId++;
                    }

                    break;
            }
            // The VAT-in-cost box is checked only when the VAT type is CostWithVAT or
            // CostWithInVAT and the IncludeVATInCost parameter is on.
            _includeVATInCost.IsChecked = _vatType.Code.InList(VatTypesSE.CostWithVAT.Value, VatTypesSE.CostWithInVAT.Value) && Core.UI.Settings.ParametersService.IncludeVATInCost();
            // The grid is refreshed before the totals are recalculated.
            _mtIncomeGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
        }

        /// <summary>
        /// Printing is always allowed, including for a new document that has not been stored yet.
        /// </summary>
        protected override bool AllowPrint()
        {
            return true;
        }

        protected override bool AllowPrintOnNew()
        {
            return true;
        }

        /// <summary>
        /// After the base fill, PO.MTList is cleared so that repeated stores do not duplicate rows.
        /// Each grid row is then copied field by field into a document row. RowID and MaxRowID are
        /// kept so that later rows continue the same numbering.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);

            PO.MTList.Clear();
            PO.BaseISN = _baseISN;

            foreach (var row in _mtIncomeList)
            {
                MTIncomeBase.MTIncomeSpecificationRow tmpRow = new MTIncomeBase.MTIncomeSpecificationRow();
                tmpRow.MTID = row.MTID;
                tmpRow.MTCode = row.MTCode;
                tmpRow.MTName = row.MTName;
                tmpRow.UnitCode = row.UnitCode;
                tmpRow.UnitBrief = row.UnitBrief;
                tmpRow.Quantity = row.Quantity;
                tmpRow.RowNum = row.RowNum;
                tmpRow.Price = row.Price;
                tmpRow.VariancePercent = row.VariancePercent;
                tmpRow.LastPurchasePrice = row.LastPurchasePrice;
                tmpRow.Discount = row.Discount;
                tmpRow.DiscountPrice = row.DiscountPrice;
                tmpRow.Summa = row.Summa;
                tmpRow.SalePrice = row.SalePrice;
                tmpRow.SaleSumma = row.SaleSumma;
                tmpRow.ExtraPercent = row.ExtraPercent;
                tmpRow.VAT = row.VAT;
                tmpRow.UseLife = row.UseLife;
                tmpRow.Producer = row.Producer;
                tmpRow.Country = row.Country;
                tmpRow.Property1 = row.Property1;
                tmpRow.Property2 = row.Property2;
                tmpRow.Property1Caption = row.Property1Caption;
                tmpRow.Property2Caption = row.Property2Caption;
                tmpRow.RowID = row.RowID;
                tmpRow.RowDescription = row.RowDescription;
                PO.MTList.Add(tmpRow);
            }
            PO.MaxRowID = _maxRowId;
        }

        /// <summary>
        /// Report bar buttons are enabled once the document has been stored.
        /// </summary>
        protected override void AfterStore(StoreRequest sr, bool isNewDocument)
        {
            base.AfterStore(sr, isNewDocument);
            SetReportBarButtonsEnable(true);
        }

        /// <summary>
        /// Flags are written as "1" or "0" strings. RestoreSettings reads them back under the same
        /// key names, including the "WIthPrices" spelling.
        /// </summary>
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
            rk.SetValue("InfoPanelCollapsed", _infoDisplayControls.InfoPanelCollapsed ? "1" : "0");
            rk.SetValue("ShowGoodsListWIthPrices", ShowGoodsListWithPrices ? "1" : "0");
            _mtIncomeGrid.StoreSettings(rk);
        }

        /// <summary>
        /// A missing registry key leaves every setting unchanged. A stored value counts as true
        /// only when it is exactly "1".
        /// </summary>
        protected override void RestoreSettings(double DefaultWidth, double DefaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(DefaultWidth, DefaultHeight, rk);
            if (rk != null)
            {
                _infoDisplayControls.InfoPanelCollapsed = rk.GetValue("InfoPanelCollapsed", false).ToString() == "1";
                ShowGoodsListWithPrices = rk.GetValue("ShowGoodsListWIthPrices", true).ToString() == "1";
                _mtIncomeGrid.RestoreSettings(rk);
            }
        }

        /// <summary>
        /// The collapsed state is recorded so that StoreSettings can save it.
        /// </summary>
        private void InfoDisplay_Collapsed(object sender, EventArgs e)
        {
            _infoDisplayControls.InfoPanelCollapsed = true;
        }

        /// <summary>
        /// The update is queued with Dispatcher.BeginInvoke, so it runs later on the window's
        /// thread. A null row clears the panel; otherwise the row is passed to SetRowInfoToPanel.
        /// </summary>
        private void ChangeRowInfo(MTIncomeSpecificationRow Row = null)
        {
            if (Row == null)
            {
                Dispatcher.BeginInvoke(new DelegateClearInfoPanel(CleanInfoPanel));
            }
            else
            {
                Dispatcher.BeginInvoke(new DelegateSetRowInfoToInfoPanel(SetRowInfoToPanel), new object[] { Row });
            }
        }

        /// <summary>
        /// IsChanged is saved first and put back at the end, so that filling the panel does not
        /// mark the document as modified. A row without a name clears the panel instead. Exceptions
        /// go to the error handler because this method runs from the dispatcher queue. When the
        /// cost-display parameter is on, last purchase prices are computed, and they are also
        /// written to the panel only when ShowLastPurchasePrices is off.
        /// </summary>
        private void SetRowInfoToPanel(MTIncomeSpecificationRow row)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(row.MTName))
                {
                    CleanInfoPanel();
                    return;
                }
                _isChanged = IsChanged;
                _infoItemName.Text = $"{row.MTCode} - {row.MTName}";
                SetAvailabilityInfoToPanel(row);
                if (Core.UI.Settings.ParametersService.ShowGoodsCostInReportsAndDocs())
                {
                    if (!ShowLastPurchasePrices)
                        CalcLastPurchasePricesAndVariancePercentAndSetToPanel(row);
                    else
                        CalcLastPurchasePricesAdnVariancePercent(row);
                }

                SetDescriptionInfoPanel(row);
                IsChanged = _isChanged;
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        private void SetDescriptionInfoPanel(MTIncomeSpecificationRow row)
        {
            // The description comes from the material cache and is empty when the code is not
            // found.
            MaterialCacheRow m = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);

            _infoDescription.Text = m == null ? "" : m.Description;
        }

        /// <summary>
        /// Like SetRowInfoToPanel, this keeps IsChanged as it was before the fields are cleared.
        /// </summary>
        private void CleanInfoPanel()
        {
            _isChanged = IsChanged;
            _infoItemName.Text = "";
            if (_infoDescription != null)
                _infoDescription.Text = "";

            _infoDisplayControls.ClearInfoAvailability();
            IsChanged = _isChanged;
        }

        private void CurrCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            CurrCode_EditValueChanged();
        }

        /// <summary>
        /// Whether to re-price is decided before ChangedCurrCodeOrDate runs. It needs the question
        /// flag to be on, a non-zero total and a non-empty, valid currency code. The row info
        /// handler is then called again with the grid's current item.
        /// </summary>
        private void CurrCode_EditValueChanged()
        {
            bool confirmSummChage = false;
            if (_isAskQuestionConfirmSummChange)
            {
                if ((decimal)_totalSumma.Value != 0 && !string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate())
                {
                    confirmSummChage = true;
                }
            }
            ChangedCurrCodeOrDate();
            if (confirmSummChage)
            {
                UpdatePricesForCurr();
                UpdatePriceCol();
            }
            RowInfoChangeHandler?.Invoke((MTIncomeSpecificationRow)_mtIncomeTableView.Grid.CurrentItem);
        }

        private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // An empty, "AMD" or invalid currency makes the rate read-only, fixes it at 1 over 1
            // and uses the plain price and sum headers.
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
            {
                _currExChngRate.IsReadOnly = true;
                _priceCol.Header = QuataVik.SME.Common.Resources.Price;
                _summaCol.Header = QuataVik.SME.Common.Resources.Summa;
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
            }
            else
            {
                // For a foreign currency, the rate stays editable unless the document is stored
                // and its state is neither Draft nor Deleted. The rate is fetched for the currency
                // and date, and an invalid date throws an ASException with the empty-date message.
                _currExChngRate.IsReadOnly = (StoredInDb && (State != DocumentStateSE.Draft.Value && State != DocumentStateSE.Deleted .Value));
                _priceCol.Header = QuataVik.SME.Common.Resources.FCPrice;
                _summaCol.Header = QuataVik.SME.Common.Resources.FCSumma;
                if (_date.DoValidate())
                {
                    var rate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    _currExChngRate.Rate = rate.Rate;
                    _currExChngRate.Base = rate.Base;
                }
                else
                {
                    throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
                }
            }
            // The rate editor is validated after either branch.
            _currExChngRate.DoValidate();
        }
    }
}
