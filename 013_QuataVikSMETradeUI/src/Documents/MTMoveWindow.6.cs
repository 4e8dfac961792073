/*
 * Builds and edits the specification list of a goods move between two storages. It fills the list
 * from a base document of one of several types, tracks whether each storage is retail, and uses
 * those flags to set the price type and the price and sum columns. Rows are added through filtered
 * search or code entry and adjusted from an actual-quantity check, with optional FEFO
 * distribution. All paths share _mtMoveList, the _maxRowID counter that gives each row its RowID,
 * the two retail flags and the document's selected-parties list, which refers to rows by RowID.
 */
#pragma warning disable CA1845, CA1863, IDE0005
#region Using

using QuataVik.SME.Client;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI.Caches;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using static QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using static QuataVik.SME.Trade.UI.CustomUIElements.ActualQuantitiesCheck;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using DevExpress.Utils;
using DevExpress.Xpf;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.NavBar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Core.UI;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using GoodsFilter = QuataVik.SME.Trade.UI.DropDown.GoodsFilter;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
#endregion

namespace QuataVik.SME.Trade.UI.Documents
{
	#region Documentation
	/// <summary>
	/// Փաստաթուղթը թույլ է տալիս կատարել ապրանքանյութերի տեղափոխություն մի պահեստի
	/// պարունակությունից մյուսի մեջ։
	/// </summary>
	#endregion
	public partial class MTMoveWindow : TradeDocumentWindow<MTMove>
	{
		#region Methods

