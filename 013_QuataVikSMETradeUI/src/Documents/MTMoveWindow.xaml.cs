/*
 * Edits a document that moves materials from an expense storage to an income storage, with line
 * items shown in a grid bound to _mtMoveList. The lifecycle overrides copy rows between the stored
 * PO.MTList and that grid list, and set read-only state and defaults. When _distributeByFEFO is
 * on, each row's quantity is spread across the storage's parties by DistributeQtyByExpiredDate.
 * The chosen parties go into PO.MTExpDocSelectedPartiesList, tagged with the owning row's RowID.
 * _maxRowID is the shared counter that hands out those RowIDs, and it is saved with the document
 * so new rows never reuse an ID that existing party selections point to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using MTMove = QuataVik.SME.Trade.Common.Models.Documents.MTMove;

namespace QuataVik.SME.Trade.UI.Documents;

public partial class MTMoveWindow : TradeDocumentWindow<MTMove>
{
    protected override void OnNew()
    {
        base.OnNew();
        _date.EditValue = HostingEnvironment.CurrentDate;
        _owner.Code = LoginService.UserName;
        // Defaults are filled in only for a document with no base document and no expense storage
        // already chosen. The chief accountant name is set inside this block too, so it is not
        // filled in otherwise.
        if (_baseISN == Guid.Empty && string.IsNullOrWhiteSpace(_storageExpense.Code))
        {
            var defaultStorageCode = ParametersExtensions.DefaultStorage(ParametersService);
            // The parameter default is used only when it is non-blank and the trade service
            // reports the storage as available. Otherwise the expense storage stays empty.
            if (!string.IsNullOrWhiteSpace(defaultStorageCode)
                && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(defaultStorageCode, -1, false))
            {
                _storageExpense.Code = defaultStorageCode;
            }

            _chiefAcc.Text = ParametersExtensions.ChiefAccountantName(ParametersService);

        }
        // A copied document keeps its rows but not its old party choices. The list is cleared and
        // every row is redistributed, so the copy's parties come from stock as of the new date.
        if (_viewMode == WindowViewMode.Copy && _distributeByFEFO)
        {
            PO.MTExpDocSelectedPartiesList.Clear();
            decimal expSumm = 0;
            for (int i = 0; i < _mtMoveList.Count; i++)
            {
                // The call resets expSumm before summing, so reusing one variable across rows is
                // fine. The row's Summa becomes the total of its allocated parties.
                DistributeQtyByExpiredDate(_mtMoveList[i].RowID, _storageExpense.Code, _mtMoveList[i].MTCode, _mtMoveList[i].UnitCode, _mtMoveList[i].Quantity, ref expSumm);
                _mtMoveList[i].Summa = expSumm;
                _mtMoveList[i].IsPartySelected = true;
            }
        }
    }

    protected override void OnNewAfterSave()
    {
        base.OnNewAfterSave();
        // Resetting _maxRowID to 0 along with the rows restarts RowID numbering for the next new
        // document.
        _mtMoveList.Clear();
        _maxRowID = 0;
        _owner.Code = LoginService.UserName;
        if (_storageExpenseIsRetail)
        {
            // A retail expense storage makes the price type read-only (see SetControlsReadonly),
            // so its code is cleared here rather than carried into the next document.
            _pricesTypes.Code = "";
        }
    }

    protected override void OnEdit()
    {
        base.OnEdit();
        this._setFocusOnActivation = this._docNum;
        // The retail flags are recomputed from the storage cache. A storage missing from the cache
        // counts as non-retail, and a blank code leaves the flag unchanged.
        if (!string.IsNullOrWhiteSpace(this._storageExpense.Code))
            this._storageExpenseIsRetail = (TradeSettings.TradeCacheService.Storage.GetItem(this._storageExpense.Code))?.Retail ?? false;
        if (!string.IsNullOrWhiteSpace(this._storageIncome.Code))
            this._storageIncomeIsRetail = (TradeSettings.TradeCacheService.Storage.GetItem(this._storageIncome.Code))?.Retail ?? false;
    }

    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();
        _baseISN = PO.BaseISN;
        if (_baseISN == Guid.Empty)
            BaseDocument = null;
        else
            BaseDocument = (TradeDocument) DocumentService.Load(_baseISN);
        _mtMoveList.Clear();

        _focusedRowHandleChangedEvent.HandleOnLoadingDocumentToControls = true;

        // Each stored row becomes a grid row, and a null Price or Summa shows as 0. RowID is
        // copied unchanged because saved party selections refer to it through GridRow.
        foreach (MTMoveBase.MTMoveSpecificationRow row in PO.MTList)
        {
            MTMoveSpecificationRow newRow = new MTMoveSpecificationRow
            {
                MTID = row.MTID,
                MTCode = row.MTCode,
                MTName = row.MTName,
                FullName = row.FullName,
                UnitCode = row.UnitCode,
                UnitBrief = row.UnitBrief,
                Quantity = row.Quantity,
                Price = row.Price ?? 0,
                Summa = row.Summa ?? 0,
                IsPartySelected = row.IsPartySelected,
                RowNum = row.RowNum,
                RowID = row.RowID,
                RowDescription = row.RowDescription

            };
            _mtMoveList.Add(newRow);
        }
        // Restoring the saved counter keeps new rows from reusing a RowID already present in this
        // document.
        _maxRowID = PO.MaxRowID;
        _mtMoveGrid.ItemsSource = _mtMoveList;
        // Rows from the base document are built only for an unsaved document opened with a base.
        // Copies are skipped because they already carry their own rows.
        if (_baseISN != Guid.Empty && !PO.StoredInDb && _viewMode != WindowViewMode.Copy)
        {
            CreateBasedOnDoc();
        }
        // The jump-to action receives the document type, a one-day range (start and end both equal
        // the document date) and this document's ISN to select.
        _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
        {
            new("DocTypeParam" , PO.POType.ToString()),
            new("StartDate" , PO.DocDate.ToString()),
            new("EndDate" , PO.DocDate.ToString()),
            new("SelectedRowDocISN", PO.ISN.ToString())
        };
    }

    protected override void FillDocument(StoreRequest sr)
    {
        base.FillDocument(sr);
            
        PO.BaseISN = _baseISN;
        // PO.MTList is rebuilt from the grid each time, so clearing it first keeps repeated saves
        // from duplicating rows.
        PO.MTList.Clear();
        foreach (var row in _mtMoveList)
        {
            MTMoveBase.MTMoveSpecificationRow newRow = new()
            {
                MTID = row.MTID,
                MTCode = row.MTCode,
                MTName = row.MTName,
                FullName = row.FullName,
                UnitCode = row.UnitCode,
                UnitBrief = row.UnitBrief,
                Quantity = row.Quantity,
                Price = row.Price,
                Summa = row.Summa,
                RowNum = row.RowNum,
                IsPartySelected = row.IsPartySelected,
                RowID = row.RowID,
                RowDescription = row.RowDescription
            };
            PO.MTList.Add(newRow);
        }
        
        // The counter is stored so RowIDs stay unique after the document is reopened.
        PO.MaxRowID = _maxRowID;
    }

    protected override void SetControlsReadonly()
    {
        base.SetControlsReadonly();
        // Select mode keeps whatever the base class set and skips all the rules below.
        if(_viewMode == WindowViewMode.Select) return;
        _pricesTypes.IsReadOnly = _storageExpenseIsRetail;

        SetMotorVehicleReadOnlyProperty();

        // Despite its name, this is true when the state is Draft or Deleted. Controls lock only in
        // View mode for documents in any other state.
        var isNotDraftMode = State == Common.SmartEnums.DocumentStateSE.Draft.Value || State == Common.SmartEnums.DocumentStateSE.Deleted.Value;
        var isReadOnlyMode = _viewMode == WindowViewMode.View && !isNotDraftMode;

        _date.IsReadOnly = isReadOnlyMode;
        _storageIncome.IsReadOnly = isReadOnlyMode;
        _storageExpense.IsReadOnly = isReadOnlyMode;
        _baseDocumentControl.IsReadOnly = isReadOnlyMode;
        _barCode.IsReadOnly = isReadOnlyMode;
        _codeEnter.IsEnabled = !isReadOnlyMode;

        // Every grid column is locked or unlocked together. The calls after this loop then refine
        // individual columns, so they must stay after it.
        foreach (GridColumn c in _mtMoveGrid.Grid.Columns)
            c.ReadOnly = isReadOnlyMode;

        _mtMoveGrid.AllowAdd = !isReadOnlyMode;
        _mtMoveGrid.AllowEdit = !isReadOnlyMode;
        _mtMoveGrid.AllowDelete = !isReadOnlyMode;
        _mtMoveGrid.AllowDuplicate = !isReadOnlyMode;
        _mtMoveGrid.AllowMoveUp = !isReadOnlyMode;
        _mtMoveGrid.AllowMoveDown = !isReadOnlyMode;

        SetPriceSumColumnsReadOnlyProperty();

        // The party-method column stays usable even when the grid is locked, but its text cannot
        // be typed. It can only be changed through its button.
        var column = _mtMoveGrid.Grid.Columns["PartyMethodName"];
        column.ReadOnly = false;
        ((ButtonEditSettings)column.EditSettings).IsTextEditable = false;

    }

    /// <summary>
    /// Allocates one grid row's quantity across the storage's parties as of the document date and
    /// appends the result to PO.MTExpDocSelectedPartiesList. The total of the allocated sums is
    /// returned through expSumm. Callers must first remove any earlier entries for the same RowID.
    /// BaseUnit is not read.
    /// </summary>
    private void DistributeQtyByExpiredDate(int RowID, string Storage, string GoodCode, string UnitCode,
        decimal Quantity, ref decimal expSumm, string BaseUnit = "")
    {
        var reqQtyInBase = Quantity;

        var expForPartyScheduledByDateOrder = new List<PartyRow>();
        var expForPartyNotScheduledByIncomeDateOrder = new List<PartyRow>();
        var expForPartyNotScheduledByOrder = new List<PartyRow>();
        var negativeExpAllow = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(Storage);

        var result = TradeSettings.CreateTradeClient().GoodsEngineServices.GetParties(Storage, GoodCode, _date.EditValue!.Value);

        var material = TradeSettings.TradeCacheService.Material.GetItem(GoodCode);
        // The requested quantity is converted with the material's unit coefficient and rounded to
        // 3 decimals. For example, 5 units with a coefficient of 2 becomes 10, and parties are
        // taken against that converted figure.
        Quantity = (Quantity * PriceHelper.GetMTQntUnitCoeff(material.MTCode, UnitCode, true)).RoundAs(3);

        reqQtyInBase = Quantity;

        // Every returned party starts at zero allocation and is tagged with the grid row. Parties
        // with no usable date are set aside to be used only after all dated ones.
        foreach (var prEnum in result.partyRows)
        {
            prEnum.ExpQty = 0;
            prEnum.ExpSumma = 0m;
            prEnum.GridRow = RowID;
            if (!prEnum.UseableDate.HasValue) expForPartyNotScheduledByIncomeDateOrder.Add(prEnum);
            else expForPartyScheduledByDateOrder.Add(prEnum);
        }

        // Dated parties are used in order of earliest usable date, then income date, then
        // OrderNum, then Row.
        expForPartyNotScheduledByOrder.AddRange(expForPartyScheduledByDateOrder.OrderBy(ListRow => ListRow.UseableDate)
            .ThenBy(ListRow => ListRow.IncomeDate).ThenBy(ListRow => ListRow.OrderNum).ThenBy(ListRow => ListRow.Row));
        if (expForPartyNotScheduledByOrder != null)
            foreach (var prRow in expForPartyNotScheduledByOrder)
            {
                // When negative stock is allowed, the loop continues past the point where the
                // request is met, so later positive parties get ExpQty 0.
                if (negativeExpAllow)
                {
                    if (prRow.Qty > 0)
                    {
                        if (reqQtyInBase >= prRow.Qty)
                        {
                            prRow.ExpQty = prRow.Qty;
                            // Taking a whole party uses its stored Summa as is. A partial take is
                            // priced separately.
                            prRow.ExpSumma = prRow.ExpQty == prRow.Qty
                                ? prRow.Summa
                                : (!negativeExpAllow
                                    ? (prRow.Cost * prRow.ExpQty).RoundAs(2)
                                    : (prRow.Cost * prRow.ExpQty < prRow.Qty ? prRow.ExpQty : prRow.Qty).RoundAs(2));
                            reqQtyInBase -= prRow.Qty;
                        }
                        else
                        {
                            prRow.ExpQty = reqQtyInBase;
                            prRow.ExpSumma = prRow.ExpQty == prRow.Qty
                                ? prRow.Summa
                                : (!negativeExpAllow
                                    ? (prRow.Cost * prRow.ExpQty).RoundAs(2)
                                    : (prRow.Cost * prRow.ExpQty < prRow.Qty ? prRow.ExpQty : prRow.Qty).RoundAs(2));
                            reqQtyInBase = 0;
                        }
                    }
                }
                else
                {
                    // Without negative stock, whole parties are taken until one can only be partly
                    // used. For example, 10 needed against A (4, Summa 40) then B (10, Cost 3)
                    // gives A 4 for 40 and B 6 for 18.00, and the loop stops there.
                    if (prRow.Qty > 0)
                    {
                        if (reqQtyInBase >= prRow.Qty)
                        {
                            prRow.ExpQty = prRow.Qty;
                            prRow.ExpSumma = prRow.ExpQty == prRow.Qty
                                ? prRow.Summa
                                : (!negativeExpAllow
                                    ? (prRow.Cost * prRow.ExpQty).RoundAs(2)
                                    : (prRow.Cost * prRow.ExpQty < prRow.Qty ? prRow.ExpQty : prRow.Qty).RoundAs(2));
                            reqQtyInBase -= prRow.Qty;
                        }
                        else
                        {
                            prRow.ExpQty = reqQtyInBase;
                            // A partial take without negative stock is priced at Cost × ExpQty
                            // rounded to 2 decimals.
                            prRow.ExpSumma = prRow.ExpQty == prRow.Qty
                                ? prRow.Summa
                                : (!negativeExpAllow
                                    ? (prRow.Cost * prRow.ExpQty).RoundAs(2)
                                    : (prRow.Cost * prRow.ExpQty < prRow.Qty ? prRow.ExpQty : prRow.Qty).RoundAs(2));
                            reqQtyInBase = 0;
                            break;
                        }
                    }
                }
            }
        // With negative stock allowed, any quantity the dated parties could not cover is added to
        // the last party in the list the service returned.
        if (reqQtyInBase > 0 && negativeExpAllow)
        {
            result.partyRows[^1].ExpQty += reqQtyInBase;
        }

        // Parties without a usable date are drawn on only while part of the request is still open.
        if (reqQtyInBase > 0 && expForPartyNotScheduledByIncomeDateOrder != null)
            foreach (var nsPrRow in expForPartyNotScheduledByIncomeDateOrder)
            {
                if (!negativeExpAllow)
                {
                    if (nsPrRow.Qty > 0)
                    {
                        if (reqQtyInBase >= nsPrRow.Qty)
                        {
                            nsPrRow.ExpQty = nsPrRow.Qty;
                            nsPrRow.ExpSumma = nsPrRow.ExpQty == nsPrRow.Qty
                                ? nsPrRow.Summa
                                : (!negativeExpAllow
                                    ? (nsPrRow.Cost * nsPrRow.ExpQty).RoundAs(2)
                                    : (nsPrRow.Cost * nsPrRow.ExpQty < nsPrRow.Qty ? nsPrRow.ExpQty : nsPrRow.Qty)
                                    .RoundAs(2));
                            reqQtyInBase -= nsPrRow.Qty;
                        }
                        else
                        {
                            nsPrRow.ExpQty = reqQtyInBase;
                            nsPrRow.ExpSumma = nsPrRow.ExpQty == nsPrRow.Qty
                                ? nsPrRow.Summa
                                : (!negativeExpAllow
                                    ? (nsPrRow.Cost * nsPrRow.ExpQty).RoundAs(2)
                                    : (nsPrRow.Cost * nsPrRow.ExpQty < nsPrRow.Qty ? nsPrRow.ExpQty : nsPrRow.Qty)
                                    .RoundAs(2));
                            reqQtyInBase = 0;
                        }
                    }
                }
                else
                {
                    // With negative stock allowed, this branch has no positive-quantity check.
                    // When the request covers the party, it is taken whole, except that the last
                    // party returned by the service absorbs everything still open.
                    if (reqQtyInBase >= nsPrRow.Qty)
                    {
                        if ((nsPrRow == result.partyRows[^1]))
                        {
                            nsPrRow.ExpQty = reqQtyInBase;
                            nsPrRow.ExpSumma = nsPrRow.ExpQty == nsPrRow.Qty
                                ? nsPrRow.Summa
                                : (!negativeExpAllow
                                    ? (nsPrRow.Cost * nsPrRow.ExpQty).RoundAs(2)
                                    : (nsPrRow.Cost * nsPrRow.ExpQty < nsPrRow.Qty ? nsPrRow.ExpQty : nsPrRow.Qty)
                                    .RoundAs(2));
                            reqQtyInBase = 0;
                        }
                        else
                        {
                            nsPrRow.ExpQty = nsPrRow.Qty;
                            nsPrRow.ExpSumma = nsPrRow.ExpQty == nsPrRow.Qty
                                ? nsPrRow.Summa
                                : (!negativeExpAllow
                                    ? (nsPrRow.Cost * nsPrRow.ExpQty).RoundAs(2)
                                    : (nsPrRow.Cost * nsPrRow.ExpQty < nsPrRow.Qty ? nsPrRow.ExpQty : nsPrRow.Qty)
                                    .RoundAs(2));
                            reqQtyInBase -= nsPrRow.Qty;
                        }
                    }
                    else
                    {
                        nsPrRow.ExpQty = reqQtyInBase;
                        nsPrRow.ExpSumma = nsPrRow.ExpQty == nsPrRow.Qty
                            ? nsPrRow.Summa
                            : (!negativeExpAllow
                                ? (nsPrRow.Cost * nsPrRow.ExpQty).RoundAs(2)
                                : (nsPrRow.Cost * nsPrRow.ExpQty < nsPrRow.Qty ? nsPrRow.ExpQty : nsPrRow.Qty)
                                .RoundAs(2));
                        reqQtyInBase = 0;
                    }
                }
            }
        // The stored order is dated parties in allocation order, followed by undated ones in
        // service order. Every party is included, even those with ExpQty 0.
        result.partyRows = [..expForPartyNotScheduledByOrder, ..expForPartyNotScheduledByIncomeDateOrder];

        expSumm = 0;
        foreach (var prEnum in result.partyRows)
        {
            // Clones are stored, so later changes to these party objects do not affect the
            // document's selections.
            PO.MTExpDocSelectedPartiesList.Add(prEnum.Clone());
            expSumm += prEnum.ExpSumma;
        }
    }

    /// <summary>
    /// Handles a unit change on a grid row. An unknown new unit blanks the brief name and skips
    /// both the price and the party updates.
    /// </summary>
    private void UnitChanged(string unitCodeNew, string unitCodeOld, MTMoveSpecificationRow mtExpGridRow, bool distributeparties = true)
    {
        var unit = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCodeNew);
        if (unit == null)
        {
            mtExpGridRow.UnitBrief = "";
            return;
        }
        mtExpGridRow.UnitBrief = unit.Brief;
        // Only retail expense storages convert the row's price from the old unit to the new one.
        if (_storageExpenseIsRetail) mtExpGridRow.Price = PriceHelper.GetPriceForUnit(unitCodeOld, unitCodeNew, mtExpGridRow.Price, mtExpGridRow.MTCode);
        if (_distributeByFEFO & distributeparties)
        {
            decimal expSumma = 0;
            // This row's old selections are removed before redistributing so the list holds one
            // allocation per row. The distribution uses the row's UnitCode as it stands.
            PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtExpGridRow.RowID);
            DistributeQtyByExpiredDate(mtExpGridRow.RowID, _storageExpense.Code, mtExpGridRow.MTCode, mtExpGridRow.UnitCode, mtExpGridRow.Quantity, ref expSumma);
            mtExpGridRow.Summa = expSumma;
            mtExpGridRow.IsPartySelected = true;
        }
    }

    #region TableColumnEvents

    /// <summary>
    /// Deleting a row also drops every party selection tagged with its RowID. The row-info listener
    /// is then told about whatever row is current afterwards, which may be null.
    /// </summary>
    private void MTMoveGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
    {
        MTMoveSpecificationRow? MTMoveGridRow =
            _mtMoveGrid.Grid.GetRow(e.RowHandle) as MTMoveSpecificationRow;
        if (MTMoveGridRow != null)
        {
            PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == MTMoveGridRow.RowID);
            RowInfoChange?.Invoke((MTMoveSpecificationRow?) _mtMoveTableView.Grid.CurrentItem);
        }
    }

    private void MTMoveGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
    {
        // A new row requires valid document fields and an expense storage. A missing storage
        // focuses that field and aborts the add with an ASException.
        ValidateDocFields();
        if (string.IsNullOrWhiteSpace(_storageExpense.Code))
        {
            _storageExpense.SetFocus(true);
            throw new ASException(QuataVik.SME.Common.Resources.ValidEmptyExpenseStorage);
        }
        // Each new row takes the next unused RowID and starts with no parties. The counter is
        // advanced right after.
        _mtMoveList.Add(new MTMoveSpecificationRow
        {
            IsPartySelected = false,
            RowID = _maxRowID,
        });
        _maxRowID ++;

        // The grid is told the index of the appended row.
        e.RowNumber = _mtMoveList.Count - 1;
        RowInfoChange?.Invoke(_mtMoveList[^1]);
    }

    private void MTMoveGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
    {
        var currentRow = _mtMoveGrid.Grid.GetRow(e.RowHandle) as MTMoveSpecificationRow;
        if (currentRow != null)
        {
            // Duplicating needs a valid date and an expense storage, because the copy may be
            // distributed against that storage on that date.
            if (!_date.DoValidate())
            {
                _date.SetFocus(true);
                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
            }

            if (string.IsNullOrWhiteSpace(_storageExpense.Code))
            {
                _storageExpense.SetFocus(true);
                throw new ASException(QuataVik.SME.Common.Resources.ValidEmptyExpenseStorage);
            }

            var newRow = new MTMoveSpecificationRow();
            // The copy takes the source row's values but gets its own RowID, and none of the
            // source row's party selections carry over.
            currentRow.Clone(newRow);
            newRow.IsPartySelected = false;
            newRow.RowID = _maxRowID;
            _mtMoveList.Add(newRow);
            decimal expSumma = 0;

            // With FEFO distribution on, the copy gets a fresh allocation and its Summa is
            // replaced by the allocated total. Otherwise it has no parties.
            if (_distributeByFEFO)
            {
                DistributeQtyByExpiredDate(newRow.RowID, _storageExpense.Code, newRow.MTCode, newRow.UnitCode, newRow.Quantity, ref expSumma);
                newRow.Summa = expSumma;
                newRow.IsPartySelected = true;
            }

            // The counter advances only after the new RowID has been used for the distribution.
            _maxRowID++;

            e.NewRowNumber = _mtMoveList.Count - 1;
        }
    }

    private void MTMoveGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
    {
        ValidateDocFields();
        // The party-selection dialog is modal and is given this window. After it closes, its
        // AddedRows count is read.
        var goodsSelectPartyWindow = new OtherWindows.GoodsSelectPartyWindow(DialogWindowMode.NewMode, this, null);
        goodsSelectPartyWindow.ShowDialog();
        var count = goodsSelectPartyWindow.AddedRows;
        if (count != 0)
        {
            // _maxRowID is moved forward by the number of rows the dialog reports. The listener
            // gets the last grid row only when the count is non-zero.
            _maxRowID += count;
            RowInfoChange?.Invoke(_mtMoveList[^1]);
        }

    }


    #endregion
}
