/*
 * Fills the supplier-return window from the partner cache, from the supplier contract and from a
 * chosen base document, and refuses storages the user may not use. Picking a base document sets
 * BaseISN, which loads the document, shows its description and, if the user agrees, runs
 * CreateBasedOnDoc. CreateBasedOnDoc clears the grid and party lists and fills the header by
 * document type. One of the three loaders then appends grid rows, and party rows where that loader
 * builds them, linked through the shared _maxRowID counter. _isAskQuestionConfirmSummChange is
 * cleared while fields are filled programmatically and set again afterwards, and
 * ContractCodeEditValueChanged only changes price settings while it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using DevExpress.Mvvm;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    using static QuataVik.SME.Common.Constants.Common;
    using QuataVik.SME.Common.Extensions;
    using QuataVik.SME.Common.Models.Documents;
    using QuataVik.SME.Common.SmartEnums;
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.Controls;
    using QuataVik.SME.Core.UI.DataViews;
    using QuataVik.SME.Core.UI.Documents;
    using QuataVik.SME.Core.UI.Extensions;
    using QuataVik.SME.Trade.Common.SmartEnums;
    using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

    /// <summary>
    /// Окно документа Возврат материальных ценностей поставщику
    /// </summary>
    public partial class MTReturnToSupplierWindow : TradeDocumentWindow<MTReturnToSupplier>
    {
        /// <summary>
        /// Попытка определения поставщика по коду и перераспределение полей данными из этого кеша
        /// </summary>
        private void BuyerCodeEditValueChanged()
        {
            //client if executed because of empty PartnerCode.Code == "", then it return null
            if (!string.IsNullOrWhiteSpace(_supplierContractContainer.PartnerCode.Code) &&
                _supplierContractContainer.PartnerCode.DoValidate())
            {
                // Reached only for a non-blank code that passed DoValidate; every buyer field
                // below is copied from the cache row found for that code.
                PartnerCacheRow partCache = TradeSettings.TradeCacheService.Partner.GetItem(
                            _supplierContractContainer.PartnerCode.Code);

                _buyerName.Text = partCache.Caption;

                _buyerLegalAddress.Text = partCache.Address;
                _buyerBusinessAddress.Text = partCache.BusinessAddress;
                _buyerBusinessAddress.ItemsSource = partCache.BusinessAddress.Select(row => row);
                _buyerSettlAcc.Code = partCache.SettlAcc;
                // The account editor gets a fresh data view built from the partner's code, so its
                // drop-down follows the partner just chosen.
                _buyerSettlAcc.DataView = new PartnerAccountInBank(partCache.PartCode);
                _buyerTaxCode.Text = partCache.TaxCode;
                _buyerMngPost.EditValue = partCache.ManagerPost;
                _buyerMngName.Text = partCache.ManagerFIO;
                _buyerChiefAccPost.EditValue = partCache.ChiefaccPost;
                _buyerChiefAccName.Text = partCache.ChiefaccFIO;
                _buyerStateRegNum.Text = partCache.PartStateRegister;
                _buyerPassport.Text = partCache.Passport;

                // After the partner fields change, the contract logic runs again so price type,
                // discount and totals follow the new partner.
                ContractCodeEditValueChanged();
            }
            else
            {
                // A blank or invalid partner code clears every buyer field, and the account view
                // is rebuilt with an empty code so it no longer points at the old partner.
                _buyerName.Text = "";
                _buyerLegalAddress.Text = "";
                _buyerBusinessAddress.Text = "";
                _buyerBusinessAddress.ItemsSource = null;
                _buyerSettlAcc.Code = "";
                _buyerTaxCode.Text = "";
                _buyerMngPost.EditValue = "";
                _buyerMngName.Text = "";
                _buyerChiefAccPost.EditValue = "";
                _buyerChiefAccName.Text = "";
                _buyerStateRegNum.Text = "";
                _buyerPassport.Text = "";
                _buyerSettlAcc.DataView = new PartnerAccountInBank("");

            }
        }

        /// <summary>
        /// Both the code change and the additional-value change of the supplier editor go through
        /// the same refill logic.
        /// </summary>
        private void SupplierCodeEditValueChanged(object sender, EditValueChangedEventArgs e) => BuyerCodeEditValueChanged();

        private void SupplierCode_EditAdditionalValueChanged(object sender, EventArgs e) => BuyerCodeEditValueChanged();

        /// <summary>
        /// A contract change re-runs only the contract logic, not the partner refill.
        /// </summary>
        private void SupplierContractCodeEditValueChanged(object sender, EventArgs e) => ContractCodeEditValueChanged();

        /// <summary>
        /// A storage the user may not use is refused: the old code is put back with a warning.
        /// </summary>
        private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Convert.ToString turns a null new value into an empty string, so a cleared editor
            // counts as blank.
            string newValue = Convert.ToString(e.NewValue);
            // The change is accepted without a check when the editor is read-only, the code is
            // blank, or the code is not in the storage cache; only a known storage that the server
            // reports as unavailable goes on to be refused.
            if (_storage.IsReadOnly || string.IsNullOrWhiteSpace(newValue) || TradeSettings.TradeCacheService.Storage.GetItem(newValue, false) == null
                || TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(newValue))
                return;
            // The event is marked handled and the old code is written back before the warning is
            // shown, which names the user and the refused storage.
            e.Handled = true;
            _storage.Code = Convert.ToString(e.OldValue);
            MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.StorageNotAvailForUser, Settings.LoginService.UserName, newValue),
                Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Applies the contract's price type, and possibly its discount, VAT type and currency,
        /// then always recalculates the partner sum.
        /// </summary>
        private void ContractCodeEditValueChanged()
        {
            // When the flag is cleared during a programmatic fill, everything up to the final
            // recalculation is skipped.
            if (_isAskQuestionConfirmSummChange)
            {
                // Contract prices are applied only while the grid is empty or no price type is
                // chosen yet, so a price type already in use is not overwritten.
                if (_mtRetToSupList.Count == 0 || string.IsNullOrWhiteSpace(_priceListType.Code))
                {
                    if (!string.IsNullOrWhiteSpace(_supplierContractContainer.Contract.Code) &&
                        _supplierContractContainer.Contract.DoValidate())
                    {
                        // The contract is looked up by partner code and contract code together; a
                        // missing contract or one without a price type leaves the window
                        // unchanged.
                        PartnerCacheRow.ContractRow contract = TradeSettings.TradeCacheService.Partner.GetContract(
                                    _supplierContractContainer.PartnerCode.Code,
                                    _supplierContractContainer.Contract.Code);

                        if (contract != null && !string.IsNullOrWhiteSpace(contract.PriceType))
                        {
                            // The flag is cleared while price type and discount are written, so
                            // code that checks it, including this method, does no price work
                            // during these writes.
                            _isAskQuestionConfirmSummChange = false;
                            _priceListType.Code = contract.PriceType;
                            if (_isParamAllowDiscountInReturn)
                            {
                                // The contract discount is copied only when the discount-in-return
                                // parameter allows it.
                                _discountPercent.EditValue = contract.Percent;
                            }
                            _isAskQuestionConfirmSummChange = true;

                            // VAT type and currency are copied only into an empty grid, so
                            // existing rows keep their VAT and currency; with rows present but no
                            // price type, only price type and discount change.
                            if (_mtRetToSupList.Count == 0)
                            {
                                string currVATTypeCode;
                                string currVATTypeCaption;
                                if (PriceHelper.GetPriceListRowVATType(contract.PriceType, 
                                    out currVATTypeCode, out currVATTypeCaption))
                                {
                                    // The VAT type is set only when the price list yields one;
                                    // otherwise the current VAT type stays.
                                    _vatType.Code = currVATTypeCode;
                                }
                                _currCode.Code = contract.CurrCode;
                            }
                        }
                    }
                }
            }
            // Runs whether or not the flag allowed the contract to be applied.
            CalculatePartSumma();
        }

        #region BaseDocument
        /// <summary>
        /// The drop-down opens the documents journal at the position given by the event; if the
        /// dialog is not confirmed, the drop-down is cancelled.
        /// </summary>
        private void BaseDocument_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            var view = (DocumentsJournal)e.DataView;
            view.DialogTop = e.Top;
            view.DialogLeft = e.Left;
            if (!e.DataView.ShowDialog()) e.Cancel = true;
        }

        private void BaseDocument_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
        {
            // A null key becomes Guid.Empty, which the BaseISN setter treats as removing the base
            // document.
            BaseISN = e.KeyValue != null ? (Guid)e.KeyValue : Guid.Empty;
        }

        private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            // Deleting the link sets the key to Guid.Empty and then validates the control.
            _baseDocumentControl.KeyValue = (object)Guid.Empty;
            _baseDocumentControl.DoValidate();
        }

        private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            // Opens the base document for viewing only when one is linked.
            if (BaseISN != Guid.Empty)
                Settings.DocumentService.ShowWindow(BaseISN, QuataVik.SME.Core.UI.Enums.WindowViewMode.View);
        }

        /// <summary>
        /// Holds the loaded base document and keeps the control's text in step with it.
        /// </summary>
        private Document BaseDocument
        {
            get
            {
                return _baseDocument;
            }
            set
            {
                // A null value clears the text; otherwise the description is fetched from the
                // server by BaseISN, not from the assigned object, so BaseISN must already hold
                // the new key.
                _baseDocument = value;
                if (_baseDocument == null)
                {
                    _baseDocumentControl.Text = "";
                    return;
                }
                _baseDocumentControl.Text = TradeSettings.CreateTradeClient().CommonServices.
                    GetDocumentDescription(BaseISN, DocumentDescriptionMode.BriefDifferentValues);
            }
        }

        /// <summary>
        /// Setting a new key loads the base document and offers to fill the window from it.
        /// </summary>
        private Guid BaseISN
        {
            get
            {
                return _baseISN;
            }
            set
            {
                // Setting the same key again does nothing, so the fill question is not repeated.
                if (value.CompareTo(_baseISN) != 0)
                {
                    // The key is stored before BaseDocument is assigned because the BaseDocument
                    // setter reads BaseISN for the description.
                    _baseISN = value;
                    if (_baseISN == Guid.Empty)
                    {
                        BaseDocument = null;
                        return;
                    }
                    BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN);

                    // The question defaults to Yes; only a Yes answer fills the window from the
                    // base document.
                    if (MessageBox.Show(Common.Resources.FillUsingBaseQ, Settings.ProgramName,
                        MessageBoxButton.YesNo, MessageBoxImage.Question,
                        MessageBoxResult.Yes) == MessageBoxResult.Yes)
                    {
                        CreateBasedOnDoc();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the window from BaseDocument; the document type picks the header fields and the
        /// loader used for the rows.
        /// </summary>
        private void CreateBasedOnDoc()
        {
            _comment.EditValue = BaseDocument.Comment;

            // With the flag cleared, the partner and contract changes made below skip the contract
            // price logic and only recalculate sums.
            _isAskQuestionConfirmSummChange = false;
            _mtRetToSupList.Clear();
            PO.MTExpDocSelectedPartiesList.Clear();
            // The row counter restarts at zero so new grid rows and their party links are numbered
            // from 0.
            _maxRowID = 0;

            if (BaseDocument.POType == (short)DocumentTypeSE.ReceivedTaxInvoice)
            {
                var receivedDoc = (ReceivedTaxInvoice)_baseDocument;

                #region Склад и дата
                // The default storage replaces the current one only if it is set and the server
                // says the user may use it.
                var storage = Settings.ParametersService.DefaultStorage();

                //Если есть склад по умолчанию и если у пользователя есть к этому складу доступ
                if (!String.IsNullOrWhiteSpace(storage) &&
                    TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage))
                {
                    _storage.Code = storage;
                }

                _date.EditValue = receivedDoc.DocDate;
                #endregion

                #region Поставщик
                // The supplier is found by the invoice's supplier tax code among partners marked
                // as suppliers; the first match wins, and its default contract is applied if there
                // is one.
                PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetList(
                    p => p.TaxCode == receivedDoc.SupplierTIN && p.Supplier).FirstOrDefault();
                if (partner != null)
                {
                    _supplierContractContainer.PartnerCode.Code = partner.PartCode;
                    PartnerCacheRow.ContractRow contract = TradeSettings.TradeCacheService.Partner.
                        GetDefaultContract(partner);
                    if (contract != null)
                    {
                        _supplierContractContainer.Contract.Code = contract.Contract;
                    }
                }
                #endregion

                #region Исходный док
                // For a received tax invoice, the comment copied at the start is replaced by the
                // invoice's additional information.
                _comment.Text = receivedDoc.AdditionalInfo;
                _baseDocTaxInvoiceSeries.Text = receivedDoc.BaseSeries;
                _baseDocTaxInvoiceNumber.Text = receivedDoc.BaseNumber;
                _baseDocTaxInvoiceDate.EditValue = receivedDoc.BaseDate;
                #endregion

                #region Налоговый документ
                _taxInvoiceSeries.Text = receivedDoc.Series;
                _taxInvoiceNumber.Text = receivedDoc.TaxNumber;
                #endregion

                // Excise is included only when the invoice type is the goods accounting document
                // type; the loader then adds it to price and sum.
                var excise = receivedDoc.Type == Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.AccDocGoods.Value);
                LoadMTListReceivedTaxInvoice(receivedDoc.Items, excise);
            }
            else
            {
                // Every other base type is read as a trade document for currency, exchange rate,
                // partner, contract and storage.
                var doc = (TradeDocument)_baseDocument;

                #region Валюта договора
                _currCode.Code = doc.CurrCode;
                _currExChngRate.Rate = doc.ExchangeRate.Rate;
                _currExChngRate.Base = doc.ExchangeRate.Base;
                #endregion

                #region Поставщик
                _supplierContractContainer.PartnerCode.Code = doc.PartnerContractGroup.PartnerCode;
                _supplierContractContainer.Contract.Code = doc.PartnerContractGroup.ContractCode;
                #endregion

                // Refills supplier details for the copied partner; because the flag is cleared,
                // its call into the contract logic only recalculates the partner sum.
                BuyerCodeEditValueChanged();

                if (BaseDocument.POType == (short)DocumentTypeSE.MTIncomeImport)
                {
                    var incomeImportDoc = (MTIncomeImport)BaseDocument;

                    #region Цена
                    _priceListType.Code = incomeImportDoc.PriceType;
                    #endregion

                    #region Счет-фактура поставщика
                    if (!string.IsNullOrWhiteSpace(incomeImportDoc.InvoiceNumber))
                    {
                        // The first character of the supplier invoice number becomes the series
                        // and the rest the number: "A123" gives "A" and "123", and "A" alone gives
                        // "A" and an empty number.
                        _baseDocTaxInvoiceSeries.Text = incomeImportDoc.InvoiceNumber[0].ToString();
                        _baseDocTaxInvoiceNumber.Text = incomeImportDoc.InvoiceNumber.Substring(1);
                    }
                    else
                    {
                        _baseDocTaxInvoiceSeries.Text = "";
                        _baseDocTaxInvoiceNumber.Text = "";
                    }
                    _baseDocTaxInvoiceDate.EditValue = incomeImportDoc.InvoiceDate;
                    // The window's own tax invoice series and number are cleared for income-based
                    // returns.
                    _taxInvoiceNumber.Text = "";
                    _taxInvoiceSeries.Text = "";
                    #endregion
                    // Import rows are loaded with the import document's storage.
                    LoadMTList(incomeImportDoc.MTList, incomeImportDoc.Storage);
                }
                else if (BaseDocument.POType == (short)DocumentTypeSE.MTIncome)
                {
                    // Unlike the import branch, ordinary and retail income also copy VAT type and
                    // discount.
                    var incomeDoc = (MTIncomeBase)BaseDocument;

                    #region Цена
                    _priceListType.Code = incomeDoc.PriceType;
                    #endregion

                    #region Счет-фактура поставщика
                    if (!string.IsNullOrWhiteSpace(incomeDoc.InvoiceNumber))
                    {
                        _baseDocTaxInvoiceSeries.Text = incomeDoc.InvoiceNumber[0].ToString();
                        _baseDocTaxInvoiceNumber.Text = incomeDoc.InvoiceNumber.Substring(1);
                    }
                    else
                    {
                        _baseDocTaxInvoiceSeries.Text = "";
                        _baseDocTaxInvoiceNumber.Text = "";
                    }
                    _baseDocTaxInvoiceDate.EditValue = incomeDoc.InvoiceDate;
                    _taxInvoiceNumber.Text = "";
                    _taxInvoiceSeries.Text = "";
                    #endregion
                    #region Тип цены, код налога
                    _vatType.Code = incomeDoc.VATType;
                    _discountPercent.Value = incomeDoc.Discount;
                    #endregion

                    LoadMTList(incomeDoc.MTList, incomeDoc.Storage);
                }
                else if (BaseDocument.POType == (short)DocumentTypeSE.MTIncomeRetail)
                {
                    var incomeRetailDoc = (MTIncomeRetail)BaseDocument;

                    #region Цена
                    _priceListType.Code = incomeRetailDoc.PriceType;
                    #endregion
                    #region Счет-фактура поставщика
                    if (!string.IsNullOrWhiteSpace(incomeRetailDoc.InvoiceNumber))
                    {
                        _baseDocTaxInvoiceSeries.Text = incomeRetailDoc.InvoiceNumber[0].ToString();
                        _baseDocTaxInvoiceNumber.Text = incomeRetailDoc.InvoiceNumber.Substring(1);
                    }
                    else
                    {
                        _baseDocTaxInvoiceSeries.Text = "";
                        _baseDocTaxInvoiceNumber.Text = "";
                    }
                    _baseDocTaxInvoiceDate.EditValue = incomeRetailDoc.InvoiceDate;
                    _taxInvoiceNumber.Text = "";
                    _taxInvoiceSeries.Text = "";
                    #endregion
                    #region Тип цены, код налога
                    _vatType.Code = incomeRetailDoc.VATType;
                    _discountPercent.Value = incomeRetailDoc.Discount;
                    #endregion

                    LoadMTList(incomeRetailDoc.MTList, incomeRetailDoc.Storage);
                }

                #region Склад поставщика
                // The header storage is taken from the base document after the rows are loaded;
                // for a type that matches none of the three branches, only the header is filled
                // and no rows are added.
                _storage.Code = doc.Storage;
                #endregion
            }
            
            // The flag is restored only after all fields are filled, then the grid is refreshed
            // and the sums and VAT are recalculated.
            _isAskQuestionConfirmSummChange = true;

            //Обновление всех функций номенклатурного грида
            _mtRetToSupGrid.Grid.RefreshData();

            CalcSummAndSummVAT();
        }

        /// <summary>
        /// Copies income rows into the grid, all marked as party-selected, and records a party row
        /// that links each grid row to its source.
        /// </summary>
        private void LoadMTList(IEnumerable<MTIncomeBase.MTIncomeSpecificationRow> mtList, string storage)
        {
            foreach (var specificationRow in mtList)
            {
                _mtRetToSupList.Add(new MTRetToSupSpecificationRow
                {                    
                    Storage = storage,
                    MTID = specificationRow.MTID,                    
                    MTCode = specificationRow.MTCode,
                    MTName = specificationRow.MTName,
                    FullName = specificationRow.FullName,
                    UnitCode = specificationRow.UnitCode,
                    UnitBrief = specificationRow.UnitBrief,
                    Quantity = specificationRow.Quantity,
                    Price = specificationRow.Price,
                    Discount = specificationRow.Discount,
                    DiscountPrice = specificationRow.DiscountPrice,
                    Summa = specificationRow.Summa,
                    SalePrice = specificationRow.SalePrice,
                    SaleSumma = specificationRow.SaleSumma,
                    VAT = specificationRow.VAT == true ? true : false,
                    RowID = _maxRowID,
                    VatCodeForConvert = specificationRow.VATCodeForConvert,
                    IsPartySelected = true
                });

                // A party row is built only for a material found in the cache.
                MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(specificationRow.MTCode, false);
                if (material != null)
                {
                    var party = new PartyRow();
                    // For expense method "3" the party base comes from the server by material,
                    // with source row 1; if the server returns Guid.Empty, no party is added.
                    if (material.ExpenseMethod == "3")
                    {
                        var partyId = TradeSettings.CreateTradeClient().CommonServices.GetPartyBaseRowForAverage(specificationRow.MTID);
                        if (partyId != Guid.Empty)
                        {
                            party.Base = partyId;
                            party.Row = 1;
                            party.GridRow = _maxRowID;
                            party.IncomeDate = BaseDocument.DocDate;
                            party.GoodID = specificationRow.MTID;
                            party.Qty = specificationRow.Quantity;
                            party.ExpQty = specificationRow.Quantity;
                            party.Summa = specificationRow.Summa;
                            party.Cost = specificationRow.DiscountPrice;
                            party.ExpSumma = party.Summa;
                            PO.MTExpDocSelectedPartiesList.Add(party);
                        }
                    }
                    else
                    {
                        // Otherwise the party points at the base document and its source row, and
                        // GridRow ties it to the new grid row's RowID.
                        party.Base = BaseDocument.ISN;
                        party.Row = specificationRow.RowID;
                        party.GridRow = _maxRowID;
                        party.IncomeDate = BaseDocument.DocDate;
                        party.GoodID = specificationRow.MTID;
                        party.Qty = specificationRow.Quantity;
                        // The full received quantity and sum are selected for expense, so the
                        // whole income row is returned.
                        party.ExpQty = specificationRow.Quantity;
                        party.Summa = specificationRow.Summa;
                        party.Cost = specificationRow.DiscountPrice;
                        party.ExpSumma = party.Summa;
                        PO.MTExpDocSelectedPartiesList.Add(party);
                    }

                    _maxRowID++;
                }
            }
        }

        /// <summary>
        /// Copies import rows without discounts or sale prices, so the discount price equals the
        /// price; a party row is added for every row with cost equal to the price.
        /// </summary>
        private void LoadMTList(IEnumerable<MTIncomeImport.MTIncomeImportSpecificationRow> mtList, string Storage)
        {
            foreach (var specificationRow in mtList)
            {
                _mtRetToSupList.Add(new MTRetToSupSpecificationRow
                {
                    Storage = Storage,
                    MTID = specificationRow.MTID,                    
                    MTCode = specificationRow.MTCode,
                    MTName = specificationRow.MTName,
                    FullName = specificationRow.FullName,
                    UnitCode = specificationRow.UnitCode,
                    UnitBrief = specificationRow.UnitBrief,
                    Quantity = specificationRow.Quantity,
                    Price = specificationRow.Price,
                    Discount = 0,
                    DiscountPrice = specificationRow.Price,
                    Summa = specificationRow.Summa,
                    SalePrice = 0,
                    SaleSumma = 0,
                    VAT = specificationRow.VAT,
                    RowID = _maxRowID,
                    IsPartySelected = true
                });
                var party = new PartyRow
                {
                    Base = BaseDocument.ISN,
                    Row = specificationRow.RowID,
                    GridRow = _maxRowID,
                    IncomeDate = BaseDocument.DocDate,
                    GoodID = specificationRow.MTID,
                    Qty = specificationRow.Quantity,
                    ExpQty = specificationRow.Quantity,
                    Summa = specificationRow.Summa,
                    Cost = specificationRow.Price,
                    ExpSumma = specificationRow.Summa
                };
                PO.MTExpDocSelectedPartiesList.Add(party);

                _maxRowID++;
            }
        }

        /// <summary>
        /// Converts received tax invoice rows into grid rows; only rows with an item code and the
        /// goods row type are taken, and no party rows are created.
        /// </summary>
        private void LoadMTListReceivedTaxInvoice(IEnumerable<TaxDocument.SpecificationRow> recInvList, bool excise)
        {
            foreach (var specificationRow in recInvList)
            {
                if (!String.IsNullOrWhiteSpace(specificationRow.ItemCode) &&
                    specificationRow.ItemType.Trim() == InvoiceRowTypeSE.Goods.Value)
                {
                    var mtToSupRow = new MTRetToSupSpecificationRow
                    {
                        RowID = _maxRowID
                    };

                    //Если есть склад по умолчанию и если у пользователя есть к этому складу доступ
                    var storage = Settings.ParametersService.DefaultStorage();

                    // Each row gets the default storage only if it is set and available to the
                    // user; otherwise the row's storage stays unset.
                    if (!String.IsNullOrWhiteSpace(storage) &&
                        TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage))
                    {
                        mtToSupRow.Storage = storage;
                    }

                    // Material data and units are filled only when the item code is in the
                    // material cache; quantity and money fields are filled either way.
                    MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(specificationRow.ItemCode, false);
                    if (material != null)
                    {
                        mtToSupRow.MTID = material.Id;
                        mtToSupRow.MTCode = material.MTCode;
                        mtToSupRow.MTName = material.Caption;
                        mtToSupRow.FullName = material.FullCaption;
                        mtToSupRow.UnitCode = specificationRow.UnitCodeFromDirectory;
                        mtToSupRow.UnitBrief = specificationRow.UnitBriefFromDirectory;
                    }

                    // Quantity is cut, not rounded, to three decimals: 2.34567 becomes 2.345.
                    mtToSupRow.Quantity = Math.Truncate(specificationRow.Quantity * 1000) / 1000;
                    mtToSupRow.Summa = specificationRow.Sum.RoundAs(2);
                    
                    // When the window's current VAT type is cost including VAT, the row's VAT is
                    // added to its sum.
                    if (this._vatType.Code == VatTypesSE.CostWithInVAT.Value)
                    {
                        mtToSupRow.Summa += specificationRow.SumVAT.RoundAs(2);
                    }

                    // Price is derived from sum over quantity and rounded to two places: a sum of
                    // 100.00 over quantity 3 gives 33.33; with zero quantity the invoice price is
                    // used.
                    if (mtToSupRow.Quantity != 0)
                        mtToSupRow.Price = (mtToSupRow.Summa / mtToSupRow.Quantity).RoundAs(2);
                    else
                        mtToSupRow.Price = specificationRow.Price.RoundAs(2);

                    // Excise adds per-unit excise to the price and the full excise to the sum:
                    // excise 30 on quantity 3 adds 10 to the price and 30 to the sum.
                    if (excise)
                    {
                        if (mtToSupRow.Quantity == 0)
                            mtToSupRow.Price += specificationRow.Excise.RoundAs(2);
                        else
                            mtToSupRow.Price += (specificationRow.Excise / mtToSupRow.Quantity).RoundAs(2);

                        mtToSupRow.Summa += specificationRow.Excise.RoundAs(2);
                    }

                    mtToSupRow.Discount = 0;
                    mtToSupRow.DiscountPrice = mtToSupRow.Price;
                    mtToSupRow.SalePrice = 0;
                    mtToSupRow.SaleSumma = 0;
                    // The VAT flag is set only when the invoice row carries a positive VAT amount.
                    mtToSupRow.VAT = specificationRow.SumVAT > 0;
                    // The row is not marked as party-selected.
                    mtToSupRow.IsPartySelected = false;
                    _mtRetToSupList.Add(mtToSupRow);

                    _maxRowID++;
                }
            }
        }
        #endregion

        /// <summary>
        /// Добавление кнопок окна на панель инструментов
        /// </summary>
        protected override void AddToolbarItems()
        {
            // The base toolbar items are added first, then the jump-to and journals buttons with
            // their icons.
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));

            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_journal_16.svg"));
        }
    }
}