		/// <summary>
		/// Rebuilds the list from BaseDocument, choosing a branch by its POType; a type not matched
		/// by any branch only clears the list and runs the shared tail.
		/// </summary>
		private void CreateBasedOnDoc()
		{
			_comment.EditValue = BaseDocument.Comment;
			// Clearing the list, restarting RowIDs at 0 and emptying the selected-parties list
			// together keeps party entries from pointing at RowIDs of rows that no longer exist.
			_mtMoveList.Clear();
			_maxRowID = 0;

			((MTMoveWithConfirmationBase)PO).MTExpDocSelectedPartiesList.Clear();

			if (BaseDocument.POType == DocumentTypeSE.MTIncomeImport.Value)
			{
				MTIncomeImport doc = (MTIncomeImport)BaseDocument;

				_storageExpense.Code = doc.Storage;
				// A storage missing from the cache gives null, and "?.Retail == true" turns that
				// into false, so an unknown storage counts as non-retail.
				_storageExpenseIsRetail = (TradeSettings.TradeCacheService.Storage.GetItem(_storageExpense.Code, false))?.Retail == true;

				if (!string.IsNullOrWhiteSpace(_storageIncome.Code))
				{
					// The income storage is not set by this branch, so its flag is only recomputed
					// when a code is already entered; otherwise it keeps its previous value.
					_storageIncomeIsRetail = (TradeSettings.TradeCacheService.Storage.GetItem(_storageIncome.Code, false))?.Retail == true;
				}

                // The mediator text is filled only when the employee exists in the cache; an
                // unknown code leaves the field unchanged.
                if (!string.IsNullOrWhiteSpace(doc.Mediator))
                {
                EmployeeCacheRow mediatorRow = TradeSettings.TradeCacheService.Employee.GetItem(doc.Mediator, false);

                    if (mediatorRow is not null)
                    {
                        _mediator.Text = mediatorRow.Caption;
                    }
                }

                _allower.Text = doc.Allower;
                _chiefAcc.Text = doc.Chief;

                foreach (MTIncomeImport.MTIncomeImportSpecificationRow row in doc.MTList)
				{
					// Import rows carry no price, so Price and Summa stay at their defaults; RowID
					// takes the counter value before it is incremented.
					_mtMoveList.Add(new MTMoveSpecificationRow
						{
							MTCode = row.MTCode,
							MTName = row.MTName,
							Quantity = row.Quantity,
							MTID = row.MTID,
							UnitCode = row.UnitCode,
							UnitBrief = row.UnitBrief,
							IsPartySelected = false,
							RowID = _maxRowID
						});

					_maxRowID++;
				}
			}
			else if (BaseDocument.POType == DocumentTypeSE.MTMoveOrder.Value)
			{
				MTMoveOrder doc = (MTMoveOrder)BaseDocument;

                _storageExpense.Code = doc.StorageExpense;
                _storageIncome.Code = doc.StorageIncome;
				// Only this branch resets the document date, to the current date of the hosting
				// environment.
				_date.EditValue = Settings.HostingEnvironment.CurrentDate;

				_storageExpenseIsRetail = (TradeSettings.TradeCacheService.Storage.GetItem(_storageExpense.Code, false))?.Retail == true;
				_storageIncomeIsRetail = (TradeSettings.TradeCacheService.Storage.GetItem(_storageIncome.Code, false))?.Retail == true;

				foreach (MTMoveBase.MTMoveSpecificationRow row in doc.MTList)
				{
					MTMoveSpecificationRow newRow = new MTMoveSpecificationRow
					{
						MTCode = row.MTCode,
						MTName = row.MTName,
						Quantity = row.Quantity,
						MTID = row.MTID,
						UnitCode = row.UnitCode,
						UnitBrief = row.UnitBrief,
					};

				    // The price is taken after the storage flags above are set, so GetRowPrice
				    // sees the new storages.
				    newRow.Price = GetRowPrice(newRow, true);
                    // Sum is price times quantity rounded to two places, for example 2.5 × 3 =
                    // 7.5.
                    newRow.Summa = (newRow.Price * newRow.Quantity).RoundAs(2);
					newRow.IsPartySelected = false;
					newRow.RowID = _maxRowID;

					_mtMoveList.Add(newRow);

					_maxRowID++;
				}
			}
			else if (BaseDocument.POType == DocumentTypeSE.InvoiceForPay.Value)
			{
				InvoiceForPay doc = (InvoiceForPay)BaseDocument;
				_pricesTypes.Code = doc.PriceListType;
				// This branch leaves both retail flags as they were and sets only the price type
				// and expense storage before pricing rows.
				_storageExpense.Code = doc.Storage;

				foreach (MTInvoiceBase.MTInvoiceSpecificationRow row in doc.MTList)
				{
					var newRow = new MTMoveSpecificationRow
					{
						MTCode = row.ItemCode,
						MTName = row.ItemName,
						Quantity = row.Quantity,
						MTID = row.ItemID,
						UnitCode = row.UnitCode,
						UnitBrief = row.UnitBrief,
						IsPartySelected = false,
						RowID = _maxRowID
					};

					newRow.Price = GetRowPrice(newRow, true);
					newRow.Summa = (newRow.Price * newRow.Quantity).RoundAs(2);

					_mtMoveList.Add(newRow);

					_maxRowID++;
				}
			}
			else if (BaseDocument.POType == DocumentTypeSE.MTIncome.Value || BaseDocument.POType == DocumentTypeSE.MTIncomeRetail.Value)
			{
				MTIncomeBase doc = (MTIncomeBase)BaseDocument;

				_storageExpense.Code = doc.Storage;
                _storageExpenseIsRetail = (TradeSettings.TradeCacheService.Storage.GetItem(_storageExpense.Code, false))?.Retail == true;

                if (!string.IsNullOrWhiteSpace(_storageIncome.Code))
				{
					_storageIncomeIsRetail = (TradeSettings.TradeCacheService.Storage.GetItem(_storageIncome.Code, false))?.Retail == true;
				}

				if (!string.IsNullOrWhiteSpace(doc.Mediator))
                {
					EmployeeCacheRow mediatorRow = TradeSettings.TradeCacheService.Employee.GetItem(doc.Mediator, false);

					if (mediatorRow is not null)
					{
						_mediator.Text = mediatorRow.Caption;
					}
				}

				_allower.Text = doc.Allower;
				_chiefAcc.Text = doc.Chief;

				foreach (MTIncomeBase.MTIncomeSpecificationRow row in doc.MTList)
				{
					MTMoveSpecificationRow newRow = new MTMoveSpecificationRow
					{
						MTCode = row.MTCode,
						MTName = row.MTName,
						Quantity = row.Quantity,
						MTID = row.MTID,
						UnitCode = row.UnitCode,
						UnitBrief = row.UnitBrief
					};

					// Sale price and sale sum are copied only from a retail income document; for
					// the non-retail type they keep their defaults.
					if (BaseDocument.POType == DocumentTypeSE.MTIncomeRetail.Value)
					{
						newRow.Price = row.SalePrice;
						newRow.Summa = row.SaleSumma;
					}
					
					newRow.IsPartySelected = false;
					newRow.RowID = _maxRowID;

					_mtMoveList.Add(newRow);

					_maxRowID++;
				}
			}
			else if (BaseDocument.POType == DocumentTypeSE.MTMoveWithConfirmation.Value)
			{
				MTMoveWithConfirmation doc = (MTMoveWithConfirmation)BaseDocument;

				_pricesTypes.Code = ((MTMoveWithConfirmationBase)doc).PriceType;
                // Both storages are cleared first, so they stay empty if the surplus/shortage
                // choice below is cancelled.
                _storageExpense.Code = "";
                _storageIncome.Code = "";

                // The dialog is shown only while _createForSurplus has no value; once chosen,
                // later rebuilds reuse the answer without asking.
                if (_createForSurplus is null)
				{
					FillByStockTakingResultsDialogWindow w = new FillByStockTakingResultsDialogWindow(null);

					if (Convert.ToBoolean(w.ShowDialog()))
					{
						_createForSurplus = w.CreateForSurplus;
					}
				}

				// A cancelled dialog returns here, before the price-type and column setup at the
				// end, leaving both storages empty.
				if (_createForSurplus is null)
					return;

				// For surplus the storages are taken as stored; for shortage they are swapped so
				// goods move the opposite way.
				if (_createForSurplus.Value)
				{
					_storageExpense.Code = ((MTMoveWithConfirmationBase)doc).StorageExpense;
					_storageIncome.Code = ((MTMoveWithConfirmationBase)doc).StorageIncome;
				}
				else
				{
					_storageExpense.Code = ((MTMoveWithConfirmationBase)doc).StorageIncome;
					_storageIncome.Code = ((MTMoveWithConfirmationBase)doc).StorageExpense;
				}

                if (!string.IsNullOrWhiteSpace(_storageExpense.Code))
                {
                    _storageExpenseIsRetail = (TradeSettings.TradeCacheService.Storage.GetItem(_storageExpense.Code, false))?.Retail == true;
                }

                if (!string.IsNullOrWhiteSpace(_storageIncome.Code))
                {
                    _storageIncomeIsRetail = (TradeSettings.TradeCacheService.Storage.GetItem(_storageIncome.Code, false))?.Retail == true;
                }

                // Keeps only rows whose difference matches the chosen direction and uses its
                // absolute size as quantity: actual 12 against 10 gives 2 for surplus, actual 7
                // against 10 gives 3 for shortage; rows with equal quantities are skipped in both
                // cases.
                foreach (MTMoveBase.MTMoveSpecificationRow row in doc.MTList.Where(x => _createForSurplus.Value ? x.ActualQuantity > x.Quantity : x.ActualQuantity < x.Quantity))
				{
					var newRow = new MTMoveSpecificationRow
					{
						MTCode = row.MTCode,
						MTID = row.MTID,
						MTName = row.MTName,
						UnitCode = row.UnitCode,
						UnitBrief = row.UnitBrief,
						Quantity = Math.Abs(row.ActualQuantity - row.Quantity),
						RowID = _maxRowID
					};

					// A stored non-zero price is kept; a null or zero price falls back to
					// GetRowPrice.
					newRow.Price = row.Price is not null && row.Price != 0 ? row.Price.Value : GetRowPrice(newRow, false);
					newRow.Summa = (newRow.Price * newRow.Quantity).RoundAs(2);

					_mtMoveList.Add(newRow);

					_maxRowID++;
				}
			}

			// When goods leave a retail storage, the price type is emptied and locked, since
			// prices then do not come from a price list.
			if (_storageExpenseIsRetail)
			{
				_pricesTypes.Code = "";
			}
			
			_pricesTypes.IsReadOnly = _storageExpenseIsRetail;

			SetPriceSumColumnsReadOnlyProperty();
			// The grid is refreshed last so it shows the rebuilt list and the new column settings
			// together.
			_mtMoveGrid.Grid.RefreshData();
		}

