/*
 * Builds the ribbon, saving, settings and line-item grid of a goods return-to-supplier document
 * window. Ribbon setup adds a jump-to button and three operation-journal report buttons keyed on
 * the document's ISN, and later overrides refresh their parameters and enable them together.
 * FillDocument copies the header date, base ISN and every grid row into the PO model before it is
 * stored. Grid handlers add, duplicate, edit, delete and move rows in _mtRetToSupList, keep
 * _maxRowID as the next free row ID, and after most changes refresh the grid, recompute totals
 * with CalcSummAndSummVAT and raise RowInfoChange. The info-panel state and the grid layout are
 * saved to and read from a registry key.
 */
#nullable enable
using System;
using System.Linq;
using System.Text.Json;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Converters;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
	public partial class MTReturnToSupplierWindow : TradeDocumentWindow<MTReturnToSupplier>
	{
		protected override void AddItemsToRibbon()
		{
			base.AddItemsToRibbon();

			// The action and report groups are created before the buttons below are placed into
			// them through AddInBarSubItem.
			CreateRibbonPageGroupActions();
			CreateRibbonPageGroupReports();

			// This button gets no parameters here; SetReportBarButtonsProperties fills them from
			// the document.
			_barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal, false, SME.Common.Resources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
			_barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

			// The journals sub-item has an empty caption, so it shows only its icons.
			_barSubItemJournals.Content = "";
			_barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
			_barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg");
			// The parameter lists given here are rebuilt in SetReportBarButtonsProperties, so both
			// places must name the same parameters.
			_barButtonGoodsOperationsJournal = new ReportBarButtonItem(DataProviderTypeSE.GoodsRepOperations.Value, false, Trade.Common.Resources.MTOperations, [new("DocISN", PO.ISN.ToString()), new("AdditionalCaption", GetReportsAdditionalCaption())], "report_16.svg", "report_32.svg");
			_barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
			_barButtonGoodsRetailOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.MatRepOperationsRetail.Value, false, Trade.Common.Resources.MTOperationsRetail, [new("DocISN", PO.ISN.ToString()), new("AdditionalCaption", GetReportsAdditionalCaption())], "report_16.svg", "report_32.svg");
			_barButtonGoodsRetailOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
			// The partner journal also gets ShowLinks, passed as the string "True" from
			// bool.ToString.
			_barButtonPartnerOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.PartOpJournal.Value, false, Trade.Common.Resources.PartnerOp, [new("DocISN", PO.ISN.ToString()), new("AdditionalCaption", GetReportsAdditionalCaption()), new("ShowLinks", true.ToString())], "report_16.svg", "report_32.svg");
			_barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
		}

		protected override void SetReportBarButtonsProperties()
		{
			base.SetReportBarButtonsProperties();
			// StartDate and EndDate are both DocDate, so the journal opens on a one-day range,
			// filtered to this document type, with this document's row selected.
			_barButtonJumpTo.PropertyWithValues = [new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
				new PropertyWithValue("StartDate", PO.DocDate.ToString()),
				new PropertyWithValue("EndDate", PO.DocDate.ToString()),
				new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())];
			_barButtonGoodsOperationsJournal.PropertyWithValues = [new PropertyWithValue("DocISN", PO.ISN.ToString()),
				new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())];
			_barButtonGoodsRetailOperationJournal.PropertyWithValues = [new PropertyWithValue("DocISN", PO.ISN.ToString()),
				new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())];
			_barButtonPartnerOperationJournal.PropertyWithValues = [new PropertyWithValue("DocISN", PO.ISN.ToString()),
				new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
				new PropertyWithValue("ShowLinks", true.ToString())];
		}

		/// <summary>
		/// All four extra report buttons are switched on or off together with the base ones.
		/// </summary>
		protected override void SetReportBarButtonsEnable(bool isEnabled)
		{
			base.SetReportBarButtonsEnable(isEnabled);
			_barButtonJumpTo.IsEnabled = isEnabled;
			_barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
			_barButtonGoodsRetailOperationJournal.IsEnabled = isEnabled;
			_barButtonPartnerOperationJournal.IsEnabled = isEnabled;
		}

		/// <summary>
		/// Only MTIncome and MTIncomeRetail are handled after the base call, both built from this
		/// document's ISN; other child types do nothing in this override.
		/// </summary>
		protected override void CreateChildDocument(short childDocType, MTReturnToSupplier baseDoc)
		{
			base.CreateChildDocument(childDocType, baseDoc);
			if (childDocType == DocumentTypeSE.MTIncome.Value)
			{
				CreateBasedOnDocHelper.CreateDocument(DocumentTypeSE.MTIncome, PO.ISN, DVPID);
			}
			else if (childDocType == DocumentTypeSE.MTIncomeRetail.Value)
			{
				CreateBasedOnDocHelper.CreateDocument(DocumentTypeSE.MTIncomeRetail, PO.ISN, DVPID);
			}
		}

		protected override void FillDocument(StoreRequest sr)
		{
			base.FillDocument(sr);
			PO.BaseISN = BaseISN;

			// An empty date is stored as default DateOnly (1 January 0001), not left unset.
			if (_date.EditValue.HasValue)
				PO.DocDate = _date.EditValue.Value;
			else
				PO.DocDate = new DateOnly();

			// The model list is cleared and rebuilt so rows removed in the grid are not kept; row
			// fields not copied below are not saved.
			PO.MTList.Clear();

			foreach (MTRetToSupSpecificationRow Row in _mtRetToSupList)
			{
				PO.MTList.Add(new MTReturnToSupplier.MTRetToSupSpecificationRow
				{
					Storage = Row.Storage,
					MTCode = Row.MTCode,
					MTID = Row.MTID,
					UnitCode = Row.UnitCode,
					UnitBrief = Row.UnitBrief,
					Quantity = Row.Quantity,
					Discount = Row.Discount,
					DiscountPrice = Row.DiscountPrice,
					Price = Row.Price,
					Summa = Row.Summa,
					SalePrice = Row.SalePrice,
					SaleSumma = Row.SaleSumma,
					VATCodeForConvert = Row.VatCodeForConvert,
					VAT = Row.VAT,
					RowNum = Row.RowNum,
					RowID = Row.RowID,
					IsPartySelected = Row.IsPartySelected,
					MTName = Row.MTName,
					FullName = Row.FullName
				});
			}
			// The row-ID counter is stored with the rows it numbered.
			PO.MaxRowID = _maxRowID;
		}

		protected override void StoreSettings(RegistryKey rk)
		{
			base.StoreSettings(rk);
			// Stored as the strings "1" or "0"; RestoreSettings compares with "1".
			rk.SetValue("InfoPanelCollapsed", _infoDisplayControls.InfoPanelCollapsed ? "1" : "0");
			_mtRetToSupGrid.StoreSettings(rk);
		}

		protected override void RestoreSettings(double DefaultWidth, double DefaultHeight, RegistryKey rk)
		{
			base.RestoreSettings(DefaultWidth, DefaultHeight, rk);
			if (rk != null)
			{
				// A missing value yields "False", which is not "1", so the panel stays expanded.
				_infoDisplayControls.InfoPanelCollapsed = rk.GetValue("InfoPanelCollapsed", false).ToString() == "1";
			}
			// Unlike the info panel, the grid restore is called even when rk is null.
			_mtRetToSupGrid.RestoreSettings(rk);
		}

		#region DocumentGridControl

		/// <summary>
		/// A valid date is required first; without it focus moves to the date and an ASException
		/// aborts the add.
		/// </summary>
		private void MTRetToSupGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
		{
			if (!_date.DoValidate()) { ControlsHelper.SetFocus(_date, true); throw new ASException(SME.Common.Resources.ValidateEmptyDate); }
			// The row takes the header storage and the current counter as RowID; e.g. with
			// _maxRowID 5 the row gets RowID 5 and the counter becomes 6.
			var row = new MTRetToSupSpecificationRow
			{
				IsPartySelected = false,
				Storage = _storage.Code,
				RowID = _maxRowID
			};
			// The header discount is copied only when the allow-discount-in-return parameter is
			// set.
			if (_isParamAllowDiscountInReturn)
			{
				row.Discount = _discountPercent.Value;
			}

			_mtRetToSupList.Add(row);

			_maxRowID++;
			// The new row is appended, so its position is the last index, Count - 1.
			e.RowNumber = _mtRetToSupList.Count - 1;

			RowInfoChange?.Invoke(_mtRetToSupList[^1]);
		}

		/// <summary>
		/// The party dialog adds rows itself; this handler only moves the counter forward by the
		/// reported count and refreshes, and does nothing when zero rows were added.
		/// </summary>
		private void MTRetToSupGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
		{
			if (!_date.DoValidate()) { ControlsHelper.SetFocus(_date, true); throw new ASException(SME.Common.Resources.ValidateEmptyDate); }
			var wnd = new GoodsSelectPartyWindow(DialogWindowMode.NewMode, this, null);
			wnd.ShowDialog();

			int addedRows = wnd.AddedRows;
			if (addedRows != 0)
			{
				_maxRowID += addedRows;
				_mtRetToSupGrid.Grid.RefreshData();
				CalcSummAndSummVAT();
				// RowInfoChange is given the last list row, the most recently appended one.
				RowInfoChange?.Invoke(_mtRetToSupList[^1]);
			}
		}

		/// <summary>
		/// Same as adding with a dialog, but the dialog starts from the selected row.
		/// </summary>
		private void MTRetToSupGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
		{
			// copy selected row and insert as new
			if (_mtRetToSupGrid.Grid.GetRow(e.RowHandle) is MTRetToSupSpecificationRow row)
			{
				if (!_date.DoValidate()) { ControlsHelper.SetFocus(_date, true); throw new ASException(SME.Common.Resources.ValidateEmptyDate); }
				var wnd = new GoodsSelectPartyWindow(DialogWindowMode.NewMode, this, row);
				wnd.ShowDialog();

				int addedRows = wnd.AddedRows;
				if (addedRows != 0)
				{
					_maxRowID += addedRows;
					_mtRetToSupGrid.Grid.RefreshData();
					CalcSummAndSummVAT();
					RowInfoChange?.Invoke(_mtRetToSupList[^1]);
				}
			}
		}

		private void MTRetToSupGrid_EditingRowWithDialog(object sender, DocumentGridEditingRowEventArgs e)
		{
			if (_mtRetToSupGrid.Grid.GetRow(e.RowHandle) is MTRetToSupSpecificationRow row)
			{
				if (!_date.DoValidate()) { ControlsHelper.SetFocus(_date, true); throw new ASException(SME.Common.Resources.ValidateEmptyDate); }
				// AllowEdit picks edit or view mode; ShowDialog's nullable result becomes false
				// when null.
				var wnd = new GoodsSelectPartyWindow(e.AllowEdit ? DialogWindowMode.EditMode : DialogWindowMode.ViewMode, this, row);
				e.RowEdited = Convert.ToBoolean(wnd.ShowDialog());

				// In view mode the result is reported through e.RowEdited but nothing is
				// refreshed.
				if (e.AllowEdit)
				{
					if (e.RowEdited)
					{
						_mtRetToSupGrid.Grid.RefreshData();
						CalcSummAndSummVAT();
						RowInfoChange?.Invoke(row);
					}

				}
			}
		}

		/// <summary>
		/// Opens the picker for the clicked column; any exception goes to Settings.ErrorHandler
		/// instead of reaching the grid.
		/// </summary>
		private void MTRetToSupGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
		{
			try
			{
				// If the handle is not a specification row, the method returns before the refresh
				// and totals at the end.
				if (_mtRetToSupGrid.Grid.GetRow(e.RowHandle) is not MTRetToSupSpecificationRow mTRow) return;

				#region Выбор материала

				if (e.Column == _mtCodeCol)
				{
					if (!_date.DoValidate() || !_date.EditValue.HasValue)
					{
						ControlsHelper.SetFocus(_date, true);
						throw new ASException(SME.Common.Resources.ValidateEmptyDate);
					}

					var storageRow = TradeSettings.TradeCacheService.Storage.GetItem(mTRow.Storage);
					// Whether the storage allows negative expense is asked from the trade service
					// and passed to the availability filter.
					bool isNegativExpAllow = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(mTRow.Storage);

					var browserData = new GoodsAvailabilityFilter(_date.EditValue.Value, mTRow.Storage,
						TradeSettings.TradeCacheService.Storage.GetItem(mTRow.Storage)?.Retail ?? false,
						false, isNegativExpAllow, "");

					var browser = new ModalBrowser(browserData)
					{
						LookUpValue = e.Value,
						Owner = e.Owner,
						Left = e.Left,
						Top = e.Top,
					};

					if (browser.Show())
					{
						// The chosen value is handed back through e.NewValue for the grid to
						// apply.
						e.NewValue = browserData.ValueMember(browser.SelectedRowIndex);
					}
				}

				#endregion

				#region Выбор ед. изм. с розничной ценой
				else if (e.Column == _salePriceCol)
				{
					// Nothing happens while MTID is -1.
					if (mTRow.MTID != -1)
					{
						var storageRow = TradeSettings.TradeCacheService.Storage.GetItem(mTRow.Storage);
						// The retail price picker is offered only for retail storages and items of
						// goods type.
						if (storageRow?.Retail is true && TradeSettings.TradeCacheService.Material.GetItem(mTRow.MTCode).Type == ItemTypesSE.Goods.Value)
						{
							var unitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mTRow.MTID, mTRow.UnitCode);
							if (unitRow != null)
							{
								// The unit's coefficient is passed so the picker works in the
								// row's unit.
								var browserData = new MTRetailQtyAndPrice(mTRow.MTCode, unitRow.Coef, mTRow.Storage, _date.EditValue);
								var browser = new ModalBrowser(browserData)
								{
									LookUpValue = mTRow.UnitCode,
									Owner = e.Owner,
									Left = e.Left,
									Top = e.Top,
								};
								if (browser.Show())
								{
									// The sale price comes from the chosen row's comment member;
									// SaleSumma is price times quantity to 2 places, e.g. 12.34 ×
									// 2.5 = 30.85.
									mTRow.SalePrice = Convert.ToDecimal(browserData.CommentMember(browser.SelectedRowIndex));
									mTRow.SaleSumma = (mTRow.SalePrice * mTRow.Quantity).RoundAs(2);
								}
							}
						}
					}
				}
				#endregion

				#region Выбор партии

				else if (e.Column == _partyCol)
				{
					if (!_date.DoValidate() || !_date.EditValue.HasValue)
					{
						ControlsHelper.SetFocus(_date, true);
						throw new ASException(SME.Common.Resources.ValidateEmptyDate);
					}
					if (string.IsNullOrWhiteSpace(mTRow.Storage)) throw new ASException(SME.Common.Resources.ValidateEmptyStorage);
					if (string.IsNullOrWhiteSpace(mTRow.MTCode)) throw new ASException(SME.Common.Resources.ValidateEmptyCode);

					var qnt = (mTRow.Quantity * PriceHelper.GetMTQntUnitCoeff(mTRow.MTCode, mTRow.UnitCode)).RoundAs(3);

					var mtRow = TradeSettings.TradeCacheService.Material.GetItem(mTRow.MTCode);

					// The window gets the document's shared list of selected parties and this
					// row's RowID, so selections are tied to the row.
					var wnd = new MTSelectPartyWindow(mTRow.Storage, _date.EditValue.Value, mTRow.MTCode, mtRow.Unit, mTRow.Quantity, mTRow.RowID, PO.StoredInDb && !IsDraftOrDeleted)
					{
						MTExpDocSelectedPartiesList = PO.MTExpDocSelectedPartiesList
					};
					wnd.Load();
					wnd.Owner = this;

					if (wnd.ShowDialog().Value)
					{
						// On OK the shared list is replaced even when no party choice was
						// reported.
						PO.MTExpDocSelectedPartiesList = wnd.MTExpDocSelectedPartiesList;
						if (wnd.IsPartySelected.HasValue)
						{
							// The row is reset to the material's base unit, its quantity becomes
							// the total taken from the parties, and Summa is recomputed from
							// DiscountPrice.
							mTRow.MTID = mtRow.Id;
							mTRow.MTName = mtRow.Caption;
							mTRow.MTCode = wnd.MTCode;
							mTRow.UnitCode = mtRow.Unit;
							mTRow.UnitBrief = mtRow.UnitRow!.Brief;
							mTRow.Quantity = wnd.TotalExpQty;
							mTRow.Summa = (mTRow.Quantity * mTRow.DiscountPrice).RoundAs(2);
							mTRow.IsPartySelected = wnd.IsPartySelected.Value;
							mTRow.ValidateWithoutResponse();
							_mtRetToSupGrid.Grid.RefreshRow(e.RowHandle);
						}
					}
				}
				#endregion
				
				// Runs after every column branch, even when the picker was cancelled.
				_mtRetToSupGrid.Grid.RefreshData();
				CalcSummAndSummVAT();
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}

		/// <summary>
		/// After a delete the totals are recomputed and the grid redrawn.
		/// </summary>
		private void MTRetToSupGrid_DeletedRow(object sender, EventArgs e)
		{
			CalcSummAndSummVAT();
			_mtRetToSupGrid.Grid.RefreshData();
		}

		private void MTRetToSupGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
		{
			if (_mtRetToSupGrid.Grid.GetRow(e.RowHandle) is MTRetToSupSpecificationRow mtInvGridRow)
			{
				// удаление из списка выбранных партий
				PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtInvGridRow.RowID);
				RowInfoChange?.Invoke((MTRetToSupSpecificationRow)_mtRetToSupTableView.Grid.CurrentItem);
			}
		}

		/// <summary>
		/// The copy gets a fresh RowID from the counter and is appended at the end of the list.
		/// </summary>
		private void MTRetToSupGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
		{
			if (_mtRetToSupGrid.Grid.GetRow(e.RowHandle) is MTRetToSupSpecificationRow row)
			{
				var newRow = new MTRetToSupSpecificationRow();
				row.Clone(newRow);
				// Party selections are keyed by RowID, so the copy with its new ID starts with
				// none.
				newRow.IsPartySelected = false;
				newRow.RowID = _maxRowID;
				_mtRetToSupList.Add(newRow);
				_maxRowID++;
				e.NewRowNumber = _mtRetToSupList.Count - 1;

				CalcSummAndSummVAT();
				ChangeRowInfo(newRow);
			}
		}

		private void MTRetToSupGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
		{
			// Moving is refused while the grid is sorted or shows fewer rows than the list,
			// because the row handle is then not the list index.
			if (_mtRetToSupGrid.Grid.SortInfo.Count > 0 ||
				_mtRetToSupTableView.Grid.VisibleRowCount != _mtRetToSupList.Count)
			{
				throw new ASException(SME.Common.Resources.NotAllowRowMoveInSortedGrid);
			}
			if (_mtRetToSupGrid.Grid.GetRow(e.RowHandle) is MTRetToSupSpecificationRow row)
			{
				// The row is taken out and put back one place earlier; e.g. the row at index 3
				// moves to index 2.
				_mtRetToSupList.RemoveAt(e.RowHandle);
				_mtRetToSupList.Insert(e.RowHandle - 1, row);
			}
			_mtRetToSupGrid.Grid.RefreshData();
		}
		#endregion
	}
}
