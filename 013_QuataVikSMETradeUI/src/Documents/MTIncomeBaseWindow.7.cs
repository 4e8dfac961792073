/*
 * Supports an incoming-goods document window with two main jobs: filling the window's controls
 * from the stored document or from defaults, and keeping the info panel, totals and control states
 * current as the user works. For a new document, OnNew sets the defaults for storage, supplier,
 * price list and VAT type. For a stored document, LoadDataToControls copies its rows into
 * _mtIncomeList and then recalculates headers, VAT and partner sums. For the focused row, the two
 * panel methods ask the trade service and MaterialHelpers for the last purchase price, the price
 * variance and the stock balances. Setting BaseISN loads the base document, updates the text of
 * _baseDocumentControl and may refill the window from that document.
 */
#region

using System;
using System.Linq;
using System.Windows;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Dialog;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using static QuataVik.SME.Common.Constants.Common;
using static QuataVik.SME.Common.Parameters.ParametersExtensions;
using static QuataVik.SME.Core.UI.Settings;
using static QuataVik.SME.Trade.Common.Parameters.ParametersExtensions;

#endregion

namespace QuataVik.SME.Trade.UI.Documents;

public partial class MTIncomeBaseWindow<T> : TradeDocumentWindow<T> where T : MTIncomeBase, new()
{
    /// <summary>
    /// Fills the info panel with the row's last purchase price and the percentage by which the
    /// row's DiscountPrice differs from it. If the service returns nothing, the row has no material
    /// (MTID -1) or the material has no price, the panel shows the "nothing found" text instead,
    /// with a variance of 0.
    /// </summary>
    private void
        CalcLastPurchasePricesAndVariancePercentAndSetToPanel(MTIncomeSpecificationRow
            row)
    {
        var lastPurchasePrice = 0M;
        var variacePercent = 0M;
        // Stays at -1 when no partner code is entered or the cache has no partner with that code,
        // and is passed to the service as -1 in that case.
        var partnerId = -1;

        if (!string.IsNullOrWhiteSpace(_supplierContractContainer.PartnerCode.Code))
        {
            partnerId = TradeSettings.TradeCacheService.Partner.GetItem(_supplierContractContainer.PartnerCode.Code, false)?.Id ??
                        -1;
        }

        // The price lookup depends on the material, unit, currency, partner and document date, so
        // the shown price follows the document's current header values.
        var result = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomePriceAndDiscountPrice(
            row.MTID,
            row.UnitCode,
            PO.ISN,
            _currCode.Code,
            partnerId,
            _date.EditValue!.Value);

        if (result != null && row.MTID != -1)
        {
            if (_date.EditValue.HasValue && result.MaterialHasPrice)
            {
                row.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode, false).Brief;

                lastPurchasePrice = result.Price.RoundAs(2);

                ///Ունենում է դեպքեր, երբ սարքում ես ստացման փաստ նյութի 0 արժեքով, ուրեմն ցույց տալ տոկոսը՝ նյութի գինը դառնում է 0, ու իբր բաժանելուց սխալ կստանաս
                if (row.DiscountPrice != 0)
                {
                    // Worked example: a DiscountPrice of 110 against a last price of 100 gives
                    // (110 - 100) / 100 * 100 = 10.00 percent. A last price of 0 gives a variance
                    // of 0.
                    variacePercent = lastPurchasePrice != 0 ?
                        ((row.DiscountPrice - lastPurchasePrice) / lastPurchasePrice * 100).RoundAs(2) : 0; //0-ի դեպքում...

                    //Տոկոսների կապակցությամբ անում ենք այս լղոզումը, որ խնդիր չառաջանա տոկոսներիի ցուցադրման հետ
                    if (variacePercent / 1000 >= 1)
                    {
                        // Any variance of 1000 or more is shown as 999.99, and any variance of
                        // -1000 or less is shown as -99.99.
                        variacePercent = 999.99M;
                    }
                    else if (variacePercent / 1000 <= -1)
                    {
                        variacePercent = -99.99M;
                    }
                }

                _infoDisplayControls.SetPrice(lastPurchasePrice);
                _infoDisplayControls.SetVariance(variacePercent);

                // Returns early so that the fallback "nothing found" display below only runs when
                // no price was shown.
                return;
            }
        }