		/// <summary>
		/// Կանչվում է բեռնախցիկի և գների տեսակի ներածման դաշտի արժեքի փոփոխման
		/// դեպքում։
		/// </summary>
		public void SetPriceSumColumnsReadOnlyProperty()
		{
            // Price is editable only when the expense storage is not retail, the income storage is
            // retail and the parameter service allows changing sale prices; every other
            // combination locks it.
            if (_storageExpenseIsRetail)
            {   
				_priceCol.AllowEditing = DefaultBoolean.False; // Price column is readonly if expense storage is retail

			}
			else if (_storageIncomeIsRetail && Settings.ParametersService.AllowChangeSalePrices())
			{
				_priceCol.AllowEditing = DefaultBoolean.True; // Price column is editable if income storage is retail and setting AllowChangeSalePrices = True
			}
			else
			{
				_priceCol.AllowEditing = DefaultBoolean.False; 		
			}
			
			// Price and sum are shown, and offered in the column chooser, only when at least one
			// storage is retail.
			_priceCol.Visible = (_storageExpenseIsRetail || _storageIncomeIsRetail);
			_summaCol.Visible = _priceCol.Visible;

			_summaCol.ShowInColumnChooser = _priceCol.Visible;
			_priceCol.ShowInColumnChooser = _priceCol.Visible;			
		}
        /// <summary>
        /// Asks to reprice only when the income storage is retail, asking is enabled, the list has
        /// rows, the value really changed and the new price type is non-empty and valid; answering
        /// No keeps the current prices.
        /// </summary>
        private void PricesTypes_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
			if (_storageIncomeIsRetail && _isAskQuestionConfirmSummChange && _mtMoveList.Count != 0 && Convert.ToString(e.NewValue) != Convert.ToString(e.OldValue)
				&& !string.IsNullOrWhiteSpace(_pricesTypes.Code) && _pricesTypes.DoValidate())
			{
				if (MessageBox.Show(TradeResources.ValidateChangePrices, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
				{
					UpdateMTMovePrices();
				}
			}
		}

		/// <summary>
		/// Կատարում է բեռնախցիկի արժեքը կախված գուակցուցակի արժեքից փոխելու օպերացիան։
		/// </summary>
		private void UpdateMTMovePrices()
		{
			// Each row gets a price from the selected price list for its item and unit on the
			// document date, with the other arguments fixed, and its sum is recomputed; an empty
			// list is left untouched.
			if (_mtMoveList.Count != 0)
			{
				// Բեռնախցիկի գրիդի տողերը լրացվում են ըստ նոր գների տեսակի արժեքի   
				foreach (var mtMoveRow in _mtMoveList)
				{
					mtMoveRow.Price = PriceHelper.GetPriceForGivenPriceListAndVATType(_pricesTypes.Code, "2", 
						mtMoveRow.MTID, mtMoveRow.UnitCode, _date.EditValue.Value, "AMD");
					mtMoveRow.Summa = (mtMoveRow.Price * mtMoveRow.Quantity).RoundAs(2);
				}
			}
		}

		/// <summary>
		/// Adds goods chosen in the filtered search window to the list, pricing each row by the
		/// storage flags.
		/// </summary>
		private void FilteredSearch_Click(object sender, RoutedEventArgs e)
		{
			// Document fields are validated, and an empty expense storage stops the search with
			// focus on that field, because retail pricing and FEFO distribution need it.
			ValidateDocFields();

			if (string.IsNullOrWhiteSpace(_storageExpense.Code))
			{
				ControlsHelper.SetFocus(_storageExpense, true);
				throw new ASException(SME.Common.Resources.ValidEmptyExpenseStorage);
			}

			FilteredSearchWindow w = new FilteredSearchWindow(
				new FilteredSearch { FilterDataView = new GoodsGroups(true, true), 
					SearchDataView = new GoodsFilter(true, ItemTypesSE.Goods.Value, "", false, "", true, ""), ResultsList = new MTMoveFilteredSearchList() }, this, true);

			if (w.ShowDialog().Value)
			{
				foreach (MTMoveSpecificationRow row in w.BasketResult)
				{
					// For a retail expense storage, the price is read from the retail
					// quantity-and-price provider using the unit's coefficient; with no unit in
					// the cache or no result row, the price returned by the search is kept.
					if (_storageExpenseIsRetail) 
					{
						MaterialCacheRow.QntUnitRow qnt = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTID, row.UnitCode, false);

						if (qnt is not null)
						{
							MTRetailQtyAndPriceDataProvider.Param param = new MTRetailQtyAndPriceDataProvider.Param
							{
								MTCode = row.MTCode,
								UnitCoef = qnt.Coef,
								Storage = _storageExpense.Code,
								Date = _date.EditValue,
							};
							
							List<MTRetailQtyAndPriceDataProvider.DataRow> resultList = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(param);

							if (resultList.Count > 0)
							{
								row.Price = resultList[0].Price;
							}
						}
					}
					else if (_storageIncomeIsRetail)
					{
						// For a retail income storage the price comes from the selected price
						// list; with neither storage retail the row keeps the price it had.
						row.Price = PriceHelper.GetPriceForGivenPriceListAndVATType(_pricesTypes.Code, "2", 
						    row.MTID, row.UnitCode, _date.EditValue.Value, "AMD");
					}

					row.Summa = (row.Price * row.Quantity).RoundAs(2);
					// RowID is set before adding and before FEFO distribution, because the
					// distribution records parties under this RowID.
					row.RowID = _maxRowID;

					_mtMoveList.Add(row);

					if (_distributeByFEFO)
					{
						decimal summa = 0;
						// FEFO distribution fills summa through the ref argument, and that sum
						// replaces the price-based sum computed above.
						DistributeQtyByExpiredDate(row.RowID, _storageExpense.Code, row.MTCode, row.UnitCode, row.Quantity, ref summa, "");
						row.Summa = summa;
						row.IsPartySelected = true;
					}

					_maxRowID++;
				}
			}
			// The current grid row is reported whether or not the search was confirmed.
			RowInfoChange?.Invoke((MTMoveSpecificationRow)_mtMoveTableView.Grid.CurrentItem);
		}

