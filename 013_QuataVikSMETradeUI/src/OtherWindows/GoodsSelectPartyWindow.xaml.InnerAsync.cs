/*
 * Builds the item-row dialog for a trade document, with a top "material or service" and "quantity
 * and sum" layout, a row of party options and a grid of parties, all chosen by document type,
 * dialog mode, settings flags and user permissions. InnerInitialize first derives a set of boolean
 * flags from the document type, storage and discount settings, then builds each editor in a fixed
 * order and wires its change handler. It then calls Load, adjusts visibility for complectation
 * documents, applies read-only or new-mode button rules, and attaches the window-level handlers
 * last. The flags set at the start (_allowAddRowAndNotViewMode, _docTypeHasDiscount,
 * _existPriceSummControls and the rest) are fields, so other handlers in the class can read the
 * same decisions later.
 */
namespace QuataVik.SME.Trade.UI.OtherWindows
{
   using System;
   using System.ComponentModel;
   using System.Linq;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Input;

   using QuataVik.SME.Common.Extensions;
   using QuataVik.SME.Common.Models.SmartEnums;
   using QuataVik.SME.Core.UI;
   using QuataVik.SME.Core.UI.Controls;
   using QuataVik.SME.Core.UI.DataViews;
   using QuataVik.SME.Core.UI.DropDowns;
   using QuataVik.SME.Trade.Common.Models.Caches;
   using QuataVik.SME.Trade.Common.SmartEnums;
   using QuataVik.SME.Trade.UI.DropDown;

   using Resources = QuataVik.SME.Common.Resources;
   using TradeResources = QuataVik.SME.Trade.Common.Resources;
   using CommonResources = QuataVik.SME.Common.Resources;

   partial class GoodsSelectPartyWindow
   {
      private void InnerInitialize()
      {
            // The window icon comes from the configured path through ImageSourceConverter; the
            // "as" cast leaves Icon null if the converted object is not an ImageSource.
            Icon = (new System.Windows.Media.ImageSourceConverter().ConvertFromString(Settings.AppIconPath) as System.Windows.Media.ImageSource);

         // The added-row counter is reset on every initialization, so it counts only rows added
         // during this dialog session.
         AddedRows = 0;
         // This is the main editability switch: true only when the document grid accepts new rows
         // and the dialog is not in view mode. It chooses data views, hides the Next and OK
         // buttons, and enables the price drop-down buttons further down.
         _allowAddRowAndNotViewMode = _mtDocGrid.AllowAdd && _mode != DialogWindowMode.ViewMode;
      // Four document types count as discount-capable; this flag also decides name length, unit
      // item types, VAT visibility and which read-only rules apply to the sum.
      _docTypeHasDiscount = _docType.InList(DocumentTypeSE.MTInvoice, DocumentTypeSE.MTSaleRetail, DocumentTypeSE.MTBill, DocumentTypeSE.MTReturnToSupplier);
      // Example: an MTInvoice with _useDiscount false, _usedDiscount 5, _calcDiscountAuto true and
      // NewMode gives true, because a non-zero used discount is enough and auto-calculation only
      // removes the control in EditMode.
      _existDiscountPercentControl = _docTypeHasDiscount && (_useDiscount || _usedDiscount != 0) && (!_calcDiscountAuto || _mode != DialogWindowMode.EditMode);
      // The discounted-price editor appears whenever the percent editor does, and also when only
      // the document-level discount percent is non-zero, in which case it starts read-only (see
      // the discount price block).
      _existDiscountPriceControl = _docTypeHasDiscount && (_existDiscountPercentControl || _docDiscountPercent != 0M);
         // Bonus editors exist only for bills with bonuses switched on.
         _existBonusControl = (_docType == DocumentTypeSE.MTBill && _useBonus);

         // Only invoices and returns to supplier let the user pick a storage, so only for them is
         // the retail flag read from the storage cache here.
         _storageEditable = _docType.InList(DocumentTypeSE.MTInvoice, DocumentTypeSE.MTReturnToSupplier);

         if (_storageEditable)
         {
            var mtcStorage = TradeSettings.TradeCacheService.Storage.GetItem(_docStorage, false);

            // A storage missing from the cache counts as non-retail.
            _storageRetail = (mtcStorage?.Retail ?? false);
         }

         // The negative-expense permission for the document storage is queried through a new trade
         // client on every initialization; it is passed to the availability filter of the item
         // code drop-down.
         _storageAllowNegExp = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_docStorage);
         // && binds tighter than ||, so this reads: discount types or return to supplier, or a
         // retail storage in an expense, or a move type when either the source or the receiving
         // storage is retail. Example: MTMove with _storageIncomeRetail true gives true; MTExpense
         // from a non-retail storage gives false.
         _existPriceSummControls = (_docTypeHasDiscount || _docType == DocumentTypeSE.MTReturnToSupplier) || (_storageRetail && _docType == DocumentTypeSE.MTExpense) || (_docType == DocumentTypeSE.MTMove || _docType == DocumentTypeSE.MTMoveWithConfirmation) && (_storageRetail || _storageIncomeRetail);

         LayoutControl.ScrollBars = DevExpress.Xpf.Core.ScrollBars.Auto;

         Title = GetTitle();

