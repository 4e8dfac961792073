/*
 * Handles the grid events of a goods-move document whose rows are MTMoveSpecificationRow items
 * held in _mtMoveList. The handlers cover duplicating and editing rows through a party dialog,
 * moving rows, dropdown lookups for the code, unit, price and party columns, and recalculating a
 * row after a cell edit. They share PO.MTExpDocSelectedPartiesList, whose entries are tied to a
 * row by GridRow == RowID, so every code or quantity change must drop that row's entries before
 * parties are chosen again. When _distributeByFEFO is set, DistributeQtyByExpiredDate fills Summa
 * through its ref argument. The validation helpers throw ASException after focusing the bad field,
 * which stops a handler before any dialog opens.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using GoodsAvailabilityFilter = QuataVik.SME.Trade.UI.DropDown.GoodsAvailabilityFilter;

namespace QuataVik.SME.Trade.UI.Documents;

public partial class MTMoveWindow : TradeDocumentWindow<MTMove> {
	private void MTMoveGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e) {
		MTMoveSpecificationRow gridRow = (MTMoveSpecificationRow)_mtMoveGrid.Grid.GetRow(e.RowHandle);
		if (gridRow != null) {
			// Both storages must be valid before the dialog opens, because an ASException here
			// ends the handler.
			ValidateDocFields();
			GoodsSelectPartyWindow _selectAndCopyRowWindow = new GoodsSelectPartyWindow(DialogWindowMode.NewMode, this, gridRow);
			_selectAndCopyRowWindow.ShowDialog();
			int addedRows = _selectAndCopyRowWindow.AddedRows;
			if (addedRows != 0) {
				// Keeps the next row id past the rows the dialog added; for example, 10 plus 2
				// added rows gives 12.
				_maxRowID += addedRows;
				RowInfoChange.Invoke(gridRow);
			}
		}
	}

	private void MTMoveGrid_EditingRowWithDialog(object sender, DocumentGridEditingRowEventArgs e) {
		MTMoveSpecificationRow _sourceRow = (MTMoveSpecificationRow)_mtMoveGrid.Grid.GetRow(e.RowHandle);
		if (_sourceRow != null) {
			ValidateDocFields();
			GoodsSelectPartyWindow _selectAndCopyRowWindow = new GoodsSelectPartyWindow(e.AllowEdit ? DialogWindowMode.EditMode : DialogWindowMode.ViewMode, this, _sourceRow);
			// ShowDialog returns a nullable bool, and a closed dialog with no result converts to
			// false, so the row is not treated as edited.
			e.RowEdited = Convert.ToBoolean(_selectAndCopyRowWindow.ShowDialog());
			// Runs only when the flag is set and the row already had parties selected.
			if (_distributeByFEFO && _sourceRow.IsPartySelected && _distributeByFEFO) {
				decimal _selectedQty = 0;

				// Drops this row's earlier party entries so that the redistribution below starts
				// with none stored for it.
				PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == _sourceRow.RowID);
				DistributeQtyByExpiredDate(_sourceRow.RowID,
						_storageExpense.Code,
						_sourceRow.MTCode,
						_sourceRow.UnitCode,
						_sourceRow.Quantity,
						ref _selectedQty, "");
				// The amount the distribution produces through the ref argument becomes the row
				// sum.
				_sourceRow.Summa = _selectedQty;
				_sourceRow.IsPartySelected = true;
			}

			if (e.AllowEdit && e.RowEdited) {
				RowInfoChange?.Invoke(_sourceRow);
			}
		}
	}

	private void MTMoveGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e) {
		// The row handle is used directly as an index into _mtMoveList, which only holds while the
		// grid is unsorted and no rows are hidden.
		if (_mtMoveGrid.Grid.SortInfo.Count > 0 || _mtMoveTableView.Grid.VisibleRowCount != _mtMoveList.Count) {
			throw new ASException(SME.Common.Resources.NotAllowRowMoveInSortedGrid);
		}

		MTMoveSpecificationRow _mtMoveWindowRow = (MTMoveSpecificationRow)_mtMoveGrid.Grid.GetRow(e.RowHandle);
		if (_mtMoveWindowRow != null) {
			// Moving handle 3 up removes it at index 3 and inserts it at 2, swapping it with the
			// row above.
			_mtMoveList.RemoveAt(e.RowHandle);
			_mtMoveList.Insert(e.RowHandle - 1, _mtMoveWindowRow);
		}
	}

	private void MTMoveGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e) {
		if (_mtMoveGrid.Grid.SortInfo.Count > 0 || _mtMoveTableView.Grid.VisibleRowCount != _mtMoveList.Count) {
			throw new ASException(SME.Common.Resources.NotAllowRowMoveInSortedGrid);
		}

		MTMoveSpecificationRow _mtMoveWindowRow = (MTMoveSpecificationRow)_mtMoveGrid.Grid.GetRow(e.RowHandle);
		if (_mtMoveWindowRow != null) {
			// Moving handle 3 down reinserts the row at index 4 after its removal, which swaps it
			// with the row below.
			_mtMoveList.RemoveAt(e.RowHandle);
			_mtMoveList.Insert(e.RowHandle + 1, _mtMoveWindowRow);
		}
	}

	/// <summary>
	/// Checks the date and expense storage first, then the income storage. Each failure focuses the
	/// field and throws, so callers never reach a dialog with an empty or unknown storage.
	/// </summary>
	private void ValidateDocFields() {
		ValidateInnerDocFields();

		if (string.IsNullOrWhiteSpace(_storageIncome.Code)) {
			ControlsHelper.SetFocus(_storageIncome, true);
			throw new ASException(string.Format(SME.Common.Resources.FieldIsEmpty, Common.Resources.StorageIn));
		}

		if (!_storageIncome.DoValidate()) {
			ControlsHelper.SetFocus(_storageIncome, true);
			throw new ASException(string.Format(Common.Resources.StorageNotExist, _storageIncome.Code));
		}
	}

	/// <summary>
	/// Date, empty expense storage and unknown expense storage are checked in that order, and each
	/// gets its own message.
	/// </summary>
	private void ValidateInnerDocFields() {
		if (!_date.DoValidate()) {
			ControlsHelper.SetFocus(_date, true);
			throw new ASException(SME.Common.Resources.ValidateEmptyDate);
		}

		if (string.IsNullOrWhiteSpace(_storageExpense.Code)) {
			ControlsHelper.SetFocus(_storageExpense, true);
			throw new ASException(SME.Common.Resources.ValidEmptyExpenseStorage);
		}

		if (!_storageExpense.DoValidate()) {
			ControlsHelper.SetFocus(_storageExpense, true);
			throw new ASException(string.Format(Common.Resources.StorageNotExist, _storageExpense.Code));
		}
	}

	private void MTMoveGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e) {
		// The row can be null, which the code column tolerates because its lookup needs only the
		// header fields.
		MTMoveSpecificationRow _mtMoveGridRow = (MTMoveSpecificationRow)_mtMoveGrid.Grid.GetRow(e.RowHandle);
		if (e.Column == _mtCodeCol) {
			ValidateInnerDocFields();
			// The goods filter is told whether this expense storage may go negative, so its list
			// fits what the storage allows.
			bool _isNegativeExpense = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_storageExpense.Code);
			GoodsAvailabilityFilter _view = new GoodsAvailabilityFilter(_date.EditValue.Value, _storageExpense.Code, _storageExpenseIsRetail, false, _isNegativeExpense);
			ModalBrowser _browser = new ModalBrowser(_view) {
				LookUpValue = e.Value,
				Owner = e.Owner,
				Left = e.Left,
				Top = e.Top
			};

			// Show returns true only when the user picked a row; otherwise the cell keeps its
			// value.
			if (_browser.Show(false)) {
				e.NewValue = _view.ValueMember(_browser.SelectedRowIndex);
			}
		} else if (e.Column == _unitCodeCol) {
			if (_mtMoveGridRow != null) {
				MTQntUnits _view = new MTQntUnits(_mtMoveGridRow.MTCode);
				ModalBrowser _browser = new ModalBrowser(_view) {
					LookUpValue = e.Value,
					Owner = e.Owner,
					Left = e.Left,
					Top = e.Top
				};

				if (_browser.Show(false)) {
					e.NewValue = _view.ValueMember(_browser.SelectedRowIndex);
				}
			}
		} else if (e.Column == _priceCol) {
			// Price picking applies only to a retail expense storage. The unit's coefficient is
			// needed to list retail prices per chosen unit.
			if (_storageExpenseIsRetail && _mtMoveGridRow != null) {
				MaterialCacheRow.QntUnitRow _qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(_mtMoveGridRow.MTID, _mtMoveGridRow.UnitCode, false);

				if (_qntUnitRow != null) {
					MTRetailQtyAndPrice _view = new MTRetailQtyAndPrice(_mtMoveGridRow.MTCode, _qntUnitRow.Coef, _storageExpense.Code, _date.EditValue.Value);
					ModalBrowser _browser = new ModalBrowser(_view) {
						LookUpValue = _mtMoveGridRow.UnitCode,
						Owner = e.Owner,
						Left = e.Left,
						Top = e.Top
					};
					if (_browser.Show(false)) {
						// The price is read from the picked row's comment member. Price 150.5 and
						// quantity 3 give a sum of 451.50.
						_mtMoveGridRow.Price = Convert.ToDecimal(_view.CommentMember(_browser.SelectedRowIndex));
						_mtMoveGridRow.Summa = (_mtMoveGridRow.Price * _mtMoveGridRow.Quantity).RoundAs(2);
					}
				}
			}
		} else if (e.Column == _partyCol) {
			if (_mtMoveGridRow != null) {
				// These checks run without moving focus, unlike ValidateInnerDocFields.
				if (!_date.DoValidate()) {
					throw new ASException(SME.Common.Resources.ValidateEmptyDate);
				}
				if (string.IsNullOrWhiteSpace(_mtMoveGridRow.MTCode)) {
					throw new ASException(SME.Common.Resources.ValidateEmptyCode);
				}
				if (string.IsNullOrWhiteSpace(_storageExpense.Code)) {
					throw new ASException(SME.Common.Resources.ValidEmptyExpenseStorage);
				}

				MaterialCacheRow _material = TradeSettings.TradeCacheService.Material.GetItem(_mtMoveGridRow.MTCode, false);
				// The party window works in the material's base unit, so quantity is scaled by the
				// unit coefficient. For example, 2 units with coefficient 12 give 24, rounded to 3
				// decimals.
				decimal _quantity = (_mtMoveGridRow.Quantity * PriceHelper.GetMTQntUnitCoeff(_material.MTCode, _mtMoveGridRow.UnitCode, true)).RoundAs(3);
				MTSelectPartyWindow _selectParty = new MTSelectPartyWindow(
					_storageExpense.Code,
					_date.EditValue.Value,
					_mtMoveGridRow.MTCode,
					_material.Unit,
					_quantity,
					_mtMoveGridRow.RowID,
					PO.StoredInDb && !IsDraftOrDeleted) { MTExpDocSelectedPartiesList = PO.MTExpDocSelectedPartiesList };
				_selectParty.Load();
				_selectParty.Owner = this;
				if (_selectParty.ShowDialog().Value) {
					// The shared party list is passed in and replaced only when the dialog is
					// confirmed, so a cancel leaves it unchanged.
					PO.MTExpDocSelectedPartiesList = _selectParty.MTExpDocSelectedPartiesList;
					if (_selectParty.IsPartySelected != null) {
						_mtMoveGridRow.MTID = _material.Id;
						_mtMoveGridRow.MTName = _material.Caption;
						// The selected total is in the base unit, so the row's unit is reset to
						// the material's base unit to match.
						_mtMoveGridRow.Quantity = _selectParty.TotalExpQty;
						string oldUnitCode = _mtMoveGridRow.UnitCode;
						_mtMoveGridRow.UnitCode = _material.Unit;						
						_mtMoveGridRow.UnitBrief = _material.UnitRow.Brief;
						if (_distributeByFEFO) {
							// Unit conversion is applied only in the distribution mode, with its
							// final flag set to false.
							UnitChanged(_material.Unit, oldUnitCode, _mtMoveGridRow, false);
						}
						// Sum is the selected total times the row price, rounded to 2 decimals.
						_mtMoveGridRow.Summa = (_selectParty.TotalExpQty * _mtMoveGridRow.Price).RoundAs(2);
						_mtMoveGridRow.IsPartySelected = (bool)_selectParty.IsPartySelected;
						_mtMoveGridRow.ValidateWithoutResponse();
						_mtMoveGrid.Grid.RefreshRow(e.RowHandle);
					}
				}
			}
		}
	}

	private void MTMoveTableView_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e) {
		MTMoveSpecificationRow mtMoveGridRow = (MTMoveSpecificationRow)_mtMoveGrid.Grid.GetRow(e.RowHandle);

		if (mtMoveGridRow == null) {
			return;
		}

		// An empty string stands for a missing old value in the comparisons below.
		string _oldValue = "";
		if (e.OldValue != null) {
			_oldValue = e.OldValue.ToString();
		}
		if (e.Column == _mtCodeCol) {
			try {
				// Clearing the code wipes the row and its party entries back to an empty line.
				if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString())) {
					PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtMoveGridRow.RowID);
					mtMoveGridRow.MTID = -1;
					mtMoveGridRow.MTCode = "";
					mtMoveGridRow.MTName = "";
					mtMoveGridRow.UnitCode = "";
					mtMoveGridRow.UnitBrief = "";
					mtMoveGridRow.RowDescription = "";
					mtMoveGridRow.Price = 0;
					mtMoveGridRow.Summa = 0;
					mtMoveGridRow.IsPartySelected = false;
				} else {
					// A real switch from one non-empty code to another invalidates parties chosen
					// for the old code. Entering a first code leaves them as they are.
					if ((e.OldValue != null) && (!string.IsNullOrWhiteSpace(_oldValue)) && (_oldValue != e.Value.ToString())) {
						PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtMoveGridRow.RowID);
						mtMoveGridRow.Summa = 0;
						mtMoveGridRow.IsPartySelected = false;
					}
					string _gridValue = e.Value.ToString();
					// A code already used in another row needs confirmation. Answering No blanks
					// the code and returns, and the finally block still raises RowInfoChange.
					foreach (MTMoveSpecificationRow _mtMoveWindowRow in _mtMoveList) {
						if ((mtMoveGridRow != _mtMoveWindowRow) && (_gridValue == _mtMoveWindowRow.MTCode)) {
							if (MessageBox.Show(string.Format(Common.Resources.MTExistInMTList, _gridValue), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.No) {
								mtMoveGridRow.MTCode = "";
								return;
							}
							break;
						}
					}
					if (!string.IsNullOrWhiteSpace(_gridValue)) {
						MaterialCacheRow _material = TradeSettings.TradeCacheService.Material.GetItem(_gridValue, true);
						mtMoveGridRow.MTID = _material.Id;
						mtMoveGridRow.MTName = _material.Caption;
						// The unit lookup is rebuilt so the unit column lists only this material's
						// units.
						_unitCodeCol.DataView = new MTQntUnits(_material.MTCode);
						mtMoveGridRow.IsPartySelected = false;
						mtMoveGridRow.UnitCode = _material.Unit;
						mtMoveGridRow.UnitBrief = _material.UnitRow.Brief;
						_unitCodeCol.DataView = new MTQntUnits(_material.MTCode);

						// From a wholesale storage, a price is taken from the selected price type
						// only when the income storage is retail. From a retail storage, the first
						// row of the storage's retail prices is used.
						if (!_storageExpenseIsRetail) {
							if (_storageIncomeIsRetail) {
								mtMoveGridRow.Price = PriceHelper.GetPriceForGivenPriceListAndVATType(_pricesTypes.Code, "2", mtMoveGridRow.MTID, mtMoveGridRow.UnitCode, _date.EditValue.Value, "AMD");
							}
						} else {
							MaterialCacheRow.QntUnitRow _qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtMoveGridRow.MTID, mtMoveGridRow.UnitCode, false);
							if (_qntUnitRow != null) {
								MTRetailQtyAndPriceDataProvider.Param _param = new MTRetailQtyAndPriceDataProvider.Param {
									MTCode = mtMoveGridRow.MTCode,
									Storage = _storageExpense.Code,
									Date = _date.EditValue,
									UnitCoef = _qntUnitRow.Coef
								};

								List<MTRetailQtyAndPriceDataProvider.DataRow> _rows = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(_param);

								if (_rows.Count > 0) {
									mtMoveGridRow.Price = _rows[0].Price;
								}

								MTRetailQtyAndPrice _dataView = new MTRetailQtyAndPrice(mtMoveGridRow.MTCode, _qntUnitRow.Coef, _storageExpense.Code, _date.EditValue);
								_priceCol.DataView = _dataView;
							}
						}
						// Any price filled in above is applied to the current quantity, rounded to
						// 2 decimals.
						mtMoveGridRow.Summa = (mtMoveGridRow.Price * mtMoveGridRow.Quantity).RoundAs(2);
					} else {
						throw new Exception();
					}

					// In distribution mode the sum comes from the distribution and overwrites the
					// sum just computed.
					if (_distributeByFEFO) {
						decimal _selectedQty = 0;

						DistributeQtyByExpiredDate(mtMoveGridRow.RowID,
							_storageExpense.Code,
							mtMoveGridRow.MTCode,
							mtMoveGridRow.UnitCode,
							mtMoveGridRow.Quantity,
							ref _selectedQty);
						mtMoveGridRow.Summa = _selectedQty;
						mtMoveGridRow.IsPartySelected = true;
					}

				}
			} catch (Exception ex) {
				mtMoveGridRow.MTID = -1;
				mtMoveGridRow.MTCode = "";
				mtMoveGridRow.MTName = "";
				mtMoveGridRow.UnitCode = "";
				mtMoveGridRow.UnitBrief = "";
				mtMoveGridRow.RowDescription = "";
				mtMoveGridRow.Quantity = 0;
				mtMoveGridRow.Summa = 0;
				if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString())) {
					Settings.ErrorHandler(ex);
				}
			} finally {
				RowInfoChange?.Invoke(mtMoveGridRow);
			}

		} else if (e.Column == _unitCodeCol) {
			try {
				// An empty unit value changes nothing, but RowInfoChange is still raised.
				if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString())) {
					QntUnitCacheRow _unitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString(), true);
					mtMoveGridRow.UnitBrief = (_unitRow == null) ? "" : _unitRow.Brief;
					UnitChanged(e.Value.ToString(), _oldValue, mtMoveGridRow);
					// The price is recalculated only when goods move from a wholesale to a retail
					// storage.
					if (!_storageExpenseIsRetail && _storageIncomeIsRetail) {

						// With no price type chosen, the current price is converted from the old
						// unit to the new one.
						if (string.IsNullOrWhiteSpace(_pricesTypes.Code)) {
							mtMoveGridRow.Price = PriceHelper.GetPriceForUnit(_oldValue, Convert.ToString(e.Value), mtMoveGridRow.Price, mtMoveGridRow.MTCode);
						} else {
							PricesDataProvider.DataRow _priceRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(
								_pricesTypes.Code,
								mtMoveGridRow.MTID,
								e.Value.ToString(),
								_date.EditValue.Value,
								"AMD"
							);
							// A zero price-list price counts as missing, so the code falls back to
							// converting the current price.
							if(_priceRow.Price != 0) {
								mtMoveGridRow.Price = _priceRow.Price;
							}else {
								mtMoveGridRow.Price = PriceHelper.GetPriceForUnit(_oldValue, Convert.ToString(e.Value), mtMoveGridRow.Price, mtMoveGridRow.MTCode);
							}
							
						}
                    
					}
					mtMoveGridRow.Summa = (mtMoveGridRow.Price * mtMoveGridRow.Quantity).RoundAs(2);
				}
				RowInfoChange?.Invoke(mtMoveGridRow);
			} catch (Exception ex) {
				Settings.ErrorHandler(ex);
			}
		} else if (e.Column == _quantityCol) {

            // A null old value converts to 0, so typing the first quantity into an empty cell goes
            // through the zero-old-value path.
            if (Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.Value)) {
				if (Convert.ToDecimal(e.OldValue) != 0) {
					if(_distributeByFEFO) {
						PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtMoveGridRow.RowID);

						decimal _selectedQty = 0;

						DistributeQtyByExpiredDate(mtMoveGridRow.RowID, _storageExpense.Code, mtMoveGridRow.MTCode, mtMoveGridRow.UnitCode, Convert.ToDecimal(e.Value), ref _selectedQty);
						mtMoveGridRow.Summa = _selectedQty;
						mtMoveGridRow.IsPartySelected = true;

					}else {
						// Outside distribution mode, a changed quantity no longer matches the
						// chosen parties, so the user is told and the row's parties are cleared.
						if (mtMoveGridRow.IsPartySelected) {
							MessageBox.Show(Common.Resources.ForRowSelectedParties, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
						}
						PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtMoveGridRow.RowID);
						mtMoveGridRow.IsPartySelected = false;
					}
				}else if (_distributeByFEFO){
					decimal _selectedQty = 0;

					DistributeQtyByExpiredDate(mtMoveGridRow.RowID, _storageExpense.Code, mtMoveGridRow.MTCode, mtMoveGridRow.UnitCode, Convert.ToDecimal(e.Value), ref _selectedQty);
					mtMoveGridRow.Summa = _selectedQty;
					mtMoveGridRow.IsPartySelected = true;
				}

			}

			// With either storage retail, the sum is quantity times price and is not rounded,
			// replacing any distributed sum. For two wholesale storages, the sum is cleared unless
			// distribution set it.
			if (_storageExpenseIsRetail || _storageIncomeIsRetail) {
				mtMoveGridRow.Summa = mtMoveGridRow.Quantity * mtMoveGridRow.Price;
			} else if (!_distributeByFEFO) {
				mtMoveGridRow.Summa = 0;
			}
		} else if (e.Column == _priceCol) {
			// A real price change recomputes the sum from the new price, rounded to 2 decimals.
			if (Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.Value)) {
				mtMoveGridRow.Price = Convert.ToDecimal(e.Value);
				mtMoveGridRow.Summa = (mtMoveGridRow.Price * mtMoveGridRow.Quantity).RoundAs(2);
			}
		}

	}
}
