/*
 * Manages the invoice window's document lifecycle: grid formatting for marking, supplier details
 * from company parameters, converting specification rows between the window and the stored
 * document, defaults for a new invoice, read-only state, and a receivables check before storing.
 * LoadDataToControls fills _invoicesList from PO.MTList and binds it to the grid. FillDocument
 * rebuilds PO.MTList from that list, so _invoicesList is the single working copy while the window
 * is open. Both directions also carry _baseISN, the discount price list type and the _maxRowID
 * counter. BeforeStore may refuse the save, and otherwise refreshes the document through
 * FillDocument for documents that are still editable.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using DevExpress.Data;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTInvoiceWindow : MTInvoiceBaseWindow<MTInvoice>
    {
        #region Common

        /// <summary>
        /// Returns an empty list when _useMarking is off. Otherwise it returns three fixed cell
        /// formats: a blue marking icon on Quantity for markable rows with a nonzero quantity, a
        /// red icon on Quantity when MarkingHasMismatch is true, and red coloring of the
        /// MarkingStatus cell for the same mismatch.
        /// </summary>
        private List<AsFormatting> CreateFormatingList()
        {
            List<AsFormatting> result = new List<AsFormatting>();

            if (_useMarking)
            {
                var condition = new AsCondititionFormat()
                {
                    Expression = "[Quantity] <> 0.0m And [IsRowMarkable] = True",
                    FieldName = nameof(MTInvoiceSpecificationRow.Quantity),
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = new UserDefinedFormat { IconUri = "datamatrix_blue_16.svg" },
                    IsFixed = true
                };

                result.Add(condition);

                condition = new AsCondititionFormat()
                {
                    Expression = "[MarkingHasMismatch] = True",
                    FieldName = nameof(MTInvoiceSpecificationRow.Quantity),
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = new UserDefinedFormat { IconUri = "datamatrix_red_16.svg" },
                    IsFixed = true
                };

                result.Add(condition);

                // The palette follows the theme: lighter text on a dark red background in dark
                // mode, strong red text on a pale background otherwise.
                UserDefinedFormat udf = Settings.IsDarkTheme
                    ? new UserDefinedFormat { ForegroundColor = "#FF6666", BackgroundColor = "#663333" }
                    : new UserDefinedFormat { ForegroundColor = "#E50000", BackgroundColor = "#FFCCCC" };

                condition = new AsCondititionFormat()
                {
                    Expression = "[MarkingHasMismatch] = True",
                    FieldName = nameof(MTInvoiceSpecificationRow.MarkingStatus),
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = udf,
                    IsFixed = true
                };

                result.Add(condition);
            }

            return result;
        }

        /// <summary>
        /// Overwrites every supplier field from company parameters and the default settlement
        /// account. OnNew calls this before it may replace the business address with the storage
        /// address, so that order must be kept.
        /// </summary>
        private void FillSupplierRekvizits()
        {
            _supplierName.Text = TradeSettings.ParametersService.CompanyName();
            _supplierLegalAddress.Text = TradeSettings.ParametersService.CompanyAddress();
            _supplierBusinessAddress.Text = TradeSettings.ParametersService.CompanyBusinessAddress();
            _supplierSettlAcc.Code = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(true);
            _supplierTaxCode.EditValue = TradeSettings.ParametersService.TaxCode();
            _supplierMngPost.EditValue = TradeSettings.ParametersService.ManagerPost();
            _supplierMngName.EditValue = TradeSettings.ParametersService.ManagerName();
            _supplierChiefAccPost.EditValue = TradeSettings.ParametersService.ChiefAccountantPost();
            _supplierChiefAccName.EditValue = TradeSettings.ParametersService.ChiefAccountantName();
        }

        #endregion

        #region Save

        /// <summary>
        /// Runs after the base class fills the common fields. PO.MTList is cleared first, so
        /// repeated saves rebuild the list instead of appending duplicates. Every grid row is
        /// written, including rows flagged IsDeleted, because the flag travels with the row.
        /// </summary>
        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);
            PO.BaseISN = BaseISN;
            PO.DiscountPriceListType = DiscountPriceListType;

            PO.MTList.Clear();

            foreach (MTInvoiceSpecificationRow row in _invoicesList)
            {
                var rowTmp = new MTInvoiceBase.MTInvoiceSpecificationRow()
                {
                    RowID = row.RowID,
                    RowNum = row.RowNum,
                    ItemID = row.ItemID,
                    ItemCode = row.ItemCode,
                    ItemType = row.ItemType,
                    IsStorageRequired = row.IsStorageRequired,
                    Storage = row.Storage,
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
                    BarCode = row.BarCode,
                    EnvFeePercent = row.EnvFeePercent,
                    EnvFeeSumma = row.EnvFeeSumma,
                    VAT = row.VAT,
                    DealType = row.DealType,
                    IsPartySelected = row.IsPartySelected,
                    RowDescription = row.RowDescription,
                    IsRowMarkable = row.IsRowMarkable,
                    MarkingStatus = row.MarkingStatus,
                    MarkingList = row.MarkingList,
                    IsDeleted = row.IsDeleted,
                    IsGift = row.IsGift,
                    RowISN = row.RowISN
                };

                PO.MTList.Add(rowTmp);
            }

            // The row ID counter is stored with the document and read back in LoadDataToControls.
            PO.MaxRowID = _maxRowID;
        }

        #endregion

        #region Open

        /// <summary>
        /// Mirror of FillDocument. It resolves the base document, rebuilds the grid rows from
        /// PO.MTList and then adjusts column headers, visibility and read-only flags from
        /// parameters and from the loaded rows. _useDiscount sums absolute discounts so opposite
        /// values cannot cancel out; for example, discounts of 5 and -5 give 10, not 0.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            _baseISN = PO.BaseISN;
            // An empty base ISN means no base document; otherwise the base is loaded through the
            // document service and cast to TradeDocument.
            if (_baseISN == Guid.Empty)
            {
                BaseDocument = null;
            }
            else
            {
                BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN);
            }

            _discountPriceListType = PO.DiscountPriceListType;
            _invoicesList.Clear();
            _useDiscount = 0.0m;
            _focusedRowHandleChangedEvent.HandleOnLoadingDocumentToControls = true;

            foreach (MTInvoiceBase.MTInvoiceSpecificationRow row in PO.MTList)
            {
                // The stored VAT is read through .Value, so every stored row is expected to carry
                // a VAT value.
                MTInvoiceSpecificationRow rowTmp = new MTInvoiceSpecificationRow(this)
                {
                    RowID = row.RowID,
                    RowNum = row.RowNum,
                    ItemID = row.ItemID,
                    ItemCode = row.ItemCode,
                    ItemType = row.ItemType,
                    IsStorageRequired = row.IsStorageRequired,
                    Storage = row.Storage,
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
                    BarCode = row.BarCode,
                    EnvFeePercent = row.EnvFeePercent,
                    EnvFeeSumma = row.EnvFeeSumma,
                    VAT = row.VAT.Value,
                    DealType = row.DealType,
                    IsPartySelected = row.IsPartySelected,
                    IsDeleted = row.IsDeleted,
                    IsGift = row.IsGift,
                    IsRowMarkable = row.IsRowMarkable,
                    MarkingStatus = row.MarkingStatus,
                    RowDescription = row.RowDescription,
                    RowISN = row.RowISN
                };

                // Marking codes are not brought into the row in CorrectionForOperative mode, or
                // when the stored row has no marking list.
                if ((row.MarkingList is not null) && (_viewMode != WindowViewMode.CorrectionForOperative))
                {
                    foreach (var item in row.MarkingList)
                        rowTmp.MarkingList.Add(item);
                }

                // Runs on each row after its marking codes are added and before the row joins the
                // grid list.
                ChangeMarkingStatus(rowTmp);

                _invoicesList.Add(rowTmp);
                _useDiscount += Math.Abs(rowTmp.Discount);
            }

            // The grid is bound only after the list is complete, and _maxRowID is restored so new
            // rows continue from the stored counter.
            _invoiceGrid.ItemsSource = _invoicesList;
            _maxRowID = PO.MaxRowID;

            // Uses national-currency headers and forces a 1:1 exchange rate when the currency code
            // is blank, equals the national currency code, or fails validation. Any other currency
            // gets the foreign-currency headers.
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == QuataVik.SME.Common.Constants.Common.NCC || !_currCode.DoValidate())
            {
                _priceCol.Header = QuataVik.SME.Common.Resources.Price;
                _discountPriceCol.Header = QuataVik.SME.Common.Resources.DiscountedPrice;
                _summaCol.Header = _paramUseDiscount ? QuataVik.SME.Trade.Common.Resources.DiscountedSumm : QuataVik.SME.Common.Resources.Summa;
                _currExChngRate.Rate = 1.0m;
                _currExChngRate.Base = 1.0m;
            }
            else
            {
                _priceCol.Header = QuataVik.SME.Common.Resources.FCPrice;
                _discountPriceCol.Header = QuataVik.SME.Trade.Common.Resources.FCDiscPrice;
                _summaCol.Header = QuataVik.SME.Common.Resources.FCSumma;
            }

            // Discount controls are hidden only when the discount parameter is off and no loaded
            // row has a discount, so older documents that contain discounts still show them.
            if (!_paramUseDiscount && _useDiscount == 0.0m)
            {
                ((LayoutItemWithRequired)_discountPercent.Parent).Visibility = System.Windows.Visibility.Collapsed;

                _discountCol.Visible = false;
                _discountCol.ShowInColumnChooser = false;
                _discountPriceCol.Visible = false;
                _discountPriceCol.ShowInColumnChooser = false;
            }

            // With any automatic discount mode, discount inputs are locked. The sum column is also
            // locked when discounts are in use.
            if (_anyAutoDiscountModeIsEnabled)
            {
                _discountPercent.IsReadOnly = true;
                _discountCol.ReadOnly = true;
                _discountPriceCol.ReadOnly = true;
                _summaCol.ReadOnly = _paramUseDiscount;
            }
            else
            {
                _discountPercent.IsReadOnly = !_allowChangeDiscountPrices;
            }

            // Environmental fee columns stay visible if the company pays the fee or GetEnvFeeUse
            // reports use; otherwise they are hidden and removed from the column chooser.
            _useEnvFees = TradeSettings.ParametersService.EnvironmentalFeePayer() || GetEnvFeeUse();

            if (!_useEnvFees)
            {
                _envFeePercentCol.Visible = false;
                _envFeeSummaCol.Visible = false;
                _envFeePercentCol.ShowInColumnChooser = false;
                _envFeeSummaCol.ShowInColumnChooser = false;
            }

            // GetMarkingUse reads _invoicesList, so this check only works after the rows are
            // loaded. A document that already holds marking codes shows the marking column even
            // when marking is off.
            if (_useMarking || GetMarkingUse())
            {
                _rowMarkingListCol.Visible = true;
                _rowMarkingListCol.ShowInColumnChooser = true;
                _selectMarking.IsVisible = true;
            }

            if (_baseISN != Guid.Empty && !PO.StoredInDb && _viewMode != WindowViewMode.CorrectionForOperative) //Создание на основе документа
            {
                CreateBasedOnDoc();//Принудительное событие редактирования строки грида
            }

            VATType_EditValueChangedForLoad(); //Событие должно быть вызвано только при открытии

            // The stored deal type code is looked up in the drop-down's data view; _dealTypeKey is
            // updated only when a matching row exists.
            var dataView = ((QuataVik.SME.Core.UI.DropDowns.SmartEnum)_dealType.DataView);
            var currentValDealType = dataView.GetRowByValue(_dealType.Code);
            if (currentValDealType != null)
            {
                _dealTypeKey = currentValDealType.Code;
            }

            _buyerContractContainer.ValueChangedForLoadDoc();
            CalculatePartSumma();
            BindPartnerDataViews();

            // Parameters for the jump-to action. The type number is padded to two digits (type 5
            // gives "05"), and the date range both starts and ends on the document date.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
            {
                new PropertyWithValue("DocTypeParam", ((int)PO.POType).ToString().PadLeft(2, '0')),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()),
            };
        }

        #endregion

        #region New

        /// <summary>
        /// True when at least one row has one or more marking codes; false for an empty list.
        /// </summary>
        bool GetMarkingUse()
        {
            return _invoicesList.Any(x => x.MarkingList.Count != 0);
        }

        /// <summary>
        /// Sets the date to the current date and the owner to the logged-in user. All other
        /// defaults apply only outside CorrectionForOperative mode.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();

            _date.EditValue = TradeSettings.HostingEnvironment.CurrentDate;
            _owner.Code = Settings.LoginService.UserName;

            if (_viewMode != WindowViewMode.CorrectionForOperative)
            {
                StoragesCacheRow storage = null;
                // The default storage is applied only when there is no base document and no
                // storage is set. The cache must also find it, it must not be retail, and the
                // server must report it available. Otherwise the cache row for the current storage
                // code is used, and it can be null.
                if (BaseDocument == null && string.IsNullOrWhiteSpace(_storage.Code)) //если складской документ на основе не выбран и склад не заполнен
                {
                    string _defaultStorage = TradeSettings.ParametersService.DefaultStorage();
                    if (!string.IsNullOrWhiteSpace(_defaultStorage))
                    {
                        storage = TradeSettings.TradeCacheService.Storage.GetItem(_defaultStorage);
                        if (storage != null && !storage.Retail && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_defaultStorage, -1))
                        {
                            _storage.Code = _defaultStorage;
                        }
                    }
                }
                else
                {
                    storage = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code);
                }

                // The default customer is set only for documents not based on another one, and
                // only if the partner exists in the cache and is marked as a customer.
                if (_baseISN == Guid.Empty)
                {
                    string _defaultCustomer = TradeSettings.ParametersService.DefaultCustomer();
                    if (!string.IsNullOrWhiteSpace(_defaultCustomer))
                    {
                        var partner = TradeSettings.TradeCacheService.Partner.GetItem(_defaultCustomer);
                        if (partner != null && partner.Customer)
                        {
                            _buyerContractContainer.PartnerCode.Code = _defaultCustomer;
                        }
                    }
                }

                _salesConsultant.Code = TradeSettings.ParametersService.DefaultSalesConsultant();

                if (_baseDocument == null)
                {
                    _priceListType.Code = TradeSettings.ParametersService.DefaultSalePrice();
                }

                // The discount price list type is reset to the parameter value for every new
                // document, with or without a base document.
                DiscountPriceListType = TradeSettings.ParametersService.DefaultDiscountPrice();

                if (BaseDocument == null && !string.IsNullOrWhiteSpace(TradeSettings.ParametersService.VATType()))
                {
                    _vatType.Code = TradeSettings.ParametersService.VATType();
                }

                FillSupplierRekvizits();

                // A storage address, when present, replaces the business address that
                // FillSupplierRekvizits just set.
                if (storage != null && !string.IsNullOrWhiteSpace(storage.Address))
                {
                    _supplierBusinessAddress.Text = storage.Address;
                }

                // The default deal type is applied only when the parameter VAT type and the
                // document's VAT type are on the same side of the set {"1","2"}. For example, "1"
                // with "2" matches (both inside), but "1" with "3" does not.
                if (TradeSettings.ParametersService.VATType().InList(new string[] { "1", "2" })
                    == _vatType.Code.InList(new string[] { "1", "2" }))
                {
                    _dealType.Code = TradeSettings.ParametersService.DealType();
                }
            }

            // The currency refresh runs only when the document is dated today.
            if (PO.DocDate == TradeSettings.HostingEnvironment.CurrentDate)
            {
                CurrCodeValueChanged();
            }

            _priceListType.IsReadOnly = !_allowChangePriceType;
        }

        /// <summary>
        /// Automatic new-after-save is turned off while _forB2BDocLoad is set.
        /// </summary>
        protected override bool AllowNewAfterSave()
        {
            return !_forB2BDocLoad;
        }

        /// <summary>
        /// Resets the window for the next invoice. It clears tax invoice fields, rows and discount
        /// logs, sets the row counter back to 0 and recalculates totals over the now empty list.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();

            _taxInvoiceSeries.Text = "";
            _taxInvoiceNumber.Text = "";
            _taxInvoiceDate.EditValue = null;

            _invoicesList.Clear();
            _maxRowID = 0;
            CalcSummAndSummVAT();
            _owner.Code = Settings.LoginService.UserName;

            _discountLogsList.Clear();
            _priceListType.IsReadOnly = !_allowChangeSalePrices;
            _buyerContractContainer.CalculatePartDebtRem(false);
        }

        #endregion

        #region Состояние объекта

        /// <summary>
        /// In CorrectionForOperative mode only the base rules apply. Otherwise totals and supplier
        /// identity are always locked, and editing is blocked only when viewing a document whose
        /// state is neither Draft nor Deleted. Viewing a Draft, for example, leaves it editable.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();
            if (_viewMode == WindowViewMode.CorrectionForOperative)
                return;

            _vatSumma.IsReadOnly = true;
            _totalSumma.IsReadOnly = true;
            _supplierName.IsReadOnly = true;
            _supplierLegalAddress.IsReadOnly = true;
            _supplierTaxCode.IsReadOnly = true;

            bool docStateIsWorkState = (State == (byte)QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE.Draft
                || State == (byte)QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE.Deleted);

            bool readOnly = (_viewMode == WindowViewMode.View && !docStateIsWorkState);
            // The marking window follows the same read-only decision.
            _readOnlyMarkingWindow = readOnly;

            _date.IsReadOnly = readOnly;
            _storage.IsReadOnly = readOnly;
            _barCode.IsReadOnly = readOnly;
            _codeEnter.IsEnabled = !readOnly;
            _currCode.IsReadOnly = readOnly;
            // The exchange rate is also locked for the national currency, where it stays 1.
            _currExChngRate.IsReadOnly = readOnly || _currCode.Code == QuataVik.SME.Common.Constants.Common.NCC;
            _buyerContractContainer.IsReadOnly = readOnly;

            _baseDocumentControl.IsReadOnly = readOnly;

            // Automatic discount modes lock the discount percent regardless of document state.
            if (_anyAutoDiscountModeIsEnabled)
            {
                _discountPercent.IsReadOnly = true;
            }
            else
            {
                _discountPercent.IsReadOnly = readOnly || !_allowChangeDiscountPrices;
            }

            _vatType.IsReadOnly = readOnly;
            _dealType.IsReadOnly = readOnly;

            if (readOnly)
            {
                _priceListType.IsReadOnly = true;
            }
            else
            {
                _priceListType.IsReadOnly = !_allowChangePriceType;
            }

            // Each grid column follows readOnly, except the discount column, which stays locked
            // under automatic discounts.
            foreach (GridColumn column in _invoiceGrid.Grid.Columns)
            {
                if (column.Equals(_discountCol))
                {
                    if (_anyAutoDiscountModeIsEnabled)
                    {
                        column.ReadOnly = true;
                    }
                    else
                    {
                        column.ReadOnly = readOnly;
                    }
                }
                else
                {
                    column.ReadOnly = readOnly;
                }
            }
            _invoiceGrid.AllowAdd = !readOnly;
            _invoiceGrid.AllowEdit = !readOnly;
            _invoiceGrid.AllowDelete = !readOnly;
            _invoiceGrid.AllowDuplicate = !readOnly;
            _invoiceGrid.AllowMoveUp = !readOnly;
            _invoiceGrid.AllowMoveDown = !readOnly;

            // Set after the loop on purpose. The party and marking columns stay editable so their
            // buttons still work in read-only documents, while typing into them is disabled.
            _partyCol.ReadOnly = false;
            ((ButtonEditSettings)_partyCol.EditSettings).IsTextEditable = false;

            _rowMarkingListCol.ReadOnly = false;
            ((ButtonEditSettings)_rowMarkingListCol.EditSettings).IsTextEditable = false;
        }

        /// <summary>
        /// Enables the grid toolbar actions only when rows can be added and the grid is not
        /// read-only. Discount buttons are touched only when discounts are in use, and the price
        /// type button follows the discount button only without automatic discounts.
        /// </summary>
        private void MTInvoiceGrid_RefreshButtons(object sender, EventArgs e)
        {
            _complect.IsEnabled = _invoiceGrid.AllowAdd && !_invoiceGrid.IsReadOnly;
            _filteredSearch.IsEnabled = _invoiceGrid.AllowAdd && !_invoiceGrid.IsReadOnly;
            _actualQuantitiesCheck.IsEnabled = _invoiceGrid.AllowAdd && !_invoiceGrid.IsReadOnly;

            if (_paramUseDiscount)
            {
                _discount.IsEnabled = _invoiceGrid.AllowAdd && !_invoiceGrid.IsReadOnly;
                if (!_anyAutoDiscountModeIsEnabled)
                {
                    _discountPriceType.IsEnabled = _discount.IsEnabled;
                }
            }
        }

        #endregion

        #region Before/After Store

        /// <summary>
        /// The receivables check runs only when the target state is not Draft and both partner and
        /// contract are filled. IsCheckLimitAnswerYes is reset first and ends true when the user
        /// confirms an excess, or when the contract is not found or does not control receivables.
        /// </summary>
        protected override bool BeforeStore(StoreRequest sr)
        {
            //Проверка на превышение дебиторского долга
            if (sr.State != (byte)QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE.Draft &&
                !string.IsNullOrWhiteSpace(_buyerContractContainer.PartnerCode.Code) &&
                !string.IsNullOrWhiteSpace(_buyerContractContainer.Contract.Code))
            {
                PO.IsCheckLimitAnswerYes = false;
                var partner = TradeSettings.TradeCacheService.Partner.GetItem(_buyerContractContainer.PartnerCode.Code);
                int partnerId = -1;
                PartnerCacheRow.ContractRow curContract = null;
                if (partner != null)
                {
                    partnerId = partner.Id;
                    curContract = TradeSettings.TradeCacheService.Partner.GetContract(partner, _buyerContractContainer.Contract.Code);
                }
                if (curContract is not null && curContract.ControlReceivables)
                {
                    // Returns the partner's current debt under this contract; partnerId stays -1
                    // if the partner is not in the cache.
                    var debt = TradeSettings.CreateTradeClient().CommonServices.GetCurrentPartnerRemByContract(partnerId, curContract.Contract, "", PO.ISN);
                    // Current debt plus this document's part sum is rounded to 2 places and must
                    // not exceed the limit. With a debt of 900.004, a part sum of 100 and a limit
                    // of 1000, the total rounds to 1000.00 and passes. A null part sum counts as
                    // 0.
                    if ((debt.SummCurr + Convert.ToDecimal(_buyerContractContainer.SummaPart.EditValue)).RoundAs(2) > curContract.ReceivablesLimit)
                    {
                        // When exceeding is allowed, the user is asked with No as the default, and
                        // No cancels the save. When it is not allowed, an error is shown and the
                        // save is cancelled.
                        if (TradeSettings.ParametersService.AllowExceedDebtLimit())
                        {
                            if (MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.ReceivablesConfirmExceed, curContract.Contract), QuataVik.SME.Trade.Common.Resources.ProgramName, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, System.Windows.MessageBoxResult.No) == System.Windows.MessageBoxResult.No)
                            {
                                return false;
                            }
                            else
                                PO.IsCheckLimitAnswerYes = true;
                        }
                        else
                        {
                            MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.ReceivablesExceedDenied, curContract.Contract), QuataVik.SME.Trade.Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                            return false;
                        }
                    }
                }
                else
                {
                    PO.IsCheckLimitAnswerYes = true;
                }
            }
            //Конец проверки

            if (PO.StoredInDb == false || PO.State == (byte)QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE.Draft ||
                PO.State == (byte)QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE.Deleted)
            {
                CalculateDiscountAuto();
                FillDocument(sr);
            }

            return true;
        }

        #endregion

        #region Редактирование сохраненного или загруженного документа

        /// <summary>
        /// After the base edit handling, the document number field is chosen to receive focus when
        /// the window is activated.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();
            _setFocusOnActivation = _docNum; 
        }

        #endregion
    }
}