		private void MTMoveGrid_RefreshButtons(object sender, EventArgs e)
		{
			// Both add buttons follow the grid: enabled only when it allows adding and is not
			// read-only.
			_filteredSearch.IsEnabled = _mtMoveGrid.AllowAdd && !_mtMoveGrid.IsReadOnly;
			_actualQuantitiesCheck.IsEnabled = _mtMoveGrid.AllowAdd && !_mtMoveGrid.IsReadOnly;
		}
        /// <summary>
        /// Applies the result of the actual-quantity check to the list; any exception goes to the
        /// application error handler instead of escaping the click handler.
        /// </summary>
        private void ActualQuantitiesCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ValidateDocFields();

				// Եթե փաստաթուղթը նոր է դեռ (կամ էլ փոփոխություն ունի), ապա գործողությունը անհնար է դարձնում առանց պահելու 
				if(!PO.StoredInDb || IsChanged)
                {
					// The check needs a stored, unchanged document, so a new or edited document is
					// saved first, and a failed save cancels the action.
					if (!SaveDocument(true))
						return;
				}

                ActualQuantitiesCheckWindow w = new(this, _mtMoveList, _date.EditValue.Value, _docNum.EditValue.ToString());

                if (w.ShowDialog().Value)
                {
                    foreach (ActualQuantitiesCheckRow row in w.QCResult)
                    {
                        // Rows with no variance are skipped; rows the user added in the check
                        // become new list rows, the others adjust existing rows.
                        if (row.VarianceQuantity != 0)
                        {
                            if (!row.UserAdd)
                            {
                                // Every list row with the same item and unit is matched in order;
                                // the loop stops only after a row absorbs the variance without
                                // going negative.
                                for (int i = 0; i <= _mtMoveList.Count - 1; i++)
                                {
                                    if (row.MTID == _mtMoveList[i].MTID && row.UnitCode == _mtMoveList[i].UnitCode)
                                    {
                                        MTMoveSpecificationRow currentRow = _mtMoveList[i];

                                        decimal resQuantity = currentRow.Quantity + row.VarianceQuantity;

                                        MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode, false);
                                        MTMoveSpecificationRow mtMoveGridRow = (MTMoveSpecificationRow)_mtMoveGrid.Grid.GetRowByListIndex(i);

                                        // When the variance exceeds the row quantity, the row
                                        // drops to 0 and the remainder is carried to the next
                                        // matching row: quantity 5 with variance −8 leaves 0 and a
                                        // variance of −3.
                                        if (resQuantity < 0)
                                        {
                                            currentRow.Quantity = 0;

                                            if (_distributeByFEFO)
                                            {
                                                ((MTMoveWithConfirmationBase)PO).MTExpDocSelectedPartiesList
                                                    .RemoveAll(x => x.GridRow == mtMoveGridRow.RowID);

                                                decimal summa = 0;
                                                DistributeQtyByExpiredDate(mtMoveGridRow.RowID, _storageExpense.Code, mtMoveGridRow.MTCode, mtMoveGridRow.UnitCode, currentRow.Quantity, ref summa, "");
                                                mtMoveGridRow.Summa = summa;
                                                mtMoveGridRow.IsPartySelected = true;
                                            }
                                            else
                                            {
                                                ((MTMoveWithConfirmationBase)PO).MTExpDocSelectedPartiesList
                                                    .RemoveAll(x => x.GridRow == mtMoveGridRow.RowID);
                                                mtMoveGridRow.IsPartySelected = false;
                                            }

                                            // With a retail storage the sum is recomputed from
                                            // quantity and price; otherwise it is the FEFO sum, or
                                            // 0 when FEFO is off.
                                            if ((_storageExpenseIsRetail || _storageIncomeIsRetail))
                                            {
                                                mtMoveGridRow.Summa = mtMoveGridRow.Quantity * mtMoveGridRow.Price;
                                            }
                                            else if (!_distributeByFEFO)
                                            {
                                                mtMoveGridRow.Summa = 0;
                                            }

                                            row.VarianceQuantity = resQuantity;
                                        }
                                        else
                                        {
                                            // Here the row takes the checked actual quantity
                                            // directly, its variance is set to 0 and the search
                                            // for further matching rows ends.
                                            currentRow.Quantity = row.ActualQuantity;

                                            if (_distributeByFEFO)
                                            {
                                                ((MTMoveWithConfirmationBase)PO).MTExpDocSelectedPartiesList
                                                    .RemoveAll(x => x.GridRow == mtMoveGridRow.RowID);

                                                decimal summa = 0;
                                                DistributeQtyByExpiredDate(mtMoveGridRow.RowID, _storageExpense.Code, mtMoveGridRow.MTCode, mtMoveGridRow.UnitCode, currentRow.Quantity, ref summa, "");
                                                mtMoveGridRow.Summa = summa;
                                                mtMoveGridRow.IsPartySelected = true;
                                            }
                                            else
                                            {
                                                ((MTMoveWithConfirmationBase)PO).MTExpDocSelectedPartiesList
                                                    .RemoveAll(x => x.GridRow == mtMoveGridRow.RowID);
                                                mtMoveGridRow.IsPartySelected = false;
                                            }

                                            if ((_storageExpenseIsRetail || _storageIncomeIsRetail))
                                            {
                                                mtMoveGridRow.Summa = mtMoveGridRow.Quantity * mtMoveGridRow.Price;
                                            }
                                            else if (!_distributeByFEFO)
                                            {
                                                mtMoveGridRow.Summa = 0;
                                            }

                                            row.VarianceQuantity = 0;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode, false);

                                MTMoveSpecificationRow newRow = null;

                                // The new row is built from the cached material with the variance
                                // as quantity; the method's name says it may instead merge into an
                                // existing row.
                                AddNewRowOrMergeInner(mtRow, ref newRow, false, row.UnitCode, row.UnitBrief, row.VarianceQuantity);
                            }
                        }
                    }

                    // The document is marked changed only when the check dialog is confirmed, even
                    // if no row changed.
                    IsChanged = true;
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
        protected override void OnF8()
		{
			OnCodeEnterClick();
		}

		/// <summary>
		/// Adds one unit of an item by code; returns at once when the code-entry control is missing
		/// or disabled.
		/// </summary>
		private void OnCodeEnterClick()
		{
            if (_codeEnter is null || !_codeEnter.IsEnabled)
                return;

            _barCode.DoValidate();

            string code = _barCode.Text;

			// With no code typed, the user picks from a goods browser, which needs a valid date;
			// cancelling clears the code field and returns without adding.
			if (string.IsNullOrWhiteSpace(code))
			{
				if (!_date.DoValidate() || _date.EditValue is null)
				{
                    ControlsHelper.SetFocus(_date, true);
					throw new ASException(SME.Common.Resources.ValidateEmptyDate);
				}

				GoodsFilter goodsFilter = new GoodsFilter(true, ItemTypesSE.Goods.Value, "", false, "", true, "");

				ModalBrowser browser = new ModalBrowser(goodsFilter, false, true) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };

				if (browser.Show(false))
				{
					code = goodsFilter.ValueMember(browser.SelectedRowIndex);
				}
				else
				{
					_barCode.Text = "";
					ControlsHelper.SetFocus(_barCode, true);
					return;
				}
			}

			// Codes longer than 20 characters are rejected before the cache lookup.
			if (code.Length > 20)
			{
				throw new ASException(string.Format(TradeResources.ErrMTCodeLen, 20, code));
			}

			MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(code, false);

			// An unknown code keeps focus on the code field and reports the code in the error.
			if (mtRow is null)
			{
                ControlsHelper.SetFocus(_barCode, true);
				throw new ASException(string.Format(TradeResources.MTEgineInavidMaterial, code));
			}

			MTMoveSpecificationRow newRow = null;

			// Quantity is always 1 here; the unit arguments are passed as empty strings.
			AddMTToList(mtRow, ref newRow, "", "", 1);

			_barCode.Text = "";

			// Reports the last row of the list after the code field is cleared.
			RowInfoChange?.Invoke(_mtMoveList[_mtMoveList.Count - 1]);
		}

		private void CodeEnter_Click(object sender, RoutedEventArgs e)
		{
			OnCodeEnterClick();
        }

        private void BarButtonDocumentSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shows a settings dialog with one check box for FEFO distribution.
            DialogWindow w = new DialogWindow { Caption = CommonResources.Settings, Owner = this };

            LayoutGroup main = w.AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4);
            main.Orientation = Orientation.Vertical;
            main.HorizontalAlignment = HorizontalAlignment.Stretch;
            main.Header = CommonResources.ItemList;
            main.View = LayoutGroupView.GroupBox;
            
            // The key "DistributByFEFO" must match the indexer used below to read the value back.
            CheckEdit distributeByFEFO = (CheckEdit)w.AddBooleanControl(main, "DistributByFEFO",
                TradeResources.FEFODistibuteLong, false, false, "", false, "");

            distributeByFEFO.IsChecked = _distributeByFEFO;

            // The flag changes only when the dialog is confirmed; cancelling keeps the previous
            // setting, and the new value applies only to rows added or adjusted afterwards.
            if (w.ShowDialog().Value)
            {
                _distributeByFEFO = (bool)w["DistributByFEFO"];
            }
        }
        #endregion
    }
}
