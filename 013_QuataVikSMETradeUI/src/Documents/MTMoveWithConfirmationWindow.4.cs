/*
 * Handles the goods-move document's specification grid. It adds, duplicates, edits and reorders
 * rows, and it opens the pickers behind the goods, unit, retail price and party cells. Rows are
 * kept in _mtMoveWithConfirmationList, and _maxRowID supplies each new row's RowID, so every add
 * path must advance it, including by the count the party-selection dialog reports. Before a row is
 * created the header is validated: ValidateDocFields and ValidateInnerDocFields focus the
 * offending control and throw ASException, which aborts the grid action. When _distributeByFEFO is
 * set, duplicated and re-edited rows get their quantity distributed by expiry date, and Summa is
 * taken from the resulting cost.
 */
using System;
using System.Collections.ObjectModel;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.OtherWindows;

namespace QuataVik.SME.Trade.UI.Documents;

public partial class MTMoveWithConfirmationWindow : TradeDocumentWindow<QuataVik.SME.Trade.Common.Models.Documents.MTMoveWithConfirmation>
{
	/// <summary>
	/// Adds a blank row with the next RowID and its party flag cleared. e.RowNumber points the grid
	/// at the new last row.
	/// </summary>
	private void MTMoveWithConfirmationGrid_AddingRow(object? sender, QuataVik.SME.Core.UI.Controls.DocumentGridAddingRowEventArgs e)
	{
		ValidateDocFields();
		if (string.IsNullOrWhiteSpace(_storageExpense.Code))
		{
			QuataVik.SME.Core.UI.Helpers.ControlsHelper.SetFocus(_storageExpense);
			throw new QuataVik.SME.Core.UI.ASException(QuataVik.SME.Common.Resources.ValidEmptyExpenseStorage);
		}
		_mtMoveWithConfirmationList.Add(new MTMoveSpecificationRow
		{
			IsPartySelected = false,
			RowID = _maxRowID
		});
		// The counter moves on only after the row has taken its current value, so RowIDs stay
		// unique as long as every add path advances it.
		_maxRowID++;
		e.RowNumber = _mtMoveWithConfirmationList.Count - 1;
		// Subscribers of RowInfoChange receive the new row. With no subscriber the method ends
		// after the add.
		RowInfoChangeEventHandler? rowInfoChange = this.RowInfoChange;
		if (rowInfoChange == null)
		{
			return;
		}
		ObservableCollection<MTMoveSpecificationRow> mtMoveWithConfirmationList = _mtMoveWithConfirmationList;
		rowInfoChange(mtMoveWithConfirmationList[mtMoveWithConfirmationList.Count - 1]);
	}

	/// <summary>
	/// Copies the row under e.RowHandle and does nothing if the handle does not resolve to a
	/// MTMoveSpecificationRow. Only the date and expense storage are checked here, not income
	/// storage.
	/// </summary>
	private void MTMoveWithConfirmationGrid_DuplicatingRow(object? sender, QuataVik.SME.Core.UI.Controls.DocumentGridDuplicatingRowEventArgs e)
	{
		if (((DevExpress.Xpf.Grid.DataControlBase)_mtMoveWithConfirmationGrid.Grid).GetRow(e.RowHandle) is MTMoveSpecificationRow sourceRow)
		{
			if (!_date.DoValidate())
			{
				QuataVik.SME.Core.UI.Helpers.ControlsHelper.SetFocus(_date);
				throw new QuataVik.SME.Core.UI.ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
			}
			if (string.IsNullOrWhiteSpace(_storageExpense.Code))
			{
				QuataVik.SME.Core.UI.Helpers.ControlsHelper.SetFocus(_storageExpense);
				throw new QuataVik.SME.Core.UI.ASException(QuataVik.SME.Common.Resources.ValidEmptyExpenseStorage);
			}
			MTMoveSpecificationRow newRow = new MTMoveSpecificationRow();
			// After cloning, the party flag and RowID are reset, so the copy does not pick up
			// party selections, which are matched to rows by RowID.
			sourceRow.Clone(newRow);
			newRow.IsPartySelected = false;
			newRow.RowID = _maxRowID;
			_mtMoveWithConfirmationList.Add(newRow);
			decimal cost = default(decimal);
			// Under FEFO the copy's quantity is spread across batches for newRow.RowID, and the
			// cost returned by ref becomes Summa. Otherwise Summa stays as cloned.
			if (_distributeByFEFO)
			{
				DistributeQtyByExpiredDate(newRow.RowID, _storageExpense.Code, newRow.MTCode, newRow.UnitCode, newRow.Quantity, ref cost);
				newRow.Summa = cost;
				newRow.IsPartySelected = true;
			}
			_maxRowID++;
			e.NewRowNumber = _mtMoveWithConfirmationList.Count - 1;
		}
	}