        _infoDisplayControls.SetStringPrice(QuataVik.SME.Common.Resources.NothingWasFound);
        _infoDisplayControls.SetVariance(variacePercent);
    }

    /// <summary>
    /// Shows two stock balances for the row's material and unit: one for the selected storage and
    /// one across all storages. When the row has no unit, both balances are shown as dashes with
    /// empty unit labels.
    /// </summary>
    private void SetAvailabilityInfoToPanel(MTIncomeSpecificationRow row)
    {
        if (string.IsNullOrWhiteSpace(row.UnitCode))
        {
            _infoDisplayControls.SetStringAccBalance("-");
            _infoDisplayControls.SetStringAccUnitBrief("");

            _infoDisplayControls.SetStringWholeBalance("-");
            _infoDisplayControls.SetStringWholeUnitBrief("");

            return;
        }

        // With no storage selected the storage balance is shown as 0 without calling the helper.
        // Both calls pass _availabilityByGoodId by reference, so the helper can read or replace
        // this shared availability data.
        _infoDisplayControls.SetAccBalance(string.IsNullOrWhiteSpace(_storage.Code)
            ? 0M
            : MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.MTID, row.UnitCode,
                ref _availabilityByGoodId, _storage.Code));
        _infoDisplayControls.SetAccUnitBrief(row.UnitBrief);

        _infoDisplayControls.SetWholeBalance(MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.MTID,
            row.UnitCode, ref _availabilityByGoodId));
        _infoDisplayControls.SetWholeUnitBrief(row.UnitBrief);

        // The flag is cleared after use, so later calls for this row pass false to the helper
        // until something sets the flag again.
        row.UpdateRemainsOnInfoPanel = false;
    }

    /// <summary>
    /// Sets the defaults for a new document. The header and supplier defaults apply only when the
    /// specification has no rows yet and there is either no base document or one whose POType is
    /// not 14, 16 or 21. When rows already exist, only the price-list load handler runs.
    /// </summary>
    protected override void OnNew()
    {
        base.OnNew();

        if (BaseDocument == null || BaseDocument.POType != 26)
        {
            // The current date is used unless a base document with POType 26 is present; in that
            // case the date is left as it is.
            _date.EditValue = HostingEnvironment.CurrentDate;
        }

        _owner.Code = LoginService.UserName;

        if (PO.MTList.Count == 0)
        {
            if (BaseDocument == null)
            {
                _invoiceDate.EditValue = HostingEnvironment.CurrentDate;
            }

            if (BaseDocument == null ||
                (BaseDocument.POType != 14 &&
                 BaseDocument.POType != 16 &&
                 BaseDocument.POType != 21))
            {
                var defaultStorage = ParametersService.DefaultStorage();
                if (!string.IsNullOrWhiteSpace(defaultStorage))
                {
                    if (_isMTIncomeDoc)
                    {
                        // For this document kind the default storage is used only if the cache
                        // does not mark it as retail and the server reports it as available. Its
                        // Response text is then copied into _response. The other document kind
                        // only checks availability.
                        if (!(TradeSettings.TradeCacheService.Storage.GetItem(defaultStorage)?.Retail ?? false) &&
                            TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(defaultStorage))
                        {
                            _storage.Code = defaultStorage;

                            var storage = TradeSettings.TradeCacheService.Storage.GetItem(defaultStorage);
                            if (storage is not null)
                            {
                                _response.Text = storage.Response;
                            }
                        }
                    }
                    else
                    {
                        if (TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(defaultStorage))
                        {
                            _storage.Code = defaultStorage;
                        }
                    }
                }

                // The flag is off while the price list type and VAT type are assigned, and is
                // switched back on afterwards. Any change handler that reads it therefore sees it
                // off during these assignments.
                _isAskQuestionConfirmSummChange = false;
                _priceListType.Code = ParametersService.DefaultBuyingPrice();

                if (string.IsNullOrWhiteSpace(_vatType.Code))
                {
                    _vatType.Code = ParametersService.VATType();
                }

                _isAskQuestionConfirmSummChange = true;

                if (BaseDocument != null && BaseDocument.POType == DocumentTypeSE.ReceivedTaxInvoice.Value)
                {
                    // The supplier is taken from the base tax invoice by tax number. The first
                    // partner with that code that is flagged as a supplier is chosen, and its
                    // default contract is filled in if one exists.
                    var supplier = TradeSettings.TradeCacheService.Partner.GetPartnersByTaxCode(((ReceivedTaxInvoice)BaseDocument).SupplierTIN)
                        .FirstOrDefault(x => x.Supplier);
                    if (supplier is not null)
                    {
                        _supplierContractContainer.PartnerCode.Code = supplier.PartCode;

                        var defaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(supplier);

                        if (defaultContract is not null)
                        {
                            _supplierContractContainer.Contract.Code = defaultContract.Contract;
                        }
                    }

                    // A tax invoice whose serial number is "Բ" or "B" forces VAT type code "3",
                    // replacing the default assigned above.
                    if (((ReceivedTaxInvoice)BaseDocument).SerialNumber.InList("Բ", "B"))
                    {
                        _vatType.Code = "3";
                    }
                }
                else
                {
                    // Without a tax invoice as base, the configured default supplier is used. It
                    // is used only when the cache has it and it is flagged as a supplier.
                    var defaultSupplier = ParametersService.DefaultSupplier();
                    if (!string.IsNullOrWhiteSpace(defaultSupplier))
                    {
                        var partner = TradeSettings.TradeCacheService.Partner.GetItem(defaultSupplier);
                        if (partner is { Supplier: true })
                        {
                            _supplierContractContainer.PartnerCode.Code = defaultSupplier;

                            var defaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partner);

                            if (defaultContract is not null)
                            {
                                _supplierContractContainer.Contract.Code = defaultContract.Contract;
                            }
                        }
                    }
                }

                _chief.EditValue = ParametersService.ChiefAccountantName();
            }
        }
        else
        {
            if (!string.IsNullOrWhiteSpace(_priceListType.Code))
            {
                PriceListType_EditValueChangedForLoad();
            }
        }
    }

    /// <summary>
    /// Resets the window for the next document after a save. It clears the rows and the row counter
    /// and recomputes totals from the now empty list. Report buttons are disabled because the new
    /// document is not saved yet.
    /// </summary>
    protected override void OnNewAfterSave()
    {
        base.OnNewAfterSave();

        _mtIncomeList.Clear();
        _maxRowId = 0;

        CalcSummAndSummVAT();

        _owner.Code = LoginService.UserName;

        SetReportBarButtonsEnable(false);
    }

    protected override void OnEdit()
    {
        base.OnEdit();

        _setFocusOnActivation = _docNum;

        _supplierContractContainer.CalculatePartDebtRem(false);
    }

    /// <summary>
    /// Recomputes the VAT and total amounts from the grid rows and then refreshes the partner sums.
    /// For VAT codes "1" and "2", the helper computes each row's VAT from its Summa, the VAT code
    /// and the row's VAT flag. Only code "1" adds the VAT on top of the total. Worked example: rows
    /// of 100 and 200 give a total of 300 plus VAT under "1", or 300 with the VAT shown separately
    /// under "2". Any other code gives a total of 300 and a VAT of 0.
    /// </summary>
    protected void CalcSummAndSummVAT()
    {
        decimal vatSumma = 0;
        decimal summa = 0;

        if (_vatType.Code.InList("1", "2"))
        {
            foreach (var row in _mtIncomeList)
            {
                vatSumma += PriceHelper.CalcVATAmountByType(row.Summa, _vatType.Code, row.VAT);
                summa += row.Summa;
            }

            _vatSumma.EditValue = vatSumma;
            _totalSumma.EditValue = summa;

            if (_vatType.Code == "1")
            {
                _totalSumma.Value += _vatSumma.Value;
            }
        }
        else
        {
            foreach (var row in _mtIncomeList)
            {
                summa += row.Summa;
            }

            _totalSumma.EditValue = summa;

            _vatSumma.EditValue = 0M;
        }

        CalculatePartSumma();
    }

    /// <summary>
    /// In View mode only the base class rules apply. Otherwise the VAT and total fields, which are
    /// calculated, are always read-only. In Edit mode, the header, the grid and the entry controls
    /// are locked unless the document state is Draft or Deleted.
    /// </summary>
    protected override void SetControlsReadonly()
    {
        base.SetControlsReadonly();

        if (_viewMode == WindowViewMode.View)
        {
            return;
        }

        _vatSumma.IsReadOnly = true;
        _totalSumma.IsReadOnly = true;

        var isDraftOrDeleted = (State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value);
        var _isReadOnlyProperties = _viewMode == WindowViewMode.Edit && !isDraftOrDeleted;
        
        _date.IsReadOnly = _isReadOnlyProperties;
        _baseDocumentControl.IsReadOnly = _isReadOnlyProperties;
        _storage.IsReadOnly = _isReadOnlyProperties;
        _inputValue.IsReadOnly = _isReadOnlyProperties;
        _codeEnter.IsEnabled = !_isReadOnlyProperties;
        _mtListLikeName.IsEnabled = !_isReadOnlyProperties;
        _currCode.IsReadOnly = _isReadOnlyProperties;
        // The exchange rate also stays read-only for AMD, because loading sets its rate and base
        // to 1 for that currency.
        _currExChngRate.IsReadOnly = _isReadOnlyProperties || _currCode.Code == "AMD";
        _vatType.IsReadOnly = _isReadOnlyProperties;
        _includeVATInCost.IsReadOnly = _isReadOnlyProperties ||
                                       _vatType.Code.InList(VatTypesSE.CostWithoutVAT.Value, VatTypesSE.CostZeroVAT.Value);
        _priceListType.IsReadOnly = _isReadOnlyProperties;
        _discountPercent.IsReadOnly = _isReadOnlyProperties;
        _mtIncomeGrid.IsReadOnly = _isReadOnlyProperties;
    }

    /// <summary>
    /// Enables the availability view if the user may view any one of the four listed reports.
    /// Search and quantity-check buttons depend on the grid being editable and allowing new rows.
    /// The sale-price save button exists only for the other document kind and needs operation
    /// rights on MTPrices.
    /// </summary>
    private void MTIncomeGrid_RefreshButtons(object sender, EventArgs e)
    {
        _viewAvailAndTurn.IsEnabled = UserAccessService
                                          .GetProviderPermission(DataProviderTypeSE.MatRepAvailability.Value)
                                          .AllowView ||
                                      UserAccessService
                                          .GetProviderPermission(DataProviderTypeSE.MatRepAvailabilityTreeView.Value)
                                          .AllowView ||
                                      UserAccessService
                                          .GetProviderPermission(DataProviderTypeSE.GoodsRepOperations.Value)
                                          .AllowView ||
                                      UserAccessService
                                          .GetProviderPermission(DataProviderTypeSE.MatRepSalesAnalysis.Value)
                                          .AllowView;

        _filteredSearch.IsEnabled = !_mtIncomeGrid.IsReadOnly && _mtIncomeGrid.AllowAdd;
        _actualQuantitiesCheck.IsEnabled = !_mtIncomeGrid.IsReadOnly && _mtIncomeGrid.AllowAdd;

        if (!_isMTIncomeDoc)
        {
            _saveSalePrices.IsEnabled = UserAccessService
                .GetProviderPermission(DataProviderTypeSE.MTPrices.Value)
                .AllowOperation;
        }
    }

    /// <summary>
    /// The retail journal button is handled only for the other document kind. The three cost
    /// calculation buttons change only when showCostCalculationReport is set, and otherwise keep
    /// their current state.
    /// </summary>
    protected override void SetReportBarButtonsEnable(bool isEnabled)
    {
        base.SetReportBarButtonsEnable(isEnabled);

        _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
        _barButtonGoodsOperationsByPartiesJournal.IsEnabled = isEnabled;

        if (!_isMTIncomeDoc)
        {
            _barButtonGoodsRetailOperationJournal.IsEnabled = isEnabled;
        }

        _barButtonPartnerOperationJournal.IsEnabled = isEnabled;

        _barButtonJumpTo.IsEnabled = isEnabled;

        _barButtonGoodsOperationsByPartiesJournal.IsEnabled = isEnabled;

        if (showCostCalculationReport)
        {
            _barButtonCostCalculationWithoutVAT.IsEnabled = isEnabled;
            _barButtonCostCalculationWithVAT.IsEnabled = isEnabled;
            _barButtonCostCalculationCUR.IsEnabled = isEnabled;
        }
    }

    /// <summary>
    /// Copies the stored document into the window's controls. The steps are: restore the last
    /// sale-price dialog choices, load the base document, copy the rows, hide discount columns if
    /// they are not needed, set currency headers, and refresh VAT, partner and row info.
    /// </summary>
    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();

        var result = DialogService.GetValues("SalePriceSaveOrLoadDialog");

        if (result.Values is not null)
        {
            // Each of these keys is read from the dialog's saved values only when that dialog has
            // stored any values.
            result.Values.TryGetValue("PRICELISTTYPE", out SalePriceType);
            result.Values.TryGetValue("ROUNDDGR", out RoundDgr);
            result.Values.TryGetValue("ROUNDTOUPPER", out RoundToUpper);
        }

        // The field is set directly rather than through BaseISN, so loading neither prompts the
        // user nor refills the window. BaseDocument must come after it, because its setter uses
        // BaseISN to describe a tax invoice.
        _baseISN = PO.BaseISN;

        BaseDocument = _baseISN == Guid.Empty ? null : DocumentService.Load(_baseISN);

        // Collects the sum of the absolute row discounts. Worked example: discounts of 5 and -3
        // give 8. Any non-zero sum keeps the discount columns visible even when discounts in
        // purchases are not allowed.
        UseDiscount = 0;

        _mtIncomeList.Clear();

        _focusedRowHandleChangedEvent.HandleOnLoadingDocumentToControls = true;

        foreach (var detairedRow in PO.MTList)
        {
            // A missing VAT flag on a stored row becomes false. All other fields are copied as
            // they are.
            var row = new MTIncomeSpecificationRow
            {
                MTCode = detairedRow.MTCode,
                MTID = detairedRow.MTID,
                MTName = detairedRow.MTName,
                UnitCode = detairedRow.UnitCode,
                UnitBrief = detairedRow.UnitBrief,
                Quantity = detairedRow.Quantity,
                RowNum = detairedRow.RowNum,
                Price = detairedRow.Price,
                VariancePercent = detairedRow.VariancePercent,
                LastPurchasePrice = detairedRow.LastPurchasePrice,
                Discount = detairedRow.Discount,
                DiscountPrice = detairedRow.DiscountPrice,
                SalePrice = detairedRow.SalePrice,
                SaleSumma = detairedRow.SaleSumma,
                Summa = detairedRow.Summa,
                ExtraPercent = detairedRow.ExtraPercent,
                VAT = detairedRow.VAT ?? false,
                UseLife = detairedRow.UseLife,
                Producer = detairedRow.Producer,
                Country = detairedRow.Country,
                Property1 = detairedRow.Property1,
                Property2 = detairedRow.Property2,
                Property1Caption = detairedRow.Property1Caption,
                Property2Caption = detairedRow.Property2Caption,
                RowID = detairedRow.RowID,
                RowDescription = detairedRow.RowDescription
            };

            _mtIncomeList.Add(row);
            UseDiscount += Math.Abs(row.Discount);
        }

        _maxRowId = PO.MaxRowID;
        _mtIncomeGrid.ItemsSource = _mtIncomeList;

        _isAskQuestionConfirmSummChange = true;

        if (!_allowDiscountInPurchase && UseDiscount == 0)
        {
            ((LayoutItemWithRequired)_discountPercent.Parent).Visibility = Visibility.Collapsed;

            _discountCol.Visible = false;
            _discountCol.ShowInColumnChooser = false;
            _discountPriceCol.Visible = false;
            _discountPriceCol.ShowInColumnChooser = false;
        }

        // A stored row with a zero Summa allows zero-priced purchase for this document even when
        // the parameter is off. In either case the total field is then no longer required.
        _allowPurchaseWith0PriceOr100Percent = ParametersService.AllowPurchaseWith0PriceOr100Percent() ||
                                               _mtIncomeList.Any(row => row.Summa == 0);

        _totalSumma.IsRequired = !_allowPurchaseWith0PriceOr100Percent;

        // Fills the window from the base document only for a document that is not yet saved and is
        // not a copy.
        if (_baseISN != Guid.Empty && !StoredInDb && _viewMode != WindowViewMode.Copy)
        {
            CreateBasedOnDoc();
        }

        if (ParametersService.ShowGoodsCostInReportsAndDocs() && ShowLastPurchasePrices)
        {
            SetLastPurchaseInfoToColumn();
        }

        // An empty, AMD or invalid currency uses the plain price and sum headers with a rate and
        // base of 1. Any other currency switches the headers to their foreign-currency versions.
        if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
        {
            _priceCol.Header = QuataVik.SME.Common.Resources.Price;
            _summaCol.Header = QuataVik.SME.Common.Resources.Summa;

            _currExChngRate.Rate = 1;
            _currExChngRate.Base = 1;
        }
        else
        {
            _priceCol.Header = QuataVik.SME.Common.Resources.FCPrice;
            _summaCol.Header = QuataVik.SME.Common.Resources.FCSumma;
        }

        VATType_EditValueChangedForLoad();

        _supplierContractContainer.ValueChangedForLoadDoc();

        CalculatePartSumma();

        RowInfoChangeHandler?.Invoke((MTIncomeSpecificationRow)_mtIncomeTableView.Grid.CurrentItem);

        // The jump target receives this document's ISN, and its date as both the start and the end
        // of the period.
        _barButtonJumpTo.PropertyWithValues =
        [
            new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            ];
        }

        /// <summary>
        /// Places the documents journal at the drop-down position. If the user closes the dialog
        /// without a choice, the selection is cancelled.
        /// </summary>
        private void BaseDocumentControl_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            var documentJournal = (DocumentsJournal)e.DataView;
            documentJournal.DialogTop = e.Top;
            documentJournal.DialogLeft = e.Left;

            if (!documentJournal.ShowDialog())
            {
                e.Cancel = true;
            }
        }

        private void BaseDocumentControl_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
        {
            // Goes through the BaseISN property, so picking a document loads it and asks whether
            // to fill the window from it.
            BaseISN = e.KeyValue is not null ? (Guid)e.KeyValue : Guid.Empty;
        }

        private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            // Clearing the key and validating the control resets the base document link.
            _baseDocumentControl.KeyValue = Guid.Empty;

            _baseDocumentControl.DoValidate();
        }

        /// <summary>
        /// Opens the linked base document in Edit mode. Nothing happens when no base document is
        /// linked.
        /// </summary>
        private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            if (BaseISN != Guid.Empty)
            {
                DocumentService.ShowWindow(BaseISN, WindowViewMode.Edit);
            }
        }

        /// <summary>
        /// Setting this property also updates the text shown in _baseDocumentControl. A received
        /// tax invoice gets its description from the server by BaseISN, while other documents are
        /// described locally as trade documents.
        /// </summary>
        private Document BaseDocument
        {
            get => _baseDocument;
            set
            {
                _baseDocument = value;

                if (_baseDocument == null)
                {
                    _baseDocumentControl.Text = "";
                }
                else
                {
                    if (_baseDocument.POType != DocumentTypeSE.ReceivedTaxInvoice.Value)
                    {
                        _baseDocumentControl.Text =
                            DocumentHelpers.GetDocumentDescription((TradeDocument)_baseDocument,
                            DocumentDescriptionMode.TypeDateNum);
                    }
                    else
                    {
                        _baseDocumentControl.Text = TradeSettings.CreateTradeClient().CommonServices.GetDocumentDescription(
                            BaseISN,
                            DocumentDescriptionMode.TypeDateNum);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the value actually changes. It then loads the new base document, or
        /// clears it for Guid.Empty. If the user answers Yes, the window is filled from the newly
        /// loaded document.
        /// </summary>
        private Guid BaseISN
        {
            get => _baseISN;
            set
            {
                if (value.CompareTo(_baseISN) != 0)
                {
                    // Assigned before BaseDocument is set, because the BaseDocument setter reads
                    // BaseISN for tax invoice descriptions.
                    _baseISN = value;

                    if (_baseISN == Guid.Empty)
                    {
                        BaseDocument = null;
                    }
                    else
                    {
                        BaseDocument = (TradeDocument)DocumentService.Load(_baseISN, true);

                        if (QuataVik.SME.Core.UI.MessageBox.Show(Common.Resources.FillUsingBaseQ, ProgramName,
                                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            CreateBasedOnDoc();
                        }
                    }
                }
            }
        }
    }
