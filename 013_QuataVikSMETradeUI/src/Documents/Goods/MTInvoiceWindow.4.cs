/*
 * Keeps the invoice's header fields, specification rows and totals consistent while the user
 * edits. Editor change handlers for buyer, contract, storage, VAT type, deal type, currency, rate
 * and date refill header editors, push values into the rows in _invoicesList, optionally rerun the
 * automatic discount and refresh the grid. Totals come from summing row Summa and VAT amounts. VAT
 * type codes "1" and "2" enable VAT, and "1" also adds VAT on top of the total. Most handlers end
 * by passing the grid's current row to _rowInfoChange, and the old currency fields carry the
 * previous rate from one currency change to the next.
 */
using System;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.BackgroundWorks;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Core.UI.StandartWindow;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTInvoiceWindow : MTInvoiceBaseWindow<MTInvoice>
    {
        /// <summary>
        /// Writes the totals into the _vatSumma and _totalSumma editors, then recalculates the part
        /// sum. Example with VAT type "1" and rows of 100 and 200 that both have VAT: vatSumm is
        /// the sum of the helper's VAT amounts for 100 and 200, and the total is 300 plus that VAT.
        /// With "2" the total stays 300. _validateTotalSumm is cleared while the editors are being
        /// written and set back at the end.
        /// </summary>
        private void CalcSummAndSummVAT()
        {
            decimal vatSumm = 0, totalSumm = 0;
            _validateTotalSumm = false;
            if (_vatType.Code.Trim().InList("1", "2"))
            {
                foreach (MTInvoiceSpecificationRow row in _invoicesList)
                {
                    // Rows with a zero Summa add nothing to VAT, and their VAT flag is not read.
                    // Any nonzero row must have VAT set, or the null-forgiving .Value throws.
                    if (row.Summa != 0)
                    {
                        if (row.VAT!.Value)
                        {
                            vatSumm += PriceHelper.CalcVATAmountByType(row.Summa, _vatType.Code, row.VAT.Value);
                        }
                    }
                    totalSumm += row.Summa;
                }
                _vatSumma.EditValue = vatSumm;
                _totalSumma.EditValue = totalSumm;
                if (_vatType.Code.Trim() == "1")
                {
                    // Only type "1" adds VAT on top of the summed amounts. With type "2" the row
                    // sums are taken as the total and VAT is reported separately.
                    _totalSumma.EditValue = Convert.ToDecimal(_totalSumma.EditValue) + Convert.ToDecimal(_vatSumma.EditValue);
                }
            }
            else
            {
                foreach (MTInvoiceSpecificationRow row in _invoicesList)
                {
                    totalSumm += row.Summa;
                }
                // Outside VAT types "1" and "2", the VAT total is forced to zero whatever the rows
                // hold.
                _vatSumma.EditValue = 0m;
                _totalSumma.EditValue = totalSumm;
            }
            // Runs only after both editors hold the new totals.
            CalculatePartSumma();
            _validateTotalSumm = true;
        }

        /// <summary>
        /// Computes the same totals as CalcSummAndSummVAT but returns them through the ref
        /// parameters and leaves the editors untouched. Both parameters are overwritten on every
        /// path, so their incoming values are ignored. Unlike CalcSummAndSummVAT, the helper is
        /// called for every row, including zero-summa rows, so every row's VAT must be non-null.
        /// </summary>
        private void CalcInvoiceTotalAndVATSumm(ref decimal totalSumm, ref decimal vatSumm)
        {
            decimal totSumm = 0, totVatSumm = 0;
            foreach (MTInvoiceSpecificationRow row in _invoicesList)
            {
                totVatSumm += PriceHelper.CalcVATAmountByType(row.Summa, _vatType.Code, row.VAT!.Value);
                totSumm += row.Summa;
            }
            if (_vatType.Code.Trim().InList("1", "2"))
            {
                vatSumm = totVatSumm;
                totalSumm = totSumm;
                if (_vatType.Code.Trim() == "1")
                {
                    totalSumm = totalSumm + vatSumm;
                }
            }
            else
            {
                // Non-VAT types discard the VAT computed in the loop above.
                vatSumm = 0;
                totalSumm = totSumm;
            }
        }
        /// <summary>
        /// Runs only when there are rows, no discount extension is in use and an auto-discount mode
        /// is on. AutoCalculateDiscount fills PO.DiscountLogsList, which is copied into the
        /// window's log list. Totals are then recomputed from the discounted rows, and a toast
        /// confirms the result. Any exception goes to the shared error handler, so a failure never
        /// reaches the caller.
        /// </summary>
        private void CalculateDiscountAuto()
        {
            try
            {
                if (_invoicesList.Count > 0 && !_useDiscountExtension && _anyAutoDiscountModeIsEnabled)
                {
                    AutoCalculateDiscount();
                    // The log list is cleared before copying, so repeated runs do not pile up
                    // duplicate log entries.
                    _discountLogsList.Clear();

                    foreach (DiscountLogRow discountLog in PO.DiscountLogsList)
                    {
                        _discountLogsList.Add(discountLog);
                    }
                    // Totals must be recomputed after the discount has changed the row sums.
                    CalcSummAndSummVAT();
                    _invoiceGrid.Grid.RefreshData();
                    // The grid's current item is cast and passed on. When no row is current, the
                    // callback receives null.
                    _rowInfoChange?.Invoke((MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem);
                    ToastNotificationViewModel toastNotification = new ToastNotificationViewModel
                    {
                        Caption = Caption,
                        HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Company),
                        Image = ImageService.GetImage("accept_32.svg"),
                        Text = string.Format(SME.Common.Resources.DiscountCalculated)
                    };

                    // The history item is recreated and filled with the toast text as both
                    // description and details, under the fixed id "Discount".
                    toastNotification.HistoryItem = new(HistoryItem.ItemCategory.Company);
                    toastNotification.HistoryItem.Description = toastNotification.Text;
                    toastNotification.HistoryItem.Details = toastNotification.Text;
                    toastNotification.HistoryItem.Icon = "accept_16.svg";
                    toastNotification.HistoryItem.Id = "Discount";

                    HostingEnvironment.ShowNotificationAsync(toastNotification);
                }
            }
            catch (Exception Ex)
            {
                Core.UI.Settings.ErrorHandler(Ex);
            }
        }
        /// <summary>
        /// The value-change event and the additional-value event take the same path: refill the
        /// buyer fields, then recompute the part sum.
        /// </summary>
        private void BuyerCode_EditValueChanged(object? sender, EditValueChangedEventArgs e)
        {
            BuyerCodeEditValueChanged();
            CalculatePartSumma();
        }

        private void BuyerCode_EditAdditionalValueChanged(object? sender, EventArgs e)
        {
            BuyerCodeEditValueChanged();
            CalculatePartSumma();
        }

        private void ContractCode_EditValueChanged(object? sender, EventArgs e)
        {
            // `as` yields null when the partner code is not found in the cache. In that case
            // contract handling is skipped, but the part sum is still recalculated.
            PartnerCacheRow? row = TradeSettings.TradeCacheService.Partner.GetItem(_buyerContractContainer.PartnerCode.Code) as PartnerCacheRow;
            if (row != null)
                ContractCodeEditValueChanged(row.Id);
            CalculatePartSumma();
        }

        /// <summary>
        /// When the partner code is non-blank and validates, copies the cached partner's details
        /// into the buyer editors. Otherwise it clears them. The name and tax code are only written
        /// while they are editable, in both branches, so read-only values survive a partner change.
        /// </summary>
        private void BuyerCodeEditValueChanged()
        {            
            if (!string.IsNullOrWhiteSpace(_buyerContractContainer.PartnerCode.Code) && _buyerContractContainer.PartnerCode.DoValidate())
            {
                // Lookup with the second argument true, cast with the null-forgiving operator.
                // This relies on a validated code resolving to a cache row.
                PartnerCacheRow row = (PartnerCacheRow)TradeSettings.TradeCacheService.Partner.GetItem(_buyerContractContainer.PartnerCode.Code, true)!;

                if (!_buyerName.IsReadOnly)
                {
                    _buyerName.Text = row.Caption;
                }
                _buyerLegalAddress.Text = row.Address;
                _buyerBusinessAddress.Text = row.BusinessAddress;
                _buyerSettlAcc.Code = row.SettlAcc;

                // Passing the row lets BindPartnerDataViews skip a second cache lookup.
                BindPartnerDataViews(row);

                if (!_buyerTaxCode.IsReadOnly)
                {
                    _buyerTaxCode.Text = row.TaxCode;
                }
                _buyerMngPost.EditValue = row.ManagerPost;
                _buyerMngName.Text = row.ManagerFIO;
                _buyerChiefAccPost.EditValue = row.ChiefaccPost;
                _buyerChiefAccName.Text = row.ChiefaccFIO;
                _buyerStateRegNum.Text = row.PartStateRegister;
                _buyerIDDocType.Code = row.IDDocType;
                _buyerPassport.Text = row.Passport;
            }
            else
            {
                if (!_buyerName.IsReadOnly)
                {
                    _buyerName.Text = "";
                }
                _buyerLegalAddress.Text = "";
                _buyerBusinessAddress.Text = "";
                _buyerSettlAcc.Code = "";
                if (!_buyerTaxCode.IsReadOnly)
                {
                    _buyerTaxCode.Text = "";
                }
                _buyerMngPost.EditValue = "";
                _buyerMngName.Text = "";
                _buyerChiefAccPost.EditValue = "";
                _buyerChiefAccName.Text = "";
                _buyerStateRegNum.Text = "";
                _buyerIDDocType.Code = "";
                _buyerPassport.Text = "";
                // Extra work happens only on clearing. The grid is refreshed, the auto discount
                // runs if it is set to always run, and the discount percent is reset to 0 when the
                // invoice is empty or an auto-discount mode is on.
                _invoiceGrid.Grid.RefreshData();
                if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                {
                    On_DiscountClick();
                }
                if (_invoicesList.Count == 0 || (_paramUseDiscount && _anyAutoDiscountModeIsEnabled))
                {
                    _discountPercent.EditValue = 0m;
                }
                // With the code blank or invalid, BindPartnerDataViews takes its reset branch and
                // empties the address list and account source.
                BindPartnerDataViews(null);
            }
        }

        /// <summary>
        /// Rechecks the partner code itself rather than trusting the argument. A passed row is used
        /// only when the code validates, and a null row is then fetched from the cache. On a blank
        /// or invalid code, the business address list is emptied and the bank account source is
        /// rebuilt for an empty partner code.
        /// </summary>
        private void BindPartnerDataViews(PartnerCacheRow? partnerCacheRow = null)
        {
            if (!string.IsNullOrWhiteSpace(_buyerContractContainer.PartnerCode.Code) && _buyerContractContainer.PartnerCode.DoValidate())
            {
                if (partnerCacheRow == null)
                {
                    partnerCacheRow = (PartnerCacheRow)TradeSettings.TradeCacheService.Partner
                        .GetItem(_buyerContractContainer.PartnerCode.Code, true)!;
                }
                _buyerBusinessAddress.ItemsSource = TradeSettings.TradeCacheService.Partner.GetAllBusinessAddresses(partnerCacheRow);
                _buyerSettlAcc.DataView = new PartnerAccountInBank(partnerCacheRow.PartCode);
            }
            else
            {
                _buyerBusinessAddress.ItemsSource = null;
                _buyerSettlAcc.DataView = new PartnerAccountInBank("");
            }
        }

        /// <summary>
        /// Applies the selected contract of the given partner. The discount percent is copied only
        /// when discounts are in use. Price list type, VAT type and currency are copied only while
        /// the invoice has no rows and the contract names a price type, so existing rows never get
        /// a new pricing basis from a contract change.
        /// </summary>
        private void ContractCodeEditValueChanged(int partnerID)
        {
            if (!string.IsNullOrWhiteSpace(_buyerContractContainer.Contract.Code) && _buyerContractContainer.Contract.DoValidate())
            {
                PartnerCacheRow.ContractRow? contractRow = (PartnerCacheRow.ContractRow?)TradeSettings.TradeCacheService.Partner.GetContract(partnerID, _buyerContractContainer.Contract.Code, false);
                if (contractRow != null)
                {
                    if (_paramUseDiscount)
                        _discountPercent.EditValue = contractRow.Percent;
                    if (_invoicesList.Count == 0 && !string.IsNullOrWhiteSpace(contractRow.PriceType))
                    {
                        _priceListType.Code = contractRow.PriceType;
                        // The VAT type is taken from the price list only when the helper reports
                        // success. Otherwise the current VAT type stays.
                        if (PriceHelper.GetPriceListRowVATType(_priceListType.Code, out string vatType, out _))
                        {
                            _vatType.Code = vatType;
                        }
                        _currCode.Code = contractRow.CurrCode;
                    }
                    _invoiceGrid.Grid.RefreshData();
                    if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                    {
                        On_DiscountClick();
                    }
                }
            }
        }

        /// <summary>
        /// Handles a storage change in three steps. For an unsaved document, it checks that the
        /// user may use the storage, reverting and warning if not, or else copies the storage
        /// address into the supplier business address. It then asks before overwriting goods rows
        /// that already name another storage. Finally it writes the storage into all goods rows.
        /// oper and countryChange are nullable but always assigned, so the casts below cannot fail.
        /// </summary>
        private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            bool? oper = true;
            bool? countryChange = false;
            if (!string.IsNullOrWhiteSpace((string?)e.NewValue))
            {
                if (!PO.StoredInDb)
                {
                    StoragesCacheRow? storageCacheRow = (StoragesCacheRow?)TradeSettings.TradeCacheService.Storage.GetItem((string?)e.NewValue);
                    if (storageCacheRow != null)
                    {
                        if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable((string?)e.NewValue, -1, false))
                        {
                            e.Handled = true;
                            // After this revert, the rest of the handler runs with the old storage
                            // code, because it reads _storage.Code and not e.NewValue.
                            _storage.Code = (string?)e.OldValue;
                            MessageBox.Show(string.Format(Trade.Common.Resources.StorageNotAvailForUser, LoginService.UserName, e.NewValue), Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        else if (!string.IsNullOrWhiteSpace(storageCacheRow.Address))
                        {
                            _supplierBusinessAddress.Text = storageCacheRow.Address;
                        }
                    }
                }
                // The question is asked only if some goods row has a non-empty storage different
                // from the new one. Rows with a blank storage or the same storage do not trigger
                // it.
                if (_invoicesList.Where(row => row.ItemType == _goodsTypes_Goods && row.Storage != "" && row.Storage != _storage.Code).Select(row => row.Storage).Any())
                {
                    if (MessageBox.Show(Trade.Common.Resources.ChangeStorageValues, Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                    {
                        oper = false;
                        _storage.Code = (string?)e.OldValue;
                    }
                    else
                    {
                        foreach (MTInvoiceSpecificationRow row in _invoicesList)
                        {
                            if (row.ItemType == _goodsTypes_Goods)
                            {
                                // The double negation means IsPartySelected is true. One message
                                // is shown, then the loop stops, because a single selected party
                                // is enough to reset party selection on all goods rows below.
                                if (row.IsPartySelected != null && !row.IsPartySelected == false)
                                {
                                    MessageBox.Show(string.Format(Trade.Common.Resources.PartiesValuesChanged, SME.Common.Resources.Storage), Caption, MessageBoxButton.OK, MessageBoxImage.Information);
                                    countryChange = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Reached unless the user answered No. Every goods row receives the storage, even
                // rows that had none, and the selected-parties list is always cleared.
                if ((bool)oper!)
                {
                    foreach (MTInvoiceSpecificationRow row in _invoicesList)
                    {
                        if (row.ItemType == _goodsTypes_Goods)
                        {
                            row.Storage = _storage.Code;
                            if ((bool)countryChange!)
                                row.IsPartySelected = false;
                        }
                    }
                    PO.MTExpDocSelectedPartiesList.Clear();
                }
                if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                {
                    On_DiscountClick();
                }
                _invoiceGrid.Grid.RefreshData();
                // The rounding degree of the current price list type is reloaded after every
                // non-blank storage change.
                _priceListTypeRoundDgr = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(_priceListType.Code);
            }
            // Runs even when the new storage is blank.
            _rowInfoChange?.Invoke((MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Handles a VAT type change. Column visibility is updated, the change is validated with
        /// old and new codes, the auto discount may rerun, and the deal type list is rebuilt for
        /// VAT ("1", "2") or non-VAT types.
        /// </summary>
        private void VATType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            VATType_EditValueChangedForLoad();
            VATTypeValidate((string?)e.OldValue, _vatType.Code);
            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
            {
                On_DiscountClick();
            }

            _dealType.DataView = new SmartEnum(_vatType.Code.InList("1", "2") ? typeof(InvoiceDealTypesSE) : typeof(AccDealTypesSE));

            // Deal types are cleared only when the code crosses between the groups {1,2} and
            // {3,4}. For example, "2" to "3" clears the header key and every row, while "1" to "2"
            // keeps them. ToString is called on both event values, so neither may be null here.
            if ((e.OldValue.ToString()!.Trim() == "1" || e.OldValue.ToString()!.Trim() == "2") && (e.NewValue.ToString()!.Trim() == "3" || e.NewValue.ToString()!.Trim() == "4")
                || (e.OldValue.ToString()!.Trim() == "3" || e.OldValue.ToString()!.Trim() == "4") && (e.NewValue.ToString()!.Trim() == "1" || e.NewValue.ToString()!.Trim() == "2"))
            {
                _dealType.Code = string.Empty;
                _dealTypeKey = string.Empty;
                foreach (MTInvoiceSpecificationRow row in _invoicesList)
                {
                    row.DealType = string.Empty;
                }
            }
            _invoiceGrid.Grid.RefreshData();
            _rowInfoChange?.Invoke((MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Shows the VAT column and lists it in the column chooser only for VAT types "1" and "2".
        /// Otherwise the VAT total is zeroed. Also rebuilds the deal type source to match.
        /// </summary>
        private void VATType_EditValueChangedForLoad()
        {
            bool visibility = _vatType.Code.InList("1", "2");

            _vatCol.Visible = visibility;
            _vatCol.ShowInColumnChooser = visibility;
            if (!visibility)
            {
                _vatSumma.EditValue = 0m;
            }

            _dealType.DataView = new SmartEnum(_vatType.Code.InList("1", "2") ? typeof(InvoiceDealTypesSE) : typeof(AccDealTypesSE));
        }

        /// <summary>
        /// A non-empty deal type is resolved through the current data view and copied to rows. It
        /// goes to all rows under VAT types "3"/"4", and only to rows without VAT otherwise, with
        /// VAT rows getting an empty value. Each row's VAT must be non-null for the cast. An empty
        /// selection clears the key and all rows.
        /// </summary>
        private void DealType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_dealType.Code))
            {
                SmartEnumDataProvider.DataRow dataRow = (SmartEnumDataProvider.DataRow)_dealType.DataView.GetRowByValue(_dealType.Code)!;
                // If the code has no row in the data view, neither the key nor the rows change.
                if (dataRow != null)
                {
                    _dealTypeKey = dataRow.Code;
                    foreach (MTInvoiceSpecificationRow row in _invoicesList)
                    {
                        if (_vatType.Code.InList("3", "4") || !(bool)row.VAT!)
                        {
                            row.DealType = dataRow.Code;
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
                _dealTypeKey = string.Empty;
                foreach (MTInvoiceSpecificationRow row in _invoicesList)
                {
                    row.DealType = string.Empty;
                }
            }
            _invoiceGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Rebuilt on opening so the list matches the VAT type chosen after the last rebuild.
        /// </summary>
        private void DealType_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            _dealType.DataView = new SmartEnum(_vatType.Code.InList("1", "2") ? typeof(InvoiceDealTypesSE) : typeof(AccDealTypesSE));
        }
        /// <summary>
        /// Handles a currency change. The user is asked about converting prices only when
        /// confirmation is enabled, the total is nonzero and the currency is valid. Local currency
        /// (blank, "AMD" or invalid) gets a read-only rate of 1/1 and plain column headers. A
        /// foreign currency gets foreign headers and a rate fetched for the document date. After
        /// any agreed conversion, the current currency and rate are stored as the base for the next
        /// conversion.
        /// </summary>
        private void CurrCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            bool changePrice = false;
            if (_isAskQuestionConfirmSummChange && _totalSumma.Value != 0 && !string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate())
            {
                if (MessageBox.Show(Trade.Common.Resources.ValidateChangePrices, Trade.Common.Resources.ProgramName,
                    MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    changePrice = true;
                }
            }

            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
            {
                _currExChngRate.IsReadOnly = true;
                _priceCol.Header = SME.Common.Resources.Price;
                _discountPriceCol.Header = SME.Common.Resources.DiscountedPrice;
                _summaCol.Header = _paramUseDiscount ? Trade.Common.Resources.DiscountedSumm : SME.Common.Resources.Summa;
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
            }
            else
            {
                // The rate stays editable for unsaved documents and for saved ones in Draft or
                // Deleted state.
                _currExChngRate.IsReadOnly = PO.StoredInDb && State != Trade.Common.SmartEnums.DocumentStateSE.Draft && State != Trade.Common.SmartEnums.DocumentStateSE.Deleted;
                _priceCol.Header = SME.Common.Resources.FCPrice;
                _discountPriceCol.Header = Trade.Common.Resources.FCDiscPrice;
                _summaCol.Header = SME.Common.Resources.FCSumma;

                try
                {
                    if (_date.DoValidate())
                    {
                        ExchangeRate exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue!.Value);
                        _currExChngRate.Rate = exchangeRate.Rate;
                        _currExChngRate.Base = exchangeRate.Base;
                    }
                    else
                    {
                        // Raised inside the try, so a missing date is reported through the error
                        // handler and does not leave this method.
                        throw new ASException(SME.Common.Resources.ValidateEmptyDate);
                    }
                }
                catch (Exception ex)
                {
                    Core.UI.Settings.ErrorHandler(ex);
                }
                // Fetches the rate again, but only when the rate editor is editable.
                CurrCodeValueChanged();
            }

            _currExChngRate.DoValidate();
            if (changePrice)
            {
                // Must run before the old currency fields are overwritten below, because the
                // conversion reads them as the source rate.
                UpdatePricesForCurr();
            }
            if (!string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate())
            {
                _oldDocCurrCode = _currCode.Code;
                _oldDocCurrExChngRate = _currExChngRate.Rate;
                _oldDocCurrExChngBase = _currExChngRate.Base;
            }
            _rowInfoChange?.Invoke((MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Converts each row's price from the previous currency to the current one, rounds it to
        /// the price type's degree and recalculates its Summa. The discount and totals are then
        /// recomputed. From "AMD" the currency helper does the conversion. Otherwise price ×
        /// oldRate / oldBase / newRate × newBase is rounded to 2 places; for example, 10 at 400/1
        /// to 500/1 gives 10×400/500 = 8.00. A zero rate or old base leaves the price unconverted,
        /// though it is still rounded and its Summa recomputed.
        /// </summary>
        private void UpdatePricesForCurr()
        {
            foreach (MTInvoiceSpecificationRow row in _invoicesList)
            {
                if (_oldDocCurrCode == "AMD")
                {
                    if (_currExChngRate.Rate != 0)
                    {
                        ExchangeRate xch = new() { Rate = _currExChngRate.Rate, Base = _currExChngRate.Base };
                        row.Price = Trade.Common.Helpers.PriceHelper.GetSumCurr(row.Price, xch, true);
                    }
                }
                else if (!(_currExChngRate.Rate == 0 || _oldDocCurrExChngBase == 0))
                {
                    row.Price = (row.Price * _oldDocCurrExChngRate / _oldDocCurrExChngBase / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
                }
                row.Price = Common.Methods.RoundPrice(row.Price, _priceListTypeRoundDgr);
                row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
            }
            CalculateDiscount(_invoicesList, _discountPercent.Value, false, true, _vatType.Code);
            CalcSummAndSummVAT();
            _invoiceGrid.Grid.RefreshData();
        }

        /// <summary>
        /// The part sum is recalculated only for a valid rate.
        /// </summary>
        private void CurrExChngRate_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_currExChngRate.DoValidate())
            {
                CalculatePartSumma();
            }
        }

        /// <summary>
        /// A valid, non-empty date refreshes the exchange rate and may rerun the auto discount.
        /// </summary>
        private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_date.DoValidate())
            {
                if (_date.EditValue.HasValue)
                {
                    CurrCodeValueChanged();
                    if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                    {
                        On_DiscountClick();
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the rate for the document date only for a valid non-"AMD" currency, a valid date
        /// and an editable rate, so saved documents outside Draft and Deleted keep their rate. On
        /// failure the error is reported and the old rate stays.
        /// </summary>
        private void CurrCodeValueChanged()
        {
            if (!string.IsNullOrWhiteSpace(_currCode.Code) &&
                _currCode.Code != "AMD" && _date.DoValidate() && _currCode.DoValidate() && !_currExChngRate.IsReadOnly)
            {
                try
                {
                    ExchangeRate exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue!.Value);
                    _currExChngRate.Rate = exchangeRate.Rate;
                    _currExChngRate.Base = exchangeRate.Base;
                }
                catch (Exception ex)
                {
                    Core.UI.Settings.ErrorHandler(ex);
                }
            }
        }
        
        /// <summary>
        /// Requires a valid date. Otherwise it focuses the date editor and throws, so no row is
        /// added. The new goods row copies the header storage, discount percent and VAT flag, and
        /// takes the header deal type only for non-VAT types.
        /// </summary>
        private void MTInvoiceGrid_AddingRow(object? sender, DocumentGridAddingRowEventArgs e)
        {
            if (!_date.DoValidate())
            {
                ControlsHelper.SetFocus(_date, true);
                throw new ASException(SME.Common.Resources.ValidateEmptyDate);
            }

            _invoicesList.Add(new MTInvoiceSpecificationRow(this)
            {
                IsStorageRequired = false,
                ItemType = _goodsTypes_Goods,
                Storage = _storage.Code,
                Discount = _discountPercent.Value,
                VAT = _vatType.Code.InList("1", "2"),
                RowID = _maxRowID,
                DealType = _vatType.Code.InList("1", "2") ? string.Empty : _dealTypeKey,
                IsPartySelected = false
            });
            // Advanced after use, so each row added here gets the next RowID value.
            _maxRowID++;

            // Reports the index of the row just appended, which is the last one.
            e.RowNumber = _invoicesList.Count - 1;
            _rowInfoChange?.Invoke((MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }
    }
}
