/*
 * Runs the editing window for a goods stock-taking document. The header holds the date, number,
 * storage and goods group, and a code or barcode input box sits under it. A General tab holds
 * currency, exchange rate, price list, comment, owner and a grid of counted rows kept in
 * _mtStockTakingList. Rows come from a stock-remains query (AvailabilityRows) that returns booked
 * quantity and cost at the document date for the chosen storage and group, and AddNewRow turns
 * each result row into a list row with derived price, actual sum and sale figures. Loading,
 * refreshing, scanning, typing codes and the group search all feed rows into that list. Grid edits
 * are recomputed in the cell-changed handler, and once the list has rows the general fields are
 * locked.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// Concrete window for MTStockTaking documents. Fields such as _date, _docNum, _storage,
    /// _goodGroup, _mtStockTakingList and _isLoaded are assigned here but declared in the base
    /// type, whose hooks the overrides below implement.
    /// </summary>
    [DocumentWindow(16)]
    public class MTStockTakingWindow : MTStockTakingWindowBase<MTStockTaking>
    {
      /// <summary>
      /// Price list used for every sale-price lookup in this window; changing it can reprice all
      /// existing rows through PriceListType_EditValueChanged.
      /// </summary>
      private DropDownControl _priceListType;
        
        /// <summary>
        /// The window opens at 890 by 480. Its minimum width equals that opening width, so it can
        /// only grow sideways, while its height may shrink to 250.
        /// </summary>
        protected override double WidthValue => 890;
        protected override double HeightValue => 480;
        protected override double MinWidthValue => 890;
        protected override double MinHeightValue => 250;

        public MTStockTakingWindow()
        {
        }
        /// <summary>
        /// Opens the window on an existing document object, which is handed straight to the base
        /// constructor.
        /// </summary>
        public MTStockTakingWindow(MTStockTaking doc) : base(doc)
        {
        }

        /// <summary>
        /// Builds every control in display order and wires its events. The base construction runs
        /// first, before any control of this window is added.
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            LayoutGroupExt layoutGroup = AddLayoutGroup(null);
            _date = AddDateControl(layoutGroup, Definition.Fields["DocDate"]);
            _date.Margin = new Thickness(0, 0, 10, 0);
            // The number box gets a button that offers next document numbers; both the button
            // click and value changes go to DocNum handlers.
            _docNum = AddButtonEditControl(layoutGroup, Definition.Fields["DocNum"], 1);
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = SME.Common.Resources.DocNextNumbers;
            _docNum.MagicClick += DocNum_MagicClick;
            _docNum.EditValueChanged += DocNum_EditValueChanged;
            // The storage code is required by RefreshGoodsList and, together with the goods group
            // code, narrows every AvailabilityRows query.
            _storage = AddDropDownControl(null, Definition.Fields["Storage"],
                new Storages(false), false);
            _storage.EditValueChanged += Storage_EditValueChanged;
            _goodGroup = AddDropDownControl(null, Definition.Fields["GoodGroup"], new GoodsGroups(true, false), false);

            LayoutGroupExt layoutInputValue = AddLayoutGroup(null);
            // Free-text box for a goods code or barcode. Key presses go to BarCode_KeyDown and the
            // F8 button goes to CodeEnter_Click; the key names are only caption text here.
            _inputValue = AddStringControl(layoutInputValue, Trade.Common.Resources.InputBoxCaption + " (F2)", false, 20, HorizontalAlignment.Stretch, "", "");
            string captionEnter = Trade.Common.Resources.cmdCodeEnter + " (F8)";
            _inputValue.NullText = Trade.Common.Resources.BarCodeAndCodeInputNullText;
            _inputValue.KeyDown += BarCode_KeyDown;
            _codeEnter = AddButton(layoutInputValue, null, captionEnter, null, captionEnter);
            _codeEnter.Margin = new Thickness(0, 0, 18, 0);
            _codeEnter.Click += CodeEnter_Click;

            _tabs = AddTabControl(null);
            LayoutGroup generalTab = AddTabbedGroup(_tabs, SME.Common.Resources.General, "General", "Tab");

            // Any currency change runs CurrCode_EditValueChanged, which sets the exchange rate and
            // renames the price and sum column headers.
            _currCode = AddDropDownControl(generalTab, Definition.Fields["CurrCode"],
                new Currency(), false, true, HorizontalAlignment.Stretch);
            _currCode.EditValueChanged += CurrCode_EditValueChanged;
            _currExChngRate = AddExchangeRateControl(generalTab, Definition.Fields["ExchangeRate"]);


            // The empty argument to PriceTypes is passed as given.
            _priceListType = AddDropDownControl(generalTab, Definition.Fields["PriceType"],
                new PriceTypes(""), false, true);
            _priceListType.EditValueChanged += PriceListType_EditValueChanged;
            
            // The comment field offers the captions of the cached standard comments as its
            // choices.
            AddComboBoxControl(generalTab, Definition.Fields["Comment"],
                TradeSettings.TradeCacheService.StandardComments.GetCaptionsList(), HorizontalAlignment.Stretch);
            
            // Owner defaults to the logged-in user in OnNew and OnNewAfterSave. Its code box is
            // shrunk to its minimum width and the comment part is hidden.
            _owner = AddDropDownControl(generalTab, Definition.Fields["Owner"], 
                new UsersFilter(), false);
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
          
            // For users who are not admins, the owner field is hidden when the parameter denying
            // access to other owners' documents is on. The owner code is still filled in, only the
            // layout item is collapsed.
            if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
            }


            // Rows may be reordered but not duplicated, and the view edit button is hidden. Add,
            // delete, move and drop-down events go to the MTStockTakingGrid handlers.
            _mtStockTakingGrid = AddGrid(generalTab, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _mtStockTakingGrid.AllowMoveUp = true;
            _mtStockTakingGrid.AllowMoveDown = true;
            _mtStockTakingGrid.AllowDuplicate = false;
            _mtStockTakingGrid.IsVisibleViewEditButton = false;
            _mtStockTakingGrid.AddingRow += MTStockTakingGrid_AddingRow;
            _mtStockTakingGrid.DeletedRow += MTStockTakingGrid_DeletedRow;
            _mtStockTakingGrid.MovingRowUp += MTStockTakingGrid_MovingRowUp;
            _mtStockTakingGrid.MovingRowDown += MTStockTakingGrid_MovingRowDown;
            _mtStockTakingGrid.ClickDropDown += MTStockTakingGrid_ClickDropDown;

            // CellValueChanged drives all per-cell recalculation of sums and prices below.
            _mtStockTakingTableView = _mtStockTakingGrid.View;
            _mtStockTakingTableView.CellValueChanged += MTStockTakingTableView_CellValueChanged;
            _mtStockTakingTableView.FocusedRowHandleChanged += MTStockTakingTableView_FocusedRowHandleChanged;

            // Load, Refresh and group-addition buttons sit on the grid toolbar with fixed widths
            // of 90, 110 and 130.
            _loadGoodsList = _mtStockTakingGrid.AddButton(imageURI: "fill_down_16.svg", caption: SME.Common.Resources.ButtonLoad, tooltip: SME.Common.Resources.ButtonLoad, width: 90);
            _loadGoodsList.Click += LoadGoodsList_Click;
            _refreshGoodsList = _mtStockTakingGrid.AddButton(imageURI: "refresh_16.svg", caption: SME.Common.Resources.Refresh, tooltip: SME.Common.Resources.Refresh, width: 110);
            _refreshGoodsList.Click += RefreshGoodsList_Click;
            _filteredSearch = _mtStockTakingGrid.AddButton(caption: Trade.Common.Resources.GroupAddition, tooltip: Trade.Common.Resources.GroupAddition, width: 130);
            _filteredSearch.Click += FilteredSearch_Click;

            _mtStockTakingGrid.AddRowIndicator(35);

            // The code column is the only column that looks up goods. Editing it runs the _codeCol
            // branch of MTStockTakingTableView_CellValueChanged, which refills the whole row.
            _codeCol = _mtStockTakingGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["MTCode"],
                new GoodsFilter(true, ItemTypesSE.Goods.Value, "", true, "", true, ""), true);
            _codeCol.Width = 125;

            // The name is always filled from goods data, so it is read-only.
            _nameCol = _mtStockTakingGrid.AddStringColumn(Definition.Grids["MTList"].Columns["MTName"]);
            _nameCol.AllowEditing = DefaultBoolean.False;
            _nameCol.Width = 225;

            _unitCodeCol = _mtStockTakingGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"],
                new MTQntUnits("", false, false, "", "0", true), false, true);
             
            // Unit brief is display-only; the second AllowEditing assignment is the one that takes
            // effect.
            ColumnBase unitBriefCol = _mtStockTakingGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"]);
            unitBriefCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            unitBriefCol.AllowEditing = DefaultBoolean.False;

            // Booked quantity and booked sum come from the remains query and are read-only.
            _accQuantityCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["AccQuantity"]);
            _accQuantityCol.AllowEditing = DefaultBoolean.False;

            // Actual quantity is the counted value the user types. Variance is read-only and
            // hidden by default, yet sale sums below are always computed from it.
            _actualQuantityCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["ActualQuantity"]);
            _varianceQuantityCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["VarianceQuantity"]);
            _varianceQuantityCol.Visible = false;
            _varianceQuantityCol.AllowEditing = DefaultBoolean.False;
            _accSumCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["AccSum"]);
            _accSumCol.AllowEditing = DefaultBoolean.False;

            // Price and actual sum are editable and each recomputes the other. Sale price and sale
            // sum start hidden but are kept up to date on every change.
            _priceCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Price"]);
            _salePriceCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["SalePrice"]);
            _salePriceCol.Visible = false;
            _actualSumCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["ActualSum"]);
            _saleSumCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["SaleSum"]);
            _saleSumCol.Visible = false;

            // The list is created once per construction. OnNewAfterSave clears this same instance
            // rather than replacing it.
            _mtStockTakingList = new ObservableCollection<MTStockTakingSpecificationRow>();
            // Turns on sorting and checked-list column filters for every column created above.
            foreach (GridColumn column in _mtStockTakingGrid.Grid.Columns)
            {
                column.AllowSorting = DefaultBoolean.True;
                column.AllowColumnFiltering = DefaultBoolean.True;
                column.FilterPopupMode = FilterPopupMode.CheckedList;
            }
        }

        /// <summary>
        /// After the base work, a document is created from this one only for child type values 7
        /// through 9 and 20, passing this document's ISN and DVPID.
        /// </summary>
        protected override void CreateChildDocument(short childDocType, MTStockTaking baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);

            if ((childDocType >= 7 && childDocType <= 9) || childDocType == 20)
            {
                CreateBasedOnDocHelper.CreateDocument(DocumentTypeSE.FromValue(childDocType), PO.ISN, DVPID);
            }
        }

        /// <summary>
        /// A new document starts dated today, with the current user as owner.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();
            _date.EditValue = Settings.HostingEnvironment.CurrentDate;
            _owner.Code = Settings.LoginService.UserName;
        }

        /// <summary>
        /// Replaces the document object and empties the row list before the base call, so the base
        /// sees a blank document with no rows. The owner is set after that call, so it is the last
        /// value written.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            PO = new MTStockTaking();
            _mtStockTakingList.Clear();
            base.OnNewAfterSave();
            _owner.Code = Settings.LoginService.UserName;
        }

        /// <summary>
        /// Also locks the currency. When unlocking, the rate stays read-only for AMD, whose rate
        /// the handlers below always set to 1. Example: unlocking with USD makes the rate editable.
        /// </summary>
        protected override void SetReadOnlyGeneralFields(bool isReadOnly)
        {
            base.SetReadOnlyGeneralFields(isReadOnly);
            _currCode.IsReadOnly = isReadOnly;
            _currExChngRate.IsReadOnly = isReadOnly ? isReadOnly : _currCode.Code == "AMD" ? true : false;
        }

        /// <summary>
        /// Fills defaults for editing: the next number if the number is blank, and today if the
        /// date is empty or equals the B2BDateNothing sentinel.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();

            if (string.IsNullOrWhiteSpace(_docNum.Text))
            {
                SetNextDocumentNumber();
            }

            if (!_date.EditValue.HasValue || _date.EditValue.Value == SME.Common.Constants.Common.B2BDateNothing.ToDateOnly())
            {
                _date.EditValue = Settings.HostingEnvironment.CurrentDate;
            }

            // A blank currency becomes AMD with rate and base both 1.
            if (string.IsNullOrWhiteSpace(_currCode.Code))
            {
                _currCode.Code = "AMD";
                _currExChngRate.Base = 1;
                _currExChngRate.Rate = 1;
            }

            // _isLoaded becomes true when at least one row was not added by the user, meaning it
            // came from a load or refresh. An empty list leaves _isLoaded unchanged.
            if (_mtStockTakingList.Count > 0)
            {
                _isLoaded = _mtStockTakingList.Any(x => x.UserAdd == false);
            }

            _setFocusOnActivation = _docNum;
        }

        /// <summary>
        /// Sets column headers to match the stored currency. A blank, AMD or invalid currency gets
        /// plain headers and a 1/1 rate. Any other currency adds the short "in currency" suffix and
        /// keeps the stored rate, with no new rate fetched.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
           
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
            {
                _priceCol.Header = SME.Common.Resources.Price;
                _accSumCol.Header = SME.Common.Resources.AccSumm;
                _actualSumCol.Header = SME.Common.Resources.ActualSumm;
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
            } else
            {
                string currencyCaption = " " + Trade.Common.Resources.InCurrencyShort;
                _priceCol.Header = SME.Common.Resources.Price + currencyCaption;
                _accSumCol.Header = SME.Common.Resources.AccSumm + currencyCaption;
                _actualSumCol.Header = SME.Common.Resources.ActualSumm + currencyCaption;
            }
        }


        /// <summary>
        /// A blank, AMD or invalid currency locks the rate at 1/1 and uses plain headers. Any other
        /// currency unlocks the rate, adds the currency suffix to the headers and fetches a new
        /// rate.
        /// </summary>
        private void CurrCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" || !_currCode.DoValidate())
            {
                _currExChngRate.IsReadOnly = true;
                _priceCol.Header = SME.Common.Resources.Price;
                _accSumCol.Header = SME.Common.Resources.AccSumm;
                _actualSumCol.Header = SME.Common.Resources.ActualSumm;
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
            } else
            {
                _currExChngRate.IsReadOnly = false;
               
                string currencyCaption = " " + Trade.Common.Resources.InCurrencyShort;
                _priceCol.Header = SME.Common.Resources.Price + currencyCaption;
                _accSumCol.Header = SME.Common.Resources.AccSumm + currencyCaption;
                _actualSumCol.Header = SME.Common.Resources.ActualSumm + currencyCaption;
                // The rate is fetched from the server for the document date only when the date
                // also validates. With an invalid date the previous rate stays. Example: USD with
                // a valid date copies Rate and Base from GetExchangeRates into the control.
                if (!string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.Code != "AMD" && _date.DoValidate() && _currCode.DoValidate())
                {
                    ExchangeRate exchangeRate =
                        TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                    _currExChngRate.Rate = exchangeRate.Rate;
                    _currExChngRate.Base = exchangeRate.Base;
                }
            }

            // Revalidates the rate control in both branches, so its error state follows the new
            // values.
            _currExChngRate.DoValidate();
        }
        /// <summary>
        /// The base checks run first. A blank currency then moves focus to the currency and throws
        /// ASException, which stops callers such as FilteredSearch_Click before they go on.
        /// </summary>
        protected override void ValidateDocFields()
        {
            base.ValidateDocFields();

            if (string.IsNullOrWhiteSpace(_currCode.Code))
            {
                ControlsHelper.SetFocus(_currCode, true);
                throw new Core.UI.ASException(Trade.Common.Resources.ValidateEmptyCurrCode);
            }
        }

        /// <summary>
        /// After a row is deleted, the currency lock follows the storage lock. When the list
        /// becomes empty, the rate becomes editable unless the currency is AMD.
        /// </summary>
        protected override void MTStockTakingGrid_DeletedRow(object sender, EventArgs e)
        {
            base.MTStockTakingGrid_DeletedRow(sender, e);
            _currCode.IsReadOnly = _storage.IsReadOnly;
            if (_mtStockTakingList.Count == 0)
            {
                _currExChngRate.IsReadOnly = _currCode.Code == "AMD" ? true : false;
            }
        }

        /// <summary>
        /// Builds a remains query for the storage and goods group as of the document date. It asks
        /// for sums in both the base and the document currency, and for additional units when
        /// showAltUnit is set. A non-blank goodCode limits the result to one good. The date must be
        /// set, because casting a null nullable value throws InvalidOperationException. Each call
        /// creates a new trade client.
        /// </summary>
        private List<GoodsRemainsDataProvider.DataRow> AvailabilityRows(string goodCode = "", bool showAltUnit = false)
        {
            GoodsRemainsDataProvider dataProvider = new GoodsRemainsDataProvider(TradeSettings.CreateTradeClient());
            GoodsRemainsDataProvider.Param dataProviderParam = new GoodsRemainsDataProvider.Param
            {
                RemDate = (DateOnly)_date.EditValue,
                Storage = _storage.Code,
                MTGroup = _goodGroup.Code,
                ShowSumms = true,
                ShowCurrSumms = true,
                ShowByAditionalQntUnits = showAltUnit,
            };
            if (!string.IsNullOrWhiteSpace(goodCode))
            {
                dataProviderParam.MTCode = goodCode;
            }

            return dataProvider.GetRows(dataProviderParam);
        }

        /// <summary>
        /// Turns one remains row into a list row that shows the booked figures beside the given
        /// counted quantity, and appends it.
        /// </summary>
        private void AddNewRow(GoodsRemainsDataProvider.DataRow sourceRow, decimal actualQuantity,
            bool userAdd = false)
        {
            MTStockTakingSpecificationRow newRow = new MTStockTakingSpecificationRow
            {
                MTCode = sourceRow.MTCode,
                MTID = sourceRow.MTID,
                MTName = sourceRow.Caption,
                UnitCode = sourceRow.UnitCode,
                AccQuantity = sourceRow.Quantity,
                ActualQuantity = actualQuantity
            };

            // The cost sum depends on the currency. AMD takes CostSumm. The currency named by the
            // MTCurr parameter takes CurrCostSumm as stored. Any other currency converts CostSumm
            // by Base/Rate. Example: CostSumm 48000, Base 1, Rate 480 gives 100.00.
            decimal rowCostSum;
            if (_currCode.Code == "AMD")
            {
                rowCostSum = sourceRow.CostSumm;
            } else if (_currCode.Code == Settings.ParametersService.MTCurr())
            {
                rowCostSum = sourceRow.CurrCostSumm;
            } else
            {
                rowCostSum = (sourceRow.CostSumm * _currExChngRate.Base / _currExChngRate.Rate)
                    .RoundAs(2);
            }
            newRow.AccSum = rowCostSum;
            // Unit price is the cost sum divided by booked quantity, rounded to 2 places and
            // floored at 0. Example: 100.00 / 8 = 12.50.
            newRow.Price = Math.Max(0, (rowCostSum / sourceRow.Quantity).RoundAs(2));
            // When counted equals booked, the exact cost sum is reused so rounding cannot drift.
            // Example: 3 units costing 10.00 gives a price of 3.33, and 3.33 × 3 would be 9.99
            // instead of 10.00.
            if (newRow.AccQuantity == actualQuantity)
            {
                newRow.ActualSum = rowCostSum;
            } else
            {
                newRow.ActualSum = (newRow.Price * actualQuantity).RoundAs(2);
            }

            // Sale price comes from the chosen price list in AMD with the fixed VAT type argument
            // "2". Sale sum is that price times the row's variance quantity.
            newRow.SalePrice = PriceHelper.GetPriceForGivenPriceListAndVATType(
                _priceListType.Code,
                "2",
                newRow.MTID, newRow.UnitCode,
                (DateOnly)_date.EditValue, "AMD");
            newRow.SaleSum = (newRow.SalePrice * newRow.VarianceQuantity).RoundAs(2);
            newRow.UserAdd = userAdd;
            _mtStockTakingList.Add(newRow);
        }

        /// <summary>
        /// Appends a row with counted quantity 0 for each good and unit pair in the remains that
        /// the list lacks. Matching uses both MTID and UnitCode, so the same good in another unit
        /// still gets its own row.
        /// </summary>
        protected override void AddMissingAvailabilityRows()
        {
            foreach (var goodsRow in AvailabilityRows().Where(p =>
                         !(_mtStockTakingList.Any(q => q.MTID == p.MTID && q.UnitCode == p.UnitCode))))
            {
                AddNewRow(goodsRow, 0, false);
            }
        }

        /// <summary>
        /// Brings existing rows up to date with the current remains, then adds goods that are new.
        /// Nothing happens without a storage.
        /// </summary>
        protected override void RefreshGoodsList()
        {
            if (string.IsNullOrWhiteSpace(_storage.Code))
                return;
            
            List<GoodsRemainsDataProvider.DataRow> availability = AvailabilityRows();
            // The join pairs remains rows and list rows by MTID only, so a good held in two units
            // pairs with every list row of that good.
            var joinedList = availability.Join(_mtStockTakingList, AvailabilityRow => AvailabilityRow.MTID,
                MTStockTakingListRow => MTStockTakingListRow.MTID,
                (AvailabilityRow, MTStockTakingListRow) =>
                    new { AvailabilityRow, MTStockTakingListRow });

            List<int> MatchedGoodIDs = new List<int>();
            MaterialCacheRow.QntUnitRow sourceUnitRow;
            MaterialCacheRow.QntUnitRow destinationUnitRow;
            decimal sourceUnitCoef, destinationUnitCoef;
            decimal rowCostSum = 0;
            // Each pair copies code and name from the remains row. Booked quantity is copied
            // directly when the units match and converted otherwise. Each matched good ID is then
            // recorded, and its remains row is removed from availability, so only unmatched goods
            // remain there.
            for (int i = joinedList.Count() - 1; i >= 0; i--)
            {
                var joinedItem = joinedList.ElementAt(i);
                joinedItem.MTStockTakingListRow.MTCode =
                    joinedItem.AvailabilityRow.MTCode;
                joinedItem.MTStockTakingListRow.MTName = joinedItem.AvailabilityRow.Caption;
                // Conversion is quantity × source coefficient / destination coefficient, rounded
                // to 3 places. Example: 10 boxes with coefficient 12 become 120.000 pieces with
                // coefficient 1. When either unit is absent from the cache, the booked quantity is
                // left as it was.
                if (joinedItem.AvailabilityRow.UnitCode !=
                    joinedItem
                        .MTStockTakingListRow
                        .UnitCode)
                {
                    sourceUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(
                        joinedItem.AvailabilityRow.MTID, joinedItem.AvailabilityRow.UnitCode, false);
                    destinationUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(
                        joinedItem.MTStockTakingListRow.MTID, joinedItem.MTStockTakingListRow.UnitCode, false);
                    if (destinationUnitRow != null && sourceUnitRow != null)
                    {
                        destinationUnitCoef = destinationUnitRow.Coef;
                        sourceUnitCoef = sourceUnitRow.Coef;
                        joinedItem.MTStockTakingListRow.AccQuantity = (joinedItem.AvailabilityRow.Quantity *
                        sourceUnitCoef / destinationUnitCoef).RoundAs(3);
                    }
                }
                else
                {
                    joinedItem.MTStockTakingListRow.AccQuantity = joinedItem.AvailabilityRow.Quantity;
                }

                // This uses the same three-way currency rule as AddNewRow. Only AccSum is
                // refreshed here; Price and ActualSum keep their earlier values.
                if (_currCode.Code == "AMD")
                {
                    rowCostSum = joinedItem.AvailabilityRow.CostSumm;
                } else if (_currCode.Code == Settings.ParametersService.MTCurr())
                {
                    rowCostSum = joinedItem.AvailabilityRow.CurrCostSumm;
                } else
                {
                    rowCostSum = (joinedItem.AvailabilityRow.CostSumm * _currExChngRate.Base /
                                  _currExChngRate.Rate).RoundAs(2);
                }


                joinedItem.MTStockTakingListRow.AccSum = rowCostSum;
                MatchedGoodIDs.Add(joinedItem.AvailabilityRow.MTID);
                availability.Remove(joinedItem.AvailabilityRow);
            }

            // Loaded rows whose good no longer appears in the remains get their booked quantity
            // and sum set to 0. Rows the user added keep their values.
            foreach (var item in _mtStockTakingList.Where(x => !x.UserAdd && !MatchedGoodIDs.Contains(x.MTID)))
            {
                item.AccQuantity = 0;
                item.AccSum = 0;
            }

            // Of those rows, the ones with nothing counted are removed, while rows with a counted
            // quantity stay. The list is copied with ToList first, so removing does not disturb
            // the query.
            var tobeRemoved = _mtStockTakingList.Where(x => !x.UserAdd && !MatchedGoodIDs.Contains(x.MTID) &&
                                                            x.ActualQuantity == 0).ToList();
            for (int i = 0; i <= tobeRemoved.Count - 1; i++)
            {
                _mtStockTakingList.Remove(tobeRemoved[i]);
            }
           // Goods left in availability had no row yet and are appended with counted quantity 0.
           foreach (var goodsRow in availability)
            { 
                AddNewRow(goodsRow, 0, false);
            }
        }
        /// <summary>
        /// Asks, with Yes as the default, whether counted quantities should start at 0. Yes gives
        /// 0. No copies booked quantity into counted quantity, so the actual sum equals the cost
        /// sum exactly. Rows are appended with no check against rows already in the list.
        /// </summary>
        protected override void LoadGoodsList()
        {
            bool actVarZero = false;

            if (Core.UI.MessageBox.Show(Trade.Common.Resources.FillZeroForActualQuantity, Settings.ProgramName,
                    MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
            {
                actVarZero = true;
            }

            var availability = AvailabilityRows();
            foreach (var goodsRow in availability)
            {
                if (actVarZero)
                {
                    AddNewRow(goodsRow, 0, false);
                } else
                {
                    AddNewRow(goodsRow, goodsRow.Quantity, false);
                }
            }
        }

        /// <summary>
        /// With rows present, the general fields are locked and _isLoaded is set. With no rows, the
        /// currency is unlocked, and the rate is unlocked too unless the currency is AMD or blank.
        /// ignore_IsLoad true leaves _isLoaded as it was.
        /// </summary>
        protected override void SetControlsState(bool ignore_IsLoad = false)
        {
            if (_mtStockTakingList.Count > 0)
            {
                SetReadOnlyGeneralFields(true);
                if (!ignore_IsLoad)
                {
                    _isLoaded = true;
                }
            } else
            {
                // A blank currency returns early, leaving the storage and group locks and
                // _isLoaded untouched.
                if (string.IsNullOrWhiteSpace(_currCode.Code))
                {
                    _currCode.IsReadOnly = false;
                    _currExChngRate.IsReadOnly = true;
                    return;
                }
                if (_currCode.Code !="AMD")
                {
                    _currCode.IsReadOnly = false;
                    _currExChngRate.IsReadOnly = false;
                    _storage.IsReadOnly = false;
                    _goodGroup.IsReadOnly = false;
                    if (!ignore_IsLoad)
                    {
                        _isLoaded = false;
                    }
               
                } else if(_currCode.Code == "AMD")
                {
                   
                    _currCode.IsReadOnly = false;
                    _currExChngRate.IsReadOnly = true;
                    _storage.IsReadOnly = false;
                    _goodGroup.IsReadOnly = false;
                    if (!ignore_IsLoad)
                    {
                        _isLoaded = false;
                    }
                }
              
            }
        }
        /// <summary>
        /// Reprices only when rows exist, the value really changed, the new code is non-blank and
        /// valid, and the user answers Yes to a prompt that defaults to No. Every row then gets a
        /// new sale price and sale sum, while cost figures stay as they were.
        /// </summary>
        private void PriceListType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_mtStockTakingList.Count > 0 && (string)e.NewValue != (string)e.OldValue &&
                !string.IsNullOrWhiteSpace(_priceListType.Code) && _priceListType.DoValidate() &&
                Core.UI.MessageBox.Show(Trade.Common.Resources.ValidateChangePrices, Settings.ProgramName, MessageBoxButton.YesNo,
                    MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                foreach (MTStockTakingSpecificationRow row in _mtStockTakingList)
                {
                    row.SalePrice = PriceHelper.GetPriceForGivenPriceListAndVATType(
                        _priceListType.Code,
                        "2",
                        row.MTID, row.UnitCode,
                        (DateOnly)_date.EditValue, "AMD");
                    row.SaleSum = (row.SalePrice * row.VarianceQuantity).RoundAs(2);
                }
            }
        }

        /// <summary>
        /// Recomputes dependent values for the edited column. A row handle with no data row is
        /// ignored, and a null old value is treated as an empty string.
        /// </summary>
        private void MTStockTakingTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var row = (MTStockTakingSpecificationRow)_mtStockTakingGrid.Grid.GetRow(e.RowHandle);

            if (row == null)
                return;

            string oldValue = "";
            if (e.OldValue != null)
            {
                oldValue = e.OldValue.ToString();
            }

            // A code already used on another row is cleared from this row and rejected with
            // ASException. The check compares MTCode only, so the same good in a different unit is
            // refused here.
            if (e.Column == _codeCol)
            {
                if (e.Value != null)
                {
                    string newGoodsCode = e.Value.ToString();
                    foreach (var item in _mtStockTakingList)
                    {
                        if (row != item && newGoodsCode == item.MTCode)
                        {
                            row.MTCode = "";
                            throw new Core.UI.ASException(String.Format(Trade.Common.Resources.ValidMtInventory, newGoodsCode));
                        }
                    }


                    // A new non-empty code is looked up in the goods cache and queried for
                    // remains, and only the first remains row is used. Counted quantity is reset
                    // to 0, so the actual sum is 0 unless booked quantity is also 0. With no
                    // remains, the row keeps the cached identity and all figures are zero. In both
                    // cases the row is marked as added by the user.
                    if (!string.IsNullOrWhiteSpace(e.Value.ToString()) && oldValue != e.Value.ToString())
                    {
                        var goodsRow = TradeSettings.TradeCacheService.Material.GetItem(newGoodsCode);
                        var availability = AvailabilityRows(goodsRow.MTCode);
                        if (availability.Count > 0)
                        {
                            row.MTCode = availability[0].MTCode;
                            row.MTID = availability[0].MTID;
                            row.MTName = availability[0].Caption;
                            row.UnitCode = availability[0].UnitCode;
                            row.AccQuantity = availability[0].Quantity;
                            row.ActualQuantity = 0;
                            if (_currCode.Code == "AMD")
                            {
                                row.AccSum = availability[0].CostSumm;
                            } else if(_currCode.Code == Settings.ParametersService.MTCurr())
                            {
                                row.AccSum = availability[0].CurrCostSumm;
                            }
                            else
                            {
                                row.AccSum = (availability[0].CostSumm * _currExChngRate.Base / _currExChngRate.Rate)
                                    .RoundAs(2);
                            }

                            row.SalePrice =
                                PriceHelper.GetPriceForGivenPriceListAndVATType(_priceListType.Code,
                                    "2",
                                    row.MTID,
                                    row.UnitCode, (DateOnly)_date.EditValue, "AMD");
                            row.Price = Math.Max(0, (row.AccSum / availability[0].Quantity).RoundAs(2));
                            if (row.AccQuantity == row.ActualQuantity)
                            {
                                row.ActualSum = row.AccSum;
                            } else
                            {
                                row.ActualSum = (row.Price * row.ActualQuantity).RoundAs(2);
                            }

                            row.SaleSum = (row.SalePrice * row.VarianceQuantity).RoundAs(2);
                        } else
                        {
                            row.MTID = goodsRow.Id;
                            row.MTName = goodsRow.Caption;
                            row.UnitCode = goodsRow.Unit;
                            row.AccQuantity = 0;
                            row.ActualQuantity = 0;
                            row.AccSum = 0;
                            row.SalePrice = 0;
                            row.Price = 0;
                            row.ActualSum = 0;
                            row.SaleSum = 0;
                        }

                        row.UserAdd = true;

                        return;
                    } else if (string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        row.MTID = -1;
                        row.MTName = "";
                        row.UnitCode = "";
                        row.AccQuantity = 0;
                        row.ActualQuantity = 0;
                        row.AccSum = 0;
                        row.Price = 0;
                        row.SalePrice = 0;
                        row.ActualSum = 0;
                        row.SaleSum = 0;
                        row.UserAdd = true;
                        return;
                    }
                }
            } else if (e.Column == _actualQuantityCol)
            {
                // Changes that leave the value the same or make it negative are ignored. Otherwise
                // the sale sum follows the new variance, and the actual sum becomes price ×
                // counted. Example: 12.50 × 4 = 50.00.
                if (Convert.ToDecimal(e.Value) == Convert.ToDecimal(e.OldValue) || Convert.ToDecimal(e.Value) < 0)
                    return;

                row.SaleSum = (row.SalePrice * row.VarianceQuantity).RoundAs(2);
                row.ActualSum = (row.Price * row.ActualQuantity).RoundAs(2);
            } else if (e.Column == _priceCol)
            {
                // Only a changed positive price recomputes the actual sum.
                if (Convert.ToDecimal(e.Value) == Convert.ToDecimal(e.OldValue) || Convert.ToDecimal(e.Value) <= 0)
                    return;

                row.ActualSum = (row.Price * row.ActualQuantity).RoundAs(2);
            } else if (e.Column == _salePriceCol)
            {
                // Only a changed positive sale price is written back as a decimal and recomputes
                // the sale sum.
                if (Convert.ToDecimal(e.Value) == Convert.ToDecimal(e.OldValue) || Convert.ToDecimal(e.Value) <= 0)
                    return;
                if (Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.Value))
                {
                    row.SalePrice = Convert.ToDecimal(e.Value);
                    row.SaleSum = (row.SalePrice * row.VarianceQuantity).RoundAs(2);
                }
            } else if (e.Column == _actualSumCol)
            {
                // A changed positive actual sum derives the price as sum / counted, for example
                // 51.00 / 4 = 12.75. With nothing counted, the price stays as it was.
                if (Convert.ToDecimal(e.Value) == Convert.ToDecimal(e.OldValue) || Convert.ToDecimal(e.Value) <= 0)
                    return;

                if (row.ActualQuantity > 0)
                {
                    row.Price = (row.ActualSum / row.ActualQuantity).RoundAs(2);
                }
            } else if (e.Column == _saleSumCol)
            {
                // With zero variance, the sale sum becomes 0 and variance is set to 1, so the sale
                // price comes out as 0. With negative variance the entered sum is forced negative,
                // so the price stays positive. Example: variance -2 and an entered 30 give a sum
                // of -30 and a price of 15.00.
                if ((decimal)e.Value == (decimal)e.OldValue)
                    return;
                if (Convert.ToDecimal(e.OldValue) != Convert.ToDecimal(e.Value))
                {
                    if (row.VarianceQuantity == 0)
                    {
                        row.SaleSum = 0;
                        row.VarianceQuantity = 1;
                    } else if (row.VarianceQuantity < 0)
                    {
                        row.SaleSum = -Math.Abs(Convert.ToDecimal(e.Value));
                    } else
                    {
                        row.SaleSum = Convert.ToDecimal(e.Value);
                    }

                    row.SalePrice = (row.SaleSum / row.VarianceQuantity).RoundAs(2);
                }
            }
        }

        /// <summary>
        /// Adds a counted quantity for a good identified by a barcode unit. A row with the same
        /// good ID and barcode unit only gets its counted quantity increased and its actual sum
        /// recomputed from the price.
        /// </summary>
        protected override void AddMTToList(decimal actualQuantity, MaterialCacheRow goodRow,
            MaterialCacheRow.BarCodeRow goodBarcodeRow)
        {
           
            for (int i = 0; i < _mtStockTakingList.Count; i++)
            {
                if (_mtStockTakingList[i].MTID == goodRow.Id && _mtStockTakingList[i].UnitCode == goodBarcodeRow.QntUnit)
                {
                    _mtStockTakingList[i].ActualQuantity += actualQuantity;
                    _mtStockTakingList[i].ActualSum = (_mtStockTakingList[i].Price * _mtStockTakingList[i].ActualQuantity).RoundAs(2);
                    return;
                }
            }

            // Otherwise, each remains row is relabelled to the barcode unit and its booked
            // quantity is divided by that unit's coefficient, when the unit is in the cache.
            // Example: 24 pieces with a box coefficient of 12 give 2.000 boxes. Each row is then
            // added as not user-added.
            var availability = AvailabilityRows(goodRow.MTCode);
            if (availability.Count > 0)
            {
                foreach (var item in availability)
                {
                    MaterialCacheRow.QntUnitRow goodQntUnitRow =
                        TradeSettings.TradeCacheService.Material.GetQntUnit(goodRow.MTCode, goodBarcodeRow.QntUnit,
                            false);
                    if (goodQntUnitRow != null)
                    {
                        item.UnitCode = goodQntUnitRow.QntUnit;
                        item.Quantity = (item.Quantity / goodQntUnitRow.Coef).RoundAs(3);
                    }

                    AddNewRow(item, actualQuantity);
                }
            } else
            {
               // With no remains, a row is appended with zero booked figures and no sale price or
               // sale sum set.
               _mtStockTakingList.Add(new MTStockTakingSpecificationRow
               {
                   MTCode = goodRow.MTCode, MTID = goodRow.Id,
                   MTName = goodRow.Caption, UnitCode = goodBarcodeRow.QntUnit, 
                   AccQuantity = 0, ActualQuantity = actualQuantity, AccSum = 0,
                   Price = 0, ActualSum = 0, UserAdd = false
               });
            }
        }
        /// <summary>
        /// Adds a quantity of a good in a given unit, where a blank unit means the good's main
        /// unit. A matching row gets quantity added, its actual sum increased by price × quantity
        /// without rounding, and its sale sum recomputed. Focus then moves to its ActualQuantity
        /// cell.
        /// </summary>
        protected override void AddMTToList(MaterialCacheRow goodsRow, string unitCode = "", string unitBrief = "", decimal quantity = 1)
        {
            for (int i = 0; i < _mtStockTakingList.Count; i++)
            {
                if (goodsRow.Id == _mtStockTakingList[i].MTID &&
                   (string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode) == _mtStockTakingList[i].UnitCode)
                {
                    _mtStockTakingList[i].ActualQuantity += quantity;
                    _mtStockTakingList[i].ActualSum += _mtStockTakingList[i].Price * quantity;
                    _mtStockTakingList[i].SaleSum = (_mtStockTakingList[i].SalePrice *
                                                     _mtStockTakingList[i].VarianceQuantity).RoundAs(2);

                    int handleRow = _mtStockTakingGrid.Grid.GetRowHandleByListIndex(i);
                    SelectCellInGrid(_mtStockTakingTableView, _mtStockTakingGrid, handleRow, "ActualQuantity");
                    return;
                }
            }


            // For a unit other than the main and alternative unit, the remains come in their
            // default unit and are divided by that unit's coefficient, skipped when it is zero or
            // absent. For the alternative unit, the query itself asks for additional units. A
            // blank unitCode also takes the first branch unless one of the good's unit codes is
            // blank.
            var availability =
                (unitCode != goodsRow.Unit && unitCode != goodsRow.AltUnit)
                    ? AvailabilityRows(goodsRow.MTCode)
                    : AvailabilityRows(goodsRow.MTCode, !string.IsNullOrWhiteSpace(unitCode) &&
                                                       goodsRow.Unit != unitCode);
            if (availability.Count > 0)
            {
                foreach (var sourceRow in availability)
                {
                    if (unitCode != goodsRow.Unit && unitCode != goodsRow.AltUnit)
                    {
                        var goodsUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(goodsRow.MTCode, unitCode);
                        if (goodsUnit != null && goodsUnit.Coef != 0)
                        {
                            sourceRow.Quantity = (sourceRow.Quantity / goodsUnit.Coef).RoundAs(3);
                        }
                    }

                    // Rows are relabelled with the requested unit and brief, falling back to the
                    // good's main unit, and added as user-added rows.
                    sourceRow.UnitCode = string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode;
                    sourceRow.UnitBrief = string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief;
                    AddNewRow(sourceRow, quantity, true);
                }
            } else
            {
                // With no remains, a zero-booked row is created in the requested unit, or in the
                // main unit when none was requested.
                AddMTToListNewRow(goodsRow, string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode, quantity);
            }
        }

        /// <summary>
        /// Appends a user-added row with zero booked figures and the given counted quantity. The
        /// good's identity is set only for a non-null goodsRow. The sale price comes straight from
        /// the trade client's price service rather than PriceHelper. Focus then moves to the new
        /// last row's ActualQuantity cell, and the grid toolbar buttons are reconfigured.
        /// </summary>
        protected override void AddMTToListNewRow(MaterialCacheRow goodsRow, string unitCode, decimal quantity = 1)
        {
            var row = new MTStockTakingSpecificationRow
            {
                UnitCode = unitCode,
                AccQuantity = 0,
                ActualQuantity = quantity,
                AccSum = 0,
                Price = 0,
                ActualSum = 0,
                UserAdd = true
            };

            if (goodsRow != null)
            {
                row.MTID = goodsRow.Id;
                row.MTCode = goodsRow.MTCode;
                row.MTName = goodsRow.Caption;
            }

            row.SalePrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(
                _priceListType.Code,
                "2",
                row.MTID, row.UnitCode,
                (DateOnly)_date.EditValue, "AMD");
            row.SaleSum = (row.SalePrice * row.VarianceQuantity).RoundAs(2);
            _mtStockTakingList.Add(row);
            int handle = _mtStockTakingGrid.Grid.GetRowHandleByListIndex(_mtStockTakingList.Count - 1);
            SelectCellInGrid(_mtStockTakingTableView, _mtStockTakingGrid, handle, "ActualQuantity");
            _mtStockTakingGrid.ConfigureButtons();
        }

        /// <summary>
        /// Document validation runs first, so a blank currency throws before the search dialog
        /// opens.
        /// </summary>
        private void FilteredSearch_Click(object sender, RoutedEventArgs e)
        {
                ValidateDocFields();

            // The search window filters by goods group and lists goods, collecting the chosen
            // items into an MTStockTakingFilteredSearchList basket.
            var filteredSearchList = new FilteredSearch()
            {
                    
                FilterDataView = new GoodsGroups(),
                SearchDataView = new GoodsFilter(true, ItemTypesSE.Goods.Value, "", false, "", true, ""),
                ResultsList = new MTStockTakingFilteredSearchList(),
            };
            var window = new FilteredSearchWindow(filteredSearchList, this, false);
            window.ShowDialog();

            // After OK, each basket item takes its booked quantity and cost from the first remains
            // row, using the usual currency rule. Here the price is not floored at 0. Items with
            // no remains are appended as returned, and no item is checked against rows already in
            // the list.
            if (window.DialogResult.Value)
            {
                foreach (MTStockTakingSpecificationRow item in window.BasketResult)
                {
                    var availability = AvailabilityRows(item.MTCode);
                    if (availability.Count > 0)
                    {
                        item.AccQuantity = availability[0].Quantity;
                        if (_currCode.Code == "AMD")
                        {
                            item.AccSum = availability[0].CostSumm;

                        } else if(_currCode.Code == Settings.ParametersService.MTCurr())
                        {
                            item.AccSum = availability[0].CurrCostSumm;

                        } else
                        {
                            item.AccSum = (availability[0].CostSumm * _currExChngRate.Base /
                                           _currExChngRate.Rate).RoundAs(2);
                        }

                        item.Price = (item.AccSum / availability[0].Quantity).RoundAs(2);
                        item.SalePrice = PriceHelper.GetPriceForGivenPriceListAndVATType(
                            _priceListType.Code,
                            "2",
                            item.MTID, item.UnitCode,
                            (DateOnly)_date.EditValue, "AMD");
                        if (item.AccQuantity == item.ActualQuantity)
                        {
                            item.ActualSum = item.AccSum;
                        } else
                        {
                            item.ActualSum = (item.Price * item.ActualQuantity).RoundAs(2);
                        }

                        item.SaleSum = (item.SalePrice * item.VarianceQuantity).RoundAs(2);
                    }

                    _mtStockTakingList.Add(item);
                }
            }

            // The general fields are locked whenever the list ends up non-empty, even after a
            // cancelled dialog.
            if (_mtStockTakingList.Count > 0)
            {
                SetReadOnlyGeneralFields(true);
            }
        }
    }
}
