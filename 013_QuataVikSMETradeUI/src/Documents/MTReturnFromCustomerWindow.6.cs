/*
 * Handles edits on the return-from-customer window and keeps the header, the specification rows
 * and the cash-register return amounts in step. Handlers for the date, exchange rate, storage, VAT
 * type, deal type, price list, total and cash desk react to field changes. They rewrite rows in
 * _mtRetFromCustList, recalculate totals through CalcSummAndSummVAT or CalculatePartSumma, and
 * then refresh the grid. FillDocument copies the form state, including every row, into PO. Three
 * validators make sure the cash, card and prepayment return parts together never exceed
 * _returnECRTotalSum.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.NavBar;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Ribbon;
using Microsoft.Extensions.Configuration;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using QuataVik.EMarkReceiptClient.Models;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using static QuataVik.SME.Trade.UI.Documents.MTReturnFromCustomerWindow;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// Возврат от покупателя. Литер: W
    /// </summary>
    public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
    {
        #region EditValueChanged

        /// <summary>
        /// Получение кода валюты и курса из параметров.
        /// </summary>
        private void GetParamCurrCodeRates()
        {
            // Fills _paramCurrExChngRate and _paramCurrExChngBase for _paramCurrCode. When the
            // document currency equals that code, the rate already on the form is reused.
            // Otherwise the rate is requested from the service for the document date, but only
            // when the date validates. If the date is invalid, both fields keep their previous
            // values.
            try
            {
                // Same currency, so no server call is needed and the form's rate and base are
                // copied directly.
                if (_currCode.Code == _paramCurrCode)
                {
                    _paramCurrExChngRate = _currExChngRate.Rate;
                    _paramCurrExChngBase = _currExChngRate.Base;
                }
                else if (_date.DoValidate())
                {
                    ExchangeRate exchangeRateTo;
                    // A service round trip happens on every call of this branch, so each date or
                    // rate change that reaches here contacts the server.
                    exchangeRateTo = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_paramCurrCode,
                        _date.EditValue.Value);
                    _paramCurrExChngRate = exchangeRateTo.Rate;
                    _paramCurrExChngBase = exchangeRateTo.Base;
                }
            }
            catch (Exception exception)
            {
                // Any failure, such as a service error, goes to the shared error handler instead
                // of propagating. The parameter rate fields then stay as they were.
                Core.UI.Settings.ErrorHandler(exception);
            }
        }

        /// <summary>
        /// Обработка события изменения даты операции.
        /// </summary>
        private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The parameter rates are re-read only for a valid, non-empty date. Otherwise the user
            // is sent back to the date field with a warning.
            if (_date.DoValidate() && _date.EditValue.HasValue)
            {
                GetParamCurrCodeRates();
            }
            else
            {
                // Focus is set before the modal warning, so the user lands on the date field once
                // the dialog closes.
                _date.SetFocus();
                MessageBox.Show(SME.Common.Resources.ValidateEmptyDate, Trade.Common.Resources.ProgramName, MessageBoxButton.OK,
                    MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Обработка события изменения валюты документа.
        /// </summary>
        private void CurrExChngRate_EditValueChanged(object sender, RateEditValueChangedEventArgs e)
        {
            // An invalid rate is ignored. For a valid one, the part sums are recalculated first
            // and the parameter-currency rates are refreshed afterwards.
            if (_currExChngRate.DoValidate())
            {
                CalculatePartSumma();
                GetParamCurrCodeRates();
            }
        }

        /// <summary>
        /// Пересчет цен при изменении валюты документа.
        /// </summary>
        private void UpdatePricesForCurr()
        {
            // Converts each row's price from the previous document currency to the current rate,
            // then recomputes the row sum. In the non-"AMD" branch, price 1000 with old rate
            // 400/base 1 and new rate 500/base 1 gives 1000*400/1/500*1 = 800 before rounding.
            foreach (MTRetFromCustSpecificationRow specificationRow in _mtRetFromCustList)
            {
                // When the previous currency was "AMD", conversion is delegated to GetSumCurr with
                // a copy of the new rate and base.
                if (_oldDocCurrCode == "AMD")
                {
                    // With a zero rate the price is left unconverted, but the row sum below is
                    // still recalculated.
                    if (_currExChngRate.Rate != 0)
                    {
                        // Пересчет цен при изменении валюты из НУ
                        ExchangeRate exchangeRate = new ExchangeRate();
                        exchangeRate.Rate = _currExChngRate.Rate;
                        exchangeRate.Base = _currExChngRate.Base;
                        specificationRow.Price = Trade.Common.Helpers.PriceHelper.GetSumCurr(specificationRow.Price, exchangeRate);
                    }
                }
                else
                {
                    // Both divisors are checked so the formula never divides by zero. If either is
                    // zero, the price stays as it is.
                    if (_currExChngRate.Rate != 0 && _oldDocCurrExChngBase != 0)
                    {
                        // Пересчет цен при изменении валюты в НУ
                        specificationRow.Price = (specificationRow.Price * _oldDocCurrExChngRate / _oldDocCurrExChngBase /
                            _currExChngRate.Rate * _currExChngRate.Base).RoundAs();
                    }
                }

                // Runs for every row, whether or not its price changed, so Summa always matches
                // Price × Quantity afterwards.
                specificationRow.Summa = UI.Helpers.PriceHelper.CalculateSum(specificationRow.Price, specificationRow.Quantity);
            }

            // Document totals are computed after all rows are updated, and the grid is refreshed
            // last so it shows the new values.
            CalcSummAndSummVAT();
            _mtRetFromCustGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Обработка события изменения адреса.
        /// </summary>
        private void SupplierBusinessAddress_EditKeyValueChanged(object sender, object keyValue)
        {
            // Looks the selected key up in the storage cache and copies that storage's address
            // into the field. A null key or a cache miss leaves the current text untouched.
            if (keyValue != null)
            {
                StoragesCacheRow storagesCacheRow = TradeSettings.TradeCacheService.Storage.GetItem(keyValue.ToString(), false);

                if (storagesCacheRow != null)
                {
                    _supplierBusinessAddress.Text = storagesCacheRow.Address;
                }
            }
        }

        #endregion

        #region Filling

        /// <summary>
        /// Заполняет переданный объект (<paramref name="sr"/>) изменениями из формы.
        /// </summary>
        /// <param name="sr">Объект, который этот метод наполняет изменениями из формы.</param>
        protected override void FillDocument(StoreRequest sr)
        {
            // The base class fills its fields first, and the return-specific fields are added on
            // top.
            base.FillDocument(sr);

            PO.BaseISN = _baseISN;
            // An empty date is written as default(DateOnly), so a stale date from an earlier fill
            // is never kept.
            if (_date.EditValue.HasValue)
            {
                PO.DocDate = _date.EditValue.Value;
            }
            else
            {
                PO.DocDate = default(DateOnly);
            }

            // The tax invoice date is only assigned when present. When empty, PO keeps whatever
            // value it already had.
            if (_baseDocTaxInvoiceDate.EditValue.HasValue)
            {
                PO.BaseDocTaxInvoiceDate = _baseDocTaxInvoiceDate.EditValue;
            }

            // The list is cleared and rebuilt so that rows removed on the form vanish from PO.
            // Rows flagged Deleted are still copied, carrying their flag in IsDeleted.
            PO.MTList.Clear();
            foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
            {
                PO.MTList.Add(new MTReturnFromCustomerBase.MTRetFromCustSpecificationRow
                {
                    RowID = row.RowID,
                    ItemType = row.ItemType,
                    Storage = row.Storage,
                    ItemCode = row.ItemCode,
                    ItemID = row.ItemID,
                    RowNum = row.RowNum,
                    ItemName = row.ItemName,
                    UnitCode = row.UnitCode,
                    UnitBrief = row.UnitBrief,
                    Quantity = row.Quantity,
                    Price = row.Price,
                    Discount = row.Discount,
                    DiscountPrice = row.DiscountPrice,
                    UsedBonus = row.UsedBonus,
                    AccumulatedBonus = row.AccumulatedBonus,
                    Summa = row.Summa,
                    DiscountSumma = row.DiscountSumma,
                    BeginSumma = row.BeginSumma,
                    BeginPrice = row.BeginPrice,
                    CostPrice = row.CostPrice,
                    CostPriceVAT = row.CostPriceVAT,
                    CurrCostPrice = row.CurrCostPrice,
                    BarCode = row.BarCode,
                    VAT = row.VAT,
                    DealType = row.DealType,
                    BaseRowID = row.BaseRowID,
                    IsDeleted = row.Deleted,
                    IsGift = row.IsGift,
                    PartyBase = row.PartyBase,
                    PartyRow = row.PartyRow,
                    UseLife = row.UseLife,
                    Country = row.Country,
                    Producer = row.Producer,
                    ProducerCaption = row.ProducerCaption,
                    Property1 = row.Property1,
                    Property1Caption = row.Property1Caption,
                    Property2 = row.Property2,
                    Property2Caption = row.Property2Caption,
                    RowDescription = row.RowDescription,
                    IsPartySelected = row.IsPartySelected
                });
            }

            // The highest issued row ID travels with the document together with the rows.
            PO.MaxRowID = _maxRowID;

            // Bank acquiring data comes from the acquiring container, and its part sum is the
            // amount returned by card.
            PO.BankAcquiring.PartnerCode = _bankAcquiringContainer.PartnerCode.Code;
            PO.BankAcquiring.ContractCode = _bankAcquiringContainer.Contract.Code;
            PO.BankAcquiring.SummaPart = _ecrReturnByCardSum.Value;
        }

        #endregion

        /// <summary>
        /// Обработчик изменения склада получателя.
        /// </summary>
        private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // A blank new value skips all processing, including the grid refresh. Otherwise rows
            // may be moved to the new storage.
            bool isNeedChangeStorage = true;
            if (!string.IsNullOrWhiteSpace(Convert.ToString(e.NewValue)))
            {
                // Availability is checked only for documents not yet stored in the database, and
                // only when the storage exists in the cache.
                if (!PO.StoredInDb)
                {
                    StoragesCacheRow storagesCacheRow =
                        TradeSettings.TradeCacheService.Storage.GetItem(e.NewValue.ToString(), false);
                    if (storagesCacheRow != null)
                    {
                        // An unavailable storage is rolled back to the old code with a warning.
                        // Execution still continues below using the restored code.
                        if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(Convert.ToString(e.NewValue),
                            -1, false))
                        {
                            e.Handled = true;
                            _storage.Code = Convert.ToString(e.OldValue);
                            MessageBox.Show(string.Format(Trade.Common.Resources.StorageNotAvailForUser, Core.UI.Settings.LoginService.UserName, Convert.ToString(e.NewValue)), Trade.Common.Resources.ProgramName, MessageBoxButton.OK, 
                                 MessageBoxImage.Warning);
                        }
                        else
                        {
                            // The address is only overwritten when the storage has a non-blank
                            // one.
                            if (!string.IsNullOrWhiteSpace(storagesCacheRow.Address))
                            {
                                _supplierBusinessAddress.Text = storagesCacheRow.Address;
                            }
                        }
                    }
                }
                // The question is asked only if some goods row has a non-blank storage different
                // from the selected one. The default answer is No, and No leaves the rows as they
                // are. With no such row, the rows are reassigned without asking.
                if (_mtRetFromCustList.Any(row =>
                        row.ItemType == ItemTypesSE.Goods.Value && !string.IsNullOrWhiteSpace(row.Storage) &&
                        row.Storage != _storage.Code) && MessageBox.Show(Trade.Common.Resources.ChangeStorageValues,
                    Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                {
                    isNeedChangeStorage = false;
                }

                if (isNeedChangeStorage)
                {
                    // Only goods rows receive the header storage; rows of other item types keep
                    // theirs.
                    foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
                    {
                        if (row.ItemType == ItemTypesSE.Goods.Value)
                        {
                            row.Storage = _storage.Code;
                        }
                    }
                }

                _mtRetFromCustGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// Обработка события изменение НДС.
        /// </summary>
        private void VATType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Column visibility and the deal-type list are set first, then VATTypeValidate gets
            // the old and new codes. Moving between the code groups "1","2","5" and "3","4" clears
            // the deal type on the header and on every row. For example, old "2" to new "4" clears
            // it, while "1" to "5" keeps it.
            VATType_EditValueChangedForLoad();

            VATTypeValidate(Convert.ToString(e.OldValue), _vatType.Code);

            _dealType.DataView = new SmartEnum(_vatType.Code.InList("1", "2", "5") ? typeof(InvoiceDealTypesSE) : typeof(AccDealTypesSE));

            if ((e.OldValue.ToString().Trim() == "1" || e.OldValue.ToString().Trim() == "2" || e.OldValue.ToString().Trim() == "5")
                && (e.NewValue.ToString().Trim() == "3" || e.NewValue.ToString().Trim() == "4") || (e.OldValue.ToString().Trim() == "3" || e.OldValue.ToString().Trim() == "4")
                && (e.NewValue.ToString().Trim() == "1" || e.NewValue.ToString().Trim() == "2" || e.NewValue.ToString().Trim() == "5"))
            {
                _dealType.Code = string.Empty;
                _dealTypeKey = string.Empty;
                foreach (var row in _mtRetFromCustList)
                {
                    row.DealType = string.Empty;
                }
            }

            // The grid is refreshed and then totals are recalculated with the new VAT type.
            _mtRetFromCustGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
        }

        /// <summary>
        /// Обработка события изменение НДС при загрузке формы.
        /// </summary>
        private void VATType_EditValueChangedForLoad()
        {
            // Создается элемент DropDown для колонки ТУ в зависимости от значения выбранного НДС.
            bool isVisibleCol = _vatType.Code.InList("1", "2", "5");
            // The VAT column is shown and offered in the column chooser only for codes "1", "2"
            // and "5". When it is hidden, the VAT sum is forced to zero.
            _vatCol.Visible = isVisibleCol;
            _vatCol.ShowInColumnChooser = isVisibleCol;
            if (!isVisibleCol)
            {
                _vatSumma.EditValue = 0.00M;
            }

            // The deal-type list is chosen with the same code test as the column visibility, so
            // both always agree.
            _dealType.DataView = new SmartEnum(_vatType.Code.InList("1", "2", "5") ? typeof(InvoiceDealTypesSE) : typeof(AccDealTypesSE));
        }

        /// <summary>
        /// Обработка события изменения вида сделки.
        /// </summary>
        private void DealType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Resolves the chosen code through the deal-type data view and stores its key. A row
            // gets the deal type when the VAT code is "3" or "4", or when the row's VAT flag is
            // false; otherwise it is cleared. For example, with VAT code "1", a row with VAT true
            // is cleared, while a row with VAT false gets the code. If the lookup fails, neither
            // the key nor the rows change.
            if (!string.IsNullOrWhiteSpace(_dealType.Code))
            {
                SmartEnumDataProvider.DataRow drView = (SmartEnumDataProvider.DataRow)_dealType.DataView.GetRowByValue(_dealType.Code);
                if (drView != null)
                {
                    _dealTypeKey = drView.Code;
                    foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
                    {
                        if (_vatType.Code.InList("3", "4") || !row.VAT.Value)
                        {
                            row.DealType = drView.Code;
                        }
                        else
                        {
                            row.DealType = string.Empty;
                        }
                    }
                }
            }
            else
            {
                // A blank deal type clears the key and every row's deal type.
                _dealTypeKey = string.Empty;
                foreach (MTRetFromCustSpecificationRow row in _mtRetFromCustList)
                {
                    row.DealType = string.Empty;
                }
            }

            _mtRetFromCustGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Обработка события изменения вида сделки в выпадающем списке во время добавления строки спецификации.
        /// </summary>
        private void DealType_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            // Rebuilds the list each time it is opened, so it matches the current VAT code even if
            // that changed since the last build.
            _dealType.DataView = new SmartEnum(_vatType.Code.InList("1", "2", "5") ? typeof(InvoiceDealTypesSE) : typeof(AccDealTypesSE));
        }

        /// <summary>
        /// Обработка события изменения вида цены: ввод новых цен, пересчет сумм по спецификации, расчитывается сумма документа.
        /// </summary>
        private void PriceListType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Decides whether to reprice rows. With a non-zero total the user is asked, defaulting
            // to No. With a zero total there is no prompt, and the price list's VAT type is
            // applied first.
            bool isChangePrices = false;
            string vatTypeCode = "";
            string amountIncludingVat;

            if (!string.IsNullOrWhiteSpace(_priceListType.Code) && _priceListType.DoValidate())
            {
                if (_totalSumma.Value != 0.00M)
                {
                    if (MessageBox.Show(Trade.Common.Resources.ValidateChangePrices, Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo,
                        MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                    {
                        isChangePrices = true;
                    }
                }
                else
                {
                    // Only in the zero-total path does the price list's VAT type replace the
                    // current one before prices are updated.
                    if (UI.Helpers.PriceHelper.GetPriceListRowVATType(_priceListType.Code, out vatTypeCode, out amountIncludingVat))
                    {
                        _vatType.Code = vatTypeCode;
                    }
                    isChangePrices = true;
                }
            }

            if (isChangePrices)
            {
                // Reprices every row from the selected price list for the document date at the
                // current rate and base.
                UpdateReturnFromCustPrices(_date.EditValue.Value, _priceListType.Code, _currExChngRate.Rate, _currExChngRate.Base);

                // The price list's VAT type is read again because the confirmation path never read
                // it. A mismatch with the current code is passed to VATTypeValidate.
                UI.Helpers.PriceHelper.GetPriceListRowVATType(_priceListType.Code, out vatTypeCode, out amountIncludingVat);
                if (vatTypeCode != _vatType.Code)
                {
                    VATTypeValidate(vatTypeCode, _vatType.Code);
                }
                CalcSummAndSummVAT();
                _mtRetFromCustGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// Обработка события изменения суммы документа.
        /// </summary>
        private void TotalSumma_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Forwards to the parameterless overload so the same logic can be called without event
            // arguments.
            TotalSumma_EditValueChanged();
        }

        /// <summary>
        /// Обработка события изменения суммы документа.
        /// </summary>
        private void TotalSumma_EditValueChanged()
        {
            // Derives the cash-register return total from the document total. For "AMD" the two
            // are equal; otherwise it is converted with GetSumNNC. A zero base skips conversion
            // and leaves the previous value.
            if (_currCode.Code == "AMD")
            {
                _returnECRTotalSum.Value = _totalSumma.Value;
            }
            else if (_currExChngRate.Base != 0)
            {
                ExchangeRate exchange = new ExchangeRate();
                exchange.Rate = _currExChngRate.Rate;
                exchange.Base = _currExChngRate.Base;

                _returnECRTotalSum.Value = Trade.Common.Helpers.PriceHelper.GetSumNNC(_totalSumma.Value, exchange);
            }

            // For a base bill paid entirely in cash, the cash return is capped at the bill's cash
            // sum. For example, a return of 5000 against 3000 paid in cash gives 3000. A bill paid
            // only by card caps the card return the same way. Mixed payments set neither.
            if (_baseDocument != null && _baseDocument.POType == DocumentTypeSE.MTBill.Value)
            {
                var baseDoc = (MTBill)_baseDocument;
                if (baseDoc.SummaPlCard == 0 && baseDoc.SummaCredit == 0 && baseDoc.SummaPayByBonus == 0 && baseDoc.SummaPrePayment == 0)
                {
                    _ecrReturnByCashSum.Value = _returnECRTotalSum.Value > _baseECRByCashSum.Value ? _baseECRByCashSum.Value : _returnECRTotalSum.Value;
                }
                else if (baseDoc.SummaCash == 0 && baseDoc.SummaCredit == 0 && baseDoc.SummaPayByBonus == 0 && baseDoc.SummaPrePayment == 0)
                {
                    _ecrReturnByCardSum.Value = _returnECRTotalSum.Value > _baseECRByCardSum.Value ? _baseECRByCardSum.Value : _returnECRTotalSum.Value;
                }
            }
            else if (_baseDocument == null && !string.IsNullOrWhiteSpace(_cashDesk.Code))
            {
                _ecrReturnByCashSum.Value = _returnECRTotalSum.Value;
            }
        }

        /// <summary>
        /// Обработка события изменения кассы.
        /// </summary>
        private void CashDesk_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Availability is checked only for a non-blank desk found in the cache. An unavailable
            // desk is rolled back with a warning, and the method returns before the dependent
            // fields are updated.
            if (!string.IsNullOrWhiteSpace(Convert.ToString(e.NewValue)))
            {
                if (TradeSettings.TradeCacheService.Cash.GetItem(e.NewValue.ToString(), false) != null)
                {
                    if (!TradeSettings.CreateTradeClient().CommonServices.IsCashDeskAvailable(
                        Convert.ToString(e.NewValue), -1))
                    {
                        e.Handled = true;
                        _cashDesk.Code = Convert.ToString(e.OldValue);
                        MessageBox.Show(string.Format(Trade.Common.Resources.CashDeskNotAvailForUser, Core.UI.Settings.LoginService.UserName, Convert.ToString(e.NewValue)), Trade.Common.Resources.ProgramName, MessageBoxButton.OK, 
                            MessageBoxImage.Warning);
                        return;
                    }
                }
            }

            CashDesk_EditValueForLoad();
        }

        /// <summary>
        /// Обработка события изменения кассы.
        /// </summary>
        private void CashDesk_EditValueForLoad()
        {
            // The shift number is set first. Cash fields are adjusted only when there is no base
            // document or the base is a bill. With no cash desk, the cash return is zeroed and
            // locked, and the buyer contract part gets the return total when a partner is chosen.
            SetCashierShiftNumber();
            if (_baseDocument == null || _baseDocument.POType == DocumentTypeSE.MTBill.Value)
            {
                if (string.IsNullOrWhiteSpace(_cashDesk.Code))
                {
                    if (!string.IsNullOrWhiteSpace(_buyerContractContainer.PartnerCode.Code))
                    {
                        _buyerContractContainer.SummaPart.Value = _returnECRTotalSum.Value;
                    }
                    _ecrReturnByCashSum.Value = 0;
                    _ecrReturnByCashSum.IsReadOnly = true;
                }
                else
                {
                    _ecrReturnByCashSum.IsReadOnly = false;
                }
            }
        }

        /// <summary>
        /// Any change to the cash or card return part recalculates the part sums.
        /// </summary>
        private void ECRReturn_CashOrCard_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            CalculatePartSumma();
        }

        /// <summary>
        /// Валидация возврат по ЭК по карте в случае привышения общей суммы.
        /// </summary>
        private void ECRReturnCard_Validate(object sender, ValidationEventArgs e)
        {
            // Each of the three validators applies the same rule: the entered value plus the other
            // two parts must not exceed the return total, and equality is allowed. For example,
            // with a total of 10000, cash 6000 and prepayment 1000, a card value of 3500 fails and
            // 3000 passes. Convert.ToDecimal turns a null entry into 0.
            if (_ecrReturnByCashSum.Value + _ecrReturnByPrePaymentSum.Value + Convert.ToDecimal(e.Value) > _returnECRTotalSum.Value)
            {
                e.IsValid = false;
                e.ErrorContent = Trade.Common.Resources.ReturnSumGreaterThanTotalSum;
            }
            else
            {
                e.IsValid = true;
            }
        }

        /// <summary>
        /// Валидация возврат по ЭК по Cash в случае привышения общей суммы.
        /// </summary>
        private void ECRReturnCash_Validate(object sender, ValidationEventArgs e)
        {
            // Same rule as the card check, with the card and prepayment parts as the fixed
            // addends.
            if (_ecrReturnByCardSum.Value + _ecrReturnByPrePaymentSum.Value + Convert.ToDecimal(e.Value) > _returnECRTotalSum.Value)
            {
                e.IsValid = false;
                e.ErrorContent = Trade.Common.Resources.ReturnSumGreaterThanTotalSum;
            }
            else
            {
                e.IsValid = true;
            }
        }

        /// <summary>
        /// Валидация возврат по ЭК по предоплате в случае привышения общей суммы.
        /// </summary>
        private void ECRReturnByPrePaymentSum_Validate(object sender, ValidationEventArgs e)
        {
            // Same rule, with the cash and card parts as the fixed addends.
            if (_ecrReturnByCashSum.Value + _ecrReturnByCardSum.Value + Convert.ToDecimal(e.Value) > _returnECRTotalSum.Value)
            {
                e.IsValid = false;
                e.ErrorContent = Trade.Common.Resources.ReturnSumGreaterThanTotalSum;
            }
            else
            {
                e.IsValid = true;
            }
        }
    }
}