	/// <summary>
	/// GoodsSelectPartyWindow adds the rows itself and only reports AddedRows back. _maxRowID is
	/// advanced by that count so that later RowIDs do not collide with them.
	/// </summary>
	private void MTMoveWithConfirmationGrid_AddingRowWithDialog(object? sender, QuataVik.SME.Core.UI.Controls.DocumentGridAddingRowEventArgs e)
	{
		ValidateDocFields();
		GoodsSelectPartyWindow goodsSelectPartyWindow = new GoodsSelectPartyWindow(QuataVik.SME.Core.UI.DialogWindowMode.NewMode, this);
		goodsSelectPartyWindow.ShowDialog();
		int addedRows = goodsSelectPartyWindow.AddedRows;
		if (addedRows != 0)
		{
			_maxRowID += addedRows;
			RowInfoChangeEventHandler? rowInfoChange = this.RowInfoChange;
			if (rowInfoChange != null)
			{
				ObservableCollection<MTMoveSpecificationRow> mtMoveWithConfirmationList = _mtMoveWithConfirmationList;
				rowInfoChange(mtMoveWithConfirmationList[mtMoveWithConfirmationList.Count - 1]);
			}
		}
	}

	/// <summary>
	/// Same as adding with the dialog, but the dialog is seeded with the source row as a template.
	/// </summary>
	private void MTMoveWithConfirmationGrid_DuplicatingRowWithDialog(object? sender, QuataVik.SME.Core.UI.Controls.DocumentGridDuplicatingRowEventArgs e)
	{
		if (((DevExpress.Xpf.Grid.DataControlBase)_mtMoveWithConfirmationGrid.Grid).GetRow(e.RowHandle) is MTMoveSpecificationRow sourceRow)
		{
			ValidateDocFields();
			GoodsSelectPartyWindow goodsSelectPartyWindow = new GoodsSelectPartyWindow(QuataVik.SME.Core.UI.DialogWindowMode.NewMode, this, sourceRow);
			goodsSelectPartyWindow.ShowDialog();
			int addedRows = goodsSelectPartyWindow.AddedRows;
			if (addedRows != 0)
			{
				_maxRowID += addedRows;
				// The notification carries the source row, not the rows the dialog added.
				RowInfoChange(sourceRow);
			}
		}
	}