         NextButton.Content = CommonResources.NextWord;
         OkButton.Content = CommonResources.Ok;
         CancelButton.Content = CommonResources.Cancel;

         // These groups stay null when there are no price and sum controls; later items that
         // target them then get a null group passed to AddLayoutItem.
         DevExpress.Xpf.LayoutControl.LayoutGroup layoutGroupMaterial = null;
         DevExpress.Xpf.LayoutControl.LayoutGroup layoutGroupMaterialService = null;
         DevExpress.Xpf.LayoutControl.LayoutGroup layoutGroupPriceSumm = null;

         if (_existPriceSummControls)
         {
            // One top-level group holds two group boxes side by side: material/service details on
            // one side, quantity, price and sums on the other.
            layoutGroupMaterial = AddLayoutGroup(null);
            layoutGroupMaterial.VerticalAlignment = VerticalAlignment.Top;

            layoutGroupMaterialService = AddLayoutGroup(layoutGroupMaterial, DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox, Orientation.Vertical, TradeResources.MaterialOrService);
            layoutGroupMaterialService.HorizontalAlignment = HorizontalAlignment.Stretch;
            layoutGroupMaterialService.VerticalAlignment = VerticalAlignment.Stretch;

            layoutGroupPriceSumm = AddLayoutGroup(layoutGroupMaterial, DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox, Orientation.Vertical, TradeResources.QuantityAndSum);
            layoutGroupPriceSumm.HorizontalAlignment = HorizontalAlignment.Stretch;
            layoutGroupPriceSumm.VerticalAlignment = VerticalAlignment.Stretch;
         }

         LayoutItemWithRequired layoutItem;

         // The item type selector exists only for invoices and complectations, and is required
         // only for complectations, where its value later decides whether the sum field is shown.
         if (_docType == DocumentTypeSE.MTInvoice || _docType == DocumentTypeSE.MTComplectation)
         {
            _itemType = new DropDownControl();
            layoutItem = AddLayoutItem(CommonResources.TypeWord, layoutGroupMaterialService);
            CommonEventHandlers.AddIsRequiredBinding(_itemType, layoutItem);

            _itemType.DataView = new SmartEnum(typeof(GoodsTypesSE));

            _itemType.Owner = this;
            _itemType.Width = _itemType.RecommendedWidth;
            _itemType.IsRequired = _docType == DocumentTypeSE.MTComplectation;

            layoutItem.Content = _itemType;

            // Like every other handler here, it is wrapped in SafeEventHandler and attached only
            // after the control is configured.
            _itemType.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ItemType_EditValueChanged).Handler;
         }

