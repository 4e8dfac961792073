/*
 * Runs the editing window for a retail stock-taking document. It lays out header fields, a
 * code/barcode search box and a grid that compares the quantity and sum on the books for each good
 * with the counted quantity, price and sum. Book figures come from a retail availability data
 * provider, queried by document date, storage and goods group through AvailabilityRows. AddNewRow
 * turns each provider row into a grid row, and the load, refresh, scan and group-addition paths
 * all go through these two. Every path reads and changes the shared _mtStockTakingList. Grid edits
 * recompute sums and check that no two rows of one good have the same price once it is scaled to
 * the base unit.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;
using System.Linq;
using Resources = QuataVik.SME.Trade.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    [DocumentWindow(22)]
    public class MTStockTakingRetailWindow : MTStockTakingWindowBase<MTStockTakingRetail>
    {
        public MTStockTakingRetailWindow()
            : base()
        {
        }

        public MTStockTakingRetailWindow(MTStockTakingRetail doc)
            : base(doc)
        {
        }

        /// <summary>
        /// Builds the header, the search strip, the General tab and the stock-taking grid. Each
        /// handler is wrapped in SafeDocumentEventHandler together with this window. Field controls
        /// are bound through Definition entries by field name, so these keys must match the
        /// document definition.
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            var layoutGroupLeft = AddLayoutGroup();

            _date = AddDateControl(layoutGroupLeft, Definition.Fields["DocDate"]);
            _date.Margin = new Thickness(0, 0, 10, 0);

            // The document number editor has a "magic" button that offers the next numbers. Its
            // click and value-change handlers are wired here.
            _docNum = AddButtonEditControl(layoutGroupLeft, Definition.Fields["DocNum"], 1);
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = SME.Common.Resources.DocNextNumbers;
            _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
            _docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;

            // The storage list is limited to retail storages. OnNew applies the same retail check
            // to the default storage.
            _storage = AddDropDownControl(null, Definition.Fields["Storage"],
                new DropDown.Storages(isRetail: true));
            _storage.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Storage_EditValueChanged, this).Handler;

            _goodGroup = AddDropDownControl(null, Definition.Fields["GoodGroup"], new DropDown.GoodsGroups(true, false));

            var layoutGroupSearch = AddLayoutGroup();

            // The F2 input box takes a barcode or code, which BarCode_KeyDown handles. The F8
            // button next to it submits the code through CodeEnter_Click.
            _inputValue = AddStringControl(layoutGroupSearch, TradeResources.InputBoxCaption + " (F2)", false, 20);
            var buttonContentCodeEnter = TradeResources.cmdCodeEnter + " (F8)";
            _inputValue.NullText = TradeResources.BarCodeAndCodeInputNullText;
            _inputValue.KeyDown += new SafeDocumentEventHandler<KeyEventArgs>(BarCode_KeyDown, this).Handler;

            _codeEnter = AddButton(layoutGroupSearch, null, buttonContentCodeEnter, tooltip: buttonContentCodeEnter);
            _codeEnter.Margin = new Thickness(0, 0, 18, 0);
            _codeEnter.Click += new SafeDocumentEventHandler<RoutedEventArgs>(CodeEnter_Click, this).Handler;

            _tabs = AddTabControl();

            var layoutGroupGeneral = AddTabbedGroup(_tabs, SME.Common.Resources.General, "General", "Tab");

            _currCode = AddDropDownControl(layoutGroupGeneral, Definition.Fields["CurrCode"],
                new Core.UI.DropDowns.Currency(true, false, ""), false, true, HorizontalAlignment.Stretch);
            _currExChngRate = AddExchangeRateControl(layoutGroupGeneral, Definition.Fields["ExchangeRate"]);

            AddComboBoxControl(layoutGroupGeneral, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

            _owner = AddDropDownControl(layoutGroupGeneral, Definition.Fields["Owner"], new Core.UI.DropDowns.UsersFilter());
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;

            // The owner field is hidden when the current user is not an admin and the parameter
            // that denies access to other owners' documents is on.
            if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                ((LayoutItemWithRequired)_owner.Parent).Visibility = System.Windows.Visibility.Collapsed;
            }

            #region Grid

            _mtStockTakingGrid = AddGrid(layoutGroupGeneral, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch, true);

            _mtStockTakingGrid.AllowMoveUp = true;
            _mtStockTakingGrid.AllowMoveDown = true;
            // Duplicating rows is switched off. Rows for an existing good are added only through
            // the paths below, which first merge with or check against existing rows.
            _mtStockTakingGrid.AllowDuplicate = false;
            _mtStockTakingGrid.IsVisibleViewEditButton = false;

            _mtStockTakingGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTStockTakingGrid_AddingRow, this).Handler;
            _mtStockTakingGrid.DeletedRow += new SafeDocumentEventHandler<EventArgs>(MTStockTakingGrid_DeletedRow, this).Handler;
            _mtStockTakingGrid.MovingRowUp += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTStockTakingGrid_MovingRowUp, this).Handler;
            _mtStockTakingGrid.MovingRowDown += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTStockTakingGrid_MovingRowDown, this).Handler;
            _mtStockTakingGrid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTStockTakingGrid_ClickDropDown, this).Handler;

            // Cell edits and focus changes are handled on the table view, not on the grid. Add,
            // delete, move and drop-down events come from the grid wrapper.
            _mtStockTakingTableView = _mtStockTakingGrid.View;
            _mtStockTakingTableView.CellValueChanged += new SafeDocumentEventHandler<CellValueChangedEventArgs>(MTStockTakingRetailTableView_CellValueChanged, this).Handler;
            _mtStockTakingTableView.FocusedRowHandleChanged += new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(MTStockTakingTableView_FocusedRowHandleChanged, this).Handler;

            // Load, refresh and group-addition buttons sit on the grid toolbar. The last argument
            // is the value each AddButton call receives: 90, 110 and 130.
            _loadGoodsList = _mtStockTakingGrid.AddButton("fill_down_16.svg", SME.Common.Resources.ButtonLoad, SME.Common.Resources.ButtonLoad, 90);
            _loadGoodsList.Click += new SafeDocumentEventHandler<RoutedEventArgs>(LoadGoodsList_Click, this).Handler;

            _refreshGoodsList = _mtStockTakingGrid.AddButton("refresh_16.svg", SME.Common.Resources.Refresh, SME.Common.Resources.Refresh, 110);
            _refreshGoodsList.Click += new SafeDocumentEventHandler<RoutedEventArgs>(RefreshGoodsList_Click, this).Handler;

            _filteredSearch = _mtStockTakingGrid.AddButton(null, TradeResources.GroupAddition, TradeResources.GroupAddition, 130);
            _filteredSearch.Click += new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, this).Handler;

            _mtStockTakingGrid.AddRowIndicator(35);

            _codeCol = _mtStockTakingGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["MTCode"],
                new DropDown.GoodsFilter(true, ItemTypesSE.Goods.Value, "", true, "", true, ""), true, false, false);
            _codeCol.Width = 125;

            _nameCol = _mtStockTakingGrid.AddStringColumn(Definition.Grids["MTList"].Columns["MTName"], true);
            _nameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _nameCol.Width = 225;

            // The unit column lists the quantity units of the good, and the unit brief column next
            // to it is read-only.
            _unitCodeCol = _mtStockTakingGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"], new DropDown.MTQntUnits("", false, false, "", "0", true), false, true, false);
            _mtStockTakingGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"], true).AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            // Book quantity, variance and book sum are read-only because they come from the
            // availability data. Users edit only the counted quantity, price and counted sum.
            _accQuantityCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["AccQuantity"], true, true, false);
            _accQuantityCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            _actualQuantityCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["ActualQuantity"], true, true, false);

            _varianceQuantityCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["VarianceQuantity"], false, true, false);
            _varianceQuantityCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            _accSumCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["AccSum"], true, true, false);
            _accSumCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            _priceCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Price"], true, true, false);

            _actualSumCol = _mtStockTakingGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["ActualSum"], true, true, false);

            // This collection holds the grid rows. Every handler below adds to it, changes it or
            // removes from it.
            _mtStockTakingList = new ObservableCollection<MTStockTakingSpecificationRow>();
            
            // This loop runs after every column has been added, so each grid column gets sorting
            // and a checked-list filter popup.
            foreach (GridColumn col in _mtStockTakingGrid.Grid.Columns)
            {
                col.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
                col.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
                col.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            #endregion
        }

        /// <summary>
        /// After the base class has done its work, the helper creates a document of the requested
        /// child type that refers to this document's ISN and DVPID.
        /// </summary>
        protected override void CreateChildDocument(short childDocType, MTStockTakingRetail baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);

            CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, DVPID);
        }

        /// <summary>
        /// A new document gets today's date and the logged-in user as owner. The default storage
        /// parameter is applied only outside view mode, and only when that storage is in the cache,
        /// is marked retail and the trade service reports it as available. Otherwise the storage
        /// stays empty. In view mode the general fields are locked.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();

            _date.EditValue = Settings.HostingEnvironment.CurrentDate;
            _owner.Code = Settings.LoginService.UserName;

            var storageCode = Settings.ParametersService.DefaultStorage();

            if (_viewMode != WindowViewMode.View && !string.IsNullOrWhiteSpace(storageCode))
            {
                var storageRow = TradeSettings.TradeCacheService.Storage.GetItem(storageCode);

                if (storageRow != null && storageRow.Retail && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storageRow.Code))
                {
                    _storage.Code = storageCode;
                }
            }
            else if (_viewMode == WindowViewMode.View)
            {
                SetReadOnlyGeneralFields(true);
            }
        }

        /// <summary>
        /// PO is replaced with a fresh document before base.OnNewAfterSave runs, so the base class
        /// works with the new empty document. The rows from the saved document are then cleared,
        /// and the fields are unlocked.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            PO = new MTStockTakingRetail();

            base.OnNewAfterSave();

            _mtStockTakingList.Clear();

            SetReadOnlyGeneralFields(false);

            _owner.Code = Settings.LoginService.UserName;
        }

        /// <summary>
        /// When editing starts, missing header values are filled in: the next document number,
        /// today's date and a default currency with base and rate of 1. If rows already exist, the
        /// general fields are locked.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();

            if (string.IsNullOrWhiteSpace(_docNum.Text))
            {
                SetNextDocumentNumber();
            }

            // A date counts as missing when it is null or equals the B2BDateNothing constant
            // converted to a date.
            if (!(_date.EditValue.HasValue && _date.EditValue != SME.Common.Constants.Common.B2BDateNothing.ToDateOnly()))
            {
                _date.EditValue = Settings.HostingEnvironment.CurrentDate;
            }

            if (string.IsNullOrWhiteSpace(_currCode.Code))
            {
                _currCode.Code = "AMD";
                _currExChngRate.Base = 1;
                _currExChngRate.Rate = 1;
            }

            if (_mtStockTakingList.Count > 0)
            {
                SetReadOnlyGeneralFields(true);
                // _isLoaded is set when at least one row came from the availability data rather
                // than from user entry (UserAdd false).
                _isLoaded = _mtStockTakingList.Any(x => !x.UserAdd); 
            }

            _setFocusOnActivation = _docNum;
        }

        /// <summary>
        /// Asks the retail availability provider for rows on the document date, storage and goods
        /// group. The date must be set, because the nullable value is cast to DateOnly. A non-blank
        /// goodCode narrows the query to one good. showAltUnit is passed to the provider unchanged.
        /// </summary>
        private List<GoodsRetailAvailabilityDataProvider.DataRow> AvailabilityRows(string goodCode = "", bool showAltUnit = false)
        {
            var dataProvider = new GoodsRetailAvailabilityDataProvider(TradeSettings.CreateTradeClient());
            var dataProviderParam = new GoodsRetailAvailabilityDataProvider.Param
            {
                RemDate = (DateOnly)_date.EditValue!,
                Storage = _storage.Code,
                GoodGroup = _goodGroup.Code,
                ShowAltUnit = showAltUnit
            };

            if (!string.IsNullOrWhiteSpace(goodCode))
            {
                dataProviderParam.GoodCode = goodCode;
            }

            return dataProvider.GetRows(dataProviderParam);
        }

        /// <summary>
        /// Copies a provider row into a new grid row with the given counted quantity. When the
        /// counted quantity equals the book quantity, the book sum is reused, so the stored sum is
        /// kept instead of being rebuilt by rounding. For example, with book 3 at sum 361.49 and
        /// counted 3, ActualSum is 361.49. With counted 2 and price 120.50, ActualSum is 241.00.
        /// </summary>
        private void AddNewRow(GoodsRetailAvailabilityDataProvider.DataRow sourceRow, decimal actualQuantity, bool userAdd = false)
        {
            var newRow = new MTStockTakingSpecificationRow
            {
                MTCode = sourceRow.GoodCode,
                MTID = sourceRow.GoodID,
                MTName = sourceRow.Caption,
                UnitCode = sourceRow.Unit,
                AccQuantity = sourceRow.Quantity,
                ActualQuantity = actualQuantity,
                AccSum = sourceRow.Sum,
                Price = sourceRow.Price
            };

            if (newRow.AccQuantity == actualQuantity)
            {
                newRow.ActualSum = newRow.AccSum;
            }
            else
            {
                newRow.ActualSum = (newRow.Price * actualQuantity).RoundAs(2);
            }

            newRow.UserAdd = userAdd;

            _mtStockTakingList.Add(newRow);
        }

        /// <summary>
        /// Adds each provider row whose good ID and unit pair is not yet in the list, with a
        /// counted quantity of 0. Rows already in the list are left as they are.
        /// </summary>
        protected override void AddMissingAvailabilityRows()
        {
            var availRows = AvailabilityRows();

            foreach (var availRow in availRows.Where(p => !_mtStockTakingList.Any(q => q.MTID == p.GoodID && q.UnitCode == p.Unit)))
            {
                AddNewRow(availRow, 0);
            }
        }

        /// <summary>
        /// Syncs the book figures with the provider and does nothing while no storage is chosen.
        /// There are four steps: match the existing rows, zero the loaded rows that matched
        /// nothing, drop those among them that were never counted, and append the provider rows
        /// that are left over.
        /// </summary>
        protected override void RefreshGoodsList()
        {
            if (string.IsNullOrWhiteSpace(_storage.Code))
            {
                return;
            }

            var availRows = AvailabilityRows();
            var matchedGoodIDs = new HashSet<int>();

            foreach (var mtStockTakingRow in _mtStockTakingList)
            {
                var qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtStockTakingRow.MTID, mtStockTakingRow.UnitCode);
                // A row matches a provider row for the same good when its price, divided by the
                // unit coefficient and rounded to 2 places, equals the provider price. For
                // example, a row in a unit with coefficient 12 priced 240 matches a provider row
                // priced 20.00.
                var newRow = availRows.FirstOrDefault(p => mtStockTakingRow.MTID == p.GoodID && (mtStockTakingRow.Price / qntUnitRow.Coef).RoundAs(2) == p.Price);

                if (newRow != null)
                {
                    mtStockTakingRow.MTCode = newRow.GoodCode;
                    mtStockTakingRow.MTName = newRow.Caption;

                    // The book quantity is converted into the row's unit: 36 base units with
                    // coefficient 12 become 3.000. Removing the matched provider row stops it from
                    // matching a second row or being appended at the end.
                    mtStockTakingRow.AccQuantity = (newRow.Quantity / qntUnitRow.Coef).RoundAs(3);
                    mtStockTakingRow.AccSum = newRow.Sum;

                    matchedGoodIDs.Add(mtStockTakingRow.MTID);
                    availRows.Remove(newRow);
                }
            }

            // Matches are recorded by good ID, not by row. A loaded row is zeroed only when no row
            // of the same good matched.
            var zeroMatches = _mtStockTakingList.Where(x => !x.UserAdd && !matchedGoodIDs.Contains(x.MTID));

            foreach (var row in zeroMatches)
            {
                row.AccQuantity = 0;
                row.AccSum = 0;
            }

            // Rows to delete are collected first because removing items from the collection while
            // enumerating it would throw.
            var deletingRows = new List<MTStockTakingSpecificationRow>();

            foreach (var row in _mtStockTakingList.Where(x => !x.UserAdd && !matchedGoodIDs.Contains(x.MTID) && x.ActualQuantity == 0))
            {
                deletingRows.Add(row);
            }

            for (int i = 0; i <= deletingRows.Count - 1; i++)
            {
                _mtStockTakingList.Remove(deletingRows[i]);
            }

            foreach (var newRow in availRows)
            {
                AddNewRow(newRow, 0);
            }
        }

        /// <summary>
        /// Asks, with Yes as the default, whether counted quantities should start at zero. With No,
        /// each row is counted at its book quantity, so AddNewRow copies the book sum into
        /// ActualSum. Rows are appended without checking whether they are already in the list.
        /// </summary>
        protected override void LoadGoodsList()
        {
            var fillZero = false;

            if (Core.UI.MessageBox.Show(TradeResources.FillZeroForActualQuantity, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
            {
                fillZero = true;
            }

            foreach (var newRow in AvailabilityRows())
            {
                if (fillZero)
                {
                    AddNewRow(newRow, 0);
                }
                else
                {
                    AddNewRow(newRow, newRow.Quantity);
                }
            }
        }

        /// <summary>
        /// With rows present, the general fields are locked. With an empty list, storage and goods
        /// group are made editable again. Unless ignore_IsLoad is set, _isLoaded follows whether
        /// the list has rows.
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

                return;
            }

            _storage.IsReadOnly = false;
            _goodGroup.IsReadOnly = false;

            if (!ignore_IsLoad)
            {
                _isLoaded = false;
            }
        }

        /// <summary>
        /// The two currency lines run after the base call, so currency and exchange rate end up
        /// read-only whatever the argument is.
        /// </summary>
        protected override void SetReadOnlyGeneralFields(bool isReadOnly)
        {
            base.SetReadOnlyGeneralFields(isReadOnly);
            _currCode.IsReadOnly = true;
            _currExChngRate.IsReadOnly = true;
        }

        /// <summary>
        /// Reacts to edits by column. Every branch that does not return early ends by refreshing
        /// the row, so the recomputed values show in the grid.
        /// </summary>
        private void MTStockTakingRetailTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var currentRow = (MTStockTakingSpecificationRow)_mtStockTakingGrid.Grid.GetRow(e.RowHandle);

            if (currentRow == null)
            {
                return;
            }

            string oldValueStr = string.Empty;

            if (e.OldValue != null)
            {
                oldValueStr = e.OldValue.ToString();
            }

            // For a new, non-blank code, the good is looked up in the cache and its availability
            // is fetched. With availability, the row takes the first provider row and the price is
            // book sum divided by quantity, rounded and never below 0.
            if (e.Column == _codeCol)
            {
                if (e.Value != null)
                {
                    string value =  e.Value.ToString();
                    MaterialCacheRow newGoodRow = null;

                    if (!string.IsNullOrWhiteSpace(e.Value.ToString()) && oldValueStr != e.Value.ToString())
                    {
                        newGoodRow = TradeSettings.TradeCacheService.Material.GetItem(value);
                        var newRows = AvailabilityRows(newGoodRow.MTCode);

                        if (newRows.Count > 0)
                        {
                            currentRow.MTCode = newRows[0].GoodCode;
                            currentRow.MTID = newRows[0].GoodID;
                            currentRow.MTName = newRows[0].Caption;
                            currentRow.UnitCode = newRows[0].Unit;
                            currentRow.AccQuantity = newRows[0].Quantity;
                            currentRow.AccQuantity = 0;
                            currentRow.AccSum = newRows[0].Sum;
                            currentRow.Price = Math.Max(0, (currentRow.AccSum / newRows[0].Quantity).RoundAs(2));

                            // If another row of the same good has this price, either in the same
                            // unit or after unit-coefficient scaling, the price is set to 0 and
                            // the handler returns. The sum update, the UserAdd flag and the row
                            // refresh below are then skipped.
                            foreach (var row in _mtStockTakingList)
                            {
                                if (currentRow != row && currentRow!.MTID == row.MTID && (
                                    currentRow.UnitCode == row.UnitCode && currentRow.Price == row.Price ||
                                    currentRow.UnitCode != row.UnitCode && SamePricesForUnit(currentRow.UnitCode, row.UnitCode, currentRow.Price, row.Price, row.MTID)))
                                {
                                    currentRow.Price = 0;
                                    return;
                                }
                            }

                            if (currentRow.AccQuantity == currentRow.ActualQuantity)
                            {
                                currentRow.ActualSum = currentRow.AccSum;
                            }
                            else
                            {
                                currentRow.ActualSum = (currentRow.Price * currentRow.ActualQuantity).RoundAs(2);
                            }
                        }
                        else
                        {
                            // Without availability, the row takes its ID, name and unit from the
                            // cache entry, and all quantities, sums and prices are set to 0.
                            currentRow.MTID = newGoodRow.Id;
                            currentRow.MTName = newGoodRow.Caption;
                            currentRow.UnitCode = newGoodRow.Unit;

                            currentRow.AccQuantity = 0;
                            currentRow.ActualQuantity = 0;
                            currentRow.AccSum = 0;
                            currentRow.Price = 0;
                            currentRow.ActualSum = 0;
                        }

                        currentRow.UserAdd = true;
                    }
                    // Էջը փոխելու հետևանքով ֆոկուսը օբյեկտից կորցնելու դեպքում ստուգվում է որ տողը լրիվ դատարկ է թե ոչ
                    else if (string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        currentRow.MTID = -1;
                        currentRow.MTName = "";
                        currentRow.UnitCode = "";
                        currentRow.AccQuantity = 0;
                        currentRow.ActualQuantity = 0;
                        currentRow.AccSum = 0;
                        currentRow.Price = 0;
                        currentRow.ActualSum = 0;

                        currentRow.UserAdd = true;
                    }
                }
            }
            else if (e.Column == _actualQuantityCol)
            {
                // Convert.ToDecimal turns null into 0. An unchanged or negative counted quantity
                // is ignored, and otherwise the counted sum becomes price × quantity, rounded to 2
                // places.
                if (Convert.ToDecimal(e.Value) == Convert.ToDecimal(e.OldValue) || Convert.ToDecimal(e.Value) < 0)
                {
                    return;
                }

                currentRow.ActualSum = (currentRow.Price * currentRow.ActualQuantity).RoundAs(2);
            }
            else if (e.Column == _priceCol)
            {
                // An unchanged, zero or negative price is ignored. A clash with another row of the
                // same good sets the price back to 0 and throws ASException. The message names the
                // other row's code, unit and price, along with this row's unit and the rejected
                // price.
                if (Convert.ToDecimal(e.Value) == Convert.ToDecimal(e.OldValue) || Convert.ToDecimal(e.Value) <= 0)
                {
                    return;
                }

                foreach (var newRow in _mtStockTakingList)
                {
                    if (currentRow != newRow && currentRow.MTID == newRow.MTID && (
                        currentRow.UnitCode == newRow.UnitCode && currentRow.Price == newRow.Price ||
                        currentRow.UnitCode != newRow.UnitCode && SamePricesForUnit(currentRow.UnitCode, newRow.UnitCode, currentRow.Price, newRow.Price, newRow.MTID)))
                    {
                        var oldPrice = currentRow.Price;
                        currentRow.Price = 0;

                        throw new ASException(string.Format(TradeResources.ValidMtInventoryRetail2,
                            newRow.MTCode, newRow.UnitCode, newRow.Price.ToString("n2"), currentRow.UnitCode, oldPrice.ToString("n2")));
                    }
                }

                // When the row's unit is in the cache, the quantity-and-price provider is queried
                // for this good with the unit coefficient, storage and date. The first result with
                // the same price gives the book quantity. With no such result, book quantity and
                // sum are set to 0.
                var row = TradeSettings.TradeCacheService.Material.GetQntUnit(currentRow.MTID, currentRow.UnitCode);

                if (row != null)
                {
                    var dataProvider = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient());

                    var dataProviderParam = new MTRetailQtyAndPriceDataProvider.Param
                    {
                        MTCode = currentRow.MTCode,
                        UnitCoef = row.Coef,
                        Storage = _storage.Code,
                        Date = _date.EditValue
                    };

                    var rows = dataProvider.GetRows(dataProviderParam).FirstOrDefault(x => x.Price == currentRow.Price);

                    if (rows != null)
                    {
                        currentRow.AccQuantity = rows.Quantity;
                    }
                    else
                    {
                        currentRow.AccQuantity = 0;
                        currentRow.AccSum = 0;
                    }
                }

                currentRow.ActualSum = (currentRow.Price * currentRow.ActualQuantity).RoundAs(2);
            }
            else if (e.Column == _actualSumCol)
            {
                // An unchanged or non-positive counted sum is ignored. Otherwise, when something
                // has been counted, the price is derived from the sum. For example, 100 / 3 gives
                // 33.33, and the sum stays at 100 even though 33.33 × 3 = 99.99.
                if (Convert.ToDecimal(e.Value) == Convert.ToDecimal(e.OldValue) || Convert.ToDecimal(e.Value) <= 0)
                {
                    return;
                }

                if (currentRow.ActualQuantity > 0)
                {
                    currentRow.Price = (currentRow.ActualSum / currentRow.ActualQuantity).RoundAs(2);
                }
            }

            _mtStockTakingGrid.Grid.RefreshRow(e.RowHandle);
        }

        /// <summary>
        /// Handles a scanned barcode. A row with the same good and the barcode's unit just gets the
        /// scanned quantity added, with its sum recomputed. Otherwise every provider row for the
        /// good is added in the barcode's unit. The first one carries the scanned quantity and the
        /// others 0. If the provider has nothing, a row priced 0 is added. All rows added here have
        /// UserAdd false.
        /// </summary>
        protected override void AddMTToList(decimal actualQuantity, MaterialCacheRow goodRow, MaterialCacheRow.BarCodeRow goodBarcodeRow)
        {
            //  Սկզբից փորձում ենք ավելացնել գտնել նույն ապրանքը նույն չափման միավորով տողերի ցանկի մեջ, եթե գտնում ենք՝ գումարենք քանակը, հակառակ դեպքում նոր տողի ավելացում

            foreach (var row in _mtStockTakingList)
            {
                if (row.MTID == goodRow.Id && row.UnitCode == goodBarcodeRow.QntUnit)
                {
                    row.ActualQuantity += actualQuantity;
                    row.ActualSum = (row.Price * row.ActualQuantity).RoundAs(2);
                    return;
                }
            }

            var availRows = AvailabilityRows(goodRow.MTCode);

            if (availRows.Count > 0)
            {
                var qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(goodRow.Id, goodBarcodeRow.QntUnit);

                if (qntUnitRow != null)
                {
                    // Provider quantities are in the base unit and are divided by the barcode
                    // unit's coefficient, rounded to 3 places. For example, 24 with coefficient 6
                    // becomes 4.000.
                    availRows[0].Unit = qntUnitRow.QntUnit;
                    availRows[0].Quantity = (availRows[0].Quantity / qntUnitRow.Coef).RoundAs(3);
                }

                AddNewRow(availRows[0], actualQuantity, false);

                for (int i = 1; i <= availRows.Count - 1; i++)
                {
                    if (qntUnitRow != null)
                    {
                        availRows[i].Unit = qntUnitRow.QntUnit;
                        availRows[i].Quantity = (availRows[i].Quantity / qntUnitRow.Coef).RoundAs(3);
                    }

                    AddNewRow(availRows[i], 0, false);
                }
            }
            else
            {
                _mtStockTakingList.Add(new MTStockTakingSpecificationRow
                {
                    MTCode = goodRow.MTCode,
                    MTID = goodRow.Id,
                    MTName = goodRow.Caption,
                    UnitCode = goodBarcodeRow.QntUnit,
                    AccQuantity = 0,
                    ActualQuantity = actualQuantity,
                    AccSum = 0,
                    Price = 0,
                    ActualSum = 0,
                    UserAdd = false
                });
            
            }
        }

        /// <summary>
        /// A blank unitCode means the good's own unit. If a row with that good and unit exists, the
        /// quantity is added to it and the counted-quantity cell is focused. The list index is
        /// turned into a grid row handle first, because sorting or filtering can make the two
        /// differ.
        /// </summary>
        protected override void AddMTToList(MaterialCacheRow goodsRow, string unitCode = "", string unitBrief = "", decimal quantity = 1)
        {
            //  Սկզբից փորձում ենք ավելացնել գտնել նույն ապրանքը նույն չափման միավորով տողերի ցանկի մեջ, եթե գտնում ենք՝ գումարենք քանակը, հակառակ դեպքում նոր տողի ավելացում

            for (int i = 0; i <= _mtStockTakingList.Count - 1; i++)
            {
                if (goodsRow.Id == _mtStockTakingList[i].MTID && (string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode) == _mtStockTakingList[i].UnitCode)
                {
                    _mtStockTakingList[i].ActualQuantity += quantity;
                    _mtStockTakingList[i].ActualSum = (_mtStockTakingList[i].Price * _mtStockTakingList[i].ActualQuantity).RoundAs(2);
                    var index = _mtStockTakingGrid.Grid.GetRowHandleByListIndex(i);
                    SelectCellInGrid(_mtStockTakingTableView!, _mtStockTakingGrid, index, "ActualQuantity");
                    return;
                }
            }

            // Alternative-unit figures are requested only when a unit other than the good's own
            // unit was given. Each returned row is relabelled with the target unit and added as
            // user-added with a counted quantity of 1. If there is no availability, the row is
            // built by AddMTToListNewRow.
            var availRows = AvailabilityRows(goodsRow.MTCode, !string.IsNullOrWhiteSpace(unitCode) && goodsRow.Unit != unitCode);

            if (availRows.Count > 0)
            {
                foreach (var newRow in availRows)
                {
                    newRow.Unit = string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode;
                    AddNewRow(newRow, 1, true);
                }
            }
            else
            {
                AddMTToListNewRow(goodsRow, string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode, quantity);
            }

        }

        /// <summary>
        /// Builds a user-added row priced 0 with the given quantity. The good's ID, code and name
        /// are filled in only when goodsRow is not null. The new last row's counted-quantity cell
        /// is then focused, and the grid buttons are reconfigured for the changed list.
        /// </summary>
        protected override void AddMTToListNewRow(MaterialCacheRow goodsRow, string unitCode, decimal quantity = 1)
        {
            var mtStockTakingRow = new MTStockTakingSpecificationRow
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
                mtStockTakingRow.MTID = goodsRow.Id;
                mtStockTakingRow.MTCode = goodsRow.MTCode;
                mtStockTakingRow.MTName = goodsRow.Caption;
            }

            _mtStockTakingList.Add(mtStockTakingRow);

            var index = _mtStockTakingGrid.Grid.GetRowHandleByListIndex(_mtStockTakingList.Count - 1);
            SelectCellInGrid(_mtStockTakingTableView!, _mtStockTakingGrid, index, "ActualQuantity");
            _mtStockTakingGrid.ConfigureButtons();
        }

        /// <summary>
        /// Compares prices per base unit by dividing each price by its unit coefficient and
        /// rounding to 2 places. For example, 10.00 with coefficient 1 and 120.00 with coefficient
        /// 12 both give 10.00, so the result is true. If either unit is missing from the cache, the
        /// method returns true, and callers treat that as a clash.
        /// </summary>
        private static bool SamePricesForUnit(string unit, string oldUnit, decimal price, decimal oldPrice, int mtID)
        {
            var qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtID, unit);
            var oldQntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mtID, oldUnit);

            if (qntUnitRow != null && oldQntUnitRow != null)
            {
                var qntUnitCoef = qntUnitRow.Coef;
                var oldQntUnitCoef = oldQntUnitRow.Coef;

                return ((price / qntUnitCoef).RoundAs(2) == (oldPrice / oldQntUnitCoef).RoundAs(2));
            }

            return true;
        }

        private void FilteredSearch_Click(object sender, RoutedEventArgs e)
        {
            // The document fields are validated before the search dialog opens.
            ValidateDocFields();

            var searchWindow = new CustomUIElements.FilteredSearchWindow(new CustomUIElements.FilteredSearch
            {
                FilterDataView = new DropDown.GoodsGroups(true, true),
                SearchDataView = new DropDown.GoodsFilter(true, ItemTypesSE.Goods.Value, "", false, "", true, ""),
                ResultsList = new MTStockTakingFilteredSearchList()
            }, this, true);
            
            // When the dialog is accepted, each basket row gets book quantity and sum from the
            // first provider row for its good, with price = sum / quantity. ActualSum follows the
            // same rule as AddNewRow. Every basket row is then appended, whether or not the
            // provider returned data for it.
            if (searchWindow.ShowDialog() == true)
            {
                foreach (MTStockTakingSpecificationRow result in searchWindow.BasketResult)
                {
                    var rows = AvailabilityRows(result.MTCode);

                    if (rows.Count > 0)
                    {
                        result.AccQuantity = rows[0].Quantity;
                        result.AccSum = rows[0].Sum;
                        result.Price = (result.AccSum / rows[0].Quantity).RoundAs(2);

                        if (result.AccQuantity == result.ActualQuantity)
                        {
                            result.ActualSum = result.AccSum;
                        }
                        else
                        {
                            result.ActualSum = (result.Price * result.ActualQuantity).RoundAs(2);
                        }
                    }

                    _mtStockTakingList.Add(result);
                }
            }
        }
    }
}