	private void MTMoveWithConfirmationGrid_EditingRowWithDialog(object? sender, QuataVik.SME.Core.UI.Controls.DocumentGridEditingRowEventArgs e)
	{
		if (((DevExpress.Xpf.Grid.DataControlBase)_mtMoveWithConfirmationGrid.Grid).GetRow(e.RowHandle) is MTMoveSpecificationRow sourceRow)
		{
			ValidateDocFields();
			// The dialog opens in edit mode only when the grid allows editing, otherwise in view
			// mode. A null dialog result converts to false.
			GoodsSelectPartyWindow goodsSelectPartyWindow = new GoodsSelectPartyWindow(e.AllowEdit ? QuataVik.SME.Core.UI.DialogWindowMode.EditMode : QuataVik.SME.Core.UI.DialogWindowMode.ViewMode, this, sourceRow);
			e.RowEdited = Convert.ToBoolean(goodsSelectPartyWindow.ShowDialog());
			// Under FEFO, a row already tied to parties has its old party entries for this RowID
			// removed and the distribution redone from its current quantity. This keeps
			// allocations in step with the edited row, and it runs whether or not the dialog was
			// confirmed.
			if (_distributeByFEFO && sourceRow.IsPartySelected && _distributeByFEFO)
			{
				decimal cost = default(decimal);
				((MTMoveWithConfirmationBase)base.PO).MTExpDocSelectedPartiesList.RemoveAll((PartyRow x) => x.GridRow == sourceRow.RowID);
				DistributeQtyByExpiredDate(sourceRow.RowID, _storageExpense.Code, sourceRow.MTCode, sourceRow.UnitCode, sourceRow.Quantity, ref cost);
				sourceRow.Summa = cost;
				sourceRow.IsPartySelected = true;
			}
			// Listeners are told only when editing was allowed and the dialog was confirmed.
			if (e.AllowEdit && e.RowEdited)
			{
				this.RowInfoChange?.Invoke(sourceRow);
			}
		}
	}

	private void MTMoveWithConfirmationGrid_MovingRowUp(object? sender, QuataVik.SME.Core.UI.Controls.DocumentGridMovingRowUpOrDownEventArgs e)
	{
		// Reordering moves items in the backing list itself. That matches the on-screen order only
		// when the grid has no sort and shows every row, so sorted or partly hidden views are
		// refused.
		if (_mtMoveWithConfirmationGrid.Grid.SortInfo.Count > 0 || _mtMoveWithConfirmationTableView.Grid.VisibleRowCount != _mtMoveWithConfirmationList.Count)
		{
			throw new QuataVik.SME.Core.UI.ASException(QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);
		}
		if (((DevExpress.Xpf.Grid.DataControlBase)_mtMoveWithConfirmationGrid.Grid).GetRow(e.RowHandle) is MTMoveSpecificationRow item)
		{
			// The row handle is used as the list index. For example, moving handle 3 up removes
			// index 3 and reinserts the row at index 2.
			_mtMoveWithConfirmationList.RemoveAt(e.RowHandle);
			_mtMoveWithConfirmationList.Insert(e.RowHandle - 1, item);
		}
	}

	private void MTMoveWithConfirmationGrid_MovingRowDown(object? sender, QuataVik.SME.Core.UI.Controls.DocumentGridMovingRowUpOrDownEventArgs e)
	{
		if (_mtMoveWithConfirmationGrid.Grid.SortInfo.Count > 0 || _mtMoveWithConfirmationTableView.Grid.VisibleRowCount != _mtMoveWithConfirmationList.Count)
		{
			throw new QuataVik.SME.Core.UI.ASException(QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);
		}
		if (((DevExpress.Xpf.Grid.DataControlBase)_mtMoveWithConfirmationGrid.Grid).GetRow(e.RowHandle) is MTMoveSpecificationRow item)
		{
			// Mirror of moving up: handle 3 is removed and reinserted at index 4.
			_mtMoveWithConfirmationList.RemoveAt(e.RowHandle);
			_mtMoveWithConfirmationList.Insert(e.RowHandle + 1, item);
		}
	}

	/// <summary>
	/// Full header check. The inner checks run first, then income storage must be non-blank and
	/// must pass its own validation. A blank code and an unknown code give different messages.
	/// </summary>
	private void ValidateDocFields()
	{
		ValidateInnerDocFields();
		if (string.IsNullOrWhiteSpace(_storageIncome.Code))
		{
			QuataVik.SME.Core.UI.Helpers.ControlsHelper.SetFocus(_storageIncome);
			throw new QuataVik.SME.Core.UI.ASException(string.Format(QuataVik.SME.Common.Resources.FieldIsEmpty, QuataVik.SME.Trade.Common.Resources.StorageIn));
		}
		if (!_storageIncome.DoValidate())
		{
			QuataVik.SME.Core.UI.Helpers.ControlsHelper.SetFocus(_storageIncome);
			throw new QuataVik.SME.Core.UI.ASException(string.Format(QuataVik.SME.Trade.Common.Resources.StorageNotExist, _storageIncome.Code));
		}
	}