         // The goods group selector is offered only when rows can be added, since it narrows the
         // choice of new items.
         if (_allowAddRowAndNotViewMode)
         {
            _group = new DropDownControl();
            layoutItem = AddLayoutItem(CommonResources.Group, layoutGroupMaterialService);
            CommonEventHandlers.AddIsRequiredBinding(_group, layoutItem);

            _group.DataView = new GoodsGroups(true, false);

            _group.Owner = this;
            _group.Width = _group.RecommendedWidth;

            layoutItem.Content = _group;

            _group.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Group_EditValueChanged).Handler;
         }

         _storage = new DropDownControl();
         // The storage goes in the material/service box when it exists, otherwise directly in the
         // top group.
         layoutItem = AddLayoutItem(CommonResources.Storage, (_existPriceSummControls ? layoutGroupMaterialService : layoutGroupMaterial));
         CommonEventHandlers.AddIsRequiredBinding(_storage, layoutItem);

         // Invoices, complectations and bills that show a storage column use Storages(false); all
         // other types use the parameterless view.
         if (_docType == DocumentTypeSE.MTInvoice || _docType == DocumentTypeSE.MTComplectation ||
            (_docType == DocumentTypeSE.MTBill && _showStorageColInBill))
         {
            _storage.DataView = new Storages(false);
         }
         else
         {
            _storage.DataView = new Storages();
         }

         _storage.Owner = this;
         _storage.Width = _storage.RecommendedWidth;
         _storage.IsRequired = true;
         // The selector starts at the document's storage, so a row defaults to the same storage as
         // its document.
         _storage.Code = _docStorage;

         // The storage is locked for every type except invoices, returns to supplier, and bills
         // with the storage column shown; complectations therefore get the Storages(false) view
         // but cannot change it.
         if ((_docType != DocumentTypeSE.MTInvoice && _docType != DocumentTypeSE.MTReturnToSupplier) &&
            !(_docType == DocumentTypeSE.MTBill && _showStorageColInBill))
         {
            _storage.IsReadOnly = true;
            _storage.IsEnabled = false;
         }

         layoutItem.Content = _storage;

         _storage.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Storage_EditValueChanged).Handler;

         _itemCode = new DropDownControl();
         layoutItem = AddLayoutItem(CommonResources.Code, (_existPriceSummControls ? layoutGroupMaterialService : layoutGroupMaterial));
         CommonEventHandlers.AddIsRequiredBinding(_itemCode, layoutItem);

         _itemCode.AllowAdditionButtons = true;
         _itemCode.CodeWidth = 8;
         // The comment beside the code is shown only in the simpler layout without price and sum
         // controls.
         _itemCode.ShowComment = !_existPriceSummControls;

         // Incoming and read-only cases use a plain goods filter; editable outgoing documents use
         // an availability filter built from the document date, storage, retail flag and
         // negative-expense permission.
         if (_docType == DocumentTypeSE.MTInvoice || _docType == DocumentTypeSE.MTReturnToSupplier || _docType == DocumentTypeSE.MTComplectation || !_allowAddRowAndNotViewMode)
         {
            _itemCode.DataView = new GoodsFilter(true, "0", "", false, "", true, "");
         }
         else
         {
            // In this branch the type is never invoice, return or complectation, so the flag is
            // true only for MTSaleRetail and MTBill; for MTExpense or a move it is false.
            bool discountIncome = (_docTypeHasDiscount || _docType == DocumentTypeSE.MTComplectation);
            _itemCode.DataView = new GoodsAvailabilityFilter(_docDate, _docStorage, _storageRetail, discountIncome, _storageAllowNegExp);
         }

         _itemCode.Owner = this;
         _itemCode.Width = _itemCode.RecommendedWidth;
         _itemCode.IsRequired = true;

         layoutItem.Content = _itemCode;

         // Three handlers react to the item code: opening its drop-down, changing the code, and
         // changing its additional value.
         _itemCode.ClickDropDown += new SafeEventHandler<QuataVik.SME.Core.UI.Controls.DropDownControlEventArgs>(ItemCode_ClickDropDown).Handler;
         _itemCode.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ItemCode_EditValueChanged).Handler;
         _itemCode.EditAdditionalValueChanged += new SafeEventHandler<EventArgs>(ItemCode_EditAdditionalValueChanged).Handler;

         layoutItem = AddLayoutItem(CommonResources.Name, (_existPriceSummControls ? layoutGroupMaterialService : layoutGroupMaterial));

         _itemName = new TextEditExt();
         CommonEventHandlers.AddIsRequiredBinding(_itemName, layoutItem);

         _itemName.IsRequired = true;
         // The name is always read-only; it is only enabled, so it looks active, for discount
         // types, which also allow a longer name (255 versus 200 characters).
         _itemName.IsReadOnly = true;
         _itemName.IsEnabled = _docTypeHasDiscount;
         _itemName.MaxLength = (_docTypeHasDiscount ? 255 : 200);
         _itemName.MinWidth = 20;
         // The width is computed from the maximum length, so switching the length above also
         // changes the field width.
         _itemName.Width = SizeCalculator.WidthForString(_itemName.MaxLength);

         if (_docType == DocumentTypeSE.MTBill)
         {
            // In bills, read-only fields are taken out of keyboard focus; since the name is always
            // read-only, it is never focusable in a bill. The same rule is repeated for the price
            // and bonus fields below.
            _itemName.Focusable = !_itemName.IsReadOnly;
         }

         layoutItem.Content = _itemName;

         // Единица измерения
         layoutItem = AddLayoutItem(CommonResources.Unit, (_existPriceSummControls ? layoutGroupMaterialService : layoutGroupMaterial));
         _unit = new DropDownControl();
         CommonEventHandlers.AddIsRequiredBinding(_unit, layoutItem);

         // A read-only dialog only needs to show units, so it uses the general unit list; an
         // editable one uses the trade unit view limited to goods, or to all item types for
         // discount documents.
         if (!_allowAddRowAndNotViewMode)
         {
            _unit.DataView = new QntUnits();
         }
         else
         {
            _unit.DataView = new MTQntUnits("", false, false, "", (_docTypeHasDiscount ? ItemTypesSE.All : ItemTypesSE.Goods));
         }

         _unit.Owner = this;
         _unit.Width = _unit.RecommendedWidth;
         _unit.IsRequired = true;

         layoutItem.Content = _unit;

         _unit.ClickDropDown += new SafeEventHandler<QuataVik.SME.Core.UI.Controls.DropDownControlEventArgs>(Unit_ClickDropDown).Handler;
         _unit.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Unit_EditValueChanged).Handler;

         // Quantity joins the sum box when it exists, otherwise it stays in the top group.
         layoutItem = AddLayoutItem(CommonResources.Quantity, (!_existPriceSummControls ? layoutGroupMaterial : layoutGroupPriceSumm));
         _quantity = new PopupCalcEditExt();// Кол-во
         CommonEventHandlers.AddIsRequiredBinding(_quantity, layoutItem);

         // Quantity allows 13 digits with 3 decimals, matching the "Qty" and "ExpQty" grid columns
         // created below.
         _quantity.Mask = DecimalExtension.GetCurrencyFormat(13, 3);
         _quantity.Precision = 3;
         _quantity.IsRequired = true;
         _quantity.Width = SizeCalculator.WidthForNumber(13);

         layoutItem.Content = _quantity;

         _quantity.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Quantity_EditValueChanged).Handler;


         if (_existPriceSummControls)
         {
            string caption = "";

            // Expense and move documents show the accounting sale price; other types show a plain
            // price, and invoices in a currency whose code is not "AMD" show the foreign-currency
            // price caption.
            if (_docType.InList(DocumentTypeSE.MTExpense, DocumentTypeSE.MTMove, DocumentTypeSE.MTMoveWithConfirmation))
            {
               caption = CommonResources.MTTAccSalePrice;
            }
            else
            {
               caption = CommonResources.Price;

               if (_docType == DocumentTypeSE.MTInvoice && _currCode != "AMD")
               {
                  caption = CommonResources.FCPrice;
               }
            }

            layoutItem = AddLayoutItem(caption, layoutGroupPriceSumm);

            _initPrice = new PopupCalcEditExt();
            CommonEventHandlers.AddIsRequiredBinding(_initPrice, layoutItem);

            // Prices use 16 digits with 2 decimals, the same format as the discounted price, sums
            // and sale price below.
            _initPrice.Mask = DecimalExtension.GetCurrencyFormat(16, 2);
            _initPrice.Precision = 2;
            _initPrice.IsRequired = true;
            _initPrice.Width = SizeCalculator.WidthForNumber(16);

            if (_allowAddRowAndNotViewMode)
            {
               // For outgoing retail-storage documents, the price cannot be typed; the default
               // button is replaced by a Cancel-glyph button wired to
               // InitPrice_ColumnDropDownClick, and the flag records that this button exists.
               if (_docType.InList(DocumentTypeSE.MTExpense, DocumentTypeSE.MTMove, DocumentTypeSE.MTMoveWithConfirmation, DocumentTypeSE.MTSaleRetail, DocumentTypeSE.MTBill) && _storageRetail)
               {
                  _existDropDownClickForPriceControl = true;

                  _initPrice.AllowDefaultButton = false;
                  _initPrice.IsReadOnly = true;

                  DevExpress.Xpf.Editors.ButtonInfo btn = new DevExpress.Xpf.Editors.ButtonInfo() { GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Cancel };
                  btn.Click += new RoutedEventHandler(InitPrice_ColumnDropDownClick);
                  _initPrice.Buttons.Add(btn);
               }
               else if (_docType != DocumentTypeSE.MTReturnToSupplier && !_allowChangeSalePrices)
               {
                  _initPrice.IsReadOnly = true;
                  _initPrice.IsRequired = false;
               }
            }

            if (_docType == DocumentTypeSE.MTBill)
            {
               _initPrice.Focusable = !_initPrice.IsReadOnly;
            }

            layoutItem.Content = _initPrice;

            _initPrice.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(InitPrice_EditValueChanged).Handler;
            // PreviewKeyDown is attached even when the price is read-only, so key handling still
            // applies to the drop-down button case.
            _initPrice.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(InitPrice_PreviewKeyDown).Handler;

            if (_existDiscountPercentControl)
            {
               layoutItem = AddLayoutItem(CommonResources.DiscountPercent, layoutGroupPriceSumm);
               _discountPercent = new PopupCalcEditExt();
               CommonEventHandlers.AddIsRequiredBinding(_discountPercent, layoutItem);

               // The percent allows 6 digits with 2 decimals and may be negative.
               _discountPercent.Mask = DecimalExtension.GetCurrencyFormat(6, 2);
               _discountPercent.Precision = 2;

               if (_docTypeHasDiscount)
               {
                  _discountPercent.IsReadOnly = !_allowChangeDiscountPrices;
               }

               _discountPercent.AllowNegativeNumbers = true;
               _discountPercent.Width = SizeCalculator.WidthForNumber(6);
               // The percent editor starts from the document-level discount percent.
               _discountPercent.Value = _docDiscountPercent;
               layoutItem.Content = _discountPercent;

               _discountPercent.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(DiscountPercent_EditValueChanged).Handler;
               // When the discount percent column is switched off, the editor and its layout item
               // are collapsed but still created with a handler, so other code can still set and
               // read its value.
               if (!_showDiscountPercentColInBill)
               {
                  layoutItem.Visibility = Visibility.Collapsed;
                  _discountPercent.Visibility = Visibility.Collapsed;
               }

               if (_docType == DocumentTypeSE.MTBill)
               {
                  _discountPercent.Focusable = !_discountPercent.IsReadOnly;
               }
            }

            if (_existDiscountPriceControl)
            {
               layoutItem = AddLayoutItem(CommonResources.DiscountedPrice, layoutGroupPriceSumm);
               _discountPrice = new PopupCalcEditExt();
               CommonEventHandlers.AddIsRequiredBinding(_discountPrice, layoutItem);

               _discountPrice.Mask = DecimalExtension.GetCurrencyFormat(16, 2);
               _discountPrice.Precision = 2;
               // Start rule: without a percent editor the discounted price is derived and
               // read-only. For discount types, or when sale prices cannot be changed or the base
               // price is read-only, the discount-price permission decides instead.
               _discountPrice.IsReadOnly = (!_existDiscountPercentControl);

               if (_docTypeHasDiscount)
               {
                  _discountPrice.IsReadOnly = !_allowChangeDiscountPrices;
               }
               else if (!_allowChangeSalePrices ||
                  _initPrice.IsReadOnly)
               {
                  _discountPrice.IsReadOnly = !_allowChangeDiscountPrices;
               }

               _discountPrice.Width = SizeCalculator.WidthForNumber(16);

               if (_docType == DocumentTypeSE.MTBill)
               {
                  _discountPrice.Focusable = !_discountPrice.IsReadOnly;
               }

               layoutItem.Content = _discountPrice;

               _discountPrice.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(DiscountPrice_EditValueChanged).Handler;
               if (!_showDiscountedPriceColInBill)
               {
                  layoutItem.Visibility = Visibility.Collapsed;
                  _discountPrice.Visibility = Visibility.Collapsed;
               }
            }

            string summCaption = "";

            if (_docType.InList(DocumentTypeSE.MTExpense, DocumentTypeSE.MTMove, DocumentTypeSE.MTMoveWithConfirmation))
            {
               summCaption = TradeResources.SaleSum;
            }
            else
            {
               // The sum caption names the discounted sum when a discounted price exists,
               // otherwise a plain sum; discount types in a currency other than "AMD" override
               // both with the foreign-currency sum caption.
               summCaption = (_existDiscountPriceControl ? TradeResources.DiscountedSumm : CommonResources.Summa);

               if (_docTypeHasDiscount && _currCode != "AMD")
               {
                  summCaption = CommonResources.FCSumma;
               }
            }

            layoutItem = AddLayoutItem(summCaption, layoutGroupPriceSumm);
            _summa = new PopupCalcEditExt();
            CommonEventHandlers.AddIsRequiredBinding(_summa, layoutItem);

            _summa.Mask = DecimalExtension.GetCurrencyFormat(16, 2);
            _summa.Precision = 2;
            // The sum is required only when there is no percent editor, and even then not when the
            // price itself was made optional. Example: a read-only, non-required price from the
            // permission rule above leaves the sum optional too.
            _summa.IsRequired = !_existDiscountPercentControl;
            if (_summa.IsRequired && !_initPrice.IsRequired)
            {
               _summa.IsRequired = false;
            }

            // Expense and move sums are always read-only; none of those types is a discount type,
            // so the later discount rule never reopens them.
            if (_docType.InList(DocumentTypeSE.MTExpense, DocumentTypeSE.MTMove, DocumentTypeSE.MTMoveWithConfirmation))
            {
               _summa.IsReadOnly = true;

            }
            else
            {
               _summa.IsReadOnly = (_existDiscountPriceControl && !_existDiscountPercentControl) && !(_docType == DocumentTypeSE.MTReturnToSupplier);
            }

            if (!_summa.IsReadOnly)
            {
               if (_docType != DocumentTypeSE.MTReturnToSupplier && !_allowChangeSalePrices ||
                  _initPrice.IsReadOnly)
               {
                  _summa.IsReadOnly = true;
               }
            }

            // For discount types this last rule decides the final state: with a percent editor,
            // editing needs the discount-price permission, otherwise the sale-price permission.
            if (_docTypeHasDiscount)
            {
               if (_existDiscountPercentControl)
               {
                  _summa.IsReadOnly = !_allowChangeDiscountPrices;
               }
               else
               {
                  _summa.IsReadOnly = !_allowChangeSalePrices;
               }
            }

            _summa.Width = SizeCalculator.WidthForNumber(16);

            if (_docType == DocumentTypeSE.MTBill)
            {
               _summa.Focusable = !_summa.IsReadOnly;
            }

            layoutItem.Content = _summa;

            _summa.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Summa_EditValueChanged).Handler;

            // Environmental fee percent and amount are added only when env fees are enabled, and
            // neither accepts negative numbers.
            if (_useEnvFees)
            {
               layoutItem = AddLayoutItem(CommonResources.EnvFeePercent, layoutGroupPriceSumm);
               _envFeePercent = new PopupCalcEditExt();
               CommonEventHandlers.AddIsRequiredBinding(_envFeePercent, layoutItem);

               _envFeePercent.Mask = DecimalExtension.GetCurrencyFormat(6, 2);
               _envFeePercent.Precision = 2;
               _envFeePercent.AllowNegativeNumbers = false;
               _envFeePercent.Width = SizeCalculator.WidthForNumber(6);
               layoutItem.Content = _envFeePercent;

               _envFeePercent.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(EnvFeePercent_EditValueChanged).Handler;

               layoutItem = AddLayoutItem(CommonResources.EnvFeeSumma, layoutGroupPriceSumm);
               _envFeeSumma = new PopupCalcEditExt();
               CommonEventHandlers.AddIsRequiredBinding(_envFeeSumma, layoutItem);

               _envFeeSumma.Mask = DecimalExtension.GetCurrencyFormat(16, 2);
               _envFeeSumma.Precision = 2;
               _envFeeSumma.AllowNegativeNumbers = false;
               _envFeeSumma.Width = SizeCalculator.WidthForNumber(16);
               layoutItem.Content = _envFeeSumma;

               _envFeeSumma.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(EnvFeeSumma_EditValueChanged).Handler;
            }

            // Bonus used and bonus accumulated are display-only; each can be hidden by its own
            // bill column flag while still being created.
            if (_existBonusControl)
            {
               layoutItem = AddLayoutItem(TradeResources.BonusUse, layoutGroupPriceSumm);
               _usedBonus = new PopupCalcEditExt();
               CommonEventHandlers.AddIsRequiredBinding(_usedBonus, layoutItem);

               _usedBonus.Mask = DecimalExtension.GetCurrencyFormat(16, 2);
               _usedBonus.Precision = 2;
               _usedBonus.IsReadOnly = true;
               _usedBonus.Width = SizeCalculator.WidthForNumber(16);

               layoutItem.Content = _usedBonus;

               if (!_showUsedBonusColInMTBill)
               {
                  layoutItem.Visibility = Visibility.Collapsed;
                  _usedBonus.Visibility = Visibility.Collapsed;
               }

               if (_docType == DocumentTypeSE.MTBill)
               {
                  _usedBonus.Focusable = !_usedBonus.IsReadOnly;
               }

               layoutItem = AddLayoutItem(TradeResources.AccumulateBonus, layoutGroupPriceSumm);
               _accumulatedBonus = new PopupCalcEditExt();
               CommonEventHandlers.AddIsRequiredBinding(_accumulatedBonus, layoutItem);

               _accumulatedBonus.Mask = DecimalExtension.GetCurrencyFormat(16, 2);
               _accumulatedBonus.Precision = 2;
               _accumulatedBonus.IsReadOnly = true;
               _accumulatedBonus.Width = SizeCalculator.WidthForNumber(16);

               layoutItem.Content = _accumulatedBonus;

               if (!_showAccumulatedBonusColInMTBill)
               {
                  layoutItem.Visibility = Visibility.Collapsed;
                  _accumulatedBonus.Visibility = Visibility.Collapsed;
               }

               if (_docType == DocumentTypeSE.MTBill)
               {
                  _accumulatedBonus.Focusable = !_accumulatedBonus.IsReadOnly;
               }
            }

            // A return to supplier also shows the read-only accounting sale price and sale sum
            // next to the purchase price.
            if (_docType == DocumentTypeSE.MTReturnToSupplier)
            {
               layoutItem = AddLayoutItem(CommonResources.MTTAccSalePrice, layoutGroupPriceSumm);
               _salePrice = new PopupCalcEditExt();
               CommonEventHandlers.AddIsRequiredBinding(_salePrice, layoutItem);

               _salePrice.Mask = DecimalExtension.GetCurrencyFormat(16, 2);
               _salePrice.Precision = 2;
               _salePrice.IsReadOnly = true;

               // When rows are editable, the sale price gets the same Cancel-glyph button pattern
               // as the retail price above, and its flag records that.
               if (_allowAddRowAndNotViewMode)
               {
                  _existDropDownClickForSalePriceControl = true;

                  _salePrice.AllowDefaultButton = false;
                  _salePrice.IsReadOnly = true;

                  DevExpress.Xpf.Editors.ButtonInfo btn = new DevExpress.Xpf.Editors.ButtonInfo() { GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Cancel };
                  btn.Click += new RoutedEventHandler(SalePrice_ColumnDropDownClick);
                  _salePrice.Buttons.Add(btn);
               }

               _salePrice.Width = SizeCalculator.WidthForNumber(16);
               layoutItem.Content = _salePrice;

               _salePrice.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(SalePrice_PreviewKeyDown).Handler;

               layoutItem = AddLayoutItem(TradeResources.SaleSum, layoutGroupPriceSumm);
               _saleSumma = new PopupCalcEditExt();
               CommonEventHandlers.AddIsRequiredBinding(_saleSumma, layoutItem);

               _saleSumma.Mask = DecimalExtension.GetCurrencyFormat(16, 2);
               _saleSumma.Precision = 2;
               _saleSumma.IsReadOnly = true;
               _saleSumma.Width = SizeCalculator.WidthForNumber(16);

               layoutItem.Content = _saleSumma;
            }

            // The VAT check box appears for discount types and returns to supplier, only when VAT
            // is enabled, and starts unchecked.
            if ((_docTypeHasDiscount || _docType == DocumentTypeSE.MTReturnToSupplier) &&
               _vatEnabled)
            {
               layoutItem = AddLayoutItem(CommonResources.OptionsVAT, layoutGroupPriceSumm);
               _vat = new CheckEditExt();
               CommonEventHandlers.AddIsRequiredBinding(_vat, layoutItem);

               _vat.IsChecked = false;
               _vat.Focusable = true;

               layoutItem.Content = _vat;

               _vat.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(VAT_EditValueChanged).Handler;
               if (!_showVATColInBill)
               {
                  layoutItem.Visibility = Visibility.Collapsed;
                  _vat.Visibility = Visibility.Collapsed;
               }
            }

            if (_docType == DocumentTypeSE.MTInvoice ||
               _docType == DocumentTypeSE.MTSaleRetail)
            {
               layoutItem = AddLayoutItem(CommonResources.DealType, layoutGroupPriceSumm);
               _dealType = new DropDownControl() { Name = "DealType" };
               CommonEventHandlers.AddIsRequiredBinding(_dealType, layoutItem);

               _dealType.AllowAdditionButtons = false;
               _dealType.CodeWidth = 1;
               _dealType.ShowComment = true;

               // The deal type list depends on VAT: invoice deal types when VAT is enabled,
               // accounting deal types otherwise; it starts at the document's deal type and is
               // optional.
               _dealType.DataView = new SmartEnum((_vatEnabled ? typeof(QuataVik.SME.Common.SmartEnums.InvoiceDealTypesSE) : typeof(QuataVik.SME.Common.SmartEnums.AccDealTypesSE)), null, false, '0', false, ValueMember.Code);

               _dealType.Owner = this;
               _dealType.Width = _dealType.RecommendedWidth;
               _dealType.IsRequired = false;
               _dealType.Code = _docDealType;

               layoutItem.Content = _dealType;
            }
         }
         else if (_docType == DocumentTypeSE.MTComplectation)
         {
            layoutItem = AddLayoutItem(CommonResources.Summa, layoutGroupPriceSumm);
            _summa = new PopupCalcEditExt();
            CommonEventHandlers.AddIsRequiredBinding(_summa, layoutItem);

            _summa.Mask = DecimalExtension.GetCurrencyFormat(16, 2);
            _summa.Precision = 2;
            _summa.Width = SizeCalculator.WidthForNumber(16);

            layoutItem.Content = _summa;
         }

         // A second top-level group holds the party check box, its description item, and the
         // optional FEFO button.
         DevExpress.Xpf.LayoutControl.LayoutGroup layoutGroupPartyDesc = AddLayoutGroup(null);

         // Учет по партиям
         layoutItem = AddLayoutItem(CommonResources.Party, layoutGroupPartyDesc);
         // The party row, check box, description and grid below are all hidden together when the
         // party column flag is off.
         if (!_showPartyColInBill)
         {
            layoutItem.Visibility = Visibility.Collapsed;
         }

         _party = new CheckEditExt();
         CommonEventHandlers.AddIsRequiredBinding(_party, layoutItem);

         _party.VerticalAlignment = VerticalAlignment.Center;
         _party.IsChecked = false;
         _party.Focusable = true;

         layoutItem.Content = _party;
         _party.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Party_EditValueChanged).Handler;

         // This empty-caption item is kept in a field; it takes no focus and is collapsed together
         // with the check box.
         _liParty = AddLayoutItem("", layoutGroupPartyDesc);
         _liParty.VerticalAlignment = VerticalAlignment.Center;
         _liParty.Focusable = false;
         if (!_showPartyColInBill)
         {
            _liParty.Visibility = Visibility.Collapsed;
            _party.Visibility = Visibility.Collapsed;
         }

         // The row description, limited to 50 characters, exists only for invoices, retail sales
         // and both move types, and goes in the sum box.
         if (_docType == DocumentTypeSE.MTInvoice || _docType == DocumentTypeSE.MTSaleRetail ||
            _docType == DocumentTypeSE.MTMove || _docType == DocumentTypeSE.MTMoveWithConfirmation)
         {
            layoutItem = AddLayoutItem(CommonResources.Description, layoutGroupPriceSumm);
            _rowDesc = new TextEditExt();
            CommonEventHandlers.AddIsRequiredBinding(_rowDesc, layoutItem);

            _rowDesc.MaxLength = 50;
            _rowDesc.MinWidth = 20;
            _rowDesc.Width = SizeCalculator.WidthForString(_rowDesc.MaxLength);

            layoutItem.Content = _rowDesc;
         }

         // The FEFO distribution button is added only when useable dates are shown for parties,
         // and it stays in the tab order.
         if (_showPartyUSEABLEDATE)
         {
            _fefo = new System.Windows.Controls.Button() { UseLayoutRounding = true, Content = TradeResources.FEFODistibute };
            layoutItem = AddLayoutItem("", layoutGroupPartyDesc);
            layoutItem.HorizontalAlignment = HorizontalAlignment.Center;
            layoutItem.VerticalAlignment = VerticalAlignment.Center;
            layoutItem.Content = _fefo;

            _fefo.Click += new SafeEventHandler<RoutedEventArgs>(FEFO_Click).Handler;
            _fefo.IsTabStop = true;
         }

         // The parties grid goes straight into the layout control below the groups, not into a
         // layout item, and users cannot add, delete or duplicate its rows.
         _partiesGrid = new DocumentGridControl() { Owner = this, Name = "_partiesGrid" };
         LayoutControl.Children.Add(_partiesGrid);

         _partiesGrid.AllowAdd = false;
         _partiesGrid.AllowDelete = false;
         _partiesGrid.AllowDuplicate = false;
         _partiesGrid.ShowButtons = false;

         // Every column is created with editing turned off, so grid values change only through
         // code.
         DocumentGridColumn col = _partiesGrid.AddDateColumn("IncomeDate", CommonResources.IncomeDateShort, false);
         col.ShowInColumnChooser = false;
         col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

         col = _partiesGrid.AddNumberColumn("Cost", CommonResources.MtCurCost, 16, 2, false);
         col.ShowInColumnChooser = false;
         col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

         // The available and expense quantity columns are kept in fields, with the same 13.3
         // format as the quantity editor, so other methods can reach them directly.
         _availableQuantityCol = _partiesGrid.AddNumberColumn("Qty", CommonResources.Availability, 13, 3, false, true, true);
         _availableQuantityCol.ShowInColumnChooser = false;
         _availableQuantityCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

         _expQuantityCol = _partiesGrid.AddNumberColumn("ExpQty", CommonResources.Quantity, 13, 3, false, true, true);
         _expQuantityCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
         _expQuantityCol.ShowInColumnChooser = false;

         col = _partiesGrid.AddStringColumn("PartnerCode", CommonResources.Supplier, 20, true); ;
         col.Width = 100.0;
         col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

         col = _partiesGrid.AddStringColumn("Contract", CommonResources.Contract, 50, true); ;
         col.Width = 100.0;
         col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

         col = _partiesGrid.AddStringColumn("Comment", CommonResources.IncomeDoc, 50, true); ;
         col.ShowInColumnChooser = false;
         col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

         // Only the useable date column explicitly allows sorting.
         col = _partiesGrid.AddDateColumn("UseableDate", TradeResources.UseLife, false);
         col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
         col.AllowSorting = DevExpress.Utils.DefaultBoolean.True;

         col = _partiesGrid.AddStringColumn("Country", CommonResources.Country, 50, true);
         col.Width = 100.0;
         col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

         col = _partiesGrid.AddStringColumn("Producer", CommonResources.Producer, 50, true);
         col.Width = 100.0;
         col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

         col = _partiesGrid.AddStringColumn("Property1", TradeResources.Properties, 50, true);
         col.Width = 100.0;
         col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

         col = _partiesGrid.AddStringColumn("Property2", TradeResources.Properties, 50, true);
         col.Width = 100.0;
         col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

         _partiesTableView = _partiesGrid.View;
         // The two cell-value handlers are attached directly, unlike the SafeEventHandler-wrapped
         // handlers elsewhere.
         _partiesTableView.CellValueChanged += (PartiesTableView_CellValueChanged);
         _partiesTableView.CellValueChanging += (PartiesTableView_CellValueChanging);
         _partiesTableView.RowUpdated += new SafeEventHandler<DevExpress.Xpf.Grid.RowEventArgs>(PartiesTableView_RowUpdated).Handler;
         _partiesGrid.EscapePressed += new SafeEventHandler<EventArgs>(PartiesGrid_EscapePressed).Handler;

         _partiesGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
         _partiesGrid.VerticalAlignment = VerticalAlignment.Stretch;

         if (!_showPartyColInBill)
         {
            _partiesGrid.Visibility = Visibility.Collapsed;
         }

         // The window needs more height when the parties grid is visible: 430 scaled units instead
         // of 260, with a fixed minimum width of 680.
         MinWidth = SizeCalculator.Width(680);
         if (_showPartyColInBill)
         {
            MinHeight = SizeCalculator.Height(430);
         }
         else
         {
            MinHeight = SizeCalculator.Height(260);
         }

         // Load runs only after every control exists, because the steps below read values from the
         // controls it fills.
         Load();

         // For complectations, a service item needs a sum and no storage, while goods need a
         // storage and have the sum hidden. Example: if the item type code equals the Services
         // value, the sum becomes required and visible and the storage optional.
         if (_docType == DocumentTypeSE.MTComplectation)
         {
            _summa.IsRequired = (_itemType.Code == ItemTypesSE.Services.Value);
            _storage.IsRequired = !_summa.IsRequired;

            // The cast relies on the sum editor having been set as the Content of a
            // LayoutItemWithRequired, which makes that item its parent.
            layoutItem = (LayoutItemWithRequired)_summa.Parent;

            if (_summa.IsRequired)
            {
               _summa.Visibility = Visibility.Visible;
               layoutItem.Visibility = Visibility.Visible;
            }
            else
            {
               _summa.Visibility = Visibility.Collapsed;
               layoutItem.Visibility = Visibility.Collapsed;
            }
         }

         // A non-editable dialog keeps only Cancel and switches the controls to read-only; a new
         // row hides Next but keeps OK.
         if (!_allowAddRowAndNotViewMode)
         {
            NextButton.Visibility = Visibility.Collapsed;
            OkButton.Visibility = Visibility.Collapsed;
            SetReadOnly();
         }
         else if (_mode == DialogWindowMode.NewMode)
         {
            NextButton.Visibility = Visibility.Collapsed;
         }

         // For a read-only view of an existing row with no expense method yet, the method is taken
         // from the material cache entry of the loaded item code; a missing entry leaves it blank.
         if (!_allowAddRowAndNotViewMode && !_sourceRowIsNull && String.IsNullOrWhiteSpace(_expMethod) && !String.IsNullOrWhiteSpace(_itemCode.Code))
         {
            MaterialCacheRow mtcMaterial = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
            if (mtcMaterial != null)
            {
               _expMethod = mtcMaterial.ExpenseMethod;
            }
         }

         // The expense-method update and the grid's Ctrl+Enter handler apply only when the parties
         // grid is shown.
         if (_showPartyColInBill)
         {
            ChangeExpMethod();

            _partiesGrid.ControlEnterPressed += new SafeEventHandler<EventArgs>(OnGridControlEnterPressed).Handler;
         }

         QuataVik.SME.Core.UI.Helpers.ASFontHelper.SetFontSettings(this);

         // Saved settings are restored after font settings, so they are applied to the fully built
         // window.
         RestoreSettings();

         // Window-level handlers are attached last, so none of them can fire while the controls
         // above are still being built.
         PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(GoodsSelectPartyWindow_PreviewKeyDown).Handler;
         NextButton.Click += new SafeEventHandler<RoutedEventArgs>(NextButton_Click).Handler;
         OkButton.Click += new SafeEventHandler<RoutedEventArgs>(OkButton_Click).Handler;
         Loaded += new SafeEventHandler<RoutedEventArgs>(GoodsSelectPartyWindow_Loaded).Handler;
         CancelButton.Click += new SafeEventHandler<RoutedEventArgs>(CancelButton_Click).Handler;
         Closing += new SafeEventHandler<CancelEventArgs>(GoodsSelectPartyWindow_Closing).Handler;
      }
   }
}
