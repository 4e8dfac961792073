/*
 * Provides a modal dialog that adds or edits one goods row of a customer-return document. The
 * constructor takes the owning document window and an optional source row. Invoke then builds the
 * controls, hides or shows some of them according to that window's settings, wires their change
 * handlers and shows the dialog. When the window is activated it loads the source row, and on save
 * the validation handler writes the controls back into a new or existing row of the document's
 * list and grid. A shared _editableMode flag stops the quantity, price, sum and cost handlers from
 * setting off one another while values are set in code.
 */
using System;
using System.Linq;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Documents;
using Resources = QuataVik.SME.Trade.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
	/// <summary>
	/// Holds no row data of its own between calls: every value is read from the controls when
	/// WindowValidation runs, and the owning window's list, grid and _maxRowID counter are updated
	/// directly.
	/// </summary>
	public class MTRetFromCustRowAddEditDialog : DialogWindow
	{
		private QuataVik.SME.Core.UI.Controls.DropDownControl _itemType;

		private QuataVik.SME.Core.UI.Controls.DropDownControl _storage;

		private QuataVik.SME.Core.UI.Controls.DropDownControl _mtGroup;

		private QuataVik.SME.Core.UI.Controls.DropDownControl _mtCode;

		private QuataVik.SME.Core.UI.Controls.DropDownControl _qntUnit;

		private QuataVik.SME.Core.UI.Controls.PopupCalcEditExt _quantity;

		private QuataVik.SME.Core.UI.Controls.PopupCalcEditExt _price;

		private QuataVik.SME.Core.UI.Controls.PopupCalcEditExt _summa;

		private QuataVik.SME.Core.UI.Controls.PopupCalcEditExt _costPrice;

		private QuataVik.SME.Core.UI.Controls.PopupCalcEditExt _costPriceVAT;

		private QuataVik.SME.Core.UI.Controls.PopupCalcEditExt _currCostPrice;

		private QuataVik.SME.Core.UI.Controls.CheckEditExt _vat;

		private QuataVik.SME.Core.UI.Controls.DropDownControl _dealType;

		private QuataVik.SME.Core.UI.Controls.DateEditControl _useLife;

		private QuataVik.SME.Core.UI.Controls.DropDownControl _country;

		private QuataVik.SME.Core.UI.Controls.DropDownControl _producer;

		private QuataVik.SME.Core.UI.Controls.DropDownControl _property1;

		private QuataVik.SME.Core.UI.Controls.DropDownControl _property2;

		/// <summary>
		/// Row ID given to the row saved next. In new mode it is taken from the owner's _maxRowID
		/// on activation and again after each Next, and in edit mode from the source row.
		/// </summary>
		private int _rowID;

		/// <summary>
		/// Row being edited, or the row used to prefill a new one. It stays null when no row is
		/// passed, and every later use is guarded by a null check.
		/// </summary>
		private readonly Documents.MTReturnFromCustomerWindow.MTRetFromCustSpecificationRow _sourceRow;

		/// <summary>
		/// Re-entrancy guard shared by the handlers. While false, the quantity, price, sum, cost
		/// and VAT handlers skip their recalculation and MTCode_EditValueChanged does not reload
		/// material data. It is set to false around code that fills several controls in sequence
		/// and back to true afterwards.
		/// </summary>
		private bool _editableMode;

		/// <summary>
		/// Copied once from the visibility of the owner's currency cost column. When false, the
		/// cost, use-life, country, producer and property controls are never created, so every use
		/// of them is guarded by this flag or by a null check.
		/// </summary>
		private readonly bool _costColVisible;

		/// <summary>
		/// True when the document's VAT type code is one of "1", "2" or "5". Only then is the _vat
		/// checkbox created, and the deal-type list switches between the invoice and accounting
		/// enumerations on this flag.
		/// </summary>
		private bool _vatTypeExist;

		/// <summary>
		/// VAT rate read once from the parameters service when the dialog is constructed. It is
		/// used as a percentage in cost × (100 + rate) / 100.
		/// </summary>
		private readonly decimal _tradeConstVAT = QuataVik.SME.Common.Parameters.ParametersExtensions.VAT(Settings.ParametersService);

		private readonly Documents.MTReturnFromCustomerWindow _mtRetFromCustWindow;

		/// <summary>
		/// Number of rows appended by this dialog instance. It is raised once per successful
		/// new-mode save, so it counts several rows when Next is used.
		/// </summary>
		public int AddedRows
		{
			get;
			set;
		}

		/// <summary>
		/// Only stores state here, because the controls are created later in Invoke. The
		/// cost-column visibility is captured now and is not re-read if the owner's grid changes
		/// while the dialog is open.
		/// </summary>
		public MTRetFromCustRowAddEditDialog(DialogWindowMode mode, Documents.MTReturnFromCustomerWindow mtRetFromCustWindow, Documents.MTReturnFromCustomerWindow.MTRetFromCustSpecificationRow sourceRow = null)
		: base(null)
		{
			Mode = mode;
			_mtRetFromCustWindow = mtRetFromCustWindow;
			AddedRows = 0;
			_costColVisible = _mtRetFromCustWindow._currCostPriceCol.Visible;
			Owner = mtRetFromCustWindow;
			if (!ReferenceEquals(sourceRow, null))
			{
				_sourceRow = sourceRow;
			}
			Caption = TradeResources.DocMTReturnFromCustomer;
		}

		/// <summary>
		/// Creates the controls in their layout order and attaches handlers that reference one
		/// another. All handlers assume every control they touch already exists, so activation and
		/// validation must not run before this method reaches ShowDialog. Returns the dialog result
		/// from ShowDialog.
		/// </summary>
		public bool? Invoke()
		{
			_itemType = AddDropDownControl(_mtRetFromCustWindow.Definition.Grids["MTList"].Columns["ItemType"], new QuataVik.SME.Core.UI.DropDowns.SmartEnum(typeof(GoodsTypesSE)), false, true);
			_itemType.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(ItemType_EditValueChanged).Handler;

			_storage = AddDropDownControl(_mtRetFromCustWindow.Definition.Grids["MTList"].Columns["Storage"], new DropDown.Storages(), false, true);
			// Defaults the storage to the document's storage before the change handler is
			// attached, so this first assignment does not trigger the availability check.
			_storage.Code = _mtRetFromCustWindow._storage.Code;
			_storage.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Storage_EditValueChanged).Handler;

			_mtGroup = AddDropDownControl("MTGroup", QuataVik.SME.Common.Resources.Group, new DropDown.GoodsGroups(true));
			_mtGroup.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(MTGroup_EditValueChanged).Handler;

			// The initial item list is filtered to the goods item type.
			// ChangeItemTypeAdditonalView replaces this DataView whenever the item type changes.
			_mtCode = AddDropDownControl(_mtRetFromCustWindow.Definition.Grids["MTList"].Columns["ItemCode"], new DropDown.GoodsFilter(true, ItemTypesSE.Goods.Value), true, true);
			_mtCode.ClickDropDown += new SafeEventHandler<DropDownControlEventArgs>(MTCode_ClickDropDown).Handler;
			_mtCode.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(MTCode_EditValueChanged).Handler;
			_mtCode.EditAdditionalValueChanged += new SafeEventHandler<EventArgs>(MTCode_EditAdditionalValueChanged).Handler;

			_qntUnit = AddDropDownControl(_mtRetFromCustWindow.Definition.Grids["MTList"].Columns["UnitCode"], new DropDown.QntUnits(), false, true);
			_qntUnit.ClickDropDown += new SafeEventHandler<DropDownControlEventArgs>(QntUnit_ClickDropDown).Handler;
			_qntUnit.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(QntUnit_EditValueChanged).Handler;

			_quantity = AddNumericControl(_mtRetFromCustWindow.Definition.Grids["MTList"].Columns["Quantity"], true);
			_quantity.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Quantity_EditValueChanged).Handler;

			LayoutGroupExt layoutControls2 = AddHorizontalLayoutGroup();

			_price = AddNumericControl(layoutControls2, _mtRetFromCustWindow.Definition.Grids["MTList"].Columns["Price"], true);
			(_price.Parent as QuataVik.SME.Core.UI.Controls.LayoutItemWithRequired).Label = _mtRetFromCustWindow._currCode.Code == "AMD" ? TradeResources.PriceSumma : TradeResources.PriceSummaCurr;
			_price.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Price_EditValueChanged).Handler;

			_summa = AddNumericControl(layoutControls2, _mtRetFromCustWindow.Definition.Grids["MTList"].Columns["Summa"], true);
			_summa.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Summa_EditValueChanged).Handler;
			(_summa.Parent as QuataVik.SME.Core.UI.Controls.LayoutItemWithRequired).Label = "";

			// Cost controls are added in a vertical group only when the owner shows its currency
			// cost column, and the currency-cost caption includes the owner's parameter currency
			// code.
			if (_costColVisible)
			{
				LayoutGroupExt layoutControls3 = AddVerticalLayoutGroup();

				_costPrice = AddNumericControl(layoutControls3, _mtRetFromCustWindow.Definition.Grids["MTList"].Columns["CostPrice"], true);
				_costPrice.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CostPrice_EditValueChanged).Handler;

				_costPriceVAT = AddNumericControl(layoutControls3, _mtRetFromCustWindow.Definition.Grids["MTList"].Columns["CostPriceVAT"], true);
				_costPriceVAT.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CostPriceVAT_EditValueChanged).Handler;

				_currCostPrice = AddNumericControl(layoutControls3, _mtRetFromCustWindow.Definition.Grids["MTList"].Columns["CurrCostPrice"], true);
				(_currCostPrice.Parent as QuataVik.SME.Core.UI.Controls.LayoutItemWithRequired).Label = string.Format(TradeResources.CostSummaCurr, _mtRetFromCustWindow._paramCurrCode);
			}

			// The VAT checkbox exists only for these VAT type codes. Later code reaches _vat only
			// behind _vatTypeExist, or inside VAT_EditValueChanged, which is attached only in that
			// case.
			_vatTypeExist = _mtRetFromCustWindow._vatType.Code.InList("1", "2", "5");
			if (_vatTypeExist)
			{
				_vat = AddBooleanControl(_mtRetFromCustWindow.Definition.Grids["MTList"].Columns["VAT"], false);
				_vat.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(VAT_EditValueChanged).Handler;
			}

			// The deal-type dropdown lists the UI values (ValueUI) of the chosen enumeration. The
			// row stores the enumeration Value, so activation and validation translate between the
			// two forms.
			_dealType = AddDropDownControl(_mtRetFromCustWindow.Definition.Grids["MTList"].Columns["DealType"], new QuataVik.SME.Core.UI.DropDowns.SmartEnum(_vatTypeExist ? typeof(InvoiceDealTypesSE) : typeof(AccDealTypesSE), null, false, '0', false, ValueMember.ValueUI), false, true);

			// Each optional batch field needs both the cost column and its own parameter switch. A
			// field that is switched off stays null for the dialog's lifetime.
			if (_costColVisible && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyUSEABLEDATE(Settings.ParametersService))
			{
				_useLife = AddDateControl(_mtRetFromCustWindow.Definition.Grids["MTList"].Columns["UseLife"], false);
			}

			if (_costColVisible && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyCountry(Settings.ParametersService))
			{
				_country = AddDropDownControl(_mtRetFromCustWindow.Definition.Grids["MTList"].Columns["Country"], new DropDown.Countries(), false, true);
			}

			if (_costColVisible && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyProducer(Settings.ParametersService))
			{
				_producer = AddDropDownControl(_mtRetFromCustWindow.Definition.Grids["MTList"].Columns["Producer"], new DropDown.Producer(), false, true);
			}

			if (_costColVisible && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyProperty1(Settings.ParametersService))
			{
				// Property lists start empty and read-only. SetReadOnlyProperties later gives them
				// a material-specific list and unlocks them only when the material defines that
				// property.
				_property1 = AddDropDownControl(_mtRetFromCustWindow.Definition.Grids["MTList"].Columns["Property1"], new DropDown.PropertyList("", false), false, true);
				_property1.IsReadOnly = true;
				_property1.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Property1_EditValueChanged).Handler;
				// Before the add or edit dropdown opens, the current code is validated and passed
				// to the list as its destination code.
				_property1.ClickAddDropDown += delegate(object s, DropDownControlAddEventArgs e)
				{
					_property1.DoValidate();
					(_property1.DataView as DropDown.PropertyList).DestCode = _property1.Code;
				};
				_property1.ClickEditDropDown += delegate(object s, DropDownControlAddEventArgs e)
				{
					_property1.DoValidate();
					(_property1.DataView as DropDown.PropertyList).DestCode = _property1.Code;
				};
			}

			if (_costColVisible && QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowPartyProperty2(Settings.ParametersService))
			{
				_property2 = AddDropDownControl(_mtRetFromCustWindow.Definition.Grids["MTList"].Columns["Property2"], new DropDown.PropertyList("", false), false, true);
				_property2.IsReadOnly = true;
				_property2.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Property2_EditValueChanged).Handler;
				_property2.ClickAddDropDown += delegate(object s, DropDownControlAddEventArgs e)
				{
					_property2.DoValidate();
					(_property2.DataView as DropDown.PropertyList).DestCode = _property2.Code;
				};
				_property2.ClickEditDropDown += delegate(object s, DropDownControlAddEventArgs e)
				{
					_property2.DoValidate();
					(_property2.DataView as DropDown.PropertyList).DestCode = _property2.Code;
				};
			}

			// These are attached last, so activation fills controls whose handlers are already
			// wired. Activation therefore turns _editableMode off to keep those handlers from
			// recalculating.
			WindowActivated += MTRetFromCustRow_WindowActivated;
			WindowValidation += new SafeEventHandler<DialogWindowValidationArgs>(MTRetFromCustRow_WindowValidation).Handler;
			NextPressed += new SafeEventHandler<EventArgs>(MTRetFromCustRow_NextPressed).Handler;

			return ShowDialog();
		}

		/// <summary>
		/// Loads the dialog each time its window is activated. With a source row, every control is
		/// filled from that row, even in new mode (where the row is copied under a fresh row ID).
		/// Without a source row in new mode, only the item type is defaulted to Good. _editableMode
		/// is false throughout, so the fills do not reprice or reset the row.
		/// </summary>
		private void MTRetFromCustRow_WindowActivated(DialogWindow window)
		{
			_editableMode = false;

			if (!ReferenceEquals(_sourceRow, null))
			{
				if (Mode == DialogWindowMode.NewMode)
				{
					// A new row copied from a source row still gets the next free ID rather than
					// the source's ID.
					_rowID = _mtRetFromCustWindow._maxRowID;
				}
				else
				{
					_rowID = _sourceRow.RowID;
				}

				_itemType.Code = _sourceRow.ItemType;
				_storage.Code = _sourceRow.Storage;
				_mtCode.Code = _sourceRow.ItemCode;
				_qntUnit.Code = _sourceRow.UnitCode;
				_quantity.Value = _sourceRow.Quantity;
				_price.Value = _sourceRow.Price;
				_summa.Value = _sourceRow.Summa;
				if (_vatTypeExist)
				{
					_vat.IsChecked = _sourceRow.VAT;
				}
				// The stored deal type is an enumeration Value and is mapped to its ValueUI for
				// display. A checked VAT box clears and locks the deal type instead of loading it.
				if (!string.IsNullOrWhiteSpace(_sourceRow.DealType))
				{
					if (_vatTypeExist)
					{
						if (_vat.IsChecked.Value)
						{
							_dealType.Code = "";
							_dealType.IsReadOnly = true;
						}
						else
						{
							_dealType.IsReadOnly = false;
							_dealType.Code = InvoiceDealTypesSE.List.Where((InvoiceDealTypesSE item) => item.Value.ToString() == _sourceRow.DealType.Trim()).Select((InvoiceDealTypesSE item) => item.ValueUI).FirstOrDefault().ToString();
						}
					}
					else
					{
						_dealType.IsReadOnly = false;
						_dealType.Code = AccDealTypesSE.List.Where((AccDealTypesSE item) => item.Value.ToString() == _sourceRow.DealType.Trim()).Select((AccDealTypesSE item) => item.ValueUI).FirstOrDefault().ToString();
					}
				}
				if (_costColVisible)
				{
					_costPrice.Value = _sourceRow.CostPrice;
					_costPriceVAT.Value = _sourceRow.CostPriceVAT;
					_currCostPrice.Value = _sourceRow.CurrCostPrice;
					if (!ReferenceEquals(_useLife, null))
					{
						_useLife.EditValue = _sourceRow.UseLife;
					}
					if (!ReferenceEquals(_country, null))
					{
						_country.Code = _sourceRow.Country;
					}
					if (!ReferenceEquals(_producer, null))
					{
						_producer.Code = _sourceRow.Producer;
					}
					if (!ReferenceEquals(_property1, null))
					{
						_property1.Code = _sourceRow.Property1;
					}
					if (!ReferenceEquals(_property2, null))
					{
						_property2.Code = _sourceRow.Property2;
					}
				}

				// For a known material, the unit list is narrowed to that material's units and the
				// property lists are adjusted to its defined properties. This is skipped in
				// printing mode.
				if (!string.IsNullOrWhiteSpace(_mtCode.Code) && Mode != DialogWindowMode.Printing)
				{
					MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);
					if (!ReferenceEquals(mtRow, null))
					{
						_qntUnit.DataView = new DropDown.MTQntUnits(_mtCode.Code, false, false, "", "0", true);
						_qntUnit.DoValidate();

						SetReadOnlyProperties(mtRow.Property1, mtRow.Property2);
					}
				}
				// Printing locks every control. Otherwise, without the cost column, an edited row
				// keeps its group, item and unit and only quantities and prices can change.
				if (Mode == DialogWindowMode.Printing)
				{
					SetControlsReadonly(true);
				}
				else if (!_costColVisible)
				{
					_mtGroup.IsReadOnly = true;
					_mtCode.IsReadOnly = true;
					_qntUnit.IsReadOnly = true;
				}
			}
			else if (Mode == DialogWindowMode.NewMode)
			{
				_rowID = _mtRetFromCustWindow._maxRowID;
				if (string.IsNullOrWhiteSpace(_itemType.Code))
				{
					_itemType.Code = GoodsTypesSE.Good.Value;
				}
			}

			// New rows start at the storage field, while edits and copies start at the item code.
			if (Mode == DialogWindowMode.NewMode)
			{
				ControlsHelper.SetFocus(_storage, true);
			}
			else
			{
				ControlsHelper.SetFocus(_mtCode, true);
			}
			_editableMode = true;
		}

		/// <summary>
		/// The item control's secondary value changing triggers the same material reload as picking
		/// a new code.
		/// </summary>
		private void MTCode_EditAdditionalValueChanged(object sender, EventArgs e)
		{
			UpdateMaterialData();
		}

		/// <summary>
		/// Changing the item type wipes the item, unit, amounts and batch fields before the storage
		/// and item filters are rebuilt for the new type. ChangeItemTypeAdditonalView clears the
		/// storage, so for goods the document's storage is put back afterwards.
		/// </summary>
		private void ItemType_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			CleanAllField(true);

			if (!string.IsNullOrWhiteSpace(_itemType.Code) && _itemType.DoValidate())
			{
				ChangeItemTypeAdditonalView(e.NewValue.ToString());
			}

			if (_itemType.Code == GoodsTypesSE.Good.Value && string.IsNullOrWhiteSpace(_storage.Code))
			{
				_storage.Code = _mtRetFromCustWindow._storage.Code;
			}

			_itemType.DoValidate();
			_storage.DoValidate();
		}

		/// <summary>
		/// Services have no storage, so the check is skipped for them. For other types, a storage
		/// the current user cannot access (checked with the argument -1) triggers a warning and is
		/// cleared. Clearing it raises this handler again, but the empty code then fails the first
		/// condition.
		/// </summary>
		private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (_itemType.Code == GoodsTypesSE.Service.Value)
			{
				return;
			}

			if (Mode != DialogWindowMode.Printing && !string.IsNullOrWhiteSpace(_storage.Code) && _storage.DoValidate() && !TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storage.Code, -1))
			{
				MessageBox.Show(string.Format(TradeResources.StorageNotAvailForUser, Settings.LoginService.UserName, _storage.Code), TradeResources.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
				_storage.Code = "";
				_storage.DoValidate();
			}
		}

		/// <summary>
		/// A valid group with a valid cached item refreshes the unit list for that item. An item
		/// code that no longer validates after the group change (for example, one outside the new
		/// group's filter) clears the whole row.
		/// </summary>
		private void MTGroup_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (_mtGroup.DoValidate() && !string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate() && !ReferenceEquals(TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code), null))
			{
				_qntUnit.DataView = new DropDown.MTQntUnits(_mtCode.Code, false, false, "", "0", true);
			}
			if (!string.IsNullOrWhiteSpace(_mtGroup.Code) && !string.IsNullOrWhiteSpace(_mtCode.Code) && !_mtCode.DoValidate())
			{
				CleanAllField(true);
			}
		}

		/// <summary>
		/// A valid code reloads price, unit and defaults, but only when the user made the change
		/// and not while activation fills the control. An empty or invalid code falls back to a
		/// unit list filtered by group and item type, using the goods type when the item type code
		/// is not a valid ItemTypesSE value, and clears the unit.
		/// </summary>
		private void MTCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate())
			{
				if (_editableMode)
				{
					UpdateMaterialData();
				}
				return;
			}
			ItemTypesSE value;
			_qntUnit.DataView = new DropDown.MTQntUnits(_mtGroup.Code, false, false, "", ItemTypesSE.TryFromValue(_itemType.Code, out value) ? _itemType.Code : ItemTypesSE.Goods.Value, true);
			_qntUnit.Code = "";
		}

		/// <summary>
		/// Replaces the standard dropdown with a modal browser filtered by item type and group,
		/// positioned where the dropdown would open. Cancel is set whether or not a row was picked,
		/// so the default list never opens.
		/// </summary>
		private void MTCode_ClickDropDown(object sender, DropDownControlEventArgs e)
		{
			DropDown.GoodsFilter filter = new DropDown.GoodsFilter(true, _itemType.Code, _mtGroup.Code, true, "", true, "");

			ModalBrowser browser = new ModalBrowser(filter, false, true);
			browser.LookUpValue = _mtCode.Code;
			browser.Owner = e.Owner;
			browser.Left = e.Left;
			browser.Top = e.Top;

			if (browser.Show(false))
			{
				_mtCode.Code = filter.ValueMember(browser.SelectedRowIndex);
			}

			e.Cancel = true;
		}

		/// <summary>
		/// With a valid item already chosen, the method returns without cancelling, so the default
		/// dropdown opens on that item's own unit list. Otherwise it browses units across the group
		/// and item type, and picking a unit row also sets the item by the material ID carried in
		/// the row's key.
		/// </summary>
		private void QntUnit_ClickDropDown(object sender, DropDownControlEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate())
			{
				return;
			}

			DropDown.MTQntUnits qntUnit = new DropDown.MTQntUnits(_mtGroup.Code, false, false, "", _itemType.Code, true);

			ModalBrowser browser = new ModalBrowser(qntUnit, false, true);
			browser.Owner = e.Owner;
			browser.Left = e.Left;
			browser.Top = e.Top;

			if (browser.Show(false))
			{
				DropDownDataProvider.MTQntUnitDataProvider.DataRow.Key rowUnits = (DropDownDataProvider.MTQntUnitDataProvider.DataRow.Key)qntUnit.KeyMember(browser.SelectedRowIndex);
				if (!ReferenceEquals(rowUnits, null))
				{
					MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItemById(rowUnits.MTID);
					if (!ReferenceEquals(materialRow, null))
					{
						_mtCode.Code = materialRow.MTCode;
						_mtCode.DoValidate();
					}
				}
				_qntUnit.Code = qntUnit.ValueMember(browser.SelectedRowIndex);
			}

			e.Cancel = true;
		}

		/// <summary>
		/// Reprices when the user changes the unit of a valid item. Without a price list on the
		/// document, the old price is converted from the previous unit (e.OldValue) to the new one.
		/// With a price list, that list's price for the new unit, date and currency is used, and
		/// the conversion is used only when the list returns zero.
		/// </summary>
		private void QntUnit_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(_qntUnit.Code) && _qntUnit.DoValidate() && !string.IsNullOrWhiteSpace(_mtCode.Code) && _mtCode.DoValidate() && _editableMode)
			{
				MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);
				if (ReferenceEquals(material, null))
				{
					throw new ASException(string.Format(TradeResources.MaterialNotExist, _mtCode.Code));
				}

				if (string.IsNullOrWhiteSpace(_mtRetFromCustWindow._priceListType.Code))
				{
					_price.EditValue = QuataVik.SME.Trade.UI.Helpers.PriceHelper.GetPriceForUnit(e.OldValue.ToString(), _qntUnit.Code, _price.Value, _mtCode.Code);
				}
				else
				{
					QuataVik.SME.Trade.Client.Data.Directories.PricesDataProvider.DataRow row = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_mtRetFromCustWindow._priceListType.Code, material.Id, _qntUnit.Code, _mtRetFromCustWindow._date.EditValue.Value, _mtRetFromCustWindow._currCode.Code);
					if (row.Price != decimal.Zero)
					{
						_price.EditValue = row.Price;
					}
					else
					{
						_price.EditValue = QuataVik.SME.Trade.UI.Helpers.PriceHelper.GetPriceForUnit(e.OldValue.ToString(), _qntUnit.Code, _price.Value, _mtCode.Code);
					}
				}
			}
		}

		/// <summary>
		/// Resets the row to the defaults of the chosen material. Exceptions, including the
		/// missing-material case, go to the shared error handler and are not rethrown, so the
		/// dialog stays open with whatever was set before the failure.
		/// </summary>
		private void UpdateMaterialData()
		{
			try
			{
				MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);

				if (ReferenceEquals(material, null))
				{
					throw new ASException(string.Format(TradeResources.MaterialNotExist, _mtCode.Code));
				}

				_qntUnit.DataView = new DropDown.MTQntUnits(_mtCode.Code, false, false, "", _itemType.Code, true);
				// Keeps the unit change from triggering QntUnit_EditValueChanged repricing,
				// because the price is fetched below for the material's base unit.
				_editableMode = false;
				_qntUnit.Code = material.Unit;

				// Turned back on before the amounts are set, so the quantity and price handlers
				// recompute the sum as each value lands. The final zero sum does not recompute the
				// price, because Summa_EditValueChanged needs a positive quantity.
				_editableMode = true;
				_quantity.EditValue = 0.0m;
				_price.EditValue = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_mtRetFromCustWindow._priceListType.Code, _mtRetFromCustWindow._vatType.Code, material.Id, material.Unit, _mtRetFromCustWindow._date.EditValue.Value, _mtRetFromCustWindow._currCode.Code);
				_summa.EditValue = 0.0m;
				if (_vatTypeExist)
				{
					_vat.IsChecked = material.VAT;
					// A VAT-exempt material inherits the document's deal type. A VAT material
					// leaves the deal type as it was.
					if (!_vat.IsChecked.Value)
					{
						_dealType.Code = _mtRetFromCustWindow._dealType.Code;
					}
				}
				else
				{
					_dealType.Code = _mtRetFromCustWindow._dealType.Code;
				}

				if (_costColVisible)
				{
					_costPrice.EditValue = 0.0m;
					_costPriceVAT.EditValue = 0.0m;
					_currCostPrice.EditValue = 0.0m;
					if (!ReferenceEquals(_useLife, null))
					{
						_useLife.EditValue = null;
					}
					if (!ReferenceEquals(_country, null))
					{
						_country.Code = material.Country;
					}
					if (!ReferenceEquals(_producer, null))
					{
						_producer.Code = material.Producer;
					}
					if (!ReferenceEquals(_property1, null))
					{
						_property1.Code = "";
					}
					if (!ReferenceEquals(_property2, null))
					{
						_property2.Code = "";
					}

					SetReadOnlyProperties(material.Property1, material.Property2);
				}
			}
			catch (Exception e)
			{
				Settings.ErrorHandler(e, true);
			}
		}

		/// <summary>
		/// Each property control is emptied and locked when the material defines no property for
		/// it. Otherwise it is unlocked and given the list for that property, then revalidated so
		/// an old code not in the new list is flagged.
		/// </summary>
		private void SetReadOnlyProperties(string property1, string property2)
		{
			if (!ReferenceEquals(_property1, null))
			{
				if (string.IsNullOrWhiteSpace(property1))
				{
					_property1.Code = "";
					_property1.IsReadOnly = true;
				}
				else
				{
					_property1.IsReadOnly = false;
					_property1.DataView = new DropDown.PropertyList(property1, false);
				}
				_property1.DoValidate();
			}
			if (!ReferenceEquals(_property2, null))
			{
				if (string.IsNullOrWhiteSpace(property2))
				{
					_property2.Code = "";
					_property2.IsReadOnly = true;
				}
				else
				{
					_property2.IsReadOnly = false;
					_property2.DataView = new DropDown.PropertyList(property2, false);
				}
				_property2.DoValidate();
			}
		}

		/// <summary>
		/// Recomputes the sum from price × quantity. When editing or copying a source row and both
		/// the old and new quantities are non-zero, its used and accumulated bonuses are scaled by
		/// new/old quantity, rounded to 2 places. For example, a bonus of 10 going from quantity 4
		/// to 2 becomes 2 × 10 / 4 = 5.00. These bonus changes are written to the source row at
		/// once, before any save.
		/// </summary>
		private void Quantity_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!ReferenceEquals(e.NewValue, null) && _editableMode)
			{
				_editableMode = false;
				_summa.EditValue = QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(_price.Value, _quantity.Value);
				_summa.DoValidate();
				
				if (!ReferenceEquals(_sourceRow,null) && (decimal)e.OldValue !=0 && _quantity.Value !=0)
				{
					_sourceRow.UsedBonus=(_quantity.Value*_sourceRow.UsedBonus/(decimal)e.OldValue).RoundAs(2);
					_sourceRow.AccumulatedBonus=(_quantity.Value*_sourceRow.AccumulatedBonus/(decimal)e.OldValue).RoundAs(2);
				}
				
				_editableMode = true;
			}
		}

		private void Price_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!ReferenceEquals(e.NewValue, null) && _editableMode)
			{
				_editableMode = false;
				_summa.EditValue = QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(_price.Value, _quantity.Value);
				_summa.DoValidate();
				_editableMode = true;
			}
		}

		/// <summary>
		/// Back-calculates the unit price from a typed sum, rounded to 2 places. For example, a sum
		/// of 100 over quantity 3 gives 33.33. A zero or negative quantity skips this, which avoids
		/// dividing by zero.
		/// </summary>
		private void Summa_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!ReferenceEquals(e.NewValue, null) && _editableMode && _quantity.Value > decimal.Zero)
			{
				_editableMode = false;
				_price.EditValue = (_summa.Value / _quantity.Value).RoundAs(2);
				_price.DoValidate();
				_editableMode = true;
			}
		}

		/// <summary>
		/// Derives the cost including VAT and the cost in the parameter currency from the plain
		/// cost. For example, with cost 1000 and VAT 20, the VAT cost is 1000 × 120 / 100 =
		/// 1200.00. With base 1 and rate 400, the currency cost is 1200 × 1 / 400 = 3.00. Without
		/// VAT checked, or without a VAT type, the VAT cost equals the cost.
		/// </summary>
		private void CostPrice_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!ReferenceEquals(e.NewValue, null) && _editableMode)
			{
				_editableMode = false;

				if (_vatTypeExist)
				{
					_costPriceVAT.EditValue = _vat.IsChecked.Value ? (_costPrice.Value * (new decimal(100) + _tradeConstVAT) / new decimal(100)).RoundAs(2) : _costPrice.Value;
				}
				else
				{
					_costPriceVAT.EditValue = _costPrice.Value;
				}
				_costPriceVAT.DoValidate();

				_currCostPrice.EditValue = (_costPriceVAT.Value * _mtRetFromCustWindow._paramCurrExChngBase / _mtRetFromCustWindow._paramCurrExChngRate).RoundAs(2);
				_currCostPrice.DoValidate();

				_editableMode = true;
			}
		}

		/// <summary>
		/// Only the currency cost follows a directly typed VAT cost, using the same base/rate
		/// formula. The plain cost is not back-calculated.
		/// </summary>
		private void CostPriceVAT_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!ReferenceEquals(e.NewValue, null) && _editableMode)
			{
				_editableMode = false;

				_currCostPrice.EditValue = (_costPriceVAT.Value * _mtRetFromCustWindow._paramCurrExChngBase / _mtRetFromCustWindow._paramCurrExChngRate).RoundAs(2);
				_currCostPrice.DoValidate();
				
				_editableMode = true;
			}
		}

		/// <summary>
		/// Recomputes the VAT cost and currency cost from the plain cost when the cost column is
		/// shown. The deal-type lock that follows runs even while _editableMode is off, so loading
		/// a VAT material also disables and clears the deal type.
		/// </summary>
		private void VAT_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (!ReferenceEquals(e.NewValue, null) && _editableMode && _costColVisible)
			{
				_editableMode = false;

				if (_vat.IsChecked.Value)
				{
					_costPriceVAT.EditValue = (_costPrice.Value * (new decimal(100) + _tradeConstVAT) / new decimal(100)).RoundAs(2);
				}
				else
				{
					_costPriceVAT.EditValue = _costPrice.Value;
				}
				_costPriceVAT.DoValidate();

				_currCostPrice.EditValue = (_costPriceVAT.Value * _mtRetFromCustWindow._paramCurrExChngBase / _mtRetFromCustWindow._paramCurrExChngRate).RoundAs(2);
				_currCostPrice.DoValidate();
				
				_editableMode = true;
			}

			if (_vat.IsChecked.Value)
			{
				_dealType.IsEnabled = false;
				_dealType.Code = "";
			}
			else
			{
				_dealType.IsEnabled = true;
			}
		}

		/// <summary>
		/// Validate returns the code and comment for the entered value, and the control's code is
		/// then replaced by the returned comment.
		/// </summary>
		private void Property1_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (_property1.DoValidate() && !string.IsNullOrWhiteSpace(_property1.Code))
			{
				string code = string.Empty;
				string comment = string.Empty;
				_property1.DataView.Validate(_property1.Code, ref code, ref comment);
				_property1.Code = comment;
			}
		}

		private void Property2_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			if (_property2.DoValidate() && !string.IsNullOrWhiteSpace(_property2.Code))
			{
				string code = string.Empty;
				string comment = string.Empty;
				_property2.DataView.Validate(_property2.Code, ref code, ref comment);
				_property2.Code = comment;
			}
		}

		/// <summary>
		/// Runs on save. It rejects a negative price, then in new mode appends a fresh row to the
		/// document list, and in edit mode reuses the source row. Next it copies every control into
		/// that row and, for new rows, assigns the ID and adds the row to the grid. Any exception
		/// is reported, marks the save invalid and, in new mode, returns focus to the item code.
		/// </summary>
		private void MTRetFromCustRow_WindowValidation(object sender, DialogWindowValidationArgs args)
		{
			try
			{
				if (_price.Value < decimal.Zero)
				{
					ControlsHelper.SetFocus(_price, true);
					throw new ASException(TradeResources.ValidatePriceIsPositive);
				}

				Documents.MTReturnFromCustomerWindow.MTRetFromCustSpecificationRow mtRetFromCustRow;

				if (Mode == DialogWindowMode.NewMode)
				{
					mtRetFromCustRow = new Documents.MTReturnFromCustomerWindow.MTRetFromCustSpecificationRow(_mtRetFromCustWindow);
					_mtRetFromCustWindow._mtRetFromCustList.Add(mtRetFromCustRow);
				}
				else
				{
					mtRetFromCustRow = _sourceRow;
				}

				DocumentGridAddingRowEventArgs addingRow = new DocumentGridAddingRowEventArgs(_mtRetFromCustWindow._mtRetFromCustGrid);

				MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);
				if (ReferenceEquals(mtRow, null))
				{
					throw new ASException(string.Format(TradeResources.MaterialNotExist, _mtCode.Code));
				}

				mtRetFromCustRow.ItemType = _itemType.Code;
				mtRetFromCustRow.Storage = _storage.Code;
				mtRetFromCustRow.ItemID = mtRow.Id;
				mtRetFromCustRow.ItemCode = mtRow.MTCode;
				mtRetFromCustRow.ItemName = mtRow.Caption;
				mtRetFromCustRow.UnitCode = _qntUnit.Code;
				// The unit brief falls back to an empty string when the unit is not in the cache.
				mtRetFromCustRow.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(mtRetFromCustRow.UnitCode)?.Brief ?? "";
				mtRetFromCustRow.Quantity = _quantity.Value;
				mtRetFromCustRow.Price = _price.Value;
				mtRetFromCustRow.Summa = _summa.Value;
				if (_vatTypeExist)
				{
					mtRetFromCustRow.VAT = Convert.ToBoolean(_vat.IsChecked);
				}
				// The displayed deal-type UI value is mapped back to the enumeration Value before
				// being stored. An empty deal type leaves the row's existing value unchanged.
				if (!string.IsNullOrWhiteSpace(_dealType.Code))
				{
					string dealType = null;
					if (_vatTypeExist)
					{
						dealType = InvoiceDealTypesSE.List.Where((InvoiceDealTypesSE item) => item.ValueUI.Trim() == _dealType.Code.Trim()).Select((InvoiceDealTypesSE item) => item.Value).FirstOrDefault().ToString();
					}
					else
					{
						dealType = AccDealTypesSE.List.Where((AccDealTypesSE item) => item.ValueUI.Trim() == _dealType.Code.Trim()).Select((AccDealTypesSE item) => item.Value).FirstOrDefault().ToString();
					}
					if (dealType != null)
					{
						mtRetFromCustRow.DealType = dealType;
					}
				}
				if (_costColVisible)
				{
					mtRetFromCustRow.CostPrice = _costPrice.Value;
					mtRetFromCustRow.CostPriceVAT = _costPriceVAT.Value;
					mtRetFromCustRow.CurrCostPrice = _currCostPrice.Value;
					if (!ReferenceEquals(_useLife, null))
					{
						// An empty use-life date does not overwrite a date already on the row.
						if (_useLife.EditValue.HasValue)
						{
							mtRetFromCustRow.UseLife = _useLife.EditValue;
						}
					}
					if (!ReferenceEquals(_country, null))
					{
						mtRetFromCustRow.Country = _country.Code;
					}
					if (!ReferenceEquals(_producer, null))
					{
						mtRetFromCustRow.Producer = _producer.Code;
					}
					if (!ReferenceEquals(_property1, null))
					{
						mtRetFromCustRow.Property1 = _property1.Code;
						mtRetFromCustRow.Property1Caption = _property1.Comment;
					}
					if (!ReferenceEquals(_property2, null))
					{
						mtRetFromCustRow.Property2 = _property2.Code;
						mtRetFromCustRow.Property2Caption = _property2.Comment;
					}
				}

				if (Mode == DialogWindowMode.NewMode)
				{
					// The counter is advanced only after a successful fill, so the next row (after
					// Next) gets the following ID. RowNumber is Count - 1 because the new row was
					// appended at the end of the list above.
					mtRetFromCustRow.RowID = _rowID;

					_mtRetFromCustWindow._maxRowID++;

					AddedRows++;

					addingRow.RowNumber = _mtRetFromCustWindow._mtRetFromCustList.Count - 1;

					_mtRetFromCustWindow._mtRetFromCustGrid.InnerAddRow(addingRow);
				}

				// The total summary is refreshed and pending grid edits are committed in both
				// modes, so an edited row's new values show in the totals.
				_mtRetFromCustWindow._mtRetFromCustGrid.Grid.UpdateTotalSummary();
				_mtRetFromCustWindow._mtRetFromCustGrid.View.CommitEditing();
			}
			catch (Exception e)
			{
				Settings.ErrorHandler(e, true);
				args.isValid = false;
				if (Mode == DialogWindowMode.NewMode)
				{
					args.SetFocusWhenInvalidSave = _mtCode;
				}
			}
		}

		/// <summary>
		/// After a successful save, this prepares the next new row: it keeps the item code and
		/// unit, zeroes the amounts and clears the deal type, then takes the ID that validation
		/// advanced. _editableMode is held off so the zeroing does not run the recalculation
		/// handlers.
		/// </summary>
		private void MTRetFromCustRow_NextPressed(object sender, EventArgs e)
		{
			_editableMode = false;
			CleanAllField(false);
			_rowID = _mtRetFromCustWindow._maxRowID;
			ControlsHelper.SetFocus(_mtCode, true);
			_editableMode = true;
		}

		/// <summary>
		/// Passing false keeps the item, unit, VAT flag, use-life, country, producer and
		/// properties, and resets only the amounts and deal type. Passing true clears everything.
		/// Each assignment can raise that control's change handler, subject to _editableMode.
		/// </summary>
		private void CleanAllField(bool isCleanItemCodeField = true)
		{
			if (isCleanItemCodeField)
			{
				_mtCode.Code = "";
				_qntUnit.Code = "";
			}

			_quantity.EditValue = 0.0m;
			_price.EditValue = 0.0m;
			_summa.EditValue = 0.0m;

			if (isCleanItemCodeField && _vatTypeExist)
			{
				_vat.IsChecked = false;
			}
			
			_dealType.Code = "";
			
			if (_costColVisible)
			{
				_costPrice.EditValue = 0.0m;
				_costPriceVAT.EditValue = 0.0m;
				_currCostPrice.EditValue = 0.0m;

				if (isCleanItemCodeField)
				{
					if (!ReferenceEquals(_useLife, null))
					{
						_useLife.EditValue = null;
					}
					if (!ReferenceEquals(_country, null))
					{
						_country.Code = "";
					}
					if (!ReferenceEquals(_producer, null))
					{
						_producer.Code = "";
					}
					if (!ReferenceEquals(_property1, null))
					{
						_property1.Code = "";
					}
					if (!ReferenceEquals(_property2, null))
					{
						_property2.Code = "";
					}
				}
			}
		}

		/// <summary>
		/// Applies an item type to the storage and lookups. Only the goods type makes storage
		/// required and editable, and the storage is cleared for every valid type. The item and
		/// unit lookups are rebuilt for the type and the current group or item. A value that is not
		/// a valid GoodsTypesSE changes nothing.
		/// </summary>
		private void ChangeItemTypeAdditonalView(string typeValue)
		{
			if (GoodsTypesSE.TryFromValue(typeValue, out GoodsTypesSE tryTypeOut))
			{
				bool isEditAble = tryTypeOut == GoodsTypesSE.Good;

				_storage.Code = "";
				_storage.IsRequired = isEditAble;
				_storage.IsReadOnly = !isEditAble;

				_mtCode.DataView = new DropDown.GoodsFilter(true, tryTypeOut.Value, _mtGroup.Code, true, "", true, "");
				_qntUnit.DataView = new DropDown.MTQntUnits(_mtCode.Code, false, false, "", tryTypeOut.Value, true);
			}
		}
	}
}
