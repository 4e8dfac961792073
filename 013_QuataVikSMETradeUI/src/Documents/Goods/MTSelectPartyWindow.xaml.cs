/*
 * Lets the user choose which stock parties of one material at one storage a document row's expense
 * quantity is taken from, and records the choice in a list shared with the caller. The constructor
 * resolves the unit and builds read-only header fields and a party grid. Load must run afterwards,
 * once MTExpDocSelectedPartiesList is assigned: it fetches parties and either reapplies this row's
 * earlier picks or spreads the quantity over parties in list order. Grid edits are clamped as they
 * are committed, and Save, auto-select or Cancel set DialogResult and leave IsPartySelected true,
 * false or null. Window size and state persist in the current user's registry.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

/// <summary>
/// Логика взаимодействия для MTSelectPartyWindow.xaml
/// </summary>
public partial class MTSelectPartyWindow
{
    /// <summary>
    /// When true the window only shows stored selections: Load binds them instead of fetching
    /// parties, and the OK and auto-select buttons are hidden.
    /// </summary>
    bool _isReadOnly;
    DropDownControl _storage;
    DropDownControl _mtCode;
    TextEditExt _qntUnit;
    DocumentGridControl _partiesGrid;
    DocumentGridColumn _quantityCol;
    TableView _partiesTableView;

    /// <summary>
    /// Expense method code, first taken from the material cache and then replaced by the value
    /// GetParties returns; "3" hides the party detail columns and "1" or "2" put the cursor in the
    /// quantity cell on load.
    /// </summary>
    private string _expMethod;
    /// <summary>
    /// Whether the storage permits expense beyond availability; decides whether ExpQty is capped at
    /// a party's Qty in Load, in cell edits and in GetExpSumma.
    /// </summary>
    private bool _isStorageAllowNegExp;
    /// <summary>
    /// True when the requested unit is the material's base unit; otherwise Load divides party
    /// quantities by the unit coefficient.
    /// </summary>
    private bool _baseUnit;
    /// <summary>
    /// Working party list for the shown material, bound to the grid and edited in place; Save
    /// copies it into MTExpDocSelectedPartiesList.
    /// </summary>
    List<PartyRow> _mtCodeSelectedPartiesList;
    /// <summary>
    /// Document row whose entries Load, Save and auto-select work on; copied from RowID in Load.
    /// </summary>
    private int _gridRow;
    /// <summary>
    /// Default size, scaled by SizeCalculator, used when no stored size can be read.
    /// </summary>
    private const double DefaultWidth = 870;
    private const double DefaultHeight = 560;

    #region Свойства

    public string Storage { get; set; }


    public DateOnly Date { get; set; }

    public string MTCode { get; set; }

    public string UnitBrief { get; set; }

    public string UnitCode { get; set; }

    /// <summary>
    /// Outcome for the caller: true after Save, false after auto-select, null after Cancel; Escape
    /// in the grid leaves it unchanged.
    /// </summary>
    public bool? IsPartySelected { get; set; }

    public int RowID { get; set; }

    /// <summary>
    /// Incoming expense quantity that Load spreads over parties; Save and auto-select replace it
    /// with the grid's ExpQty total.
    /// </summary>
    public decimal TotalExpQty { get; set; }

    /// <summary>
    /// Save adds to this value without resetting it first, so whatever the caller set is the
    /// starting point.
    /// </summary>
    public decimal TotalExpSumm { get; set; }

    /// <summary>
    /// Selections for all document rows, each tagged with GridRow; this window replaces only the
    /// entries for its own row and leaves the rest.
    /// </summary>
    public List<PartyRow> MTExpDocSelectedPartiesList { get; set; } = new();

    #endregion //Свойства

    #region Конструкторы

    public MTSelectPartyWindow(string storage, DateOnly date, string mtCode, string unitCode, decimal quantity, int rowID, bool isReadOnly)
    {
        InitializeComponent();

        LayoutControl.ScrollBars = DevExpress.Xpf.Core.ScrollBars.Horizontal;

        Title = $"{SME.Common.Resources.ExpSpecification} [{date.FormatDDMMYY()}]";
        var icon = new ImageSourceConverter().ConvertFromString(Settings.AppIconPath) as ImageSource;
        Icon = icon;

        OkButton.Content = SME.Common.Resources.Ok;
        CancelButton.Content = SME.Common.Resources.Cancel;
        AutoSelectButton.Content = SME.Common.Resources.AutoSelect;

        Storage = storage;
        Date = date;
        MTCode = mtCode;
        // An unknown material code aborts construction with ASException.
        MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(mtCode);
        if (mtRow is null)
            throw new ASException(string.Format(Common.Resources.MaterialNotExist, mtCode));

        _baseUnit = mtRow.Unit == unitCode;
        _expMethod = mtRow.ExpenseMethod;

        // Asked from the server once here; a later storage change does not refresh it.
        _isStorageAllowNegExp = TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(Storage);
        // Добавляем начальные данные
        if (_baseUnit) UnitBrief = mtRow.UnitRow.Brief;
        else if (mtRow.AltUnit == unitCode) UnitBrief = mtRow.AltUnitRow.Brief;
        else
        {
            // Neither base nor alternate unit: the unit is looked up in the unit cache, and the
            // brief falls back to an empty string if it is not found.
            var qntUnitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCode);
            UnitBrief = qntUnitRow != null ? qntUnitRow.Brief : string.Empty;
        }
        UnitCode = unitCode;
        TotalExpQty = quantity;
        RowID = rowID;

        _isReadOnly = isReadOnly;

        #region Поля ввода
        // Storage and material fields are created read-only and marked required; their values come
        // from the constructor arguments.
        _storage = new DropDownControl();
        var layoutItem = AddLayoutItem(SME.Common.Resources.Storage);
        CommonEventHandlers.AddIsRequiredBinding(_storage, layoutItem);
        _storage.AllowAdditionButtons = false;
        _storage.DataView = new Storages(null, null);
        _storage.Owner = this;
        _storage.Code = storage;
        _storage.Width = _storage.RecommendedWidth;
        _storage.IsRequired = true;
        _storage.IsReadOnly = true;
        layoutItem.Content = _storage;

        _mtCode = new DropDownControl();
        layoutItem = AddLayoutItem(SME.Common.Resources.Code);
        CommonEventHandlers.AddIsRequiredBinding(_mtCode, layoutItem);
        _mtCode.AllowAdditionButtons = false;
        _mtCode.CodeWidth = 8;
        _mtCode.DataView = new GoodsFilter(true, ItemTypesSE.Goods.Value);
        _mtCode.Owner = this;
        _mtCode.Code = mtCode;
        _mtCode.Width = _mtCode.RecommendedWidth;
        _mtCode.IsRequired = true;
        _mtCode.IsReadOnly = true;
        layoutItem.Content = _mtCode;

        layoutItem = AddLayoutItem(Common.Resources.QntUnit);
        _qntUnit = new TextEditExt();
        CommonEventHandlers.AddIsRequiredBinding(_qntUnit, layoutItem);
        _qntUnit.IsRequired = true;
        _qntUnit.IsReadOnly = true;
        _qntUnit.MaxLength = 6;
        _qntUnit.MinWidth = 5;
        _qntUnit.Text = UnitBrief;
        _qntUnit.Width = SizeCalculator.WidthForString(6);
        layoutItem.Content = _qntUnit;

        #endregion

        // Rows can't be added, duplicated or deleted; most detail columns take their visibility
        // from a parameter service switch.
        _partiesGrid = new DocumentGridControl();
        _partiesGrid.Owner = this;
        LayoutControl.Children.Add(_partiesGrid);
        _partiesGrid.AllowAdd = false;
        _partiesGrid.AllowDuplicate = false;
        _partiesGrid.AllowDelete = false;
        _partiesGrid.ShowButtons = false;

        DocumentGridColumn column;
        column = _partiesGrid.AddDateColumn("IncomeDate", SME.Common.Resources.IncomeDateShort, false);
        column.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
        column.Visible = Settings.ParametersService.ShowPartyIncomeDate();

        column = _partiesGrid.AddNumberColumn("Cost", SME.Common.Resources.MtCurCost, 16, 2, true);
        column.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
        column.Visible = Settings.ParametersService.ShowGoodsCostInReportsAndDocs();

        column = _partiesGrid.AddNumberColumn("Qty", SME.Common.Resources.Availability, 16, 3);
        column.AllowEditing = DevExpress.Utils.DefaultBoolean.True;

        // Kept in a field because CellValueChanged compares against it; the total summary of this
        // column is read by Validate, Save and auto-select.
        _quantityCol = _partiesGrid.AddNumberColumn("ExpQty", SME.Common.Resources.Quantity, 13, 3);

        column = _partiesGrid.AddStringColumn("PartnerCode", SME.Common.Resources.Supplier, 20, true);
        column.Width = 100;
        column.ReadOnly = true;
        column.Visible = Settings.ParametersService.ShowPartySUPPLIER();

        column = _partiesGrid.AddStringColumn("PartnerCaption", SME.Common.Resources.SupplierName, 20, true);
        column.Width = 100;
        column.ReadOnly = true;
        column.Visible = Settings.ParametersService.ShowPartySUPPLIER();

        column = _partiesGrid.AddStringColumn("Contract", SME.Common.Resources.Contract, 50, true);
        column.Width = 100;
        column.ReadOnly = true;
        column.Visible = Settings.ParametersService.ShowPartyCONTRACT();

        column = _partiesGrid.AddStringColumn("Comment", SME.Common.Resources.IncomeDoc, 50, true);
        column.Width = 100;
        column.ReadOnly = true;

        column = _partiesGrid.AddDateColumn("UseableDate", Common.Resources.UseLife, false);
        column.ReadOnly = true;
        column.Visible = Settings.ParametersService.ShowPartyUSEABLEDATE();

        column = _partiesGrid.AddStringColumn("Country", SME.Common.Resources.Country, 50, true);
        column.Width = 100;
        column.ReadOnly = true;
        column.Visible = Settings.ParametersService.ShowPartyCountry();

        column = _partiesGrid.AddStringColumn("Producer", SME.Common.Resources.Producer, 50, true);
        column.Width = 100;
        column.ReadOnly = true;
        column.Visible = Settings.ParametersService.ShowPartyProducer();

        column = _partiesGrid.AddStringColumn("Property1", Common.Resources.Properties, 50, true);
        column.Width = 100;
        column.ReadOnly = true;
        column.Visible = Settings.ParametersService.ShowPartyProperty1();

        column = _partiesGrid.AddStringColumn("Property2", Common.Resources.Properties, 50, true);
        column.Width = 100;
        column.ReadOnly = true;
        column.Visible = Settings.ParametersService.ShowPartyProperty2();

        _partiesTableView = _partiesGrid.View;

        _partiesGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
        _partiesGrid.VerticalAlignment = VerticalAlignment.Stretch;

        MinWidth = SizeCalculator.Width(620);
        MinHeight = SizeCalculator.Height(250);

        // Read-only mode also hides the availability column and the OK and auto-select buttons,
        // leaving Cancel, Escape and Ctrl+Enter to close.
        if (_isReadOnly)
        {
            _mtCode.IsReadOnly = true;
            _partiesGrid.IsReadOnly = true;
            _partiesGrid.Grid.Columns["Qty"].Visible = false;
            OkButton.Visibility = Visibility.Collapsed;
            AutoSelectButton.Visibility = Visibility.Collapsed;
        }
        // Expense method "3" hides the party detail columns; the useable-date column is found by
        // name and null-checked instead of being indexed.
        if (_expMethod == "3")
        {
            _partiesGrid.Grid.Columns["PartnerCode"].Visible = false;
            _partiesGrid.Grid.Columns["PartnerCaption"].Visible = false;
            _partiesGrid.Grid.Columns["Contract"].Visible = false;
            _partiesGrid.Grid.Columns["Comment"].Visible = false;
            var recDate = _partiesGrid.Grid.Columns.FirstOrDefault(c => c.Name.Contains("UseableDate"));
            if (recDate is not null)
                recDate.Visible = false;
            _partiesGrid.Grid.Columns["Country"].Visible = false;
            _partiesGrid.Grid.Columns["Producer"].Visible = false;
            _partiesGrid.Grid.Columns["Property1"].Visible = false;
            _partiesGrid.Grid.Columns["Property2"].Visible = false;
        }
        // Handlers are attached after the controls are filled, so assigning the initial codes
        // above raises no change handlers.
        _partiesGrid.ControlEnterPressed += new SafeEventHandler<EventArgs>(OnGridControlEnterPressed).Handler;
        _partiesTableView.CellValueChanged += new SafeEventHandler<CellValueChangedEventArgs>(PartiesTableView_CellValueChanged).Handler;
        _partiesGrid.EscapePressed += new SafeEventHandler<EventArgs>(PartiesGrid_EscapePressed).Handler;

        _mtCode.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(DDMT_EditValueChanged).Handler;
        OkButton.Click += new SafeEventHandler<RoutedEventArgs>(OkButton_Click).Handler;
        AutoSelectButton.Click += new SafeEventHandler<RoutedEventArgs>(AutoSelectButton_Click).Handler;
        CancelButton.Click += new SafeEventHandler<RoutedEventArgs>(CancelButton_Click).Handler;

        _storage.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Storage_EditValueChanged).Handler;

        Closing += new SafeEventHandler<CancelEventArgs>(MTSelectPartyWindow_Closing).Handler;
        Loaded += new SafeEventHandler<RoutedEventArgs>(MTSelectPartyWindow_Loaded).Handler;
        _partiesTableView.CellValueChanging += new SafeEventHandler<CellValueChangedEventArgs>(PartiesTableView_CellValueChanging).Handler;
        PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(MTSelectPartyWindow_PreviewKeyDown).Handler;

        this.SetFontSettings();
    }

    #endregion //Конструкторы

    #region Методы формы

    /// <summary>
    /// Fills the grid. In edit mode it fetches current parties, converts their availability to the
    /// chosen unit, then either reapplies this row's stored ExpQty per party or distributes
    /// TotalExpQty; in read-only mode it shows this row's stored entries unchanged.
    /// </summary>
    public void Load()
    {
        if (!_isReadOnly)
        {
            PartyRow quentityRow;
            decimal mtQnt = TotalExpQty;

            var goodsServiceResult = TradeSettings.CreateTradeClient().GoodsEngineServices.GetParties(Storage, MTCode, Date);
            _mtCodeSelectedPartiesList = goodsServiceResult.partyRows;
            // The service's expense method replaces the one from the material cache, so the Loaded
            // handler sees this value.
            _expMethod = goodsServiceResult.expMethod;

            if (!_baseUnit)
            {
                foreach (var item in _mtCodeSelectedPartiesList)
                {
                    var partyMTCode = TradeSettings.TradeCacheService.Material.GetItemById(item.GoodID)!.MTCode;
                    // Availability is divided by the unit coefficient and rounded to three
                    // decimals, e.g. 12 with coefficient 6 becomes 2.000.
                    item.Qty = (item.Qty / PriceHelper.GetMTQntUnitCoeff(partyMTCode, UnitCode)).RoundAs(3);
                }
            }
            _gridRow = RowID;
            var rows = MTExpDocSelectedPartiesList.Where(x => x.GridRow == _gridRow);// строки текущей выделенной строки документа
            // Stored entries exist for this row: each is matched to a fetched party by Base and
            // Row, and entries with no matching party are ignored.
            if (rows.Count() > 0)
            { // открыли для редактирования
                foreach (var Row in rows)
                {
                    quentityRow = _mtCodeSelectedPartiesList.FirstOrDefault(x => x.Base == Row.Base && x.Row == Row.Row);
                    if (quentityRow is not null)
                    {
                        // Without negative expense the stored quantity is capped at current
                        // availability, e.g. stored 5 with 3 available gives 3; otherwise it is
                        // taken as stored.
                        if (!_isStorageAllowNegExp)
                        {
                            if (quentityRow.Qty >= Row.ExpQty) 
                                quentityRow.ExpQty = Row.ExpQty;
                            else quentityRow.ExpQty = quentityRow.Qty;
                        } else quentityRow.ExpQty = Row.ExpQty;
                    }
                }
            }
            else
            { // первый раз отрываем
                // расчитывает ExpQty
                foreach (var tmpEl in _mtCodeSelectedPartiesList)
                {
                    // Greedy fill in list order without negative expense: parties with no positive
                    // availability are skipped and keep the ExpQty they came with. E.g. 10 over
                    // parties of 4, 0 and 8 gives 4, untouched, 6, and any later party gets 0.
                    if (!_isStorageAllowNegExp)
                    {
                        if (tmpEl.Qty > 0)
                        {
                            if (mtQnt >= tmpEl.Qty)
                            {
                                tmpEl.ExpQty = tmpEl.Qty;
                                mtQnt -= tmpEl.Qty;
                            }
                            else
                            {
                                tmpEl.ExpQty = mtQnt;
                                mtQnt = 0;
                            }
                        }
                    }
                    else
                    {
                        // With negative expense allowed, the last party takes whatever remains,
                        // even beyond its availability; e.g. 10 over parties of 3 and 4 gives 3,
                        // then 7.
                        if (mtQnt >= tmpEl.Qty)
                        {
                            if (tmpEl == _mtCodeSelectedPartiesList[_mtCodeSelectedPartiesList.Count - 1])
                            {
                                tmpEl.ExpQty = mtQnt;
                                mtQnt = 0;
                            }
                            else
                            {
                                tmpEl.ExpQty = tmpEl.Qty;
                                mtQnt -= tmpEl.Qty;
                            }
                        }
                        else
                        {
                            tmpEl.ExpQty = mtQnt;
                            mtQnt = 0;
                        }
                    }
                }
            }
            // The grid edits these same objects, so cell changes land directly in the list that
            // Save copies.
            _partiesGrid.ItemsSource = _mtCodeSelectedPartiesList;
        }
        else
        { // режим просмотра, таблица мат ценностей
            _gridRow = RowID;
            // Read-only mode binds the filtered stored entries themselves; nothing is fetched or
            // recalculated.
            if (MTExpDocSelectedPartiesList.Count > 0)
            {
                var rows = MTExpDocSelectedPartiesList.Where(x => x.GridRow == _gridRow);// строки текущей выделенной строки документа
                if (rows != null)
                    _partiesGrid.ItemsSource = rows;
            }
        }
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
    }

    private LayoutItemWithRequired AddLayoutItem(string caption)
    {
        var layoutItem = new LayoutItemWithRequired();
        layoutItem.Label = caption;
        LayoutControl.Children.Add(layoutItem);
        layoutItem.HorizontalAlignment = HorizontalAlignment.Left;
        return layoutItem;
    }

    /// <summary>
    /// Checks committed ExpQty edits. Without negative expense, a value above availability or below
    /// zero resets to the full availability (Qty 4, typed 7, gives 4); with negative expense, only
    /// negative values reset. RefreshRow redisplays the corrected value.
    /// </summary>
    private void PartiesTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        if (e.Column == _quantityCol)
        {
            var partyRow = (PartyRow)_partiesGrid.Grid.GetRow(e.RowHandle);
            if (!_isStorageAllowNegExp)
            {
                if(Convert.ToDecimal(e.Value)> partyRow.Qty || Convert.ToDecimal(e.Value)<0)
                   partyRow.ExpQty = partyRow.Qty;
            }
            else
            {
                if (Convert.ToDecimal(e.Value) < 0)
                    partyRow.ExpQty = partyRow.Qty;
            }
            _partiesGrid.Grid.RefreshRow(e.RowHandle);
        }
    }

    /// <summary>
    /// Escape in the grid cancels without touching IsPartySelected.
    /// </summary>
    private void PartiesGrid_EscapePressed(object sender, EventArgs e)
    {
        DialogResult = false;
    }

    /// <summary>
    /// When the material code changes to another known code, parties are reloaded for it and its
    /// base unit is shown. The rows come as returned, without the unit conversion or quantity
    /// distribution Load applies. An unknown code clears MTCode.
    /// </summary>
    private void DDMT_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (_mtCode.Code != "" && _mtCode.Code != MTCode)
        {
            MaterialCacheRow mtRow = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code);
            if (mtRow is not null)
            {
                _qntUnit.Text = mtRow.UnitRow.Brief;
                _expMethod = mtRow.ExpenseMethod;
                var goodsServiceResult = TradeSettings.CreateTradeClient().GoodsEngineServices.GetParties(Storage, _mtCode.Code, Date);
                _mtCodeSelectedPartiesList = goodsServiceResult.partyRows;
                _expMethod = goodsServiceResult.expMethod;
                _partiesGrid.ItemsSource = _mtCodeSelectedPartiesList;
                MTCode = _mtCode.Code;
                return;
            }
            MTCode = "";
        }
    }
    private void OkButton_Click(object sender, RoutedEventArgs e)
    {
        Save();
    }

    /// <summary>
    /// A validation failure is reported through Settings.ErrorHandler and the window stays open.
    /// Otherwise this row's stored entries are replaced by copies of every fetched party, including
    /// those with zero ExpQty, and the totals and result flag are set before closing.
    /// </summary>
    protected void Save()
    {
        try
        {
            if (!Validate())
                throw new ASException(string.Format(SME.Common.Resources.FieldValueGraterZero, SME.Common.Resources.Quantity));
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
            return;
        }
        // Removing by row before adding keeps a single set of entries per document row, even when
        // Save runs again.
        MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == _gridRow);//удаление записей
        foreach (var tmpEl in _mtCodeSelectedPartiesList)//заполнение записей
        {
            var expParty = new PartyRow()
            {
                GoodID = tmpEl.GoodID,
                GridRow = RowID,
                Base = tmpEl.Base,
                Row = tmpEl.Row,
                Qty = tmpEl.Qty,
                ExpQty = tmpEl.ExpQty,
                Comment = tmpEl.Comment,
                Cost = tmpEl.Cost,
                ExpSumma = GetExpSumma(tmpEl),
                IncomeDate = tmpEl.IncomeDate
            };
            // Only parties actually expensed add to the sum.
            if (tmpEl.ExpQty > 0) TotalExpSumm += expParty.ExpSumma;
            MTExpDocSelectedPartiesList.Add(expParty);
        }
        // The grid's total summary on ExpQty becomes the new total quantity.
        TotalExpQty = Convert.ToDecimal(_partiesGrid.Grid.Columns["ExpQty"].TotalSummaries[0].Value);
        IsPartySelected = true;
        DialogResult = true;
        Close();
    }

    /// <summary>
    /// A fully expensed party returns its stored Summa as is, so Cost times quantity is not rounded
    /// again. Otherwise, when negative expense is not allowed, the sum is Cost × ExpQty rounded,
    /// e.g. Cost 2.5 and ExpQty 3 give 7.5 before rounding.
    /// </summary>
    private decimal GetExpSumma(PartyRow tmpEl)
    {
        if( tmpEl.ExpQty == tmpEl.Qty ) return tmpEl.Summa;
        // списывается все или есть остаток
        if (!_isStorageAllowNegExp) return (tmpEl.Cost * tmpEl.ExpQty).RoundAs(); // в 9й версии из отриц. остатка при любой партии сумма бралась по партии (шедевр :) )
        return tmpEl.Cost * tmpEl.ExpQty < tmpEl.Qty ? tmpEl.ExpQty.RoundAs() : tmpEl.Qty.RoundAs(); // списывается остаток, смотрим была ли партия отрицательной
    }

    /// <summary>
    /// Valid when the first total summary of the ExpQty column is non-zero; this relies on that
    /// column having a total summary.
    /// </summary>
    protected bool Validate()
    {
        return Convert.ToDecimal(_partiesGrid.Grid.Columns["ExpQty"].TotalSummaries[0].Value) != 0;
    }

    /// <summary>
    /// Auto-select drops this row's stored entries and reports IsPartySelected false; the grid
    /// total still becomes TotalExpQty.
    /// </summary>
    private void AutoSelectButton_Click(object sender, RoutedEventArgs e)
    {
        MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == _gridRow);//удаление записей
        TotalExpQty = Convert.ToDecimal(_partiesGrid.Grid.Columns["ExpQty"].TotalSummaries[0].Value);
        IsPartySelected = false;
        DialogResult = true;
        Close();
    }

    /// <summary>
    /// Setting DialogResult ends a modal window; null tells the caller nothing was chosen.
    /// </summary>
    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
        IsPartySelected = null;
    }

    /// <summary>
    /// A change to a different non-blank storage revalidates the material dropdown and records the
    /// new code; parties are not refetched.
    /// </summary>
    private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (!string.IsNullOrWhiteSpace(_storage.Code) && _storage.Code != Storage)
        {
            _mtCode.DoValidate();
            Storage = _storage.Code;
        }
    }

    /// <summary>
    /// Commits the open cell edit first, so its value is included in the grid total that Save
    /// validates and stores.
    /// </summary>
    private void OnGridControlEnterPressed(object sender, EventArgs e)
    {
        _partiesTableView.CommitEditing();
        Save();
    }

    /// <summary>
    /// Reads size and state from the current user's registry; a missing key or any read error falls
    /// back to the scaled default size. A stored State of "0" means maximized, and anything else
    /// means normal.
    /// </summary>
    protected void RestoreSettings()
    {
        var setDefault = false;
        try
        {
            using (var key = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + @"\SelectPartyWindow"))
            {
                if (key == null)
                    setDefault = true;
                else
                {
                    Settings.RestoreWindowSize(this, key, DefaultWidth, DefaultHeight);
                    if (key.GetValue("State", "1").ToString() == "0")
                        WindowState = WindowState.Maximized;
                    else
                        WindowState = WindowState.Normal;
                }
            }
        }
        catch (Exception)
        {
            setDefault = true;
        }

        if (setDefault)
        {
                Width = SizeCalculator.Width(DefaultWidth);
                Height = SizeCalculator.Height(DefaultHeight);
        }
    }

    /// <summary>
    /// Saves the size only in the normal state, so maximizing keeps the last normal size. A
    /// minimized window stores nothing, and registry errors are ignored.
    /// </summary>
    protected void StoreSettings()
    {
        try
        {
            using (var key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + @"\SelectPartyWindow"))
            {
                if (key != null)
                {
                    if (WindowState == WindowState.Normal)
                    {
                        key.SetValue("Width", Width.ToString());
                        key.SetValue("Height", Height.ToString());
                        key.SetValue("State", "1");
                    }
                    else if (WindowState == WindowState.Maximized)
                        key.SetValue("State", "0");
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Settings are stored only if no earlier Closing handler cancelled the close.
    /// </summary>
    private void MTSelectPartyWindow_Closing(object sender, CancelEventArgs e)
    {
        if (!e.Cancel)
            StoreSettings();
    }

    /// <summary>
    /// The size is restored on load; in edit mode, expense methods "1" and "2" open the editor in
    /// the ExpQty cell.
    /// </summary>
    private void MTSelectPartyWindow_Loaded(object sender, RoutedEventArgs e)
    {
        RestoreSettings();
        if (!_isReadOnly)
        {
            //установка курсора на поле партии, если включен параметр работы с партиями (чтобы не мучиться с кучей формул)
            if (_expMethod == "1" || _expMethod == "2")
            {
                _partiesTableView.Grid.CurrentColumn = _partiesGrid.Grid.Columns["ExpQty"];
                _partiesTableView.ShowEditor();
            }
        }
    }
    /// <summary>
    /// Commits the editor value as it changes, so CellValueChanged checks each change at once
    /// instead of when the cell is left.
    /// </summary>
    private void PartiesTableView_CellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        _partiesTableView.CommitEditing();
    }
    /// <summary>
    /// Ctrl+Enter anywhere in the window closes a read-only window or saves an editable one;
    /// marking the key handled stops it from reaching the focused control.
    /// </summary>
    private void MTSelectPartyWindow_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.Control)
        {
            if (_isReadOnly) // режим просмотра
            {
                e.Handled = true;
                Close();
                return;
            }
            else
                OnGridControlEnterPressed(sender, e);
            e.Handled = true;
        }
    }
    #endregion //Методы формы
}
