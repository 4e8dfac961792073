/*
 * Sets up, loads, saves and locks a material move window whose rows can be confirmed. It also
 * spreads row quantities over stock parties in FEFO order. OnNew, OnNewAfterSave and OnEdit fill
 * in defaults, set the retail and availability flags for the expense and income storages, and each
 * ends by calling Confirmed_EditValueChanged. LoadDataToControls copies PO.MTList into the grid
 * list _mtMoveWithConfirmationList, and FillDocument copies that list back; both keep _maxRowID in
 * step with PO.MaxRowID. SetControlsReadonly decides which controls can be edited from the view
 * mode, the document state and the two availability flags. DistributeQtyByExpiredDate adds party
 * allocations, tagged with the grid RowID, to PO.MTExpDocSelectedPartiesList, and UnitChanged and
 * the delete handler remove a row's entries by that tag.
 */
#pragma warning disable IDE0032 // NOSONAR
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Routes;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTMoveWithConfirmationWindow : TradeDocumentWindow<MTMoveWithConfirmation>
    {
        #region Events
        protected override void OnNew()
        {
            // The defaults below are applied after the base class has done its own new-document
            // setup.
            base.OnNew();
            _date.EditValue = HostingEnvironment.CurrentDate;
            _owner.Code = LoginService.UserName;
            //If it's not based on some other doc
            if (_baseISN == Guid.Empty && string.IsNullOrWhiteSpace(_storageExpense.Code))
            {
                //Get Default storage
                var defaultStorage = ParametersService.DefaultStorage();
                //If Default storage not empty
                if (!string.IsNullOrWhiteSpace(defaultStorage))
                    // Check Default storage on avaliable
                    if (TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(defaultStorage, -1, false))
                    {
                        // The default storage from the parameters is used only when the window is
                        // not based on another document, no expense storage is set yet, and the
                        // availability check for that storage passes; otherwise the field stays
                        // empty.
                        _storageExpense.Code = defaultStorage;
                    }
                // The chief accountant name is filled in the same non-based branch, whether or not
                // the default storage was accepted.
                _chiefAcc.Text = ParametersService.ChiefAccountantName();
            }

            // With no expense storage chosen, the flag is set to true so that SetControlsReadonly
            // does not lock the window because of the expense storage.
            if (string.IsNullOrWhiteSpace(_storageExpense.Code))
                _storageExpenseAvailable = true;
            // When a document is copied with FEFO distribution on, the copied party selections are
            // dropped and every row is distributed again against the current expense storage and
            // today's date.
            if (_viewMode == WindowViewMode.Copy && _distributeByFEFO)
            {
                PO.MTExpDocSelectedPartiesList.Clear();
                decimal expSumm = 0;
                for (int i = 0; i <= _mtMoveWithConfirmationList.Count - 1; i++)
                {
                    // expSumm is reset inside DistributeQtyByExpiredDate, so each pass receives
                    // only that row's party total, which then becomes the row's Summa.
                    DistributeQtyByExpiredDate(_mtMoveWithConfirmationList[i].RowID, _storageExpense.Code, _mtMoveWithConfirmationList[i].MTCode, _mtMoveWithConfirmationList[i].UnitCode, _mtMoveWithConfirmationList[i].Quantity, ref expSumm);
                    _mtMoveWithConfirmationList[i].Summa = expSumm;
                    _mtMoveWithConfirmationList[i].IsPartySelected = true;
                }
            }
            Confirmed_EditValueChanged();

        }

        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();
            // Clearing the rows and resetting the row-ID counter to 0 starts the next document
            // with an empty specification.
            _mtMoveWithConfirmationList.Clear();
            _maxRowID = 0;
            _owner.Code = LoginService.UserName;
            // For a retail expense storage the price type is blanked; in that case
            // SetControlsReadonly keeps the price type read-only.
            if (_storageExpenseIsRetail)
                _pricesTypes.Code = "";
            _confirmed.IsChecked = false;
            Confirmed_EditValueChanged();
        }

        protected override void OnEdit()
        {
            base.OnEdit();
            // Focus goes to the document number when the window is activated in edit mode.
            _setFocusOnActivation = _docNum;
            if (!string.IsNullOrWhiteSpace(_storageExpense.Code))
            {
                // A storage that is missing from the cache counts as not retail.
                _storageExpenseIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageExpense.Code, false)?.Retail ?? false;
                // These availability flags feed SetControlsReadonly: the expense flag locks most
                // of the window, and the income flag controls confirmation and actual quantities.
                _storageExpenseAvailable = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storageExpense.Code, -1, false);
            }
            if (!string.IsNullOrWhiteSpace(_storageIncome.Code))
            {
                _storageIncomeIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageIncome.Code, false)?.Retail ?? false;
                _storageIncomeAvailable = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storageIncome.Code, -1, false);
            }
            Confirmed_EditValueChanged();
        }
        #endregion
        #region Methods

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
            // The base document is loaded only for a non-empty BaseISN; otherwise BaseDocument is
            // set to null.
            _baseISN = PO.BaseISN;
            if (_baseISN == Guid.Empty)
                BaseDocument = null;
            else
                BaseDocument = (TradeDocument)DocumentService.Load(_baseISN, true, false);
            // The list is cleared before it is refilled, so loading again does not duplicate rows.
            _mtMoveWithConfirmationList.Clear();
            _focusedRowHandleChangedEvent.HandleOnLoadingDocumentToControls = true;
            foreach (MTMoveBase.MTMoveSpecificationRow item in PO.MTList)
            {
                // A null Price or Summa becomes 0 in the grid row, so after FillDocument it is
                // stored as 0 rather than null.
                _mtMoveWithConfirmationList.Add(new MTMoveSpecificationRow
                {
                    MTID = item.MTID,
                    MTCode = item.MTCode,
                    MTName = item.MTName,
                    FullName = item.FullName,
                    UnitCode = item.UnitCode,
                    UnitBrief = item.UnitBrief,
                    Quantity = item.Quantity,
                    ActualQuantity = item.ActualQuantity,
                    RowNum = item.RowNum,
                    Price = item.Price ?? 0,
                    Summa = item.Summa ?? 0,
                    IsPartySelected = item.IsPartySelected,
                    RowID = item.RowID,
                    RowDescription = item.RowDescription
                });
            }
            // The row-ID counter is restored here and written back to PO.MaxRowID in FillDocument.
            _maxRowID = PO.MaxRowID;
            _mtMoveWithConfirmationGrid.ItemsSource = _mtMoveWithConfirmationList;
            // CreateBasedOnDoc runs only for a document that has a base document, is not yet
            // stored in the database and is not a copy.
            if (_baseISN != Guid.Empty && !PO.StoredInDb && _viewMode != WindowViewMode.Copy)
                CreateBasedOnDoc();

            //установить параметры для журнала документов, чтобы видеть изменения в них
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
            {
                new("DocTypeParam", PO.POType.ToString()),
                new("StartDate", PO.DocDate.ToString()),
                new("EndDate", PO.DocDate.ToString()),
                new("SelectedRowDocISN", PO.ISN.ToString())
            };
            SetStocktakingColumnsVisibility();

        }

        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);
            PO.BaseISN = _baseISN;
            // PO.MTList is rebuilt from the grid list, so the grid's row order, edits and
            // deletions are exactly what gets stored.
            PO.MTList.Clear();
            foreach (MTMoveWithConfirmationWindow.MTMoveSpecificationRow item in _mtMoveWithConfirmationList)
            {
                PO.MTList.Add(new MTMoveBase.MTMoveSpecificationRow
                {
                    MTID = item.MTID,
                    MTCode = item.MTCode,
                    MTName = item.MTName,
                    FullName = item.FullName,
                    UnitCode = item.UnitCode,
                    UnitBrief = item.UnitBrief,
                    Quantity = item.Quantity,
                    ActualQuantity = item.ActualQuantity,
                    RowNum = item.RowNum,
                    Price = item.Price,
                    Summa = item.Summa,
                    IsPartySelected = item.IsPartySelected,
                    RowID = item.RowID,
                    RowDescription = item.RowDescription
                });
            }

            PO.MaxRowID = _maxRowID;
        }

        /// <summary>
        /// Управление видимостью, доступностью, readonly состоянием компонентов окна
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();
            //выходим, если докумен еще не сохраняли
            if (_viewMode == WindowViewMode.NewCreate)
                return;
            // A retail expense storage locks the price type; the lock is lifted later only if the
            // expense storage is available.
            _pricesTypes.IsReadOnly = _storageExpenseIsRetail;
            // IsChecked is nullable, so a null state locks brand and license plate the same way as
            // unchecked.
            if (_motorVehicle.IsChecked != true)
            {
                _brand.IsReadOnly = true;
                _licensePlate.IsReadOnly = true;
            }
            bool isDraftOrDeleted = State == DocumentStateSE.Draft || State == DocumentStateSE.Deleted;
            // && binds tighter than ||, so the window is read-only in View mode on a document that
            // is neither Draft nor Deleted, or whenever the expense storage is unavailable. For
            // example, View mode on a Draft with an available storage gives false, so the window
            // stays editable.
            bool isReadOnly = _viewMode == WindowViewMode.View && !isDraftOrDeleted || !_storageExpenseAvailable;
            _date.IsReadOnly = isReadOnly;
            _storageIncome.IsReadOnly = isReadOnly;
            _storageExpense.IsReadOnly = isReadOnly;
            // The confirmation checkbox depends only on whether the income storage is available,
            // not on isReadOnly.
            _confirmed.IsEnabled = _storageIncomeAvailable;
            _baseDocumentControl.IsReadOnly = isReadOnly;
            _barCode.IsReadOnly = isReadOnly;
            _codeEnter.IsEnabled = !isReadOnly;
            foreach (GridColumn column in _mtMoveWithConfirmationGrid.Grid.Columns)
                column.ReadOnly = isReadOnly;
            // Every column first takes isReadOnly; the variance column is then always forced
            // read-only.
            _varianceQuantityCol.ReadOnly = true;
            _mtMoveWithConfirmationGrid.AllowAdd = !isReadOnly;
            _mtMoveWithConfirmationGrid.AllowEdit = !isReadOnly;
            _mtMoveWithConfirmationGrid.AllowDelete = !isReadOnly;
            _mtMoveWithConfirmationGrid.AllowDuplicate = !isReadOnly;
            _mtMoveWithConfirmationGrid.AllowMoveUp = !isReadOnly;
            _mtMoveWithConfirmationGrid.AllowMoveDown = !isReadOnly;
            SetPriceSumColumnsReadOnlyProperty();
            // This runs after SetPriceSumColumnsReadOnlyProperty, so the party column stays
            // writable whatever that method or the loop set. Its text cannot be typed, so parties
            // are chosen only through the button.
            _partyCol.ReadOnly = false;
            ((ButtonEditSettings)_partyCol.EditSettings).IsTextEditable = false;
            // Actual quantity follows income storage availability alone and overrides the loop
            // above. The stocktaking check also needs _showStocktakingColumns.
            _actualQuantityCol.ReadOnly = !_storageIncomeAvailable;
            _actualQuantitiesCheck.IsEnabled = _storageIncomeAvailable && _showStocktakingColumns;
            // An unavailable expense storage locks every header field listed below, including
            // brand and plate even when the motor vehicle box is checked.
            if (!_storageExpenseAvailable)
            {
                _docNum.IsReadOnly = true;
                _pricesTypes.IsReadOnly = true;
                _comment.IsReadOnly = true;
                _owner.IsReadOnly = true;
                _chiefAcc.IsReadOnly = true;
                _mediator.IsReadOnly = true;
                _allower.IsReadOnly = true;
                _supBookN.IsReadOnly = true;
                _exportedType.IsReadOnly = true;
                _bookPage.IsReadOnly = true;
                _bookRow.IsReadOnly = true;
                _taxInvoiceSeries.IsReadOnly = true;
                _taxInvoiceNumber.IsReadOnly = true;
                _taxInvoiceDate.IsReadOnly = true;
                _transportationMethod.IsReadOnly = true;
                _motorVehicle.IsReadOnly = true;
                _brand.IsReadOnly = true;
                _licensePlate.IsReadOnly = true;
            }
        }

                /// <summary>
                /// The whole quantity is converted to the base unit and given out greedily over the
                /// storage's parties as of the document date. Parties with a usable date go first,
                /// earliest date first, then undated parties. The result is appended to
                /// PO.MTExpDocSelectedPartiesList without clearing it, so callers remove the row's
                /// earlier entries first.
                /// </summary>
                private void DistributeQtyByExpiredDate(int rowID, string storage, string goodCode, string unitCode, decimal quantity, ref decimal expSumm, string baseUnit = "")
        {
            decimal qnt = quantity;
            List<PartyRow> partyRows = new();
            List<PartyRow> ListNull = new();
            List<PartyRow> ListNotNull = new();
            //подключить проверку настройки не разрешить отрицательное значение количества в партии
            bool minusExpiring = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(storage);
            string rule = "";

            // The document date must be set; a null EditValue throws at .Value.
            var selectedPartyRows = TradeSettings.CreateTradeClient().GoodsEngineServices.GetParties(storage, goodCode, _date.EditValue!.Value);

            MaterialCacheRow mtCacheRow = TradeSettings.TradeCacheService.Material.GetItem(goodCode, false);
            // The baseUnit argument is always replaced by the material's unit from the cache.
            baseUnit = mtCacheRow.Unit;

            // количество в номенклатуре
            quantity = (quantity * PriceHelper.GetMTQntUnitCoeff(mtCacheRow.MTCode, unitCode, true)).RoundAs(3);
            qnt = quantity;
            unitCode = baseUnit;
            //Perebor spiska
            //Sozdaem spisok dlya rachuna i dlya ne rachuna
            foreach (PartyRow storPartyRow in selectedPartyRows.partyRows)
            {
                // Each party's allocation is reset and tagged with the grid row ID, so the entries
                // can later be removed by GridRow.
                storPartyRow.ExpQty = decimal.Zero;
                storPartyRow.ExpSumma = decimal.Zero;
                storPartyRow.GridRow = rowID;
                if (storPartyRow.UseableDate == null)
                    ListNull.Add(storPartyRow);
                else
                    ListNotNull.Add(storPartyRow);
            }

            // Dated parties are sorted by usable date, then income date, order number and row, so
            // the parties that expire first are used first.
            List<PartyRow> NotNullSortedBy = ListNotNull.OrderBy(ListRow => ListRow.UseableDate).ThenBy(ListRow => ListRow.IncomeDate).ThenBy(ListRow => ListRow.OrderNum).ThenBy(ListRow => ListRow.Row).ToList();
            if (NotNullSortedBy != null)
            {
                // A party with Qty <= 0 is skipped. Otherwise a party is taken whole while the
                // remainder covers it, and partly once it does not. For example, 10 over parties
                // of 4, 5 and 8 gives 4, 5 and 1, and later parties get 0.
                foreach (PartyRow Row in NotNullSortedBy)
                {
                    if (!minusExpiring)
                    {
                        if (Row.Qty > decimal.Zero)
                        {
                            if (qnt >= Row.Qty)
                            {
                                Row.ExpQty = Row.Qty;
                                // A party taken whole keeps its recorded Summa.
                                Row.ExpSumma = (Row.ExpQty == Row.Qty) ? Row.Summa : (!minusExpiring ? ((Row.Cost * Row.ExpQty).RoundAs(2)) : (((Row.Cost * Row.ExpQty) < Row.Qty ? Row.ExpQty : Row.Qty).RoundAs(2)));
                                qnt -= Row.Qty;
                            }
                            else
                            {
                                Row.ExpQty = qnt;
                                // A party taken in part is costed as Cost × ExpQty rounded to 2
                                // decimals. For example, cost 2.5 × 1 gives 2.50.
                                Row.ExpSumma = (Row.ExpQty == Row.Qty) ? Row.Summa : (!minusExpiring ? ((Row.Cost * Row.ExpQty).RoundAs(2)) : (((Row.Cost * Row.ExpQty) < Row.Qty ? Row.ExpQty : Row.Qty).RoundAs(2)));

                                qnt = 0;
                            }
                        }
                    }
                    else
                    {
                        if (Row.Qty > decimal.Zero)
                        {
                            if (qnt >= Row.Qty)
                            {
                                Row.ExpQty = Row.Qty;
                                Row.ExpSumma = (Row.ExpQty == Row.Qty) ? Row.Summa : (!minusExpiring ? ((Row.Cost * Row.ExpQty).RoundAs(2)) : (((Row.Cost * Row.ExpQty) < Row.Qty ? Row.ExpQty : Row.Qty).RoundAs(2)));
                                qnt -= Row.Qty;
                            }
                            else
                            {
                                Row.ExpQty = qnt;
                                Row.ExpSumma = (Row.ExpQty == Row.Qty) ? Row.Summa : (!minusExpiring ? ((Row.Cost * Row.ExpQty).RoundAs(2)) : (((Row.Cost * Row.ExpQty) < Row.Qty ? Row.ExpQty : Row.Qty).RoundAs(2)));
                                qnt = 0;
                            }
                        }
                    }
                }
                // What is left after the dated parties is added to the ExpQty of the last party in
                // the list returned by GetParties.
                if (qnt > decimal.Zero & minusExpiring)
                    selectedPartyRows.partyRows[^1].ExpQty += qnt;
            }
            // Undated parties are used only while quantity remains.
            if (qnt > decimal.Zero && ListNull != null)
            {
                foreach (PartyRow Row in ListNull)
                {
                    if (!minusExpiring)
                    {
                        if (Row.Qty > decimal.Zero)
                        {
                            if (qnt >= Row.Qty)
                            {
                                Row.ExpQty = Row.Qty;
                                Row.ExpSumma = (Row.ExpQty == Row.Qty) ? Row.Summa : (!minusExpiring ? ((Row.Cost * Row.ExpQty).RoundAs(2)) : (((Row.Cost * Row.ExpQty) < Row.Qty ? Row.ExpQty : Row.Qty).RoundAs(2)));
                                qnt -= Row.Qty;
                            }
                            else
                            {
                                Row.ExpQty = qnt;
                                Row.ExpSumma = (Row.ExpQty == Row.Qty) ? Row.Summa : (!minusExpiring ? ((Row.Cost * Row.ExpQty).RoundAs(2)) : (((Row.Cost * Row.ExpQty) < Row.Qty ? Row.ExpQty : Row.Qty).RoundAs(2)));
                                qnt = 0;
                            }
                        }
                    }
                    else
                    {
                        // With negatives allowed, undated parties are not filtered by Qty > 0. The
                        // party that is last in the GetParties list absorbs the whole remainder,
                        // even beyond its stock. For example, 7 left against a last party of 3
                        // gives ExpQty 7.
                        if (qnt >= Row.Qty)
                        {
                            if (Row == selectedPartyRows.partyRows[^1])
                            {
                                Row.ExpQty = qnt;
                                Row.ExpSumma = (Row.ExpQty == Row.Qty) ? Row.Summa : (!minusExpiring ? ((Row.Cost * Row.ExpQty).RoundAs(2)) : (((Row.Cost * Row.ExpQty) < Row.Qty ? Row.ExpQty : Row.Qty).RoundAs(2)));
                                qnt = 0;
                            }
                            else
                            {
                                Row.ExpQty = Row.Qty;
                                Row.ExpSumma = (Row.ExpQty == Row.Qty) ? Row.Summa : (!minusExpiring ? ((Row.Cost * Row.ExpQty).RoundAs(2)) : (((Row.Cost * Row.ExpQty) < Row.Qty ? Row.ExpQty : Row.Qty).RoundAs(2)));
                                qnt -= Row.Qty;
                            }
                        }
                        else
                        {
                            Row.ExpQty = qnt;
                            Row.ExpSumma = (Row.ExpQty == Row.Qty) ? Row.Summa : (!minusExpiring ? ((Row.Cost * Row.ExpQty).RoundAs(2)) : (((Row.Cost * Row.ExpQty) < Row.Qty ? Row.ExpQty : Row.Qty).RoundAs(2)));
                            qnt = 0;
                        }
                    }
                }
            }
            // The list is rebuilt as sorted dated parties followed by undated ones; this is the
            // order in which they are appended below.
            selectedPartyRows.partyRows = NotNullSortedBy.Concat(ListNull).ToList();
            //Сортируем по дате партии, при равенсмтве по введенной дате партии и строке документа
            if (selectedPartyRows.partyRows.Count > 1)
            {
                if (rule == "2")
                    partyRows.AddRange(selectedPartyRows.partyRows.OrderByDescending(ListRow => ListRow.IncomeDate).ThenBy(ListRow => ListRow.OrderNum).ThenBy(ListRow => ListRow.Row));
                else
                    partyRows.AddRange(selectedPartyRows.partyRows.OrderBy(ListRow => ListRow.IncomeDate).ThenBy(ListRow => ListRow.OrderNum).ThenBy(ListRow => ListRow.Row));
            }

            else
                partyRows = selectedPartyRows.partyRows;

            // Every party is appended, including those with ExpQty 0, and the returned expSumm is
            // the total of all their ExpSumma values.
            expSumm = 0;
            //Создаем лист распределенных партий в документе
            foreach (PartyRow Row in selectedPartyRows.partyRows)
            {
                PO.MTExpDocSelectedPartiesList.Add(Row.Clone());
                expSumm += Row.ExpSumma;
            }
        }
