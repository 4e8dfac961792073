/*
 * A dialog that adds, edits or shows one row of the material income specification held by the
 * owning MTIncomeRemWindow. Invoke builds the editors from the owner's "MTList" grid column
 * definitions, wires their change handlers and shows the dialog modally. On activation the editors
 * are filled from the source row, if one was given. While the user types, the handlers keep net
 * price, sum, price with VAT, supplier-currency price and retail price in step with quantity, and
 * the _editableMode flag stops one recalculation from setting off another. On validation the
 * values go into a new row appended to the owner's list and grid, or into the source row, and the
 * owner's _maxRowID, list, grid and exchange-rate fields are shared throughout.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Documents;
using System.Windows.Input;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
	public class MTIncomeRemRowAddEditDialog : DialogWindow
	{
		#region Параметры

		/// <summary>
		/// Counts the rows this dialog has appended in NewMode. It starts at zero in the
		/// constructor and rises by one on each successful validation, so a caller can read it
		/// after Invoke returns.
		/// </summary>
		public int
			AddedRows { get; set; }

		#endregion Параметры

		#region Переменные

		/// <summary>
		/// Read once when the dialog is constructed and used as a percentage in UpdateVATPrice; a
		/// value of 20 multiplies the net price by 120/100.
		/// </summary>
		readonly decimal _tradeConstVAT = QuataVik.SME.Common.Parameters.ParametersExtensions.VAT(Settings.ParametersService);

		/// <summary>
		/// These fields are assigned only inside Invoke, so they are null until Invoke runs.
		/// </summary>
		private DropDownControl _storage,
			_mtGroup,
			_mtCode,
			_qntUnit;

		private PopupCalcEditExt _quantity,
			_price,
			_summa;

		private CheckEditExt _vat;

		private PopupCalcEditExt _vatPrice,
			_vatSumma,
			_currPrice,
			_currSumma,
			_salePrice,
			_saleSumma;

		/// <summary>
		/// Created only when ShowPartyUSEABLEDATE is set; otherwise it stays null, which is why
		/// every use checks for null first.
		/// </summary>
		private DateEditControl _useLife;

		/// <summary>
		/// Each of these is created only when its ShowParty… parameter is set and otherwise stays
		/// null; every use of them is guarded by a null check.
		/// </summary>
		private DropDownControl _country,
			_producer,
			_property1,
			_property2;

		/// <summary>
		/// The RowID given to a new row. It is copied from the owner's _maxRowID on activation and
		/// again after Next is pressed.
		/// </summary>
		private int _rowID;

		/// <summary>
		/// The row being edited or viewed. In NewMode, a non-null source row only supplies starting
		/// values, and the saved row is a fresh one with a new ID.
		/// </summary>
		private readonly MTIncomeRemWindow.MTIncomeRemSpecificationRow _sourceRow;

		/// <summary>
		/// Recalculation guard. Handlers recompute dependent fields only while this is true. They
		/// clear it while writing to other editors, so those writes do not cascade back. Activation
		/// also keeps it false while it loads stored values, so that UpdateMaterialData cannot zero
		/// them.
		/// </summary>
		private bool _editableMode;

		/// <summary>
		/// Fixed at construction. When it is false, an activated dialog with a source row makes its
		/// controls read-only.
		/// </summary>
		private readonly bool
			_allowAddRowAndNotViewMode;

		private readonly MTIncomeRemWindow
			_incomeWindow;

		#endregion Переменные

		#region Конструктор

		/// <summary>
		/// Only stores the mode, the owner and the source row, and sets the caption; it uses the
		/// same new-material caption in every mode. Invoke must be called to create the editors and
		/// show the window.
		/// </summary>
		public MTIncomeRemRowAddEditDialog(DialogWindowMode mode, MTIncomeRemWindow incomeRemWindow, MTIncomeRemWindow.MTIncomeRemSpecificationRow sourceRow = null) : base(null)
		{
			#region Инициализация

			Mode = mode;

			_incomeWindow = incomeRemWindow;

			// Taken from the owner grid's AllowAdd once, so later changes to the grid are not seen
			// by this dialog.
			_allowAddRowAndNotViewMode = ((_incomeWindow._mtIncomeRemGrid.AllowAdd && (mode != DialogWindowMode.ViewMode)));

			AddedRows = 0;

			Owner = incomeRemWindow;

			if (sourceRow != null)
				_sourceRow = sourceRow;

			#endregion Инициализация

			#region Проинициализируем диалоговое окно

			Caption = Common.Resources.NewMaterialInMtIncome;

			#endregion Проинициализируем диалоговое окно
		}


		#endregion Конструктор

		#region Выполнить


		/// <summary>
		/// Steps must stay in this order. The editors are created first, then the window events are
		/// subscribed, then ShowDialog runs; IncomeRemRow_WindowActivated writes to every editor,
		/// so it would fail on null fields otherwise. Returns ShowDialog's result.
		/// </summary>
		public bool? Invoke()
		{
			#region Создадим необходимые контролы

			_storage = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["Storage"], new Storages(), false, true);
			_storage.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Storage_EditValueChanged).Handler;

			// The group editor is not bound to a grid column and is not saved. It only narrows the
			// code browser and the group-wide unit browser.
			_mtGroup = AddDropDownControl("MTGroup", QuataVik.SME.Common.Resources.Group,
				new GoodsGroups(true), false, false, false, true);
			_mtGroup.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(MTGroup_EditValueChanged).Handler;

			_mtCode = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["MTCode"],
				new GoodsFilter(true, Common.SmartEnums.ItemTypesSE.Goods.Value), true);
			// MTCode_ClickDropDown cancels the standard lookup and opens a goods browser filtered
			// by the chosen group instead.
			_mtCode.ClickDropDown += new SafeEventHandler<DropDownControlEventArgs>(MTCode_ClickDropDown).Handler;
			_mtCode.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(MTCode_EditValueChanged).Handler;
			_mtCode.EditAdditionalValueChanged += new SafeEventHandler<EventArgs>(MTCode_EditAdditionalValueChanged).Handler;

			_qntUnit = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["UnitCode"], new QntUnits());
			_qntUnit.ClickDropDown += new SafeEventHandler<DropDownControlEventArgs>(QntUnit_ClickDropDown).Handler;
			_qntUnit.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(QntUnit_EditValueChanged).Handler;

			_quantity = AddNumericControl(_incomeWindow.Definition.Grids["MTList"].Columns["Quantity"], true, false);

			_quantity.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Quantity_EditValueChanged).Handler;

			// Each price/sum pair shares one horizontal group. The sum's label is blanked so the
			// pair sits under the single label set on the price.
			LayoutGroupExt pricesGroup = AddHorizontalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "", 4);

			_price = AddNumericControl(pricesGroup, _incomeWindow.Definition.Grids["MTList"].Columns["Price"], true, false);
			_price.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Price_EditValueChanged).Handler;
			((LayoutItemWithRequired)_price.Parent).Label = Common.Resources.PriceSumma + Common.Resources.WithoutNDS;

			_summa = AddNumericControl(pricesGroup, _incomeWindow.Definition.Grids["MTList"].Columns["Summa"], true, false);
			// The sum editors are required unless the AllowPurchaseWith0PriceOr100Percent
			// parameter is set.
			_summa.IsRequired = !(Common.Parameters.ParametersExtensions.AllowPurchaseWith0PriceOr100Percent(Settings.ParametersService));
			_summa.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Summa_EditValueChanged).Handler;
			((LayoutItemWithRequired)_summa.Parent).Label = "";

			_vat = AddBooleanControl(_incomeWindow.Definition.Grids["MTList"].Columns["VAT"], false);
			_vat.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(VAT_EditValueChanged).Handler;

			LayoutGroupExt vatPricesGroup = AddHorizontalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "", 4);
			_vatPrice = AddNumericControl(vatPricesGroup, _incomeWindow.Definition.Grids["MTList"].Columns["VATPrice"], true, false);
			_vatPrice.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(VATPrice_EditValueChanged).Handler;
			((LayoutItemWithRequired)_vatPrice.Parent).Label = Common.Resources.PriceSumma + Common.Resources.WithNDS;

			_vatSumma = AddNumericControl(vatPricesGroup, _incomeWindow.Definition.Grids["MTList"].Columns["VATSumma"], true, false);
			_vatSumma.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(VATSumma_EditValueChanged).Handler;
			_vatSumma.IsRequired = !(Common.Parameters.ParametersExtensions.AllowPurchaseWith0PriceOr100Percent(Settings.ParametersService));
			((LayoutItemWithRequired)_vatSumma.Parent).Label = "";

			LayoutGroupExt currPricesGroup = AddHorizontalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "", 4);
			_currPrice = AddNumericControl(currPricesGroup, _incomeWindow.Definition.Grids["MTList"].Columns["CurrPrice"], true, false);
			_currPrice.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CurrPrice_EditValueChanged).Handler;
			((LayoutItemWithRequired)_currPrice.Parent).Label = Common.Resources.PriceSumma + "(" + Common.Parameters.ParametersExtensions.MTCurr(Settings.ParametersService) + ")";

			_currSumma = AddNumericControl(currPricesGroup, _incomeWindow.Definition.Grids["MTList"].Columns["CurrSumma"], true, false);
			_currSumma.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CurrSumma_EditValueChanged).Handler;
			_currSumma.IsRequired = !(Common.Parameters.ParametersExtensions.AllowPurchaseWith0PriceOr100Percent(Settings.ParametersService));
			((LayoutItemWithRequired)_currSumma.Parent).Label = "";

			LayoutGroupExt salePricesGroup = AddHorizontalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "", 4);
			_salePrice = AddNumericControl(salePricesGroup, _incomeWindow.Definition.Grids["MTList"].Columns["SalePrice"], true, false);
			_salePrice.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(SalePrice_EditValueChanged).Handler;
			((LayoutItemWithRequired)_salePrice.Parent).Label = QuataVik.SME.Common.Resources.MTTAccSalePrice;

			_saleSumma = AddNumericControl(salePricesGroup, _incomeWindow.Definition.Grids["MTList"].Columns["SaleSumma"], true, false);
			_saleSumma.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(SaleSumma_EditValueChanged).Handler;
			((LayoutItemWithRequired)_saleSumma.Parent).Label = "";

			// Optional batch fields are added only when their parameter is enabled; the matching
			// fields stay null otherwise.
			if (Common.Parameters.ParametersExtensions.ShowPartyUSEABLEDATE(Settings.ParametersService))
				_useLife = AddDateControl(_incomeWindow.Definition.Grids["MTList"].Columns["UseLife"], false, false);

			if (Common.Parameters.ParametersExtensions.ShowPartyCountry(Settings.ParametersService))
				_country = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["Country"], new Countries());

			if (Common.Parameters.ParametersExtensions.ShowPartyProducer(Settings.ParametersService))
				_producer = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["Producer"], new Producer());

			if (Common.Parameters.ParametersExtensions.ShowPartyProperty1(Settings.ParametersService))
			{
				_property1 = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["Property1"], new PropertyList(""));
				_property1.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Property1_EditValueChanged).Handler;
				// Starts locked; SetReadOnlyProperties unlocks it once the selected material names
				// a property list.
				_property1.IsReadOnly = true;

				// Before the property list's add or edit runs, the current code is validated and
				// passed to the PropertyList as DestCode.
				_property1.ClickAddDropDown += (s, e) =>
				{
					_property1.DoValidate();
					((PropertyList)_property1.DataView).DestCode = _property1.Code;
				};
				_property1.ClickEditDropDown += (s, e) =>
				{
					_property1.DoValidate();
					((PropertyList)_property1.DataView).DestCode = _property1.Code;
				};
			}
			if (Common.Parameters.ParametersExtensions.ShowPartyProperty2(Settings.ParametersService))
			{
				// Same setup as the first property editor, with its own parameter, column and
				// list.
				_property2 = AddDropDownControl(_incomeWindow.Definition.Grids["MTList"].Columns["Property2"], new PropertyList(""));
				_property2.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Property2_EditValueChanged).Handler;
				_property2.IsReadOnly = true;

				_property2.ClickAddDropDown += (s, e) =>
				{
					_property2.DoValidate();
					((PropertyList)_property2.DataView).DestCode = _property2.Code;
				};

				_property2.ClickEditDropDown += (s, e) =>
				{
					_property2.DoValidate();
					((PropertyList)_property2.DataView).DestCode = _property2.Code;
				};
			}
			#endregion Создадим необходимые контролы

			// Subscribed only after every editor exists, because activation fills and focuses
			// them.
			WindowActivated += IncomeRemRow_WindowActivated;
			//Событие проверки корректности
			WindowValidation += new SafeEventHandler<DialogWindowValidationArgs>(IncomeRemRow_WindowValidation).Handler;
			//Событие нажатии на кнопку Продолжить
			NextPressed += new SafeEventHandler<EventArgs>(IncomeRemRow_NextPressed).Handler;

			#region Покажем и вернем результат

			return ShowDialog();

			#endregion Покажем и вернем результат
		}

		#endregion Выполнить

		#region Обработчики событий

		#region IncomeRemRow_WindowActivated

		/// <summary>
		/// Loads the editors while _editableMode is false, so the loaded prices are not
		/// recalculated or reset. The material code is set before the unit because an invalid code
		/// clears the unit in MTCode_EditValueChanged. Outside ViewMode, a known material narrows
		/// the unit list to its own units and sets which property editors can be used.
		/// </summary>
		private void IncomeRemRow_WindowActivated(DialogWindow window)
		{
			_editableMode = false;
			//Если это просмотр или редактирование, то заполним данными
			if (_sourceRow != null)
			{
				// A NewMode dialog with a source row copies its values but takes a fresh ID from
				// the owner.
				if (Mode == DialogWindowMode.NewMode)
					_rowID = _incomeWindow._maxRowID;
				else
					_rowID = _sourceRow.RowID;
				// Storage_EditValueChanged is not guarded by _editableMode, so setting the storage
				// here already runs the availability check and the retail-field locking.
				_storage.Code = _sourceRow.Storage;
				_mtCode.Code = _sourceRow.MTCode;
				_qntUnit.Code = _sourceRow.UnitCode;
				_quantity.Value = _sourceRow.Quantity;
				_price.Value = _sourceRow.Price;
				_summa.Value = _sourceRow.Summa;
				_vat.IsChecked = _sourceRow.VAT;
				_vatPrice.Value = _sourceRow.VATPrice;
				_vatSumma.Value = _sourceRow.VATSumma;
				_currPrice.Value = _sourceRow.CurrPrice;
				_currSumma.Value = _sourceRow.CurrSumma;
				_salePrice.Value = _sourceRow.SalePrice;
				_saleSumma.Value = _sourceRow.SaleSumma;

				if (_useLife != null)
					_useLife.EditValue = _sourceRow.UseLife;

				if (_country != null)
					_country.Code = _sourceRow.Country;

				if (_producer != null)
					_producer.Code = _sourceRow.Producer;

				if (_property1 != null)
					_property1.Code = _sourceRow.Property1;

				if (_property2 != null)
					_property2.Code = _sourceRow.Property2;

				if (!string.IsNullOrWhiteSpace(_mtCode.Code) && (Mode != DialogWindowMode.ViewMode))
				{
					var material = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code, false);

					if (material != null)
					{
						_qntUnit.DataView = new MTQntUnits(_mtCode.Code);
						_qntUnit.DoValidate();
						SetReadOnlyProperties(material.Property1, material.Property2);
					}
				}
				if (!_allowAddRowAndNotViewMode)
					SetControlsReadonly(true);
			}
			else
			{
				if (Mode == DialogWindowMode.NewMode)
					_rowID = _incomeWindow._maxRowID;
			}
			// A new row with no storage yet takes the storage chosen on the owner window.
			if ((Mode == DialogWindowMode.NewMode) && string.IsNullOrWhiteSpace(_storage.Code))
				_storage.Code = _incomeWindow._storage.Code;

			_mtCode.SetFocus(true);
			// Recalculation is switched on only after every value has been loaded.
			_editableMode = true;
		}

		#endregion IncomeRemRow_WindowActivated

		#region Изменение значений контрола _mtCode_EditValueChanged

		//--скрытое _mtCode
		private void MTCode_EditAdditionalValueChanged(object sender, EventArgs e)
		{
			//--поиск по за или бар-коду
			UpdateMaterialData();
		}

		#endregion Изменение значений контрола _mtCode_EditValueChanged

		#region Изменение значений контрола _storage _EditValueChanged

		/// <summary>
		/// Runs outside ViewMode for any non-blank, valid storage, whatever the state of
		/// _editableMode. A storage the current user may not use is reported and cleared. A storage
		/// missing from the cache counts as non-retail. For a non-retail storage both sale fields
		/// are locked, made optional and zeroed, which also makes UpdateSaleSumm skip them.
		/// </summary>
		private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (Mode != DialogWindowMode.ViewMode)
			{
				if (!string.IsNullOrWhiteSpace(_storage.Code) && _storage.DoValidate())
				{
					if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storage.Code, -1))
					{
						MessageBox.Show(string.Format(Common.Resources.StorageNotAvailForUser, Settings.LoginService.UserName, _storage.Code), Common.Resources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
						_storage.Code = "";
						_storage.DoValidate();
						return;
					}

					var storageRow = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false);
					bool isStorageIsRetail = storageRow?.Retail ?? false;

					_salePrice.IsReadOnly = !isStorageIsRetail;
					_saleSumma.IsReadOnly = !isStorageIsRetail;

					_salePrice.IsRequired = isStorageIsRetail;
					_saleSumma.IsRequired = isStorageIsRetail;

					if (!isStorageIsRetail)
					{
						_salePrice.EditValue = decimal.Zero;
						_saleSumma.EditValue = decimal.Zero;
					}
				}
			}
		}
		#endregion Изменение значений контрола _storage _EditValueChanged

		#region Изменение значений контрола _mtGroup_EditValueChanged

		/// <summary>
		/// A valid group with a valid, known material code rebinds the unit list to that material's
		/// units. When both group and code are set but the code now fails validation, every field
		/// except storage is cleared.
		/// </summary>
		private void MTGroup_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (_mtGroup.DoValidate())
				if (!string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate())
				{
					var material = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code, false);

					if (material != null)
					{
						_qntUnit.DataView = new MTQntUnits(_mtCode.Code);
					}
				}
			if (!string.IsNullOrWhiteSpace(_mtGroup.Code) && !string.IsNullOrWhiteSpace(_mtCode.Code) && !_mtCode.DoValidate())
			{
				CleanAllFieldExceptStorage();
				return;
			}
		}
		#endregion Изменение значений контрола _mtGroup_EditValueChanged

		#region Изменение значений контрола _mtCode_EditValueChanged

		/// <summary>
		/// A valid code reloads the material's defaults, but only when the change does not come
		/// from activation or another handler. A blank or invalid code switches the unit list to
		/// the group-wide goods list and clears the unit.
		/// </summary>
		private void MTCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate())
			{
				if (_editableMode)
					UpdateMaterialData();
			}
			else
			{
				_qntUnit.DataView = new MTQntUnits(_mtGroup.Code, false, false, "", Common.SmartEnums.ItemTypesSE.Goods.Value, true);
				_qntUnit.Code = "";
			}
		}

		#endregion Изменение значений контрола _mtCode_EditValueChanged
		#region Событие нажатия (выбор) справочного выбора у основной номенклатуры из распределенной по складу

		/// <summary>
		/// Opens a goods browser filtered by the current group at the position given by the event.
		/// Setting the chosen code raises MTCode_EditValueChanged. Cancel is always set, so the
		/// built-in drop-down never opens, whether or not a row was picked.
		/// </summary>
		private void MTCode_ClickDropDown(object sender, DropDownControlEventArgs e)
		{
			var browser = new GoodsFilter(true, Common.SmartEnums.ItemTypesSE.Goods.Value, _mtGroup.Code, true);
			var browserWindow = new ModalBrowser(browser)
			{
				LookUpValue = _mtCode.Code,
				Owner = e.Owner,
				Left = e.Left,
				Top = e.Top
			};

			//Обработка выбора
			if (browserWindow.Show())
			{
				//Выбранное значение интересующего поля
				_mtCode.Code = (string)browser.ValueMember(browserWindow.SelectedRowIndex);
			}
			e.Cancel = true;
		}

		#endregion
		#region Изменение значений контрола _qntUnit_ClickDropDown
		/// <summary>
		/// With a valid code present the method returns without cancelling, so the control's own
		/// drop-down opens over that material's unit list. Otherwise a group-wide unit browser
		/// opens. Its selected key gives the material, which is set first, because setting the code
		/// can load the material's default unit; the chosen unit is written afterwards and
		/// overrides it.
		/// </summary>
		private void QntUnit_ClickDropDown(object sender, DropDownControlEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate())
				return;

			//Создадим контрол для выбора
			var browser = new MTQntUnits(_mtGroup.Code, false, false, "", Common.SmartEnums.ItemTypesSE.Goods.Value, true);

			//Создадим модальное окно для выбора
			var browserWindow = new ModalBrowser(browser)
			{
				Owner = e.Owner,
				Left = e.Left,
				Top = e.Top
			};
			//Обработка выбора
			if (browserWindow.Show())
			{
				var key = (MTQntUnitDataProvider.DataRow.Key)browser.KeyMember(browserWindow.SelectedRowIndex);
				if (key != null)
				{
					var mtRow = TradeSettings.TradeCacheService.Material.GetItemById(key.MTID, false);
					if (mtRow != null)
					{
						_mtCode.Code = mtRow.MTCode;
						_mtCode.DoValidate();
					}
				}

				_qntUnit.Code = (string)browser.ValueMember(browserWindow.SelectedRowIndex);
			}
			e.Cancel = true;
		}

		#endregion Изменение значений контрола _qntUnit_ClickDropDown
		#region Изменение значений контрола _qntUnit_EditValueChanged

		/// <summary>
		/// Converts each price from the previous unit to the new one with
		/// PriceHelper.GetPriceForUnit, then rebuilds the sums. This happens only when the old unit
		/// is found in the cache and recalculation is on. The guard is cleared while it runs, so,
		/// for example, the Price handler cannot overwrite the converted VAT price.
		/// </summary>
		private void QntUnit_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(_qntUnit.Code) && _qntUnit.DoValidate())
				if (!string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate() && _editableMode)
				{
					var material = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code, false);

					if (material == null)
						throw new ASException(string.Format(Common.Resources.MaterialNotExist, _mtCode.Code));

					var oldUnitCode = e.OldValue.ToString();
					var unitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(oldUnitCode, false);
					if (unitRow != null)
					{

						_editableMode = false;
						_price.EditValue = PriceHelper.GetPriceForUnit(oldUnitCode, _qntUnit.Code,
																		_price.Value, _mtCode.Code);
						// The net sum is rounded directly from price times quantity; a price of
						// 2.5 and a quantity of 3.333 give 8.3325, stored as 8.33.
						_summa.EditValue = (_price.Value * _quantity.Value).RoundAs(2);
						_summa.DoValidate();

						_vatPrice.EditValue = PriceHelper.GetPriceForUnit(oldUnitCode, _qntUnit.Code,
																		_vatPrice.Value, _mtCode.Code);
						UpdateVATSumm();

						_currPrice.EditValue = PriceHelper.GetPriceForUnit(oldUnitCode, _qntUnit.Code,
																		_currPrice.Value, _mtCode.Code);
						UpdateCurrSumm();

						_salePrice.EditValue = PriceHelper.GetPriceForUnit(oldUnitCode, _qntUnit.Code,
																		_salePrice.Value, _mtCode.Code);
						UpdateSaleSumm();
						_editableMode = true;
					}
				}
		}

		#endregion Изменение значений контрола _qntUnit_EditValueChanged

		#region Обработки события "Изменение и выбор материала"

		/// <summary>
		/// Resets the line to the material's defaults, with the unit list and default unit taken
		/// from the material. The guard is off while the unit is set, so the unit handler does not
		/// convert prices. Quantity, prices and sums go to zero, so any recalculation they trigger
		/// also yields zero. The VAT flag, country and producer come from the material, and both
		/// properties are cleared. Errors, including an unknown code, go to Settings.ErrorHandler.
		/// </summary>
		private void UpdateMaterialData()
		{
			try
			{
				var material = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code, false);

				if (material == null)
					throw new ASException(string.Format(Common.Resources.MaterialNotExist, _mtCode.Code));
				_qntUnit.DataView = new MTQntUnits(_mtCode.Code);
				_editableMode = false;
				//--единица из материала
				_qntUnit.Code = material.Unit;
				_editableMode = true;
				//Оставшиеся данные по неполной партии 

				_quantity.EditValue = decimal.Zero;
				_price.EditValue = decimal.Zero;
				_summa.EditValue = decimal.Zero;
				_vat.IsChecked = material.VAT;
				_vatPrice.EditValue = decimal.Zero;
				_vatSumma.EditValue = decimal.Zero;
				_currPrice.EditValue = decimal.Zero;
				_currSumma.Value = 0;
				_salePrice.EditValue = decimal.Zero;
				_saleSumma.EditValue = decimal.Zero;

				if (_useLife != null)
					_useLife.EditValue = null;

				if (_country != null)
					_country.Code = material.Country;

				if (_producer != null)
					_producer.Code = material.Producer;

				if (_property1 != null)
					_property1.Code = "";
				if (_property2 != null)
					_property2.Code = "";

				SetReadOnlyProperties(material.Property1, material.Property2);
			}
			catch (Exception err)
			{
				Settings.ErrorHandler(err);
			}
		}

		/// <summary>
		/// Подготавливает спсиок допустимых свойств для ввода для текущей номенклатуры
		/// </summary>
		/// <param name="property1"></param>
		/// <param name="property2"></param>
		private void SetReadOnlyProperties(string property1, string property2)
		{
			//Номенклатура может иметь до двух строчек и отображает собой что-то типа префикса в разных документах, но отличается синхронизацией со складом
			if (_property1 != null)
			{
				// A blank property list name clears and locks the editor. Otherwise the editor is
				// unlocked and bound to the list of that name. DoValidate then rechecks the
				// current code against the new list.
				if (string.IsNullOrWhiteSpace(property1))
				{
					_property1.Code = "";
					_property1.IsReadOnly = true;
				}
				else
				{
					_property1.IsReadOnly = false;
					_property1.DataView = new PropertyList(property1);
				}
				_property1.DoValidate();
			}
			if (_property2 != null)
			{
				if (string.IsNullOrWhiteSpace(property2))
				{
					_property2.Code = "";
					_property2.IsReadOnly = true;
				}
				else
				{
					_property2.IsReadOnly = false;
					_property2.DataView = new PropertyList(property2);
				}
				_property2.DoValidate();
			}
		}

		#endregion Обработки события "Изменение и выбор материала"

		#region Quantity_EditValueChanged

		/// <summary>
		/// The net sum is recomputed from the unchanged price. The VAT, currency and sale sums are
		/// then rebuilt from their own prices, and no price changes.
		/// </summary>
		private void Quantity_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (e.NewValue != null)
				if (_editableMode)
				{
					_editableMode = false;
					_summa.EditValue = PriceHelper.CalculateSum(_price.Value, _quantity.Value);
					_summa.DoValidate();
					UpdateVAT_Curr_Sale_Summs();
					_editableMode = true;
				}
		}

		#endregion Quantity_EditValueChanged

		#region Price_EditValueChanged

		/// <summary>
		/// The net sum is recomputed. UpdateVATPrice then derives the VAT price and, through it,
		/// the VAT sum and the currency price and sum. The sale price is left as it was.
		/// </summary>
		private void Price_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (e.NewValue != null)
				if (_editableMode)
				{
					_editableMode = false;
					_summa.EditValue = PriceHelper.CalculateSum(_price.Value, _quantity.Value);
					_summa.DoValidate();
					UpdateVATPrice();
					_editableMode = true;
				}
		}

		#endregion Price_EditValueChanged

		#region Summa_EditValueChanged

		/// <summary>
		/// Derives the price back from the sum only when quantity is above zero, to avoid dividing
		/// by zero. A sum of 100 over 3 units gives 33.33, and the sum stays 100 rather than 99.99.
		/// </summary>
		private void Summa_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (e.NewValue != null)
				if (_editableMode)

					if (_quantity.Value > 0)
					{
						_editableMode = false;
						_price.EditValue = (_summa.Value / _quantity.Value).RoundAs(2);
						_price.DoValidate();
						UpdateVATPrice();
						_editableMode = true;
					}
		}

		#endregion Summa_EditValueChanged

		#region VAT_EditValueChanged

		/// <summary>
		/// Unlike the other handlers there is no null-value check. Toggling VAT rederives the VAT
		/// price from the net price and chains on to the VAT sum and the currency fields.
		/// </summary>
		private void VAT_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			if (_editableMode)
			{
				_editableMode = false;
				UpdateVATPrice();
				_editableMode = true;
			}
		}

		#endregion VAT_EditValueChanged

		#region VATPrice_EditValueChanged

		/// <summary>
		/// Recomputes the VAT sum and the currency price from the edited VAT price; the net price
		/// is not derived back from it.
		/// </summary>
		private void VATPrice_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (e.NewValue != null)
				if (_editableMode)
				{
					_editableMode = false;
					UpdateVATSumm();
					UpdateCurrPriceSumma();
					_editableMode = true;
				}
		}

		#endregion VATPrice_EditValueChanged

		#region VATSumma_EditValueChanged

		/// <summary>
		/// Derives the VAT price from the VAT sum when quantity is above zero, then refreshes the
		/// currency price and sum.
		/// </summary>
		private void VATSumma_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (e.NewValue != null)
				if (_editableMode)
					if (_quantity.Value > 0)
					{
						_editableMode = false;
						_vatPrice.EditValue = (_vatSumma.Value / _quantity.Value).RoundAs(2);
						_vatPrice.DoValidate();
						UpdateCurrPriceSumma();
						_editableMode = true;
					}
		}

		#endregion VATSumma_EditValueChanged

		#region CurrPrice_EditValueChanged

		/// <summary>
		/// Only the currency sum follows a currency price edit; no other price is changed.
		/// </summary>
		private void CurrPrice_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (e.NewValue != null)
				if (_editableMode)
				{
					_editableMode = false;
					UpdateCurrSumm();
					_editableMode = true;
				}
		}

		#endregion CurrPrice_EditValueChanged

		#region CurrSumma_EditValueChanged

		/// <summary>
		/// Derives the currency price from the currency sum, rounded to two places, when quantity
		/// is above zero.
		/// </summary>
		private void CurrSumma_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (e.NewValue != null)
				if (_editableMode)
					if (_quantity.Value > 0)
					{
						_editableMode = false;
						_currPrice.EditValue = (_currSumma.Value / _quantity.Value).RoundAs(2);
						_currPrice.DoValidate();
						_editableMode = true;
					}
		}

		#endregion CurrSumma_EditValueChanged

		#region SalePrice_EditValueChanged

		/// <summary>
		/// Refreshes the sale sum, which UpdateSaleSumm skips while the sale sum is read-only.
		/// </summary>
		private void SalePrice_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (e.NewValue != null)
				if (_editableMode)
				{
					_editableMode = false;
					UpdateSaleSumm();
					_editableMode = true;
				}
		}

		#endregion SalePrice_EditValueChanged

		#region SaleSumma_EditValueChanged

		/// <summary>
		/// Derives the sale price from the sale sum when quantity is above zero.
		/// </summary>
		private void SaleSumma_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (e.NewValue != null)
				if (_editableMode)
					if (_quantity.Value > 0)
					{
						_editableMode = false;
						_salePrice.EditValue = (_saleSumma.Value / _quantity.Value).RoundAs(2);
						_salePrice.DoValidate();
						_editableMode = true;
					}
		}

		#endregion SaleSumma_EditValueChanged

		#region Property1_EditValueChanged

		/// <summary>
		/// After a successful check, DataView.Validate returns the list's own code through the
		/// query ref, and that code replaces what was typed; the value output is discarded.
		/// </summary>
		private void Property1_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (_property1.DoValidate() && !string.IsNullOrWhiteSpace(_property1.Code))
			{
				//Валидация была пройдена удачно, а это значит то что код удачно переделан
				string value = string.Empty;
				string query = string.Empty;
				_property1.DataView.Validate(_property1.Code, ref value, ref query);
				_property1.Code = query;
			}
		}

		#endregion Property1_EditValueChanged

		#region Property2_EditValueChanged

		/// <summary>
		/// Same code replacement as for the first property editor.
		/// </summary>
		private void Property2_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (_property2.DoValidate() && !string.IsNullOrWhiteSpace(_property2.Code))
			{
				//Валидация была пройдена удачно, а это значит то что код удачно переделан
				string value = string.Empty;
				string query = string.Empty;
				_property2.DataView.Validate(_property2.Code, ref value, ref query);
				_property2.Code = query;
			}
		}

		#endregion Property2_EditValueChanged

		#region Pub

		/// <summary>
		/// Called after a quantity change: each dependent sum is rebuilt from its own price.
		/// </summary>
		void UpdateVAT_Curr_Sale_Summs()
		{
			UpdateVATSumm();
			UpdateCurrSumm();
			UpdateSaleSumm();
		}

		//Сумма с НДС
		void UpdateVATSumm()
		{
			// The VAT sum is the VAT price times quantity, worked out by PriceHelper.CalculateSum.
			_vatSumma.EditValue = PriceHelper.CalculateSum(_vatPrice.Value, _quantity.Value);
			_vatSumma.DoValidate();
		}

		//Сумма в вал. поставщика
		void UpdateCurrSumm()
		{
			// The currency sum is the currency price times quantity.
			_currSumma.EditValue = PriceHelper.CalculateSum(_currPrice.Value, _quantity.Value);
			_currSumma.DoValidate();
		}

		//Розничная сумма
		void UpdateSaleSumm()
		{
			// The sale sum is written only while it is editable, which Storage_EditValueChanged
			// allows only for a retail storage.
			if (!_saleSumma.IsReadOnly)
			{
				_saleSumma.EditValue = PriceHelper.CalculateSum(_salePrice.Value, _quantity.Value);
				_saleSumma.DoValidate();
			}
		}

		//Цена с НДС
		void UpdateVATPrice()
		{
			// With VAT checked the price is grossed up by the configured rate and rounded; a price
			// of 10 at a rate of 20 gives 12.00. Unchecked, the VAT price equals the net price.
			// The VAT sum and the currency fields follow.
			if (_vat.IsChecked.Value)
				_vatPrice.EditValue = (_price.Value * (100 + _tradeConstVAT) / 100).RoundAs(2);
			else
				_vatPrice.EditValue = _price.Value;

			UpdateVATSumm();
			UpdateCurrPriceSumma();
		}

		//Цена в вал. поставщика
		void UpdateCurrPriceSumma()
		{
			// The currency price is the VAT price times the owner's exchange base divided by its
			// rate, rounded to two places; 120 × 1 / 60 gives 2.00. A zero rate skips the update,
			// so the currency fields keep their previous values.
			if (_incomeWindow._docCurrExChngRate != 0)
			{
				_currPrice.EditValue = ((_vatPrice.Value * _incomeWindow._docCurrExChngBase) / _incomeWindow._docCurrExChngRate).RoundAs(2);
				UpdateCurrSumm();
			}
		}

		#endregion Pub

		#region IncomeRemRow_WindowValidation
		/// <summary>
		/// Событие проверки корректности
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		void IncomeRemRow_WindowValidation(object sender, DialogWindowValidationArgs args)
		{
			try
			{
				// A negative price is rejected before anything is written; zero is allowed here.
				if (_price.Value < 0)
				{
					_price.SetFocus(true);
					throw new ASException(string.Format(Common.Resources.ValidatePriceIsPositive));
				}

				MTIncomeRemWindow.MTIncomeRemSpecificationRow row;

				// NewMode always builds a fresh row and appends it to the owner's list. Other
				// modes overwrite the source row in place.
				if (Mode == DialogWindowMode.NewMode)
				{
					row = new MTIncomeRemWindow.MTIncomeRemSpecificationRow(_incomeWindow);
					_incomeWindow._mtIncomeRemList.Add(row);
				}
				else
					row = _sourceRow;

				//Добавляем строку в грид Накладной
				var addArgs = new DocumentGridAddingRowEventArgs(_incomeWindow._mtIncomeRemGrid);

				// The material is looked up again by code so that its ID, code and caption are
				// written into the row; an unknown code ends validation as invalid.
				var materialRow = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code, false);

				if (materialRow == null)
					throw new ASException(string.Format(Common.Resources.MaterialNotExist, _mtCode.Code));
				row.Storage = _storage.Code;
				row.MTID = materialRow.Id;
				row.MTCode = materialRow.MTCode;
				row.MTName = materialRow.Caption;
				row.UnitCode = _qntUnit.Code;

				var unitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode, false);
				// The short unit name comes from the cache, and an empty string is used when the
				// unit is not found.
				if (unitRow != null)
					row.UnitBrief = unitRow.Brief;
				else
					row.UnitBrief = "";

				row.Quantity = _quantity.Value;
				row.Price = _price.Value;
				row.Summa = _summa.Value;
				row.VAT = Convert.ToBoolean(_vat.IsChecked);
				row.VATPrice = _vatPrice.Value;
				row.VATSumma = _vatSumma.Value;
				row.CurrPrice = _currPrice.Value;
				row.CurrSumma = _currSumma.Value;
				row.SalePrice = _salePrice.Value;
				row.SaleSumma = _saleSumma.Value;

				if (_useLife != null)
				{
					// A date is written only when one is set, so clearing the date leaves the
					// row's previous value.
					if (_useLife.EditValue != null)
						row.UseLife = _useLife.EditValue;
				}

				if (_country != null)
					row.Country = _country.Code;

				if (_producer != null)
					row.Producer = _producer.Code;

				if (_property1 != null)
				{
					row.Property1 = _property1.Code;
					row.Property1Caption = _property1.Comment;
				}
				if (_property2 != null)
				{
					row.Property2 = _property2.Code;
					row.Property2Caption = _property2.Comment;
				}

				// For a new row, the reserved ID is assigned and the owner's counter is advanced
				// so the next row gets the next ID. The row is then added to the grid at the index
				// of the last list item, the one just appended.
				if (Mode == DialogWindowMode.NewMode)
				{
					row.RowID = _rowID;

					_incomeWindow._maxRowID++;

					AddedRows++;

					addArgs.RowNumber = _incomeWindow._mtIncomeRemList.Count - 1;
					_incomeWindow._mtIncomeRemGrid.InnerAddRow(addArgs);
				}
				// Totals are refreshed and editing committed in every mode, so edits to an
				// existing row also show in the grid.
				_incomeWindow._mtIncomeRemGrid.Grid.UpdateTotalSummary();

				_incomeWindow._mtIncomeRemGrid.View.CommitEditing();
			}
			catch (Exception err)
			{
				// Any failure is reported, the dialog is marked invalid so it stays open, and in
				// NewMode focus returns to the material code.
				Settings.ErrorHandler(err);
				args.isValid = false;
				if (Mode == DialogWindowMode.NewMode)
					args.SetFocusWhenInvalidSave = _mtCode;
				return;
			}
		}

		#endregion IncomeRemRow_WindowValidation
		#region При нажатии на кнопку Далее
		/// <summary>
		/// Prepares the dialog for the next row. Only the quantity and the four sums are cleared;
		/// the code, unit, prices, VAT flag and optional fields are kept. The new ID is taken from
		/// the owner's _maxRowID, which a NewMode validation has already advanced.
		/// </summary>
		private void IncomeRemRow_NextPressed(object sender, EventArgs e)
		{
			_editableMode = false;
			CleanAllFieldExceptStorage(false);
			_rowID = _incomeWindow._maxRowID;

			_mtCode.SetFocus(true);
			_editableMode = true;
		}
		#endregion При нажатии на кнопку Далее
		#region очистка не нужных полей
		/// <summary>
		/// Storage is never touched. With the default argument, the code, unit, prices, VAT flag
		/// and optional fields are cleared as well; with false, only the quantity and the four sums
		/// are reset. Clearing the code raises MTCode_EditValueChanged, which rebinds the unit list
		/// to the group.
		/// </summary>
		private void CleanAllFieldExceptStorage(bool isCleanItemCodeField = true)
		{
			if (isCleanItemCodeField)
			{
				_mtCode.Code = "";
				_qntUnit.Code = "";
				_price.EditValue = decimal.Zero;
				_vatPrice.EditValue = decimal.Zero;
				_currPrice.EditValue = decimal.Zero;
				_salePrice.EditValue = decimal.Zero;
			}
			_quantity.EditValue = decimal.Zero;
			if (isCleanItemCodeField)
				_vat.IsChecked = false;
			_summa.EditValue = decimal.Zero;
			_vatSumma.EditValue = decimal.Zero;
			_currSumma.EditValue = decimal.Zero;
			_saleSumma.EditValue = decimal.Zero;

			if (isCleanItemCodeField)
			{
				if (_useLife != null)
					_useLife.EditValue = null;

				if (_country != null)
					_country.Code = "";

				if (_producer != null)
					_producer.Code = "";

				if (_property1 != null)
					_property1.Code = "";

				if (_property2 != null)
					_property2.Code = "";
			}
		}
		#endregion очистка не нужных полей
		#endregion Обработчики событий

	}
}
