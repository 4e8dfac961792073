/*
 * Fills the invoice specification grid and manages the link to a base document. FillMTInvGridRow
 * fills one row from a material cache row and works out its price, discount, sum, environmental
 * fee and deal type. Picking a base document sets BaseISN, which loads the document into
 * BaseDocument. If the user agrees, CreateBasedOnDoc rebuilds _invoicesList from that document's
 * lines according to its type, then recalculates totals and refreshes the grid. ChangeRowInfo
 * queues info-panel updates through the Dispatcher, and the panel methods save and restore
 * IsChanged around their edits.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using DevExpress.Xpf.Grid;
using DevExpress.XtraPrinting;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Models;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Constants;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DocumentDescriptionMode = QuataVik.SME.Common.Constants.Common.DocumentDescriptionMode;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class MTInvoiceWindow : MTInvoiceBaseWindow<MTInvoice>
{
    #region Methods

    /// <summary>
    /// Works on an existing row rather than creating one. The quantity is added to what the row
    /// already holds, and a price is looked up only when the row has none, so a price already on
    /// the row is kept.
    /// </summary>
    private void FillMTInvGridRow(MTInvoiceSpecificationRow mtInvGridRow, MaterialCacheRow goodsRow, string unitCode,
        string unitBrief, decimal quantity = 1)
    {
        // A null cache row leaves the grid row untouched.
        if (goodsRow == null)
        {
            return;
        }

        mtInvGridRow.ItemType = goodsRow.Type;

        // Goods take the header storage and start with automatic party selection (IsPartySelected
        // false). Other item types get no storage, and their IsPartySelected is left as it was.
        if (mtInvGridRow.ItemType == _goodsTypes_Goods)
        {
            mtInvGridRow.Storage = _storage.Code;
            mtInvGridRow.IsPartySelected = false;
        }
        else
        {
            mtInvGridRow.Storage = "";
        }

        mtInvGridRow.ItemCode = goodsRow.MTCode;
        mtInvGridRow.ItemID = goodsRow.Id;
        mtInvGridRow.ItemName = goodsRow.Caption;
        mtInvGridRow.UnitCode = unitCode;
        mtInvGridRow.UnitBrief = unitBrief;
        mtInvGridRow.VAT = goodsRow.VAT;
        // Adds rather than assigns: a row holding 2 that is filled again with the default quantity
        // ends up with 3.
        mtInvGridRow.Quantity += quantity;

        // A zero price counts as unset. It is fetched from the trade server for the header price
        // list, VAT type, currency and document date, then rounded to the price list's rounding
        // degree. The header date must be set, because .Value on an empty nullable throws.
        if (mtInvGridRow.Price == 0)
        {
            mtInvGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, mtInvGridRow.ItemID, mtInvGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);
            mtInvGridRow.Price = Methods.RoundPrice(mtInvGridRow.Price, _priceListTypeRoundDgr, true);
        }

        if (_paramUseDiscount)
        {
            // Without a discount price list, the header discount is the default, but the goods'
            // own discount wins when the header discount is zero or the goods discount is nonzero.
            // For example, header 5 with goods 10 gives 10, and header 5 with goods 0 gives 5.
            if (string.IsNullOrWhiteSpace(DiscountPriceListType))
            {
                mtInvGridRow.Discount = _discountPercent.Value;
                if (mtInvGridRow.Discount == 0 || goodsRow.Discount != decimal.Zero)
                {
                    mtInvGridRow.Discount = goodsRow.Discount;
                }

                // Price 199.99 at 10 % gives 199.99 − 19.999 = 179.991, which rounds to 179.99.
                mtInvGridRow.DiscountPrice = (mtInvGridRow.Price - mtInvGridRow.Price * mtInvGridRow.Discount / 100).RoundAs(2);
            }
            else
            {
                // With a discount price list, the discount price is worked out by the shared
                // helpers. The second helper's flag is true when no discount price resulted. Summa
                // is recomputed below from DiscountPrice and Quantity in every branch.
                CalculateGridRowDiscountPriceInner(ref mtInvGridRow);
                // РАССЧИТЫВАЕМ ЗНАЧЕНИЕ КОЛОНКИ "СУММА":
                CalculateGridRowSummaAndDiscountSumma(ref mtInvGridRow, mtInvGridRow.DiscountPrice == 0);
            }
        }
        else
        {
            // With discounts switched off, the row is sold at its list price.
            mtInvGridRow.DiscountPrice = mtInvGridRow.Price;
        }

        mtInvGridRow.Summa = PriceHelper.CalculateSum(mtInvGridRow.DiscountPrice, mtInvGridRow.Quantity);

        // The environmental fee applies only when the company is set up as a fee payer and the
        // item is goods. It is derived from the row sum, the goods' fee rate, the row's VAT flag,
        // the header VAT type, the VAT rate parameter and whether prices include VAT.
        if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.EnvironmentalFeePayer(Settings.ParametersService) && mtInvGridRow.ItemType == _goodsTypes_Goods)
        {
            mtInvGridRow.EnvFeePercent = goodsRow.EcoFeeRate;
            mtInvGridRow.EnvFeeSumma = Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(
                mtInvGridRow.Summa, mtInvGridRow.EnvFeePercent,
                mtInvGridRow.VAT.Value,
                _vatType.Code,
                QuataVik.SME.Common.Parameters.ParametersExtensions.VAT(Settings.ParametersService),
                QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.VATIncluded(Settings.ParametersService));
        }

        // When a deal type key is configured, the row gets it if the header VAT type code is "3"
        // or "4" or the goods are not VAT-liable. Otherwise the row's deal type is cleared.
        if (!string.IsNullOrWhiteSpace(_dealTypeKey))
        {
            if (_vatType.Code == "3" ||
                _vatType.Code == "4" ||
                !goodsRow.VAT)
            {
                mtInvGridRow.DealType = _dealTypeKey;
                return;
            }

            mtInvGridRow.DealType = string.Empty;
        }
    }

    /// <summary>
    /// Opens the documents journal at the drop-down's screen position. If the dialog is not
    /// confirmed, the selection is cancelled. The cast requires the drop-down's data view to be a
    /// DocumentsJournal.
    /// </summary>
    private void BaseDocumentControl_ClickDropDown(object sender, DropDownControlEventArgs e)
    {
        DocumentsJournal documentsJournal = (DocumentsJournal)e.DataView;
        documentsJournal.DialogTop = e.Top;
        documentsJournal.DialogLeft = e.Left;
        if (!e.DataView.ShowDialog())
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// A null key becomes Guid.Empty, which BaseISN treats as "no base document".
    /// </summary>
    private void BaseDocumentControl_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
    {
        BaseISN = e.KeyValue != null ? (Guid)e.KeyValue : Guid.Empty;
    }

    /// <summary>
    /// Clears the link by resetting the control's key to Guid.Empty and re-running its validation.
    /// </summary>
    private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
    {
        _baseDocumentControl.KeyValue = Guid.Empty;
        _baseDocumentControl.DoValidate();
    }

    /// <summary>
    /// Opens the linked base document read-only, and does nothing when none is linked.
    /// </summary>
    private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
    {
        if (BaseISN != Guid.Empty)
        {
            Settings.DocumentService.ShowWindow(BaseISN, WindowViewMode.View);
        }
    }

    /// <summary>
    /// Keeps the control's text in step with the loaded document. Null shows an empty text. Any
    /// document, a received tax invoice included, is shown by the description helper in
    /// WithoutAutonow mode.
    /// </summary>
    private TradeDocument? BaseDocument
    {
        get => _baseDocument;
        set
        {
            _baseDocument = value;

            if (_baseDocument == null)
            {
                _baseDocumentControl.Text = "";
                return;
            }

            if (_baseDocument.POType != DocumentTypeSE.ReceivedTaxInvoice)
            {
                _baseDocumentControl.Text = DocumentHelpers.GetDocumentDescription(_baseDocument,
                    DocumentDescriptionMode.WithoutAutonow);
                return;
            }

            _baseDocumentControl.Text = DocumentHelpers.GetDocumentDescription(_baseDocument,
                DocumentDescriptionMode.WithoutAutonow);
        }
    }

    /// <summary>
    /// Acts only when the value actually changes, so choosing the same document again neither
    /// reloads it nor asks again. Guid.Empty clears BaseDocument. Any other value loads the
    /// document and asks whether to fill the invoice from it.
    /// </summary>
    private Guid BaseISN
    {
        get => _baseISN;
        set
        {
            if (value.CompareTo(_baseISN) != 0)
            {
                _baseISN = value;
                if (_baseISN == Guid.Empty)
                {
                    BaseDocument = null;
                    return;
                }

                // The loaded document must be a TradeDocument, or the cast throws.
                BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN, true, false);
                // The question defaults to Yes. Answering Yes replaces the whole specification
                // through CreateBasedOnDoc.
                if (Core.UI.MessageBox.Show(Common.Resources.FillUsingBaseQ, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    CreateBasedOnDoc();
                }
            }
        }
    }

    /// <summary>
    /// Currency is always copied. A document of any type not handled below keeps the existing rows
    /// but still gets the discount and total recalculation at the end.
    /// </summary>
    private void CreateBasedOnDoc()
    {
        _currCode.Code = BaseDocument.CurrCode;

        // For every type except receipts, the partner, contract and comment are taken over, and
        // the exchange rate is reset to the values of a newly constructed ExchangeRate.
        if (BaseDocument.POType != DocumentTypeSE.MTIncome && BaseDocument.POType != DocumentTypeSE.MTIncomeRetail)
        {
            var exchangeRate = new ExchangeRate();
            _currExChngRate.Rate = exchangeRate.Rate;
            _currExChngRate.Base = exchangeRate.Base;
            _buyerContractContainer.PartnerCode.Code = BaseDocument.PartnerContractGroup.PartnerCode;
            _buyerContractContainer.Contract.Code = BaseDocument.PartnerContractGroup.ContractCode;

            // Buyer details are filled only when a partner code came across and the partner is
            // found in the cache by the base document's PartnerID. Otherwise the buyer fields keep
            // their current values.
            if (!string.IsNullOrEmpty(_buyerContractContainer.PartnerCode.Code))
            {
                var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItemById(BaseDocument.PartnerID, false);
                if (partnerCacheRow != null)
                {
                    _buyerName.Text = partnerCacheRow.Caption;
                    _buyerLegalAddress.Text = partnerCacheRow.Address;
                    _buyerBusinessAddress.Text = partnerCacheRow.BusinessAddress;
                    _buyerSettlAcc.Code = partnerCacheRow.SettlAcc;
                    _buyerTaxCode.Text = partnerCacheRow.TaxCode;
                    _buyerMngPost.Text = partnerCacheRow.ManagerPost;
                    _buyerMngName.Text = partnerCacheRow.ManagerFIO;
                    _buyerChiefAccPost.Text = partnerCacheRow.ChiefaccPost;
                    _buyerChiefAccName.Text = partnerCacheRow.ChiefaccFIO;
                    _buyerStateRegNum.Text = partnerCacheRow.PartStateRegister;
                    _buyerIDDocType.Code = partnerCacheRow.IDDocType;
                    _buyerPassport.Text = partnerCacheRow.Passport;
                }
            }

            _comment.EditValue = BaseDocument.Comment;
        }

        // A goods receipt is re-priced for sale. The VAT type and price list come from the company
        // parameters rather than the receipt, and each line gets the looked-up price with no
        // discount. For example, quantity 3 at 12.50 gives a sum of 37.50.
        if (BaseDocument.POType == DocumentTypeSE.MTIncome)
        {
            var baseDocumentMtIncome = (MTIncome)BaseDocument;

            // Clearing the list, the row counter and the selected parties together keeps RowID
            // numbering starting at 0 and drops party choices made for the old rows.
            _invoicesList.Clear();
            _maxRowID = 0;
            _storage.Code = baseDocumentMtIncome.Storage;
            _vatType.Code = QuataVik.SME.Common.Parameters.ParametersExtensions.VATType(Settings.ParametersService);
            _priceListType.Code = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.DefaultSalePrice(Settings.ParametersService);
            PO.MTExpDocSelectedPartiesList.Clear();
            foreach (MTIncome.MTIncomeSpecificationRow mtIncomeSpecificationRow in baseDocumentMtIncome.MTList)
            {
                var mtInvGridRow = new MTInvoiceSpecificationRow(this)
                {
                    RowID = _maxRowID,
                    ItemType = _goodsTypes_Goods,
                    Storage = BaseDocument.Storage,
                    ItemID = mtIncomeSpecificationRow.MTID,
                    ItemCode = mtIncomeSpecificationRow.MTCode,
                    ItemName = mtIncomeSpecificationRow.MTName,
                    UnitCode = mtIncomeSpecificationRow.UnitCode,
                    UnitBrief = mtIncomeSpecificationRow.UnitBrief,
                    Quantity = mtIncomeSpecificationRow.Quantity,
                    VAT = mtIncomeSpecificationRow.VAT
                };
                mtInvGridRow.Price =
                    PriceHelper.GetPriceForGivenPriceListAndVATType(_priceListType.Code,
                        _vatType.Code, mtInvGridRow.ItemID,
                        mtInvGridRow.UnitCode, _date.EditValue.Value,
                        _currCode.Code);
                mtInvGridRow.DiscountPrice = mtInvGridRow.Price;
                mtInvGridRow.Summa = (mtInvGridRow.Quantity * mtInvGridRow.Price).RoundAs(2);
                mtInvGridRow.IsPartySelected = false;
                _invoicesList.Add(mtInvGridRow);
                _maxRowID++;
            }
        }
        else if (BaseDocument.POType == DocumentTypeSE.MTIncomeRetail)
        {
            var baseDocumentMtIncomeRetail = (MTIncomeRetail)BaseDocument;

            _invoicesList.Clear();
            _maxRowID = 0;
            _storage.Code = baseDocumentMtIncomeRetail.Storage;
            _vatType.Code = QuataVik.SME.Common.Parameters.ParametersExtensions.VATType(Settings.ParametersService);
            _priceListType.Code = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.DefaultSalePrice(Settings.ParametersService);
            PO.MTExpDocSelectedPartiesList.Clear();
            foreach (MTIncomeRetail.MTIncomeSpecificationRow mtIncomeSpecificationRow in baseDocumentMtIncomeRetail.MTList)
            {
                var mtInvGridRow = new MTInvoiceSpecificationRow(this)
                {
                    ItemType = _goodsTypes_Goods,
                    Storage = BaseDocument.Storage,
                    ItemID = mtIncomeSpecificationRow.MTID,
                    ItemCode = mtIncomeSpecificationRow.MTCode,
                    ItemName = mtIncomeSpecificationRow.MTName,
                    UnitCode = mtIncomeSpecificationRow.UnitCode,
                    UnitBrief = mtIncomeSpecificationRow.UnitBrief,
                    Quantity = mtIncomeSpecificationRow.Quantity,
                    VAT = mtIncomeSpecificationRow.VAT
                };
                mtInvGridRow.Price =
                    TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code,
                        _vatType.Code, mtInvGridRow.ItemID,
                        mtInvGridRow.UnitCode, _date.EditValue.Value,
                        _currCode.Code);
                mtInvGridRow.DiscountPrice = mtInvGridRow.Price;
                mtInvGridRow.Summa = (mtInvGridRow.Quantity * mtInvGridRow.Price).RoundAs(2);
                mtInvGridRow.IsPartySelected = false;
                mtInvGridRow.RowID = _maxRowID;
                _invoicesList.Add(mtInvGridRow);
                _maxRowID++;
            }
        }
        else if (BaseDocument.POType == DocumentTypeSE.MTStockTaking)
        {
            var baseDocumentMtStockTaking = (MTStockTaking)BaseDocument;

            _invoicesList.Clear();
            _maxRowID = 0;
            _storage.Code = baseDocumentMtStockTaking.Storage;
            PO.MTExpDocSelectedPartiesList.Clear();
            MaterialCacheRow? materialCacheRow = null;
            foreach (MTStockTaking.MTStockTakingSpecificationRow mtStockTakingSpecificationRow in baseDocumentMtStockTaking.MTList)
            {
                if (mtStockTakingSpecificationRow.VarianceQuantity < 0)
                {
                    var mtInvGridRow = new MTInvoiceSpecificationRow(this)
                    {
                        Storage = baseDocumentMtStockTaking.Storage,
                        ItemType = _goodsTypes_Goods,
                        ItemID = mtStockTakingSpecificationRow.MTID,
                        ItemCode = mtStockTakingSpecificationRow.MTCode,
                        ItemName = mtStockTakingSpecificationRow.MTName
                    };
                    materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(mtInvGridRow.ItemCode, false);

                    if (materialCacheRow != null)
                    {
                        mtInvGridRow.VAT = materialCacheRow.VAT;
                    }
                    mtInvGridRow.Quantity = Math.Abs(mtStockTakingSpecificationRow.VarianceQuantity);
                    mtInvGridRow.UnitCode = mtStockTakingSpecificationRow.UnitCode;
                    mtInvGridRow.UnitBrief = mtStockTakingSpecificationRow.UnitBrief;
                    mtInvGridRow.IsPartySelected = false;
                    mtInvGridRow.RowID = _maxRowID;
                    _maxRowID++;
                    _invoicesList.Add(mtInvGridRow);
                }
            }
        }
        else if (BaseDocument.POType == DocumentTypeSE.InvoiceForPay)
        {
            var baseDocumentInvoiceForPay = (InvoiceForPay)BaseDocument;

            _invoicesList.Clear();
            _maxRowID = 0;
            _storage.Code = baseDocumentInvoiceForPay.Storage;
            _vatType.Code = baseDocumentInvoiceForPay.VATType;
            _priceListType.Code = baseDocumentInvoiceForPay.PriceListType;
            PO.MTExpDocSelectedPartiesList.Clear();
            foreach (MTInvoice.MTInvoiceSpecificationRow mtInvoiceForPaySpecificationRow in baseDocumentInvoiceForPay.MTList)
            {
                var mtInvGridRow = new MTInvoiceSpecificationRow(this)
                {
                    RowID = _maxRowID,
                    Storage = mtInvoiceForPaySpecificationRow.Storage,
                    IsPartySelected = mtInvoiceForPaySpecificationRow.ItemType == _goodsTypes_Goods ? false : null,
                    ItemType = mtInvoiceForPaySpecificationRow.ItemType,
                    ItemID = mtInvoiceForPaySpecificationRow.ItemID,
                    ItemCode = mtInvoiceForPaySpecificationRow.ItemCode,
                    ItemName = mtInvoiceForPaySpecificationRow.ItemName,
                    UnitCode = mtInvoiceForPaySpecificationRow.UnitCode,
                    UnitBrief = mtInvoiceForPaySpecificationRow.UnitBrief,
                    Quantity = mtInvoiceForPaySpecificationRow.Quantity,
                    VAT = mtInvoiceForPaySpecificationRow.VAT.Value,
                    Price = mtInvoiceForPaySpecificationRow.Price,
                    Discount = mtInvoiceForPaySpecificationRow.Discount,
                    DiscountPrice = mtInvoiceForPaySpecificationRow.DiscountPrice,
                    Summa = mtInvoiceForPaySpecificationRow.Summa
                };

                // The fee amount is recomputed from the copied sum only when environmental fees
                // are in use and the item is found in the material cache.
                if (_useEnvFees)
                {
                    MaterialCacheRow? materialCacheRow =
                        TradeSettings.TradeCacheService.Material.GetItem(mtInvGridRow.ItemCode, false);
                    if (materialCacheRow != null)
                    {
                        mtInvGridRow.EnvFeePercent = materialCacheRow.EcoFeeRate;
                        mtInvGridRow.EnvFeeSumma =
                            Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtInvGridRow.Summa,
                                mtInvGridRow.EnvFeePercent, mtInvGridRow.VAT.Value, _vatType.Code,
                                QuataVik.SME.Common.Parameters.ParametersExtensions.VAT(Settings.ParametersService),
                                QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.VATIncluded(Settings.ParametersService));
                    }
                }

                _maxRowID++;
                _invoicesList.Add(mtInvGridRow);
            }
        }
        else if (BaseDocument.POType == DocumentTypeSE.MTMove || BaseDocument.POType == DocumentTypeSE.MTMoveWithConfirmation)
        {
            var baseDocumentMTMove = (MTMoveWithConfirmationBase)BaseDocument;

            _invoicesList.Clear();
            _maxRowID = 0;
            if (TradeSettings.TradeCacheService.Storage.GetItem(baseDocumentMTMove.StorageIncome, false)?.Retail == true)
            {
                throw new ASException(Common.Resources.CreateBasedMTInvoiceError);
            }
            // Rows go to the receiving storage of the move.
            _storage.Code = baseDocumentMTMove.StorageIncome;
            PO.MTExpDocSelectedPartiesList.Clear();
            MaterialCacheRow? materialCacheRow = null;
            foreach (MTMoveBase.MTMoveSpecificationRow mtMoveSpecificationRow in baseDocumentMTMove.MTList)
            {
                var mtInvGridRow = new MTInvoiceSpecificationRow(this);
                mtInvGridRow.Storage = baseDocumentMTMove.StorageIncome;
                mtInvGridRow.ItemType = _goodsTypes_Goods;
                mtInvGridRow.IsPartySelected = false;
                mtInvGridRow.ItemID = mtMoveSpecificationRow.MTID;
                mtInvGridRow.ItemCode = mtMoveSpecificationRow.MTCode;
                mtInvGridRow.ItemName = mtMoveSpecificationRow.MTName;
                materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(mtInvGridRow.ItemCode, false);
                if (materialCacheRow != null)
                {
                    mtInvGridRow.VAT = materialCacheRow.VAT;
                }
                mtInvGridRow.UnitCode = mtMoveSpecificationRow.UnitCode;
                mtInvGridRow.UnitBrief = mtMoveSpecificationRow.UnitBrief;
                mtInvGridRow.Quantity = mtMoveSpecificationRow.Quantity;
                // With discounts switched on, each row takes the material's discount. Otherwise
                // the discount is forced to zero. Price, discount price and sum are not set in
                // this branch.
                if (_paramUseDiscount)
                {
                    mtInvGridRow.Discount = materialCacheRow.Discount;
                }
                else
                {
                    mtInvGridRow.Discount = 0;
                }
                mtInvGridRow.EnvFeePercent = materialCacheRow.EcoFeeRate;
                mtInvGridRow.RowID = _maxRowID;
                _maxRowID++;
                _invoicesList.Add(mtInvGridRow);
            }
        }
        // The steps after the branches run for every type: automatic discount recalculation when
        // both settings allow it, then header totals, then a grid refresh so the rebuilt list is
        // shown.
        if (_paramUseDiscount && _alwaysCalcDiscountAuto)
        {
            On_DiscountClick();
        }
        CalcSummAndSummVAT();
        _invoiceGrid.Grid.RefreshData();
    }

    /// <summary>
    /// Records that the info panel was collapsed.
    /// </summary>
    private void InfoDisplay_Collapsed(object sender, EventArgs e)
    {
        _infoDisplayControls.InfoPanelCollapsed = true;
    }

    /// <summary>
    /// Remembers IsChanged before clearing the panel and restores it afterwards, so the document's
    /// modified state is the same as before the clear.
    /// </summary>
    private void CleanInfoPanel()
    {
        _isChanged = IsChanged;
        _infoItemName.Text = "";
        _infoFormula.Text = "";
        _infoDisplayControls.ClearInfoAvailability();
        IsChanged = _isChanged;
    }

    /// <summary>
    /// Balances are shown only for goods. A goods row without a unit shows "-" in both balance
    /// fields.
    /// </summary>
    private void SetAvailabilityInfoToPanel(MTInvoiceSpecificationRow row)
    {
        _infoDisplayControls.ClearInfoAvailability();

        if (row.ItemType == _goodsTypes_Goods)
        {
            if (string.IsNullOrWhiteSpace(row.UnitCode))
            {
                _infoDisplayControls.SetStringAccBalance("-");
                _infoDisplayControls.SetStringAccUnitBrief("");
                _infoDisplayControls.SetStringWholeBalance("-");
                _infoDisplayControls.SetStringWholeUnitBrief("");
            }
            else
            {
                // For the first figure, the header storage is used when it is set, then the row's
                // storage, and 0 when neither is set.
                _infoDisplayControls.SetAccBalance(
                   string.IsNullOrWhiteSpace(_storage.Code)
                    ? string.IsNullOrWhiteSpace(row.Storage)
                        ? 0
                        : MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.ItemID, row.UnitCode,
                            ref _availabilityByGoodId, row.Storage)
                    : MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.ItemID, row.UnitCode,
                        ref _availabilityByGoodId, _storage.Code), true);
                _infoDisplayControls.SetAccUnitBrief(row.UnitBrief);
                // The second figure is requested with an empty storage code instead of a specific
                // storage.
                _infoDisplayControls.SetWholeBalance(
                    MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.ItemID, row.UnitCode,
                        ref _availabilityByGoodId, ""), true);
                _infoDisplayControls.SetWholeUnitBrief(row.UnitBrief);
                // The row's refresh flag is passed to both lookups, then cleared, so later
                // displays of the same row pass false. _availabilityByGoodId is passed by
                // reference to every lookup and is shared across rows.
                row.UpdateRemainsOnInfoPanel = false;
            }
        }
    }

    /// <summary>
    /// Shows "code - name" and a quantity × discount price = sum line. The sum is recomputed from
    /// DiscountPrice and Quantity rather than read from Summa. Errors go to the application error
    /// handler instead of propagating out of the dispatcher callback.
    /// </summary>
    private void SetRowInfoToPanel(MTInvoiceSpecificationRow row)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(row.ItemCode))
            {
                CleanInfoPanel();
            }
            else
            {
                // Saves IsChanged before the text fields change and restores it at the end, like
                // CleanInfoPanel.
                _isChanged = IsChanged;
                var summa = PriceHelper.CalculateSum(row.DiscountPrice, row.Quantity);
                _infoItemName.Text = $@"{row.ItemCode} - {row.ItemName}";
                _infoFormula.Text = $@"{
                    row.Quantity.CurrencyFormat(16, (row.Quantity == row.Quantity) ? (short)3 : (short)0)} {
                    row.UnitBrief} x {
                    row.DiscountPrice.CurrencyFormat(16, (row.DiscountPrice == row.DiscountPrice) ? (short)2 : (short)0)} = {
                    summa.CurrencyFormat(16, (summa == Math.Floor(summa)) ? (short)2 : (short)0)}";
                SetAvailabilityInfoToPanel(row);
                IsChanged = _isChanged;
            }
        }
        catch (Exception e)
        {
            Settings.ErrorHandler(e, true);
        }
    }

    /// <summary>
    /// Queues the update on the window's dispatcher with BeginInvoke, so the panel changes run
    /// later on the UI thread and not inside the caller. A null row queues a clear instead.
    /// </summary>
    private void ChangeRowInfo(MTInvoiceSpecificationRow? row = null)
    {
        if (row == null)
        {
            Dispatcher.BeginInvoke(new DelegateClearInfoPanel(CleanInfoPanel));
        }
        else
        {
            Dispatcher.BeginInvoke(new DelegateSetRowInfoToInfoPanel(SetRowInfoToPanel), row);
        }
    }

    /// <summary>
    /// Marks a grid column as neither editable nor focusable. It is static, so it can be called
    /// without a window instance.
    /// </summary>
    internal static void SetColumnReadOnly(DocumentGridColumn control)
    {
        control.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
        control.AllowFocus = false;
    }

    #endregion
}
