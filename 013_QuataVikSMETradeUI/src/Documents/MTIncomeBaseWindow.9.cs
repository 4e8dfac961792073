/*
 * Keeps the lines and totals of an incoming-goods document window in step when the user edits the
 * exchange rate, partner, contract, price type, currency, date, VAT type or the grid of lines.
 * Each editor handler changes shared state (the _mtIncomeList rows, the _totalSumma and _vatSumma
 * editors, _currExChngRate and _maxRowId) and then calls the same recalculation chain: row prices,
 * discounts, CalcSummAndSummVAT for the totals, and CalculatePartSumma to pass the total to the
 * contract container. The _isAskQuestionConfirmSummChange flag is cleared while one handler writes
 * into another editor, so the handler that checks it skips its own recalculation. Grid handlers
 * give each new row the next _maxRowId and rely on the grid's row handles matching list indexes.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;

using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;

using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;

using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors.ExpressionEditor;
using DevExpress.Xpf.Grid;

using System;
using System.Windows;
using System.Linq;

using EntrySettings = QuataVik.SME.Core.UI.Settings;
using Parameters = QuataVik.SME.Trade.Common.Parameters;
using Resources = QuataVik.SME.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    #region MTIncomeBaseWindow
 
    public partial class MTIncomeBaseWindow<T> : TradeDocumentWindow<T>        
        where T : MTIncomeBase, new()
    {
        #region Exchange Rate


        // When rate changes AND rate is not empty 
        private void CurrExChngRate_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The part sum is recalculated only when the rate editor validates, so a half-typed or
            // invalid rate never reaches the contract container.
            if (_currExChngRate.DoValidate())
            {
                CalculatePartSumma();
            }
        }

        #endregion



        #region PartnerContractContainer 
        private void PartnerCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Last purchase prices depend on the partner, so the column is refilled only when the
            // setting allows goods cost to be shown and the window is showing those prices.
            if(QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(EntrySettings.ParametersService) && _showLastPurchasePrices)
            {
                SetLastPurchaseInfoToColumn();
                _mtIncomeGrid.Grid.RefreshData();
            }

            CalculatePartSumma();
            // The current grid item goes through an "as" cast, so the handler receives null when
            // the grid has no current row.
            RowInfoChangeHandler?.Invoke(_mtIncomeTableView.Grid.CurrentItem as MTIncomeSpecificationRow);
        }

        private void PartnerCode_EditAdditionalValueChanged(object sender, EventArgs e)
        {
            CalculatePartSumma();
        }

        private void PartnerContractCode_EditValueChanged(object sender, EventArgs e)
        {
            // The flag is false while this window writes the price type itself, which stops the
            // contract defaults below from being applied in the middle of another update.
            if (_isAskQuestionConfirmSummChange)
            {
                // Contract defaults are taken only for a document with no lines, or one whose
                // price type is still empty, so a filled document keeps the price type the user
                // chose.
                if (_mtIncomeList.Count == 0 || string.IsNullOrWhiteSpace(_priceListType.Code))
                {
                    if (!string.IsNullOrWhiteSpace(_supplierContractContainer.Contract.Code))
                    {
                        if (_supplierContractContainer.Contract.DoValidate())
                        {
                            PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItem(_supplierContractContainer.PartnerCode.Code);
                            if (partner != null)
                            {
                                PartnerCacheRow.ContractRow contract = TradeSettings.TradeCacheService.Partner.GetContract(partner.Id, _supplierContractContainer.Contract.Code);
                                if (contract != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(contract.PriceType))
                                    {
                                        // Clearing the flag while the price type and discount are
                                        // written makes PriceListType_EditValueChangedForLoad,
                                        // which checks it, skip repricing for these writes; the
                                        // flag is set again straight after.
                                        _isAskQuestionConfirmSummChange = false;
                                        _priceListType.Code = contract.PriceType;
                                        if (_allowDiscountInPurchase)
                                        {
                                            _discountPercent.EditValue = contract.Percent;
                                        }
                                        _isAskQuestionConfirmSummChange = true;
                                        // VAT type and currency are copied from the contract only
                                        // while the document has no lines, because changing them
                                        // later would need the existing prices converted.
                                        if (_mtIncomeList.Count == 0)
                                        {
                                            PriceHelper.GetPriceListRowVATType(contract.PriceType, out var VATType, out var currencyCode);
                                            _vatType.Code = VATType;
                                            _currCode.Code = contract.CurrCode;
                                        }
                                    }                                    
                                }
                            }
                        }
                    }
                }
            }
            CalculatePartSumma();
        }

        /// <summary>
        /// Converts the document total into the amount the contract container splits, using the
        /// document's exchange rate fields.
        /// </summary>
        private void CalculatePartSumma()
        {
            decimal value = _totalSumma.Value;
            // A zero base means no usable rate, so the raw total is passed on.
            // ChangedCurrCodeOrDate sets base and rate to 1 for an empty or "AMD" currency, so the
            // conversion still runs in that case.
            if (_currExChngRate.Base != 0)
            {
                value = Common.Helpers.PriceHelper.GetSumNNC(_totalSumma.Value, new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate), true);
            }

            _supplierContractContainer.CalculatePartSumma(value);
        }

        #endregion



        #region Price Type


        private void PriceListType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            PriceListType_EditValueChangedForLoad();
        }

        /// <summary>
        /// Shared by the editor event and by loading. RaisePriceTypeEditValueChangeOnce forces one
        /// full pass even when the guard flag is false, and it is cleared at the end whatever the
        /// outcome.
        /// </summary>
        private void PriceListType_EditValueChangedForLoad()
        {
            bool validateSucceeded = false;
            string VATTypeFromPriceList = "";
            string currencyCode; 

            if (_isAskQuestionConfirmSummChange || RaisePriceTypeEditValueChangeOnce)
            {
                if (!string.IsNullOrWhiteSpace(_priceListType.Code))
                {
                    if (_priceListType.DoValidate())
                    {
                        // The VAT type is taken from the price list only while the total is zero
                        // or on a forced pass, so a document that already has amounts keeps its
                        // VAT type at this step.
                        if (_totalSumma.Value == 0 || RaisePriceTypeEditValueChangeOnce)
                        {
                            if (PriceHelper.GetPriceListRowVATType(_priceListType.Code, out VATTypeFromPriceList, out currencyCode))
                            {
                                _vatType.Code = VATTypeFromPriceList;
                            }
                        }
                        validateSucceeded = true;
                    }
                }
            }

            if (validateSucceeded)
            {
                // Order matters here: prices are reloaded first; then, if the price list's VAT
                // type differs from the document's, VATTypeValidate converts them from the list's
                // basis to the document's; after that the sale price column, the discounts and
                // finally the totals are rebuilt.
                UpdateMTIncomePrices(_date.EditValue.Value, _priceListType.Code, _currExChngRate.Rate, _currExChngRate.Base);

                PriceHelper.GetPriceListRowVATType(_priceListType.Code, out VATTypeFromPriceList, out currencyCode);
                

                if (VATTypeFromPriceList != _vatType.Code)
                {
                    // The price list's VAT type is passed as the old value because the reloaded
                    // prices are expressed on that basis.
                    VATTypeValidate(VATTypeFromPriceList, _vatType.Code);
                }

                UpdatePriceCol();
                CalculateDiscount(ref _mtIncomeList, _discountPercent.Value, false);

                _mtIncomeGrid.Grid.RefreshData();

                CalcSummAndSummVAT();

                if(QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(EntrySettings.ParametersService) && ShowLastPurchasePrices)
                {
                    SetVariancePercent();
                }
                _mtIncomeGrid.Grid.RefreshData();
            }

            RaisePriceTypeEditValueChangeOnce = false;
        }

        /// <summary>
        /// Reloads each line's price from the price list for the document date and converts it into
        /// the document currency using CurrRate/CurrBase. Discount price and line sum are then
        /// rebuilt from that price. Nothing happens when the list is empty.
        /// </summary>
        private void UpdateMTIncomePrices(DateOnly DocDate, string PriceListType, decimal CurrRate, decimal CurrBase)
        {
            string VATType = "";
            string currencyCode = "";
            ExchangeRate exchangeRate = new ExchangeRate();

            if (_mtIncomeList.Count != 0)
            {
                PriceHelper.GetPriceListRowVATType(PriceListType, out VATType, out currencyCode);
                // Exchange rates are fetched once, before the loop, and only for a price list
                // currency other than "AMD"; each line's price is still requested from the service
                // one by one.
                if (currencyCode != "AMD")
                {
                    exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(currencyCode, DocDate);
                }

                foreach (var mtIncomeRow in _mtIncomeList)
                {

                    var priceRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(PriceListType, mtIncomeRow.MTID, mtIncomeRow.UnitCode, DocDate, "");


                    // Three cases. Same currency: the price is copied. List in "AMD": price 1000
                    // with document rate 400 per base 1 gives 1000 / 400 * 1 = 2.50. Other
                    // currency: the price goes through the list currency's rate first, so price 10
                    // at 500/1 with document rate 400/1 gives 10 * 500 / 1 / 400 * 1 = 12.50.
                    if (currencyCode == _currCode.Code)
                    {
                        mtIncomeRow.Price = priceRow.Price;
                    }
                    else if (currencyCode == "AMD")
                    {
                        mtIncomeRow.Price = DecimalExtension.RoundAs(priceRow.Price / CurrRate * CurrBase, 2);
                    }
                    else
                    {
                        mtIncomeRow.Price = DecimalExtension.RoundAs(priceRow.Price * exchangeRate.Rate / exchangeRate.Base / CurrRate * CurrBase, 2);
                    }

                    // Discount is a percentage. For price 12.50 and discount 10 the discount price
                    // is 12.50 - 1.25 = 11.25, and quantity 4 gives a sum of 45.00, each rounded
                    // to 2 places.
                    mtIncomeRow.DiscountPrice = DecimalExtension.RoundAs(mtIncomeRow.Price - mtIncomeRow.Price * mtIncomeRow.Discount / 100, 2);
                    mtIncomeRow.Summa = DecimalExtension.RoundAs(mtIncomeRow.DiscountPrice * mtIncomeRow.Quantity, 2);

                }
            }
        }

        /// <summary>
        /// Sale price columns are kept only for documents other than plain incoming documents (when
        /// _isMTIncomeDoc is false). A retail storage gets the update path for each row, and any
        /// other storage, or an empty storage code, gets the fill path.
        /// </summary>
        private void UpdatePriceCol()
        {
            foreach (var row in _mtIncomeList)
            {
                if (!_isMTIncomeDoc)
                {
                    if (!string.IsNullOrWhiteSpace(_storage.Code))
                    {
                        if (TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code)?.Retail == true)
                        {
                            UpdateSalePriceAndSaleSumma(row);
                            continue;
                        }
                    }
                    FillSalePriceAndSaleSumma(row);
                }
            }
            _mtIncomeGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Converts existing line prices from the previous document currency to the new one, using
        /// the old rate fields saved in _oldDocCurrCode, _oldDocCurrExChngRate and
        /// _oldDocCurrExChngBase.
        /// </summary>
        private void UpdatePricesForCurr()
        {
            foreach (var row in _mtIncomeList)
            {
                // From "AMD" the price is only divided by the new rate. From another currency it
                // goes through the old rate first: 10 at old 500/1 with new rate 400/1 gives
                // 12.50. A line whose divisors are zero keeps its price.
                if (_oldDocCurrCode == "AMD")
                {
                    if (_currExChngRate.Rate != 0)
                    {
                        row.Price = DecimalExtension.RoundAs(row.Price / _currExChngRate.Rate * _currExChngRate.Base, 2);
                    }
                }
                else
                {
                    if (_currExChngRate.Rate != 0 && _oldDocCurrExChngBase != 0)
                    {
                        row.Price = DecimalExtension.RoundAs(row.Price * _oldDocCurrExChngRate / _oldDocCurrExChngBase / _currExChngRate.Rate * _currExChngRate.Base, 2);
                    }
                }
                // Discount price and sum are rebuilt even when the price was left unchanged, so
                // they always match the current price and discount.
                row.DiscountPrice = DecimalExtension.RoundAs(row.Price - row.Price * row.Discount / 100, 2);
                row.Summa = DecimalExtension.RoundAs(row.DiscountPrice * row.Quantity, 2);

                if (!_isMTIncomeDoc)
                {
                    if (!string.IsNullOrWhiteSpace(_storage.Code))
                    {
                        if (TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code)?.Retail == true)
                        {
                            UpdateSalePriceAndSaleSumma(row);
                            // Skips the fill path after the retail update, so each row gets only
                            // one of the two sale price updates.
                            continue;
                        }
                    }
                    FillSalePriceAndSaleSumma(row);
                }
            }

            CalculateDiscount(ref _mtIncomeList, _discountPercent.Value, false);
            _mtIncomeGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
        }


        #endregion



        #region Currency


        /// <summary>
        /// Sets the rate editor from the currency and the document date. Rate and base are forced
        /// to 1 for an empty, "AMD" or invalid currency; any other currency loads its rate for the
        /// date and switches the price and sum headers to their foreign-currency captions.
        /// </summary>
        private void ChangedCurrCodeOrDate()
        {
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
            {
                _currExChngRate.IsReadOnly = true;
                _priceCol.Header = CommonResources.Price;
                _summaCol.Header = CommonResources.Summa;

                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
            }
            else
            {
                // The rate stays editable only for a document not yet stored, or one in Draft or
                // Deleted state.
                _currExChngRate.IsReadOnly = StoredInDb && State != DocumentStateSE.Draft.Value && State != DocumentStateSE.Deleted.Value;

                _priceCol.Header = CommonResources.FCPrice;
                _summaCol.Header = CommonResources.FCSumma;
                
                if (_date.DoValidate())
                {
                    var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    _currExChngRate.Rate = exchangeRate.Rate;
                    _currExChngRate.Base = exchangeRate.Base;
                }
                else
                {
                    // An invalid date stops the update with an ASException instead of looking up a
                    // rate with no date.
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }
            }

            _currExChngRate.DoValidate();
        }


        #endregion



        #region VATType


        /// <summary>
        /// The VAT column is shown or hidden first, then the lines are converted from the old VAT
        /// type in the event to the new one, then the variance figures are rebuilt from the
        /// converted prices.
        /// </summary>
        protected void VATType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            VATType_EditValueChangedForLoad();            
            VATTypeValidate(Convert.ToString(e.OldValue), _vatType.Code);
            if(QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(EntrySettings.ParametersService))
            {
                if(ShowLastPurchasePrices)
                {
                    CalcVariancePercent();
                }
                else if(_mtIncomeGrid.Grid.CurrentItem != null)
                {
                    // With last purchase prices hidden, only the current row's figures are
                    // recalculated and shown in the panel.
                    CalcLastPurchasePricesAndVariancePercentAndSetToPanel(_mtIncomeGrid.Grid.CurrentItem as MTIncomeSpecificationRow);
                }
            }
            // The include-VAT-in-cost box is ticked only for the two cost VAT types and only when
            // the parameter enables it.
            _includeVATInCost.IsChecked = _vatType.Code.InList(VatTypesSE.CostWithVAT.Value, VatTypesSE.CostWithInVAT.Value) && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.IncludeVATInCost(EntrySettings.ParametersService);
            _mtIncomeGrid.Grid.RefreshData();
        }

        protected void VATType_EditValueChangedForLoad()
        {
            // VAT is shown only for types "1" and "2". For any other type the VAT sum is zeroed
            // and the include-VAT-in-cost box is locked.
            bool visibility = _vatType.Code.InList("1", "2");
            _mtIncomeGrid.Grid.Columns["VAT"].Visible = visibility;
            _mtIncomeGrid.Grid.Columns["VAT"].ShowInColumnChooser = visibility;

            if (!visibility)
            {
                _vatSumma.EditValue = 0M;
            }

            _includeVATInCost.IsReadOnly = !visibility;
        }

        /// <summary>
        /// Rewrites line prices and document totals when the VAT type moves from VATTypeOldValue to
        /// VATTypeNewValue. Pairs not handled below leave the lines and totals unchanged.
        /// CalculatePartSumma runs at the end in every case, including an empty list.
        /// </summary>
        protected void VATTypeValidate(string VATTypeOldValue, string VATTypeNewValue)
        {
            decimal totalVAT = 0;
            decimal totalSumma = 0;

            if (_mtIncomeList.Count > 0)
            {
                switch (VATTypeNewValue)
                {
                    case "1":
                        // From "3" or "4" the prices stay as they are, and VAT of type "1" is
                        // computed on each line sum and added on top of the total.
                        if (VATTypeOldValue == "3" || VATTypeOldValue == "4")
                        {
                            foreach (var row in _mtIncomeList)
                            {
                                totalVAT = totalVAT + PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT);
                                totalSumma = totalSumma + row.Summa;
                            }
                        }
                        else
                        {
                            foreach (var row in _mtIncomeList)
                            {
                                // From any other type, VAT of the old type is taken out of each
                                // price first, then discount price, sum and VAT on top are
                                // rebuilt.
                                row.Price = row.Price - PriceHelper.CalcVATAmountByType(row.Price, VATTypeOldValue, row.VAT);
                                row.DiscountPrice = DecimalExtension.RoundAs(row.Price * (1 - (row.Discount / 100)), 2);
                                row.Summa = DecimalExtension.RoundAs(row.DiscountPrice * row.Quantity, 2);
                                totalVAT = totalVAT + PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT);
                                totalSumma = totalSumma + row.Summa;
                            }
                        }
                        _vatSumma.EditValue = totalVAT;
                        _totalSumma.EditValue = totalSumma + totalVAT;
                        break;

                    case "2":
                        // VAT is computed on each line sum before the price is raised by that VAT,
                        // so the VAT sum reflects the old sums while the total becomes the new
                        // sums with VAT included.
                        if (VATTypeOldValue == "3" || VATTypeOldValue == "4")
                        {
                            foreach (var row in _mtIncomeList)
                            {
                                totalVAT = totalVAT + PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT);
                                row.Price = row.Price + PriceHelper.CalcVATAmountByType(row.Price, "1", row.VAT);
                                row.DiscountPrice = DecimalExtension.RoundAs(row.Price * (1 - (row.Discount / 100)), 2);
                                row.Summa = DecimalExtension.RoundAs(row.DiscountPrice * row.Quantity, 2);
                                totalSumma = totalSumma + row.Summa;
                            }
                            _vatSumma.EditValue = totalVAT;
                            _totalSumma.EditValue = totalSumma;
                        }
                        else if (VATTypeOldValue == "1")
                        {
                            foreach (var row in _mtIncomeList)
                            {
                                totalVAT = totalVAT + PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT);
                                row.Price = row.Price + PriceHelper.CalcVATAmountByType(row.Price, "1", row.VAT);
                                row.DiscountPrice = DecimalExtension.RoundAs(row.Price * (1 - (row.Discount / 100)), 2);
                                row.Summa = DecimalExtension.RoundAs(row.DiscountPrice * row.Quantity, 2);
                                totalSumma = totalSumma + row.Summa;
                            }
                            _vatSumma.EditValue = totalVAT;
                            _totalSumma.EditValue = totalSumma;
                        }
                        break;

                    case "3":
                    case "4":
                        // From "2" the VAT is removed from each price and the VAT sum is zeroed.
                        // From "1" the prices stay and the total becomes the plain sum of the
                        // lines.
                        if (VATTypeOldValue == "2")
                        {
                            foreach (var row in _mtIncomeList)
                            {
                                row.Price = row.Price - PriceHelper.CalcVATAmountByType(row.Price, VATTypeOldValue, row.VAT);
                                row.DiscountPrice = DecimalExtension.RoundAs(row.Price * (1 - (row.Discount / 100)), 2);
                                row.Summa = DecimalExtension.RoundAs(row.DiscountPrice * row.Quantity, 2);
                                totalSumma = totalSumma + row.Summa;
                            }
                            _vatSumma.EditValue = 0M;
                            _totalSumma.EditValue = totalSumma;
                        }
                        else if (VATTypeOldValue == "1")
                        {
                            foreach (var row in _mtIncomeList)
                            {
                                totalSumma = totalSumma + row.Summa;
                            }
                            _vatSumma.EditValue = 0M;
                            _totalSumma.EditValue = totalSumma;
                        }
                        break;
                }
            }

            CalculatePartSumma();
        }


        #endregion



        #region Grid


        /// <summary>
        /// Each new line gets the next _maxRowId, so row IDs keep growing even after deletions, and
        /// it starts with the document discount when discounts in purchases are allowed.
        /// </summary>
        protected void MTIncomeGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            var mtIncomeRow = new MTIncomeSpecificationRow();
            if(QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.AllowDiscountInPurchase(EntrySettings.ParametersService))
            {          
                mtIncomeRow.Discount= _discountPercent.Value;
            }
            mtIncomeRow.RowID = _maxRowId;
            _mtIncomeList.Add(mtIncomeRow);
            _maxRowId++;
            // Tells the grid that the new line is the last item of the list.
            e.RowNumber = _mtIncomeList.Count - 1;

            RowInfoChangeHandler?.Invoke(_mtIncomeList[_mtIncomeList.Count - 1]);
        }

        /// <summary>
        /// Copies the source line into a new row with a fresh RowID, appends it at the end, then
        /// refreshes totals, the row info panel and, when shown, the last purchase figures.
        /// </summary>
        protected void MTIncomeGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            var sourceRow = (MTIncomeSpecificationRow)_mtIncomeGrid.Grid.GetRow(e.RowHandle);
            if (sourceRow != null)
            {
                var targetRow = new MTIncomeSpecificationRow();
                sourceRow.Clone(targetRow);

                targetRow.RowID = _maxRowId;
                _mtIncomeList.Add(targetRow);
                _maxRowId++;

                e.NewRowNumber = _mtIncomeList.Count - 1;

                _mtIncomeGrid.Grid.RefreshData();
                CalcSummAndSummVAT();
                ChangeRowInfo(targetRow);
                if(QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(EntrySettings.ParametersService)&& ShowLastPurchasePrices)
                {                                      
                    CalcLastPurchasePricesAdnVariancePercent();
                }
            }
        }

        protected void MTIncomeGrid_DeletedRow(object sender, EventArgs e)
        {
            CalcSummAndSummVAT();
            _mtIncomeGrid.Grid.RefreshData();
            RowInfoChangeHandler?.Invoke(_mtIncomeTableView.Grid.CurrentItem as MTIncomeSpecificationRow);
        }
                

        protected void MTIncomeGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            // Row handles are used directly as list indexes, which only holds while the grid is
            // unsorted and shows every list item, so moving is refused otherwise.
            if (_mtIncomeGrid.Grid.SortInfo.Count > 0 || _mtIncomeTableView.Grid.VisibleRowCount != _mtIncomeList.Count)
            {
                throw new ASException(CommonResources.NotAllowRowMoveInSortedGrid);
            }

            MTIncomeSpecificationRow row = (MTIncomeSpecificationRow)_mtIncomeGrid.Grid.GetRow(e.RowHandle);
            if (row != null)
            {
                // Removing and then inserting one place higher swaps the row with its neighbour,
                // leaving the other rows in their places.
                _mtIncomeList.RemoveAt(e.RowHandle);
                _mtIncomeList.Insert(e.RowHandle - 1, row);
            }
            _mtIncomeGrid.Grid.RefreshData();
        }

        protected void MTIncomeGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtIncomeGrid.Grid.SortInfo.Count > 0 || _mtIncomeTableView.Grid.VisibleRowCount != _mtIncomeList.Count)
            {
                throw new ASException(CommonResources.NotAllowRowMoveInSortedGrid);
            }

            MTIncomeSpecificationRow row = (MTIncomeSpecificationRow)_mtIncomeGrid.Grid.GetRow(e.RowHandle);
            if (row != null)
            {
                _mtIncomeList.RemoveAt(e.RowHandle);
                _mtIncomeList.Insert(e.RowHandle + 1, row);
            }
            _mtIncomeGrid.Grid.RefreshData();
        }

        protected override bool AllowChangeGridMode() => true;
        
        /// <summary>
        /// The dialog needs a valid date for prices and rates, so without one the focus goes to the
        /// date editor and a warning is shown instead.
        /// </summary>
        protected void MTIncomeGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
        {
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                ControlsHelper.SetFocus(_date);
                MessageBox.Show(CommonResources.ValidateEmptyDate, Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            var mtIncomeRowAddEditDialog = new MTIncomeBaseRowAddEditDialog<T>(DialogWindowMode.NewMode, this, null);
            mtIncomeRowAddEditDialog.Invoke();
            int addedRows = mtIncomeRowAddEditDialog.AddedRows;

            // _maxRowId moves ahead by the count the dialog reports, and the last list item is
            // handed to the row info handler. Nothing changes if no rows were added.
            if (addedRows != 0)
            {
                _maxRowId = _maxRowId + addedRows;

                _mtIncomeGrid.Grid.RefreshData();
                CalcSummAndSummVAT();

                RowInfoChangeHandler?.Invoke(_mtIncomeList[^1]);
            }
        }

        /// <summary>
        /// Same as adding with the dialog, but the dialog is given the selected line as its source;
        /// nothing opens when the handle has no row.
        /// </summary>
        protected void MTIncomeGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                ControlsHelper.SetFocus(_date);
                MessageBox.Show(CommonResources.ValidateEmptyDate, Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            var sourceRow = (MTIncomeSpecificationRow)_mtIncomeGrid.Grid.GetRow(e.RowHandle);
            if (sourceRow != null)
            {
                var mtIncomeRowAddEditDialog = new MTIncomeBaseRowAddEditDialog<T>(DialogWindowMode.NewMode, this, sourceRow);
                mtIncomeRowAddEditDialog.Invoke();
                int addedRows = mtIncomeRowAddEditDialog.AddedRows;

                if (addedRows != 0)
                {
                    _maxRowId = _maxRowId + addedRows;

                    _mtIncomeGrid.Grid.RefreshData();
                    CalcSummAndSummVAT();

                    RowInfoChangeHandler?.Invoke(_mtIncomeList[^1]);
                }
            }
        }
        #endregion        
    }

    #endregion    
}
