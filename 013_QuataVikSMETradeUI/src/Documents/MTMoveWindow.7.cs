/*
 * Provides part of a window for moving materials between storages. A grid row type uses the trade
 * cache to fill the material name and unit brief when codes are edited, keeps price and sum
 * consistent with quantity, and registers validators for code, unit and quantity. A search-result
 * list merges repeated material codes by adding their quantities. The window code fills an info
 * panel with balances for the focused row through dispatcher-queued calls, saves a FEFO flag and
 * the grid layout to the registry, and makes the vehicle fields required and editable only when
 * the vehicle checkbox is set.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using DevExpress.XtraEditors.DXErrorProvider;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
	public partial class MTMoveWindow : TradeDocumentWindow<MTMove>
	{
		public partial class MTMoveSpecificationRow : DocumentGridRow
		{
			[ObservableProperty]
			private int mTID = -1;

			[ObservableProperty]
			private string mTCode = "";

			[ObservableProperty]
			private string mTName = "";

			[ObservableProperty]
			private string unitCode = "";

			[ObservableProperty]
			private string unitBrief = "";

			[ObservableProperty]
			private decimal quantity;

			[ObservableProperty]
			private short rowNum;

			[ObservableProperty]
			private decimal price;

			[ObservableProperty]
			private decimal summa;

			[ObservableProperty]
			private bool isPartySelected;

			/// <summary>
			/// Computed from IsPartySelected on each read: AutoSelection when no party is selected,
			/// otherwise PartySelected.
			/// </summary>
			public string PartyMethodName
			{
				get
				{
					if (!IsPartySelected)
					{
						return CommonResources.AutoSelection;
					}

					return CommonResources.PartySelected;
				}
			}

			[ObservableProperty]
			private int rowID;

			[ObservableProperty]
			private string rowDescription = "";

			[ObservableProperty]
			private string fullName = "";

			/// <summary>
			/// Starts true and is passed to GetGoodRemains; SetAvailabilityInfoToPanel sets it to
			/// false after the row's first display, so later displays pass false.
			/// </summary>
			public bool UpdateRemainsOnInfoPanel = true;

			public MTMoveSpecificationRow()
			{ }

			public MTMoveSpecificationRow(MTMoveWindow docWindow)
				: base(docWindow)
			{ }

			#region Обработчики изменения клеток

			/// <summary>
			/// A new code can change the validity of the name and unit, so their validation bits
			/// are reset too; an unknown code leaves MTName empty.
			/// </summary>
			partial void OnMTCodeChanged(string value)
			{
				ResetForceValidationBit("MTCode", "MTName", "UnitCode");
				MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(MTCode, false);
				MTName = materialRow == null ? "" : materialRow.Caption;
			}

			partial void OnUnitCodeChanged(string value)
			{
				ResetForceValidationBit("UnitCode");
				QntUnitCacheRow unitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode, false);
				UnitBrief = unitRow == null ? "" : unitRow.Brief;
			}

			partial void OnQuantityChanged(decimal value)
			{
				ResetForceValidationBit("Quantity", "Summa");
			}

			/// <summary>
			/// Price and Summa update each other. With Quantity 3 and Summa 10, Price becomes 3.33,
			/// which sets Summa to 9.99, which computes Price 3.33 again; the generated setter
			/// ignores an equal value, so the chain stops there.
			/// </summary>
			partial void OnPriceChanged(decimal value)
			{
				ResetForceValidationBit("Price", "Summa");
				Summa = (value * Quantity).RoundAs(2);
			}

			partial void OnSummaChanged(decimal value)
			{
				ResetForceValidationBit("Summa");
				// A zero quantity gives a price of 0 rather than dividing by zero.
				Price = Quantity == 0 ? 0 : (value / Quantity).RoundAs(2);
			}

			#endregion

			#region Установка валидации полей
			/// <summary>
			/// Runs once per type and maps property names to the validators that are checked for
			/// them.
			/// </summary>
			static MTMoveSpecificationRow()
			{
				RegisterPropertyValidators(typeof(MTMoveSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
				{
					{ "MTCode", (row, info) => ValidateMTCode((MTMoveSpecificationRow) row, info) },
					{ "UnitCode", (row, info) => ValidateUnitCode((MTMoveSpecificationRow) row, info) },
					{ "Quantity", (row, info) => ValidateQuantity((MTMoveSpecificationRow) row, info) },
				});
			}

			private static void ValidateMTCode(MTMoveSpecificationRow row, ErrorInfo info)
			{
				TradePropertyValidator.ValidateMaterialCode(row.MTCode, info,
					TradeAllDocDefinitions.MTMove.Grids["MTList"].Columns["MTCode"]);
			}

			private static void ValidateUnitCode(MTMoveSpecificationRow row, ErrorInfo info)
			{
				// The unit code is checked together with the row's material code, not on its own.
				TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.MTCode, info,
					TradeAllDocDefinitions.MTMove.Grids["MTList"].Columns["UnitCode"]);
			}

			private static void ValidateQuantity(MTMoveSpecificationRow row, ErrorInfo info)
			{
				PropertyValidator.PositiveValidate(row.Quantity, info, CommonResources.Quantity);
			}
			#endregion
		}
		#region Список результатов поиска
		/// <summary>
		/// Список результатов поиска материалов
		/// </summary>
		public class MTMoveFilteredSearchList : IResultList
		{
			/// <summary>
			/// Источник информации, которая будет отображаться в таблице
			/// </summary>
			public IEnumerable<DocumentGridRow> ItemsSource => _itemSource;
			/// <summary>
			/// Колонки таблицы
			/// </summary>
			public List<FilteredSearchGridColumn> Columns => new()
			{
				new FilteredSearchGridColumn()
				{
					// Columns builds a new list on every read; Quantity is the only editable
					// column.
					Header = CommonResources.Code,
					FieldName = "MTCode",
					CustomWidth = 125
				},
				new FilteredSearchGridColumn()
				{
					Header = CommonResources.Name,
					FieldName = "MTName",
					CustomWidth = 300
				},
				new FilteredSearchGridColumn()
				{
					Header = CommonResources.Quantity,
					FieldName = "Quantity",
					AllowEditing = true,
					NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3)
				}
			};

			/// <summary>
			/// Метод добавления записи в источник информации для таблицы
			/// </summary>
			/// <param name="key">Код материала</param>
			/// <param name="args">Дополнительные аргументы, требующиеся для обработки записи</param>
			public int AddToItemsSource(object key, params object[] args)
			{
				// Key must not be null and args[0] must convert to decimal. Adding "A" with 2
				// creates a row at index 0 with quantity 2; adding "A" with 3 again returns 0 and
				// the quantity becomes 5.
				string mtCode = key.ToString();
				decimal quantity = Convert.ToDecimal(args[0]);
				int i = _itemSource.FindIndex(x => x.MTCode == mtCode);

				if (i == -1)
				{
					// mtCode must exist in the material cache, because the fields of materialRow
					// are read without a check.
					MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(mtCode, false);
					MTMoveSpecificationRow row = new()
					{
						MTID = materialRow.Id,
						MTCode = materialRow.MTCode,
						MTName = materialRow.Caption,
						UnitCode = materialRow.Unit,
						UnitBrief = materialRow.UnitRow.Brief,
						IsPartySelected = false
					};
					_itemSource.Add(row);
					i = _itemSource.Count - 1;
				}
				// New rows start at quantity 0, so the same addition covers both new and existing
				// rows.
				_itemSource[i].Quantity += quantity;

				return i;
			}

			private readonly ObservableCollection<MTMoveSpecificationRow> _itemSource = new();
		}
		#endregion
		protected override void SetReportBarButtonsEnable(bool isEnabled)
		{
			// Besides the base report buttons, the jump and the two journal buttons follow the
			// same enabled state.
			base.SetReportBarButtonsEnable(isEnabled);

			_barButtonJumpTo.IsEnabled = isEnabled;
			_barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
			_barButtonGoodsRetailOperationJournal.IsEnabled = isEnabled;
		}

		#region InfoPanel
		private delegate void DelegateClearInfoPanel();
		private delegate void DelegateSetRowInfoToInfoPanel(MTMoveSpecificationRow row);

		private void ChangeRowInfo(MTMoveSpecificationRow Row = null)
		{
			// Both branches queue the work on the window's Dispatcher and do not wait for it; a
			// null row clears the panel.
			if (Row is null)
			{
				Dispatcher.BeginInvoke(new DelegateClearInfoPanel(CleanInfoPanel));
			}
			else
			{
				Dispatcher.BeginInvoke(new DelegateSetRowInfoToInfoPanel(SetRowInfoToPanel), Row);
			}
		}

		private void SetRowInfoToPanel(MTMoveSpecificationRow row)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(row.MTCode))
				{
					CleanInfoPanel();
				}
				else
				{
					// IsChanged is saved and written back so that it ends as it was before the
					// panel was filled.
					_isChanged = IsChanged;
					_infoItemName.Text = $"{row.MTCode} - {row.MTName}";
					SetAvailabilityInfoToPanel(row);
					IsChanged = _isChanged;
				}
			}
			catch (Exception e)
			{
				// Errors go to Settings.ErrorHandler instead of escaping the queued dispatcher
				// call.
				Settings.ErrorHandler(e, true);
			}
		}

		private void SetAvailabilityInfoToPanel(MTMoveSpecificationRow row)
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
				// The account balance is read for the expense storage only when that storage has a
				// code, otherwise it shows 0. The whole balance passes an empty storage code. Both
				// calls share _availabilityByGoodId by reference.
				_infoDisplayControls.SetAccBalance(string.IsNullOrWhiteSpace(_storageExpense.Code)
						? 0
						: MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.MTID, row.UnitCode, ref _availabilityByGoodId,
							_storageExpense.Code), true);
				_infoDisplayControls.SetAccUnitBrief(row.UnitBrief);
				_infoDisplayControls.SetWholeBalance(MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.MTID, row.UnitCode, ref _availabilityByGoodId, ""), true);
				_infoDisplayControls.SetWholeUnitBrief(row.UnitBrief);
				// After the first load, later displays of this row pass false to GetGoodRemains.
				row.UpdateRemainsOnInfoPanel = false;
			}
		}

		private void CleanInfoPanel()
		{
			_isChanged = IsChanged;
			_infoItemName.Text = "";
			_infoDisplayControls.ClearInfoAvailability();
			IsChanged = _isChanged;
		}

		private void InfoDisplay_Collapsed(object sender, EventArgs e)
		{
			// Only records that the panel was collapsed.
			_infoDisplayControls.InfoPanelCollapsed = true;
		}
		#endregion
		private void MTMoveTableView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
		{
			int currentHandle = _mtMoveTableView.FocusedRowHandle;
			// A handle without a specification row behind it yields null and is ignored.
			var row = _mtMoveTableView.Grid.GetRow(currentHandle) as MTMoveSpecificationRow;

			if (row != null)
			{
				// The unit drop-down is rebuilt for the focused material before listeners get the
				// row.
				ChangeColumnAdditonalView(row.MTCode);
				RowInfoChange?.Invoke(row);
			}
		}

		private void ChangeColumnAdditonalView(string ItemCode)
		{
			// A blank code is passed as an empty string, so the unit list is built without a
			// material.
			_unitCodeCol.DataView = new MTQntUnits(string.IsNullOrWhiteSpace(ItemCode) ? "" : ItemCode, false, false, "", "0", true);
		}

		protected override void StoreSettings(RegistryKey rk)
		{
			base.StoreSettings(rk);
			// Saved as "1" or "0". On restore, a missing value falls back to false, whose text
			// "False" is not "1", so the flag reads as off.
			rk.SetValue("DistributByFEFO", _distributeByFEFO ? "1" : "0");
			_mtMoveGrid.StoreSettings(rk);
		}

		protected override void RestoreSettings(double DefaultWidth, double DefaultHeight, RegistryKey rk)
		{
			base.RestoreSettings(DefaultWidth, DefaultHeight, rk);

			// With no registry key, the FEFO flag and grid layout keep their current values.
			if (rk != null)
			{
				_distributeByFEFO = rk.GetValue("DistributByFEFO", false).ToString() == "1";
				_mtMoveGrid.RestoreSettings(rk);
			}
		}

		private void MotorVehicle_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			SetMotorVehicleReadOnlyProperty();
		}

		private void SetMotorVehicleReadOnlyProperty()
		{
			// Checked makes brand and license plate required and editable; unchecked makes them
			// optional and read-only.
			bool isMotorVehicle = _motorVehicle.IsChecked.Value;
			_brand.IsRequired = isMotorVehicle;
			_brand.IsReadOnly = !isMotorVehicle;
			_licensePlate.IsRequired = isMotorVehicle;
			_licensePlate.IsReadOnly = !isMotorVehicle;
		}

		/// <summary>
		/// Takes one specification row, matching how RowInfoChange is invoked with the focused row.
		/// </summary>
		protected delegate void RowInfoChangeEventHandler(MTMoveSpecificationRow Row);
	}
}