#endregion
#region event handles
        /// <summary>
        /// Обработка события изменения единиц измерения.
        /// </summary>
        /// <param name="unitCodeNew">Новый Код единицы измерения</param>
        /// <param name="unitCodeOld">Старый Код единицы измерения</param>
        /// <param name="mtExpGridRow">Строка в документе</param>
        private void UnitChanged(string unitCodeNew, string unitCodeOld, MTMoveSpecificationRow mtExpGridRow, bool distributeparties = true)
        {
            //поменять сокращенное нименование ед.измерения
            QntUnitCacheRow mtExpQntUnitCurrent = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCodeNew, false);
            // An unknown unit clears the brief and returns before any price conversion or
            // redistribution.
            if (mtExpQntUnitCurrent == null) //если ед.измерения не найдена
            {
                mtExpGridRow.UnitBrief = "";
                return;
            }
            // For a retail expense storage, the price is then converted from the old unit to the
            // new unit.
            mtExpGridRow.UnitBrief = mtExpQntUnitCurrent.Brief;
            //если для розничного склада - поменять цену
            if (_storageExpenseIsRetail)
                mtExpGridRow.Price = PriceHelper.GetPriceForUnit(unitCodeOld, unitCodeNew, mtExpGridRow.Price, mtExpGridRow.MTCode);
            //если настройка заполнения партий - поменять количество и распределить по партиям
            if (_distributeByFEFO && distributeparties)
            {
                // Old allocations for this row are removed by RowID before redistributing; the
                // distribution uses the unit and quantity now on the row.
                decimal expSumm = 0;
                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtExpGridRow.RowID);
                DistributeQtyByExpiredDate(mtExpGridRow.RowID, _storageExpense.Code, mtExpGridRow.MTCode, mtExpGridRow.UnitCode, mtExpGridRow.Quantity, ref expSumm);
                // The row's Summa becomes the party cost total, and the row is marked as having
                // parties selected.
                mtExpGridRow.Summa = expSumm;
                mtExpGridRow.IsPartySelected = true;
            }
        }

        private void MTMoveWithConfirmationGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
        {
            // A handle that resolves to no row leaves the party list untouched.
            MTMoveSpecificationRow? mtMoveWithConfirmationGridRow = (MTMoveSpecificationRow?)_mtMoveWithConfirmationGrid.Grid.GetRow(e.RowHandle);
            if (mtMoveWithConfirmationGridRow != null)
            {
                // The deleted row's party allocations are dropped, matched by the GridRow tag set
                // during distribution.
                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtMoveWithConfirmationGridRow.RowID);
                RowInfoChange?.Invoke((MTMoveSpecificationRow)_mtMoveWithConfirmationTableView.Grid.CurrentItem);
            }

        }
        #endregion
    }
}
#pragma warning restore IDE0032 // NOSONAR