	/// <summary>
	/// Checks only the date and expense storage. The goods picker uses this alone, because it does
	/// not depend on income storage.
	/// </summary>
	private void ValidateInnerDocFields()
	{
		if (!_date.DoValidate())
		{
			QuataVik.SME.Core.UI.Helpers.ControlsHelper.SetFocus(_date);
			throw new QuataVik.SME.Core.UI.ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
		}
		if (string.IsNullOrWhiteSpace(_storageExpense.Code))
		{
			QuataVik.SME.Core.UI.Helpers.ControlsHelper.SetFocus(_storageExpense);
			throw new QuataVik.SME.Core.UI.ASException(QuataVik.SME.Common.Resources.ValidEmptyExpenseStorage);
		}
		if (!_storageExpense.DoValidate())
		{
			QuataVik.SME.Core.UI.Helpers.ControlsHelper.SetFocus(_storageExpense);
			throw new QuataVik.SME.Core.UI.ASException(string.Format(QuataVik.SME.Trade.Common.Resources.StorageNotExist, _storageExpense.Code));
		}
	}

	/// <summary>
	/// Opens the picker for the clicked column. Goods and unit choices return through e.NewValue,
	/// while price and party choices write straight into the row.
	/// </summary>
	private void MTMoveWithConfirmationGrid_ClickDropDown(object? sender, QuataVik.SME.Core.UI.Controls.DocumentGridClickDropDownEventArgs e)
	{
		// row can be null. The goods column does not need it, and the other columns return when it
		// is missing.
		MTMoveSpecificationRow? row = ((DevExpress.Xpf.Grid.DataControlBase)_mtMoveWithConfirmationGrid.Grid).GetRow(e.RowHandle) as MTMoveSpecificationRow;
		if (e.Column == _mtCodeCol)
		{
			ValidateInnerDocFields();
			// The goods list is filtered by date, expense storage and retail flag, and by whether
			// that storage allows negative expense.
			bool negativExpAllow = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_storageExpense.Code);
			GoodsAvailabilityFilter goodsAvailabilityFilter = new GoodsAvailabilityFilter(_date.EditValue.Value, _storageExpense.Code, _storageExpenseIsRetail, false, negativExpAllow);
			ModalBrowser modalBrowser = new ModalBrowser(goodsAvailabilityFilter)
			{
				LookUpValue = e.Value,
				Owner = e.Owner,
				Left = e.Left,
				Top = e.Top
			};
			if (modalBrowser.Show())
			{
				e.NewValue = goodsAvailabilityFilter.ValueMember(modalBrowser.SelectedRowIndex);
			}
		}
		else if (e.Column == _unitCodeCol)
		{
			if (row == null)
			{
				return;
			}
			// Units offered are limited to those of the row's goods.
			MTQntUnits qntUnits = new MTQntUnits(row.MTCode);
			ModalBrowser unitBrowser = new ModalBrowser(qntUnits)
			{
				LookUpValue = e.Value,
				Owner = e.Owner,
				Left = e.Left,
				Top = e.Top
			};
			if (unitBrowser.Show())
			{
				e.NewValue = qntUnits.ValueMember(unitBrowser.SelectedRowIndex);
			}
		}
		else if (e.Column == _priceCol)
		{
			// Price picking applies only to a retail expense storage.
			if (!_storageExpenseIsRetail || row == null)
			{
				return;
			}
			// The unit coefficient is passed to the retail price list. Without a cached unit for
			// the row's goods, the picker is skipped.
			QuataVik.SME.Trade.Common.Models.Caches.MaterialCacheRow.QntUnitRow qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTID, row.UnitCode);
			if (qntUnit == null)
			{
				return;
			}
			MTRetailQtyAndPrice retailQtyAndPrice = new MTRetailQtyAndPrice(row.MTCode, qntUnit.Coef, _storageExpense.Code, _date.EditValue.Value);
			ModalBrowser priceBrowser = new ModalBrowser(retailQtyAndPrice)
			{
				LookUpValue = row.UnitCode,
				Owner = e.Owner,
				Left = e.Left,
				Top = e.Top
			};
			if (priceBrowser.Show())
			{
				// Price is read from the selected entry's comment member, and Summa becomes price
				// times quantity at 2 decimals, e.g. 1.333 × 3 = 3.999 gives 4.00.
				row.Price = Convert.ToDecimal(retailQtyAndPrice.CommentMember(priceBrowser.SelectedRowIndex));
				row.Summa = (row.Price * row.Quantity).RoundAs(2);
			}
		}
		else
		{
			if (e.Column != _partyCol || row == null)
			{
				return;
			}
			// Unlike the other paths, these checks throw without moving focus.
			if (!_date.DoValidate())
			{
				throw new QuataVik.SME.Core.UI.ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
			}
			if (string.IsNullOrWhiteSpace(row.MTCode))
			{
				throw new QuataVik.SME.Core.UI.ASException(QuataVik.SME.Common.Resources.ValidateEmptyCode);
			}
			if (string.IsNullOrWhiteSpace(_storageExpense.Code))
			{
				throw new QuataVik.SME.Core.UI.ASException(QuataVik.SME.Common.Resources.ValidEmptyExpenseStorage);
			}
			MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);
			// The expected quantity is in the goods' base unit: quantity times the unit
			// coefficient at 3 decimals, e.g. 2 units with coefficient 12 give 24.
			decimal expectedExpQty = (row.Quantity * QuataVik.SME.Trade.UI.Helpers.PriceHelper.GetMTQntUnitCoeff(item.MTCode, row.UnitCode)).RoundAs(3);
			// The window starts from the document's current party list, so existing picks for this
			// row are shown.
			MTSelectPartyWindow selectPartyWindow = new MTSelectPartyWindow(_storageExpense.Code, _date.EditValue.Value, row.MTCode, item.Unit, expectedExpQty, row.RowID, base.PO.StoredInDb && !base.IsDraftOrDeleted || !_storageExpenseAvailable)
			{
				MTExpDocSelectedPartiesList = ((MTMoveWithConfirmationBase)base.PO).MTExpDocSelectedPartiesList
			};
			selectPartyWindow.Load();
			selectPartyWindow.Owner = this;
			if (selectPartyWindow.ShowDialog().Value)
			{
				((MTMoveWithConfirmationBase)base.PO).MTExpDocSelectedPartiesList = selectPartyWindow.MTExpDocSelectedPartiesList;
				// Row fields are rewritten only when the dialog reports a selection state. The
				// quantity becomes the total picked in the base unit, so UnitCode is switched to
				// the base unit and the previous code is kept for UnitChanged under FEFO.
				if (selectPartyWindow.IsPartySelected.HasValue)
				{
					row.MTID = item.Id;
					row.MTName = item.Caption;
					row.Quantity = selectPartyWindow.TotalExpQty;
					string unitCode = row.UnitCode;
					row.UnitCode = item.Unit;
					row.UnitBrief = item.UnitRow.Brief;
					if (_distributeByFEFO)
					{
						UnitChanged(item.Unit, unitCode, row);
					}
					// Summa is recomputed from the picked total at 2 decimals, then the row is
					// revalidated and redrawn in the grid.
					row.Summa = (selectPartyWindow.TotalExpQty * row.Price).RoundAs(2);
					row.IsPartySelected = selectPartyWindow.IsPartySelected.Value;
					row.ValidateWithoutResponse();
					((DevExpress.Xpf.Grid.DataControlBase)_mtMoveWithConfirmationGrid.Grid).RefreshRow(e.RowHandle);
				}
			}
		}
	}
}
