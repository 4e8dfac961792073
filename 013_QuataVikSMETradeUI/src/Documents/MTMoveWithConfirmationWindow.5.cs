/*
 * Handles cell edits in the specification grid, changes of the expense and income storages, and
 * barcode scanning for a material move window. Edits in the material code, unit, quantity and
 * price columns recompute a row's material data, price, sum and party flag. They also keep
 * PO.MTExpDocSelectedPartiesList in step with rows by RowID. Storage changes refresh the retail
 * and availability flags that decide how prices are taken, then redistribute or clear party
 * selections for every row. Scanner input and Enter in the barcode box both go through ScannerAdd,
 * which appends a row or merges into one according to the scanner mode parameter.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents
{
	public partial class MTMoveWithConfirmationWindow : TradeDocumentWindow<Common.Models.Documents.MTMoveWithConfirmation>
	{
		#region Grid column Changed

		/// <summary>
		/// Dispatches on the edited column. The old value is kept as string s, so a code change can
		/// be told from a first entry and a unit change can convert the old price.
		/// </summary>
		private void MTMoveWithConfirmationTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			MTMoveSpecificationRow gridRow = (MTMoveSpecificationRow)_mtMoveWithConfirmationGrid.Grid.GetRow(e.RowHandle);
			if (gridRow == null) return;
			string s = "";

			if (e.OldValue != null)
			{
				s = e.OldValue.ToString();
			}

			if (e.Column == _mtCodeCol)
			{
				try
				{
					// Clearing the code empties the row and drops its parties; MTID -1 marks a row
					// with no material. Quantity is kept here, unlike in the catch below.
					if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()))
					{
						PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == gridRow.RowID);
						gridRow.MTID = -1;
						gridRow.MTCode = "";
						gridRow.MTName = "";
						gridRow.UnitCode = "";
						gridRow.UnitBrief = "";
						gridRow.RowDescription = "";
						gridRow.Price = 0;
						gridRow.Summa = 0;
						gridRow.IsPartySelected = false;
					}
					else
					{
						// A real change of an existing code invalidates parties picked for the old
						// material, so they are removed and the sum reset before the new material
						// is loaded.
						if (e.OldValue != null && !string.IsNullOrWhiteSpace(s) && s != e.Value.ToString())
						{
							PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == gridRow.RowID);
							gridRow.Summa = 0;
							gridRow.IsPartySelected = false;
						}

						string mtCode = e.Value.ToString();
						// Duplicate check: if another row already holds this code, the user is
						// asked. Any answer other than No, including the default Yes, keeps the
						// duplicate. No clears the code and returns, and the finally block still
						// raises RowInfoChange.
						foreach (MTMoveSpecificationRow row in _mtMoveWithConfirmationList)
						{
							if (gridRow != row && mtCode == row.MTCode)
							{
								if (MessageBox.Show(string.Format(Common.Resources.MTExistInMTList, mtCode), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) != MessageBoxResult.No)
									break;

								gridRow.MTCode = "";
								return;
							}
						}

						MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(mtCode, true);
						gridRow.MTID = material.Id;
						gridRow.MTName = material.Caption;
						_unitCodeCol.DataView = new MTQntUnits(material.MTCode, false, false, "", "0", true);
						gridRow.IsPartySelected = false;
						gridRow.UnitCode = material.Unit;
						gridRow.UnitBrief = material.UnitRow.Brief;
						_unitCodeCol.DataView = new MTQntUnits(material.MTCode, false, false, "", "0", true);

						// Price source: a non-retail expense storage feeding a retail income
						// storage takes the price from the selected price list in AMD on the
						// document date. A retail expense storage takes the first row of the
						// retail quantity and price provider for the storage, date and unit
						// coefficient, and binds the price column's dropdown to the same source.
						// In any other case the price is left as it was.
						if (!_storageExpenseIsRetail)
						{
							if (_storageIncomeIsRetail)
							{
								gridRow.Price = PriceHelper.GetPriceForGivenPriceListAndVATType(_pricesTypes.Code, "2", gridRow.MTID, gridRow.UnitCode, _date.EditValue.Value, "AMD");
							}
						}
						else
						{
							var qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(gridRow.MTID, gridRow.UnitCode, false);
							if (qntUnit != null)
							{
								var param = new MTRetailQtyAndPriceDataProvider.Param
								{
									MTCode = gridRow.MTCode,
									Storage = _storageExpense.Code,
									Date = _date.EditValue,
									UnitCoef = qntUnit.Coef
								};
								var priceRows = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(param, false, null);
								if (priceRows.Count > 0)
								{
									gridRow.Price = priceRows[0].Price;
								}
								_priceCol.DataView = new MTRetailQtyAndPrice(gridRow.MTCode, qntUnit.Coef, _storageExpense.Code, _date.EditValue);
							}
						}

						gridRow.Summa = (gridRow.Price * gridRow.Quantity).RoundAs(2);

						// With FEFO distribution, DistributeQtyByExpiredDate fills parties for the
						// row and returns their total through summa. That total replaces the
						// price-times-quantity sum, and the row counts as party-selected.
						if (_distributeByFEFO)
						{
							decimal summa = 0;
							DistributeQtyByExpiredDate(gridRow.RowID, _storageExpense.Code, gridRow.MTCode, gridRow.UnitCode, gridRow.Quantity, ref summa);
							gridRow.Summa = summa;
							gridRow.IsPartySelected = true;
						}
					}
				}
				catch (Exception ex)
				{
					// Any failure while loading the material resets the row, including Quantity.
					// The error is reported only when a non-empty code was entered.
					gridRow.MTID = -1;
					gridRow.MTCode = "";
					gridRow.MTName = "";
					gridRow.UnitCode = "";
					gridRow.UnitBrief = "";
					gridRow.RowDescription = "";
					gridRow.Quantity = 0;
					gridRow.Summa = 0;

					if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
					{
						Settings.ErrorHandler(ex);
					}
				}
				finally
				{
					// Runs on every exit from the try, including the early return after the
					// duplicate prompt.
					RowInfoChange?.Invoke(gridRow);
				}
			}
			else if (e.Column == _unitCodeCol)
			{
				try
				{
					if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
					{
						// The unit brief falls back to empty when the cache returns no unit.
						// UnitChanged receives both the new unit and the previous one in s.
						QntUnitCacheRow unit = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString(), true);
						gridRow.UnitBrief = unit == null ? "" : unit.Brief;
						UnitChanged(e.Value.ToString(), s, gridRow, true);

						// Only a non-retail to retail move reprices on a unit change. With no
						// price list, GetPriceForUnit converts the current price from unit s to
						// the new unit. With a price list its price is used, and a zero price
						// falls back to the same conversion.
						if (!_storageExpenseIsRetail && _storageIncomeIsRetail)
						{
							if (string.IsNullOrWhiteSpace(_pricesTypes.Code))
							{
								gridRow.Price = PriceHelper.GetPriceForUnit(s, Convert.ToString(e.Value), gridRow.Price, gridRow.MTCode);
							}
							else
							{
								var priceRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_pricesTypes.Code, gridRow.MTID, e.Value.ToString(), _date.EditValue.Value, "AMD");
								if (priceRow.Price != 0)
									gridRow.Price = priceRow.Price;
								else
									gridRow.Price = PriceHelper.GetPriceForUnit(s, Convert.ToString(e.Value), gridRow.Price, gridRow.MTCode);
							}
						}

						gridRow.Summa = (gridRow.Price * gridRow.Quantity).RoundAs(2);
					}

					RowInfoChange?.Invoke(gridRow);
				}
				catch (Exception ex)
				{
					Settings.ErrorHandler(ex);
				}
			}
			else if (e.Column == _quantityCol)
			{
				// Convert.ToDecimal turns a null old value into 0, so a first entry lands in the
				// else-if branch. Editing to an equal number skips party handling entirely.
				if (Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.Value))
				{
					// When an earlier quantity existed, FEFO drops and redistributes the row's
					// parties. Without FEFO, manually chosen parties no longer match the quantity,
					// so the user is told and they are removed.
					if (Convert.ToDecimal(e.OldValue) != 0)
					{
						if (_distributeByFEFO)
						{
							PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == gridRow.RowID);
							decimal summa = 0;
							DistributeQtyByExpiredDate(gridRow.RowID, _storageExpense.Code, gridRow.MTCode, gridRow.UnitCode, Convert.ToDecimal(e.Value), ref summa);
							gridRow.Summa = summa;
							gridRow.IsPartySelected = true;
						}
						else
						{
							if (gridRow.IsPartySelected)
							{
								MessageBox.Show(Common.Resources.ForRowSelectedParties, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
							}
							PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == gridRow.RowID);
							gridRow.IsPartySelected = false;
						}
					}
					else if (_distributeByFEFO)
					{
						decimal summa = 0;
						DistributeQtyByExpiredDate(gridRow.RowID, _storageExpense.Code, gridRow.MTCode, gridRow.UnitCode, Convert.ToDecimal(e.Value), ref summa);
						gridRow.Summa = summa;
						gridRow.IsPartySelected = true;
					}
				}

				// Runs after party handling even when the value did not change. Either storage
				// being retail gives an unrounded quantity-times-price sum. Otherwise a non-FEFO
				// sum is zero, and a FEFO sum keeps the distributed total.
				if (_storageExpenseIsRetail || _storageIncomeIsRetail)
				{
					gridRow.Summa = gridRow.Quantity * gridRow.Price;
				}
				else if (!_distributeByFEFO)
				{
					gridRow.Summa = 0;
				}
			}
			else if (e.Column == _priceCol && Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.Value))
			{
				gridRow.Price = Convert.ToDecimal(e.Value);
				gridRow.Summa = (gridRow.Price * gridRow.Quantity).RoundAs(2);
			}
		}

		#endregion Grid column Changed

		#region Storage

		/// <summary>
		/// A storage that exists in the cache but is not available to the user is refused. The old
		/// code is restored and the handler stops before any row is touched.
		/// </summary>
		private void StorageExpense_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			if (!_storageExpense.IsReadOnly && !string.IsNullOrWhiteSpace(Convert.ToString(e.NewValue.ToString())) && TradeSettings.TradeCacheService.Storage.GetItem(Convert.ToString(e.NewValue.ToString())) != null && !TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(Convert.ToString(e.NewValue.ToString()), -1))
			{
				e.Handled = true;
				_storageExpense.Code = Convert.ToString(e.OldValue);
				MessageBox.Show(string.Format(Common.Resources.StorageNotAvailForUser, Settings.LoginService.UserName, Convert.ToString(e.NewValue)), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}

			// Trailing spaces are trimmed on both sides, so "S1 " versus "S1" is not treated as a
			// change.
			if (Convert.ToString(e.NewValue).TrimEnd() != Convert.ToString(e.OldValue).TrimEnd())
			{
				if (_storageExpense.DoValidate())
				{
					// Expense and income storages must differ; a clash clears the expense storage
					// and stops.
					if (_storageExpense.Code == _storageIncome.Code.TrimEnd())
					{
						MessageBox.Show(Common.Resources.MTMoveErrSameStorages, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
						_storageExpense.Code = "";
						return;
					}
					// A storage missing from the cache counts as non-retail.
					_storageExpenseIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageExpense.Code, false)?.Retail ?? false;
					_storageExpenseAvailable = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storageExpense.Code, -1);

					if (_mtMoveWithConfirmationList.Count > 0)
					{
						// Without FEFO, a single notice is shown if at least one row has parties,
						// before all selections are dropped below.
						if (!_distributeByFEFO)
						{
							foreach (MTMoveSpecificationRow row in _mtMoveWithConfirmationList)
							{
								if (row.IsPartySelected)
								{
									MessageBox.Show(string.Format(Common.Resources.PartiesValuesChanged, QuataVik.SME.Common.Resources.Storage), Caption, MessageBoxButton.OK, MessageBoxImage.Information);
									break;
								}
							}
						}
						// FEFO clears the whole party list first, then redistributes each row from
						// the new storage with a fresh summa. Without FEFO, every sum and party
						// flag is reset.
						if (_distributeByFEFO)
						{
							PO.MTExpDocSelectedPartiesList.Clear();
							decimal summa = 0;
							for (int i = 0; i <= _mtMoveWithConfirmationList.Count - 1; i++)
							{
								summa = 0;
								DistributeQtyByExpiredDate(_mtMoveWithConfirmationList[i].RowID, _storageExpense.Code, _mtMoveWithConfirmationList[i].MTCode, _mtMoveWithConfirmationList[i].UnitCode, _mtMoveWithConfirmationList[i].Quantity, ref summa);
								_mtMoveWithConfirmationList[i].Summa = summa;
								_mtMoveWithConfirmationList[i].IsPartySelected = true;
							}
						}
						else
						{
							for (int i = 0; i <= _mtMoveWithConfirmationList.Count - 1; i++)
							{
								_mtMoveWithConfirmationList[i].IsPartySelected = false;
								_mtMoveWithConfirmationList[i].Summa = 0;
							}
							PO.MTExpDocSelectedPartiesList.Clear();
						}
						// A retail expense storage clears the price type and locks it. Prices then
						// come from retail data, as in the code-change branch.
						if (_storageExpenseIsRetail)
						{
							_pricesTypes.Code = "";
						}
					}
					_pricesTypes.IsReadOnly = _storageExpenseIsRetail;

					SetPriceSumColumnsReadOnlyProperty();

				}

				// Sits outside the validation block, so it uses whatever retail flag is current.
				// All rows get zero price and sum.
				if (_storageExpenseIsRetail && _mtMoveWithConfirmationList.Count != 0)
				{
					foreach (MTMoveSpecificationRow row in _mtMoveWithConfirmationList)
					{
						row.Price = 0;
						row.Summa = 0;
					}
				}

				RowInfoChange?.Invoke((MTMoveSpecificationRow)_mtMoveWithConfirmationTableView.Grid.CurrentItem);
			}
		}

		/// <summary>
		/// Mirrors the expense check for identical storages. Availability of the income storage
		/// gates the confirmation box and actual quantity editing. The actual quantities check
		/// additionally needs the stocktaking columns to be shown.
		/// </summary>
		private void StorageIncome_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			if (Convert.ToString(e.NewValue).TrimEnd() != Convert.ToString(e.OldValue).TrimEnd() && _storageIncome.DoValidate())
			{
				if (_storageIncome.Code == _storageExpense.Code.TrimEnd())
				{
					MessageBox.Show(Common.Resources.MTMoveErrSameStorages, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
					_storageIncome.Code = "";
					return;
				}

				_storageIncomeIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageIncome.Code, false)?.Retail ?? false;
				_storageIncomeAvailable = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storageIncome.Code, -1);

				SetPriceSumColumnsReadOnlyProperty();

				_confirmed.IsEnabled = _storageIncomeAvailable;
				_actualQuantityCol.ReadOnly = !_storageIncomeAvailable;
				_actualQuantitiesCheck.IsEnabled = _storageIncomeAvailable && _showStocktakingColumns;
			}
		}

		#endregion Storage

		private void SetStocktakingColumnsVisibility()
		{
			_actualQuantityCol.Visible = _showStocktakingColumns;
			_varianceQuantityCol.Visible = _showStocktakingColumns;

			// The column chooser follows visibility, so hidden stocktaking columns cannot be
			// brought back from it.
			_actualQuantityCol.ShowInColumnChooser = _actualQuantityCol.Visible;
			_varianceQuantityCol.ShowInColumnChooser = _varianceQuantityCol.Visible;
		}

		#region Scanner

		/// <summary>
		/// Scanner data is ignored while the barcode box is read-only.
		/// </summary>
		public override void OnScanner(string scannerData)
		{
			if (!_barCode.IsReadOnly)
			{
				_barCode.Text = scannerData;
				ScannerAdd();
			}
		}

		protected override void OnF2()
		{
			if (!_barCode.IsReadOnly)
			{
				ControlsHelper.SetFocus(_barCode);
			}
		}

		private void BarCode_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			try
			{
				// Only plain Enter with non-empty text adds; Shift+Enter and similar combinations
				// are ignored.
				if (e.Key == System.Windows.Input.Key.Enter && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.None &&
					!_barCode.IsReadOnly && !string.IsNullOrWhiteSpace(_barCode.Text))
				{
					ScannerAdd();
				}
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}

		/// <summary>
		/// Each precondition failure moves focus to the offending field and throws ASException,
		/// which the catch hands to ErrorHandler. TryGetItemByBarCode may rewrite barCode by ref
		/// and returns the quantity and unit read from the code.
		/// </summary>
		private void ScannerAdd()
		{
			_barCode.DoValidate();

			try
			{
				if (string.IsNullOrWhiteSpace(_storageExpense.Code))
				{
					ControlsHelper.SetFocus(_storageExpense);
					throw new ASException(string.Format(QuataVik.SME.Common.Resources.FieldIsEmpty, QuataVik.SME.Common.Resources.Storage));
				}

				if (!_storageExpense.DoValidate())
				{
					ControlsHelper.SetFocus(_storageExpense);
					throw new ASException(string.Format(Common.Resources.StorageNotExist, _storageExpense.Code));
				}

				var barCode = _barCode.Text.Trim();
				var goodRow = DocumentHelpers.TryGetItemByBarCode(ref barCode, out var quantity, out var unitCode, out var unitBrief);

				if (goodRow == null)
				{
					ControlsHelper.SetFocus(_barCode);
					throw new ASException(string.Format(QuataVik.SME.Common.Resources.ErrBarCodeNotExist, _barCode.Text.Trim()));
				}

				MTMoveSpecificationRow row = null;

				AddMTToList(goodRow, ref row, unitCode, unitBrief, quantity);
				// The box is emptied for the next scan, and RowInfoChange reports the last row of
				// the list.
				_barCode.Text = "";

				RowInfoChange?.Invoke(_mtMoveWithConfirmationList[^1]);
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}

		#endregion Scanner

		/// <summary>
		/// An empty unit code or brief falls back to the material's default unit. AddNewRow mode
		/// always appends, and any other mode tries a merge first. MergeWithCurrentRow limits the
		/// merge to the focused row.
		/// </summary>
		private void AddMTToList(MaterialCacheRow goodsRow, ref MTMoveSpecificationRow gridRow, string unitCode = "", string unitBrief = "", decimal quantity = 1)
		{
			if (ParametersExtensions.ScannerMode(Settings.ParametersService) == ScanerModesSE.AddNewRow)
			{
				AddMTToListNewRow(goodsRow, gridRow,
					string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
					string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief,
					quantity);
			}
			else
			{
				AddNewRowOrMergeInner(goodsRow, ref gridRow,
					ParametersExtensions.ScannerMode(Settings.ParametersService) == ScanerModesSE.MergeWithCurrentRow,
					string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
					string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief,
					quantity);
			}
		}

		/// <summary>
		/// With forFocusedRow and a non-empty list, only the grid's current row is a candidate, and
		/// no focused row means nothing is added. A match needs the same material id and unit and
		/// no selected parties. FillMTInvGridRow then updates that row, and focus moves to its
		/// Quantity cell.
		/// </summary>
		private void AddNewRowOrMergeInner(MaterialCacheRow goodRow, ref MTMoveSpecificationRow row, bool forFocusedRow, string unitCode, string unitBrief, decimal quantity = 1)
		{
			if (forFocusedRow && _mtMoveWithConfirmationList.Count != 0)
			{
				row = (MTMoveSpecificationRow)_mtMoveWithConfirmationTableView.Grid.CurrentItem;
				if (row == null)
					return;
			}

			for (int i = 0; i <= _mtMoveWithConfirmationList.Count - 1; i++)
			{
				if (!forFocusedRow || row.RowID == _mtMoveWithConfirmationList[i].RowID)
				{
					if (goodRow.Id == _mtMoveWithConfirmationList[i].MTID && unitCode == _mtMoveWithConfirmationList[i].UnitCode
						&& !_mtMoveWithConfirmationList[i].IsPartySelected)
					{
						row = _mtMoveWithConfirmationList[i];
						FillMTInvGridRow(row, goodRow, unitCode, unitBrief, quantity);

						var rowHandle = _mtMoveWithConfirmationGrid.Grid.GetRowHandleByListIndex(i);
						SelectCellInGrid(_mtMoveWithConfirmationTableView, _mtMoveWithConfirmationGrid, rowHandle, nameof(MTMoveSpecificationRow.Quantity));
						return;
					}
				}
			}

			// With no match a new row is appended. The row passed is the focused row in focused
			// mode, otherwise whatever the caller supplied.
			AddMTToListNewRow(goodRow, row, unitCode, unitBrief, quantity);

			RowInfoChange?.Invoke(row);
		}

	}
}
