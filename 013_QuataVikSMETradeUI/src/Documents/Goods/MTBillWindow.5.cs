/*
 * Handles the specification grid of a bill window: clicks on goods rows, filling rows when an item
 * code changes, building a new bill from a base document, and copying window state into the saved
 * document. The clicks open a batch (party) selection dialog or a marking-code dialog. Most
 * methods read and write the shared row list _mtBillList, the row counter _maxRowID and the
 * document object PO. Row prices and sums depend on two switches, _paramUseDiscount and
 * _alwaysCalcDiscountAuto. When both are on, per-row discount math is skipped and On_DiscountClick
 * recalculates discounts for the whole document.
 */
#nullable disable
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation.Native;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.NavBar;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
{
    /// <summary>
    /// Acts only on a click inside a cell of a goods-type row that falls on the party column or the
    /// marking column. Any other click returns early without setting e.Handled, so the grid
    /// processes it as usual.
    /// </summary>
    private void MTBillTableView_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        var tableView = (TableView)sender;
        var hitInfo = tableView.CalcHitInfo(e.OriginalSource as DependencyObject);

        MTBillSpecificationRow mtBillGridRow;
        // The pattern variable row is usable only when every condition holds, so mtBillGridRow is
        // assigned only on this path and the else branch leaves the handler.
        if (hitInfo.InRowCell
            && _mtBillGrid.Grid.GetRow(hitInfo.RowHandle) is MTBillSpecificationRow row
            && row.ItemType == GoodsTypesSE.Good.Value
            && hitInfo.Column != null)
            mtBillGridRow = row;
        else
            return;

        var gridColumn = hitInfo.Column;
        if (gridColumn != _partyCol && gridColumn != _rowMarkingListCol)
            return;

        // The dialog is queued on the dispatcher at Background priority, so it opens after this
        // mouse handler has returned. Exceptions thrown inside the queued work are caught here and
        // sent to Settings.ErrorHandler.
        Dispatcher.BeginInvoke(() =>
        {
            try
            {
                if (gridColumn == _partyCol)
                {
                    OpenMTSelectPartyWindow(mtBillGridRow);
                }
                else if (gridColumn == _rowMarkingListCol)
                {
                    OpenMarkingSelectWindow(mtBillGridRow);
                }

                // Runs after either dialog has changed the row, so those changes are committed to
                // the grid's edit state.
                tableView.CommitEditing();
            }
            catch (Exception exception)
            {
                Settings.ErrorHandler(exception, true);
            }
        }, DispatcherPriority.Background);
    }

    /// <summary>
    /// Requires a non-empty item code and storage, otherwise it throws ASException. The material
    /// lookup happens before the storage check, and the dialog is shown modally with this window as
    /// owner.
    /// </summary>
    private void OpenMTSelectPartyWindow(MTBillSpecificationRow mtBillGridRow)
    {
        if (string.IsNullOrWhiteSpace(mtBillGridRow.ItemCode))
            throw new ASException(CommonResources.ValidateEmptyCode);

        var mtRow = TradeSettings.TradeCacheService.Material.GetItem(mtBillGridRow.ItemCode);
        // The row quantity is multiplied by the coefficient PriceHelper returns for the row's unit
        // and rounded to 3 decimals. For example, 2 with a coefficient of 12 gives 24.000, which
        // the dialog receives alongside the material's own unit mtRow.Unit.
        var mtQty = (mtBillGridRow.Quantity * PriceHelper.GetMTQntUnitCoeff(mtBillGridRow.ItemCode, mtBillGridRow.UnitCode, true)).RoundAs(3);

        // The dialog is told the document is stored only when it exists in the database and is
        // neither a draft nor deleted.
        bool isStoredInDb = StoredInDb && !IsDraftOrDeleted;

        if (string.IsNullOrWhiteSpace(mtBillGridRow.Storage))
            throw new ASException(CommonResources.ValidateEmptyStorage);
        // The dialog starts from the document-wide list of selected batches and returns an updated
        // list. On OK that list is written back to PO even when IsPartySelected is null.
        MTSelectPartyWindow form = new(mtBillGridRow.Storage, _date.EditValue.Value, mtBillGridRow.ItemCode, mtRow.Unit, mtQty, mtBillGridRow.RowID, isStoredInDb)
        {
            MTExpDocSelectedPartiesList = PO.MTExpDocSelectedPartiesList
        };
        form.Load();
        form.Owner = this;
        if (form.ShowDialog() == true)
        {
            PO.MTExpDocSelectedPartiesList = form.MTExpDocSelectedPartiesList;
            // A non-null IsPartySelected means the dialog settled a selection. The row then takes
            // the dialog's item code and total quantity and switches to the material's own unit.
            if (form.IsPartySelected != null)
            {
                mtBillGridRow.ItemCode = form.MTCode;
                mtBillGridRow.ItemID = mtRow.Id;
                mtBillGridRow.ItemName = mtRow.Caption;
                mtBillGridRow.Quantity = form.TotalExpQty;

                // The previous unit is kept so that UnitChanged can convert from it when FEFO
                // distribution is enabled.
                var oldUnitCode = mtBillGridRow.UnitCode;
                mtBillGridRow.UnitCode = mtRow.Unit;
                mtBillGridRow.UnitBrief = mtRow.UnitRow.Brief;

                if (_distributByFEFO)
                    UnitChanged(mtRow.Unit, oldUnitCode, ref mtBillGridRow, false);

                // Summa is rebuilt from the new quantity and the existing discount price. For
                // example, 3 × 10.25 gives 30.75, rounded to 2 decimals.
                mtBillGridRow.Summa = (mtBillGridRow.Quantity * mtBillGridRow.DiscountPrice).RoundAs(2);
                mtBillGridRow.IsPartySelected = form.IsPartySelected;
                mtBillGridRow.ValidateWithoutResponse();
                _mtBillGrid.Grid.RefreshData();

                PO.MTExpDocSelectedPartiesList = form.MTExpDocSelectedPartiesList;
            }

            // Under automatic discounts the whole document's discounts are recalculated after any
            // confirmed dialog, even if nothing was selected.
            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                On_DiscountClick();
        }
    }

    private void OpenMarkingSelectWindow(MTBillSpecificationRow mtBillGridRow)
    {
        bool isRowMarkable;
        // IsGoodMarkable decides whether the dialog may open at all, taking into account whether
        // the row already holds codes, and outputs whether the row itself is markable. When it
        // refuses, an empty code is an error and otherwise the user only sees an information
        // message.
        if (!MarkingHelpers.IsGoodMarkable(mtBillGridRow.ItemCode, _useMarking, mtBillGridRow.MarkingList.Count > 0, _date.EditValue.Value, out isRowMarkable))
        {
            if (string.IsNullOrWhiteSpace(mtBillGridRow.ItemCode))
                throw new ASException(CommonResources.ValidateEmptyCode);

            MessageBox.Show(CommonResources.NotMarkable, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
            return;
        }

        mtBillGridRow.IsRowMarkable = isRowMarkable;
        // Marking codes from every row of the document, including this one, are handed to the
        // dialog alongside the row's own list.
        var allCodes = _mtBillList.SelectMany(row => row.MarkingList).ToList();
        var window = new MarkingSelectWindow(
            this,
            _readOnlyAfterCheckPrint,
            mtBillGridRow.IsRowMarkable,
            mtBillGridRow.ItemCode,
            mtBillGridRow.ItemName,
            mtBillGridRow.MarkingList,
            allCodes,
            mtBillGridRow.Quantity);

        // Changes are applied only when the dialog is confirmed and was not in view-only mode. The
        // row's code list is then fully replaced by the dialog's list.
        if (window.ShowDialog().Value && !window.IsViewOnlyMode)
        {
            mtBillGridRow.MarkingList.Clear();
            foreach (var markingRow in window.MarkingList)
            {
                mtBillGridRow.MarkingList.Add(markingRow.Marking);
            }

            // If there are more codes than the quantity, the quantity is raised to the code count
            // unless the material is sold by weight. A missing cache row counts as not weighed.
            // For example, quantity 2 with 3 codes becomes 3, and ChangeRowQty then updates the
            // dependent values.
            if (mtBillGridRow.Quantity < mtBillGridRow.MarkingList.Count)
            {
                var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(mtBillGridRow.ItemCode);
                if (!(materialCacheRow?.IsWeight ?? false))
                {
                    mtBillGridRow.Quantity = mtBillGridRow.MarkingList.Count;
                    ChangeRowQty(mtBillGridRow);
                }
            }

            ChangeMarkingStatus(mtBillGridRow);
        }
    }

    /// <summary>
    /// Fills a row from the material cache for newCode and leaves the row untouched when the code
    /// is unknown. preservePreviousUnit keeps the row's unit. isSubstitution skips the price-list
    /// unit lookup on the non-retail path.
    /// </summary>
    private void ChangeItemCodeValue(string newCode, MTBillSpecificationRow row, bool preservePreviousUnit = false, bool isSubstitution = false)
    {
        var firstRow = TradeSettings.TradeCacheService.Material.GetItem(newCode);
        if (firstRow == null)
            return;
        // A goods row with no storage gets the header storage, while a goods row that already has
        // one keeps it. A service row is marked as not needing storage.
        if (string.IsNullOrWhiteSpace(row.Storage) && firstRow.Type == GoodsTypesSE.Good.Value)
            row.Storage = _storage.Code;
        else if (firstRow.Type == GoodsTypesSE.Service.Value)
            row.IsStorageRequired = false;
        // With manual discounts the header percent is the starting value. When there is no
        // discount price list, the material's discount replaces it if the header gives 0 or the
        // material's discount is non-zero. For example, header 5 with material 0 stays 5, and
        // header 5 with material 3 becomes 3.
        if (_paramUseDiscount && !_alwaysCalcDiscountAuto)
        {
            row.Discount = _discountPercent.Value;
            if (string.IsNullOrWhiteSpace(DiscountPriceListType))
            {
                if (row.Discount == 0 || firstRow.Discount != 0)
                    row.Discount = firstRow.Discount;
            }
        }
        row.BarCode = firstRow.BarCode;
        row.ItemType = firstRow.Type;
        row.ItemName = firstRow.Caption;
        row.ItemID = firstRow.Id;
        row.ItemCode = firstRow.MTCode;
        if (!preservePreviousUnit)
        {
            row.UnitBrief = firstRow.UnitRow.Brief;
            row.UnitCode = firstRow.Unit;
        }

        // The unit column's drop-down source is replaced with the units of the new material. It is
        // a single column-wide source, so it always reflects the last code changed.
        _unitCodeCol.DataView = new MTQntUnits(firstRow.MTCode, false);
        row.VAT = firstRow.VAT;
        // Non-retail documents and all services take their unit from the price list for the item,
        // price type and document date. They fall back to the material's own unit when the service
        // returns nothing. The price is then fetched for that unit and rounded to
        // _priceListTypeRoundDgr.
        if (!_retail || row.ItemType == GoodsTypesSE.Service.Value)
        {
            if (!isSubstitution)
            {
                row.UnitCode = TradeSettings.CreateTradeClient().CommonServices.GetMTQntUnitByMTIDPriceTypeAndDocDate(row.ItemID, _priceListType, _date.EditValue.Value);
                if (string.IsNullOrWhiteSpace(row.UnitCode))
                    row.UnitCode = firstRow.Unit;
                else
                {
                    QntUnitCacheRow unit = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode);
                    row.UnitBrief = unit != null ? unit.Brief : "";
                }
            }
            row.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType,
                                                                                                   row.ItemID, row.UnitCode,
                                                                                                   _date.EditValue.Value, _currCode.Code);
            row.Price = row.Price.RoundPrice(_priceListTypeRoundDgr);
            // Per-row discount price and sums are calculated here unless both discount switches
            // are on.
            if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
            {
                CalculateGridRowDiscountPrice(ref row);
                CalculateGridRowSummaAndDiscountSumma(ref row, row.DiscountPrice == 0);
            }
        }
        else  //Розница
        {
            // Retail goods take their price from the first row of the retail quantity-and-price
            // provider for this item, unit coefficient, storage and date. If the unit or a
            // provider row is missing, the current price stays.
            var qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(row.ItemID, row.UnitCode);
            if (qntUnitRow != null)
            {
                Client.Data.DropDowns.MTRetailQtyAndPriceDataProvider.Param localParam = new()
                {
                    MTCode = row.ItemCode,
                    UnitCoef = qntUnitRow.Coef,
                    Storage = row.Storage,
                    Date = _date.EditValue
                };

                var providerRow = new Client.Data.DropDowns.MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(localParam, false);
                if (providerRow.Count > 0)
                    row.Price = providerRow[0].Price.RoundPrice(_priceListTypeRoundDgr);
            }

            // With a price list and manual discounts but no discount price list, the price list
            // gives the discount price and the missing side is derived from it.
            if (!string.IsNullOrWhiteSpace(_priceListType))
            {
                if (_paramUseDiscount)
                {
                    if (!_alwaysCalcDiscountAuto)
                    {
                        if (string.IsNullOrWhiteSpace(DiscountPriceListType))
                        {
                            row.DiscountPrice = TradeSettings.CreateTradeClient().CommonServices.
                                                GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, row.ItemID,
                                                                                    row.UnitCode, _date.EditValue.Value,
                                                                                    _currCode.Code);
                            row.DiscountPrice = row.DiscountPrice.RoundPrice(_priceListTypeRoundDgr);
                            // If the retail price is 0 it is rebuilt from the discount: 90 at 10%
                            // gives 90 × 100 / 90 = 100. Otherwise the discount percent is
                            // derived: price 100 and discount price 90 give (100 × 10) / 100 =
                            // 10.00.
                            if (row.Price == 0)
                            {
                                if (row.Discount != 0)
                                    row.Price = (row.DiscountPrice * 100 / (100 - row.Discount)).RoundAs(2);
                                else
                                    row.Price = row.DiscountPrice;
                            }
                            else
                                row.Discount = ((100 * (row.Price - row.DiscountPrice)) / row.Price).RoundAs(2);
                            CalculateGridRowSummaAndDiscountSumma(ref row, false);
                        }
                        else
                        {
                            CalculateGridRowDiscountPrice(ref row);
                            CalculateGridRowSummaAndDiscountSumma(ref row, row.DiscountPrice == 0);
                        }
                    }
                }
                else
                    CalculateGridRowSummaAndDiscountSumma(ref row, false);
            }
            else if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
            {
                CalculateGridRowDiscountPrice(ref row);
                CalculateGridRowSummaAndDiscountSumma(ref row, row.DiscountPrice == 0);
            }
        }
        // Any item change resets party selection: goods must have batches chosen again (false),
        // and services lose their storage and have no party state (null).
        if (row.ItemType == GoodsTypesSE.Good.Value)
            row.IsPartySelected = false;
        else
        {
            row.Storage = "";
            row.IsPartySelected = null;
        }
        // Marking codes and status belonged to the previous item, so they are cleared on every
        // code change.
        row.MarkingList.Clear();
        row.MarkingStatus = "";
    }

    //На момент отрисовки строк таблицы еще нет (т.к. строки будут загружаться лениво). 
    //Поэтому анализировать MTBillGrid нельзя, будем анализировать _mtBillList
    private bool GetMarkingUse() => _mtBillList.Any(x => x.MarkingList.Count > 0);

    /// <summary>
    /// Adds up DiscountSumma over every row and reports whether the total differs from zero. An
    /// empty list gives false.
    /// </summary>
    private bool GetDiscountUse()
    {
        decimal discountSumma = 0;
        foreach (var item in _mtBillList)
        {
            discountSumma += item.DiscountSumma;
        }
        return discountSumma != 0;
    }

    /// <summary>
    /// Looks at the document's stored list PO.MTList, not at the grid's _mtBillList.
    /// </summary>
    private bool HasDeletedRow() => PO.MTList.Any(row => row.IsDeleted);

    /// <summary>
    /// After the base handling, the helper creates a document of the requested child type from this
    /// bill's ISN and DVPID.
    /// </summary>
    protected override void CreateChildDocument(short childDocType, MTBill baseDoc)
    {
        base.CreateChildDocument(childDocType, baseDoc);
        CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, DVPID);
    }

    /// <summary>
    /// Loads the base document by PO.BaseISN and sets the date to the hosting environment's date
    /// when date changes are allowed, otherwise to today's system date. Only move and
    /// invoice-for-pay bases add rows. Discounts are applied after the rows exist and before the
    /// document total is calculated, and the grid is refreshed last.
    /// </summary>
    private void CreateBasedOnDoc()
    {
        var baseDocument = Settings.DocumentService.Load(PO.BaseISN, true, false);
        _date.EditValue = _allowChangeDate ? Settings.HostingEnvironment.CurrentDate : DateTime.Now.ToDateOnly();

        var baseDocType = baseDocument.POType;
        if (baseDocType == DocumentTypeSE.MTMove.Value || baseDocType == DocumentTypeSE.MTMoveWithConfirmation.Value)
            AddRowForBaseMTMove(baseDocument);
        else if (baseDocType == DocumentTypeSE.InvoiceForPay.Value)
            AddRowForBaseInvoiceForPay(baseDocument);

        if (_paramUseDiscount && _alwaysCalcDiscountAuto)
            On_DiscountClick();

        CalculateDocumentSumma();
        _mtBillGrid.Grid.RefreshData();
    }

    /// <summary>
    /// Copies the comment, storage, partner, contract and discount percent from an invoice-for-pay.
    /// An empty storage falls back to the default storage parameter.
    /// </summary>
    private void AddRowForBaseInvoiceForPay(Document baseDocument)
    {
        InvoiceForPay document = (InvoiceForPay)baseDocument;

        _comment.EditValue = document.Comment;

        if (string.IsNullOrWhiteSpace(document.Storage))
            _storage.Code = Settings.ParametersService.DefaultStorage();
        else
            _storage.Code = document.Storage;

        // A contract given in the base is stored in _contract. When none is given, the partner's
        // default contract, or an empty string, is written directly to PO.
        if (!string.IsNullOrWhiteSpace(document.PartnerContractGroup.PartnerCode))
        {
            if (!string.IsNullOrWhiteSpace(document.PartnerContractGroup.ContractCode))
                _contract = document.PartnerContractGroup.ContractCode;
            else
                PO.PartnerContractGroup.ContractCode = TradeSettings.TradeCacheService.Partner.GetDefaultContract(document.PartnerContractGroup.PartnerCode)?.Contract ?? "";
        }
        _partner.Code = document.PartnerContractGroup.PartnerCode;

        _discountPercent.Value = document.Discount;

        // Clearing the list and resetting _maxRowID numbers the new rows 0, 1, 2… in base order.
        // _maxRowID ends equal to the row count.
        _mtBillList.Clear();
        _maxRowID = 0;

        foreach (MTInvoiceBase.MTInvoiceSpecificationRow row in document.MTList)
        {
            var barCode = TradeSettings.TradeCacheService.Material.GetBarCode(row.ItemID, row.UnitCode);

            // Prices, discounts and sums are copied as they are from the base row, but every row
            // gets the header storage instead of the base row's storage.
            MTBillSpecificationRow newRow = new()
            {
                Storage = _storage.Code,
                ItemType = row.ItemType,
                IsPartySelected = row.IsPartySelected,
                ItemID = row.ItemID,
                ItemCode = row.ItemCode,
                ItemName = row.ItemName,
                UnitCode = row.UnitCode,
                UnitBrief = row.UnitBrief,
                Quantity = row.Quantity,
                Price = row.Price,
                BarCode = barCode == null ? "" : barCode.BarCode,
                VAT = row.VAT.Value,
                Discount = row.Discount,
                DiscountPrice = row.DiscountPrice,
                DiscountSumma = row.DiscountSumma,
                Summa = row.Summa,
                RowDescription = row.RowDescription,
                RowID = _maxRowID
            };

            // Sums are recalculated from the copied values unless automatic discounts will
            // recalculate them later in CreateBasedOnDoc.
            if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
                CalculateGridRowSummaAndDiscountSumma(ref newRow, true);

            ChangeMarkingStatus(newRow);
            _mtBillList.Add(newRow);
            _maxRowID++;
        }
    }
    /// <summary>
    /// Builds rows from a move document into its receiving storage. Whether that storage is retail
    /// decides the price source: retail copies the move's price, and otherwise the price list is
    /// queried for each row.
    /// </summary>
    private void AddRowForBaseMTMove(Document baseDocument)
    {
        MTMoveWithConfirmationBase document = (MTMoveWithConfirmationBase)baseDocument;
        _comment.EditValue = document.Comment;
        _storage.Code = document.StorageIncome;
        var isRetail = TradeSettings.TradeCacheService.Storage.GetItem(document.StorageIncome)?.Retail ?? false;
        _mtBillList.Clear();
        _maxRowID = 0;

        foreach (var row in document.MTList)
        {
            var barCode = TradeSettings.TradeCacheService.Material.GetBarCode(row.MTID, row.UnitCode);

            MTBillSpecificationRow newRow = new()
            {
                Storage = document.StorageIncome,
                ItemType = "1",
                IsPartySelected = false,
                ItemID = row.MTID,
                ItemCode = row.MTCode,
                ItemName = row.MTName,
                UnitCode = row.UnitCode,
                UnitBrief = row.UnitBrief,
                Quantity = row.Quantity
            };
            if (isRetail)
                newRow.Price = row.Price.Value;
            else
            {
                newRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType,
                                                                                                    newRow.ItemID, newRow.UnitCode,
                                                                                                    _date.EditValue.Value, _currCode.Code);
                newRow.Price = newRow.Price.RoundPrice(_priceListTypeRoundDgr);
            }
            newRow.BarCode = barCode == null ? "" : barCode.BarCode;
            var mtRow = TradeSettings.TradeCacheService.Material.GetItem(newRow.ItemCode);
            if (mtRow != null)
                newRow.VAT = mtRow.VAT;
            // With manual discounts the material's discount percent is applied: price 200 at 15%
            // gives 200 − 30 = 170.00. Without discounts the discount price equals the price.
            // Under automatic discounts both are left for On_DiscountClick.
            if (_paramUseDiscount)
            {
                if (!_alwaysCalcDiscountAuto)
                {
                    newRow.Discount = mtRow.Discount;
                    newRow.DiscountPrice = (newRow.Price - newRow.Price * newRow.Discount / 100).RoundAs(2);
                }
            }
            else
            {
                newRow.Discount = 0;
                newRow.DiscountPrice = newRow.Price;
            }
            if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
                CalculateGridRowSummaAndDiscountSumma(ref newRow, true);
            // Row IDs are assigned in base order from the freshly reset counter.
            newRow.RowID = _maxRowID;
            ChangeMarkingStatus(newRow);
            _mtBillList.Add(newRow);
            _maxRowID++;
        }
    }

    /// <summary>
    /// After the base class fills its part, header values held in window fields are copied into PO.
    /// PO.MTList is then rebuilt from scratch, with one document row per grid row in grid order.
    /// </summary>
    protected override void FillDocument(StoreRequest sr)
    {
        base.FillDocument(sr);

        PO.PartnerContractGroup.PartnerCode = _partner.Code;
        PO.PartnerContractGroup.ContractCode = _contract;

        PO.SummaCash = _summaCash.Value;

        PO.PaymentAccepted = _paymentAccepted;
        PO.VATType = _vatType.VATAndRetailVATMapping(false);

        PO.NonCashPaymentMethod = _nonCashPaymentMethod;

        PO.PrepaymentGroup.PartnerCode = _prepaymentPartnerCode;
        PO.PrepaymentGroup.ContractCode = _prepaymentContractCode;

        PO.ECRCRN = _ecrCRN;
        PO.PriceListType = _priceListType;
        PO.DiscountPriceListType = DiscountPriceListType;
        PO.SumFromRound = _sumFromRound;
        PO.SumAddedBonus = _sumAddBonus;
        PO.SummVAT = _vATSumm;
        PO.PrePaymentCashAmount = _summaCashSubtractBonus;
        PO.PrePaymentCardAmount = _summaPlCardSubtractBonus;
        // The row counter is saved with the document so that row numbering can continue from it.
        PO.MaxRowID = _maxRowID;

        PO.MTList.Clear();
        foreach (var row in _mtBillList)
        {
            PO.MTList.Add(new MTInvoiceBase.MTInvoiceSpecificationRow
            {
                RowID = row.RowID,
                ItemID = row.ItemID,
                ItemType = row.ItemType,
                Storage = row.Storage,
                BarCode = row.BarCode,
                ItemCode = row.ItemCode,
                ItemName = row.ItemName,
                UnitCode = row.UnitCode,
                UnitBrief = row.UnitBrief,
                Quantity = row.Quantity,
                Price = row.Price,
                Discount = row.Discount,
                DiscountPrice = row.DiscountPrice,
                Summa = row.Summa,
                DiscountSumma = row.DiscountSumma,
                IsRowMarkable = row.IsRowMarkable,
                VAT = row.VAT,
                AccumulatedBonus = row.AccumulatedBonus,
                RowDescription = row.RowDescription,
                MarkingStatus = row.MarkingStatus,
                MarkingList = row.MarkingList,
                IsGift = row.IsGift,
                IsDeleted = row.IsDeleted,
                IsPartySelected = row.IsPartySelected,
                UsedBonus = row.UsedBonus,
                RowISN = row.RowISN
            });
        }
    }
}
