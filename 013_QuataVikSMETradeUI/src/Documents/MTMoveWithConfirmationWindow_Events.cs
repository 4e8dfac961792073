/*
 * Event handlers and helpers for a goods move-with-confirmation document window. The specification
 * list can be filled from a terminal import file, from a chosen source document, or from a
 * filtered-search basket. Every filling path shares _mtMoveWithConfirmationList and _maxRowID,
 * which supplies each new row's RowID, and the paths that replace the list also clear
 * PO.MTExpDocSelectedPartiesList. Setting BaseISN loads BaseDocument and may call
 * CreateBasedOnDoc. That method refreshes the retail and availability flags of the two storages
 * and then calls SetPriceSumColumnsReadOnlyProperty, which uses those flags to decide whether
 * prices can be edited. A stocktaking check spreads each item's variance over the matching rows as
 * ActualQuantity.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using System.Windows;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.UI.Helpers;
namespace QuataVik.SME.Trade.UI.Documents;

public partial class MTMoveWithConfirmationWindow : TradeDocumentWindow<MTMoveWithConfirmation>
{
  #region Events
  #region ContextMenu
  #region TerminalImporter
  /// <summary>
  /// Заполнить из импорта из домашней директории.
  /// </summary>
  private void ImportFromFile_Click()
  {
    // Failures from the storage check and from the import itself are caught below and passed to
    // Settings.ErrorHandler.
    try
    {
      // The import stops without a message when the date cannot be edited or fails validation.
      if (_date.IsReadOnly || !_date.DoValidate()) //Проверка даты документа на корректность
        return;
      // Imported rows need an expense storage, so an empty code throws ASException, which the
      // catch below handles.
      if (string.IsNullOrWhiteSpace(_storageExpense.Code))
        throw new ASException(TradeResources.ErrorOutStorageFromFile);
      // A non-empty list is replaced only if the user answers Yes. No is the default answer, so
      // dismissing the question keeps the list.
      if (_mtMoveWithConfirmationList.Count > 0 && MessageBox.Show(TradeResources.LoadMaterialsList, TradeSettings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
        return;
      // The list, the selected parties and _maxRowID are reset together, so the imported rows get
      // RowIDs starting again from 0.
      _mtMoveWithConfirmationList.Clear();
      PO.MTExpDocSelectedPartiesList.Clear();
      _maxRowID = 0;
      var importer = new Helpers.TerminalHelper.TerminalImporter(this);
      // newRow is never assigned here, so every AddMTToListNewRow call receives null.
      MTMoveSpecificationRow? newRow = null;
      // ImportFromFile calls the lambda once per imported item. The report is shown only when the
      // import returns true.
      if (importer.ImportFromFile((quantity, goodRow, goodBarcodeRow) =>
      {
        // The unit's short name comes from the QntUnit cache, looked up by the barcode row's unit
        // code.
        AddMTToListNewRow(goodRow, newRow, goodBarcodeRow.QntUnit, TradeSettings.TradeCacheService.QntUnit.GetItem((goodBarcodeRow.QntUnit), false).Brief, quantity); //Записываем в MTMoveList
      }))
      {
        importer.ShowReport();
      }
    }
    catch (Exception exception)
    {
      Settings.ErrorHandler(exception, true);
    }
  }
  #endregion TerminalImporter
  #endregion ContextMenu
  #region Functions
  /// <summary>
  /// Allows the change grid mode.
  /// </summary>
  /// <returns></returns>
  protected override bool AllowChangeGridMode()
  {
    // Grid mode changes are always allowed for this window.
    return true;
  }

  /// <summary>
  /// Base document_ click drop down.
  /// </summary>
  /// <param name="sender">The sender.</param>
  private void BaseDocument_ClickDropDown(object? sender, DropDownControlEventArgs e)
  {
    // The drop-down's data view is cast to DocumentsJournal, and its dialog is placed at the
    // coordinates given in the event.
    QuataVik.SME.Trade.UI.DropDown.DocumentsJournal list = (QuataVik.SME.Trade.UI.DropDown.DocumentsJournal)e.DataView;
    list.DialogTop = e.Top;
    list.DialogLeft = e.Left;
    // If the journal dialog returns false, the drop-down event is marked cancelled.
    if (!e.DataView.ShowDialog())
      e.Cancel = true;
  }

  /// <summary>
  /// Происходит при изменении зависимого значения поля редактирования.
  /// </summary>
  /// <param name="sender">The sender.</param>
  private void BaseDocument_EditKeyValueChanged(object? sender, EditKeyValueChangedEventArgs e)
  {
    // A null key becomes Guid.Empty, which the BaseISN setter treats as clearing the source
    // document.
    BaseISN = e.KeyValue != null ? (Guid)e.KeyValue : Guid.Empty;
  }

  /// <summary>
  /// Source.
  /// </summary>
  public TradeDocument BaseDocument
  {
    get
    {
      return uj;
    }
    set
    {
      // Storing null clears the control text. Otherwise the text shows the document in
      // date-and-number form.
      uj = value;
      if (uj == null)
      {
        _baseDocumentControl.Text = "";
        return;
      }
      _baseDocumentControl.Text = DocumentHelpers.GetDocumentDescription(
        uj, QuataVik.SME.Common.Constants.Common.DocumentDescriptionMode.DateNum, "");
    }
  }

  /// <summary>
  /// Base document delete_ click.
  /// </summary>
  /// <param name="sender">The sender.</param>
  private void BaseDocumentDelete_Click(object? sender, EditKeyValueChangedEventArgs e)
  {
    // Setting the key to Guid.Empty and validating takes the control down the same path as
    // clearing it by hand, so BaseISN should end up empty.
    _baseDocumentControl.KeyValue = Guid.Empty;
    _baseDocumentControl.DoValidate();
  }

  /// <summary>
  /// Base document search_ click.
  /// </summary>
  /// <param name="sender">The sender.</param>
  private void BaseDocumentSearch_Click(object? sender, EditKeyValueChangedEventArgs e)
  {
    // A source document is opened in view mode only when one is set.
    if (BaseISN != Guid.Empty)
      Settings.DocumentService.ShowWindow(BaseISN, WindowViewMode.View);
  }

  /// <summary>
  /// Base ISN.
  /// </summary>
  private Guid BaseISN
  {
    get
    {
      return _baseISN;
    }
    set
    {
      // The setter acts only on a real change, so assigning the same Guid again neither reloads
      // the document nor asks the question again.
      if (value.CompareTo(_baseISN) != 0)
      {
        _baseISN = value;
        if (_baseISN == Guid.Empty)
          BaseDocument = null!;
        else
        {
          // The document is loaded first, so CreateBasedOnDoc can read it. Yes is the default
          // answer to the fill question.
          BaseDocument = (TradeDocument)Settings.DocumentService.Load(_baseISN, true, false);
          //Пересчитать и заполнить по Источнику
          if (MessageBox.Show(TradeResources.FillUsingBaseQ, TradeSettings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
            CreateBasedOnDoc();
        }
      }
    }
  }

  /// <summary>
  /// The base implementation runs first. A revaluation child is refused with a warning when this
  /// document is a draft or deleted and is already stored in the database. Every other case creates
  /// the child through CreateBasedOnDocHelper, using PO.ISN and DVPID.
  /// </summary>
  protected override void CreateChildDocument(short childDocType, MTMoveWithConfirmation baseDoc)
  {
    base.CreateChildDocument(childDocType, baseDoc);
    if (childDocType == DocumentTypeSE.MTRevaluation.Value)
    {
      if (State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value)
      {
        if (StoredInDb)
        {
          MessageBox.Show(CommonResources.ForActionDocMustBeRegistered, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
          return;
        }
      }
    }
    Helpers.CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, DVPID);
  }

  /// <summary>
  /// Create based on doc.
  /// </summary>
  private void CreateBasedOnDoc()
  {
    // Filling from the source overwrites the comment and replaces the whole list, restarting
    // RowIDs at 0. Which branch runs depends on the source document's POType.
    _comment.EditValue = BaseDocument.Comment;
    _mtMoveWithConfirmationList.Clear();
    _maxRowID = 0;
    PO.MTExpDocSelectedPartiesList.Clear();
    // An import-income source gives the expense storage. The income storage keeps its current
    // code, and its flags are recomputed only when that code is set.
    if (BaseDocument.POType == DocumentTypeSE.MTIncomeImport.Value)
    {
      MTIncomeImport doc = (MTIncomeImport)BaseDocument;
      _storageExpense.Code = doc.Storage;
      // A storage that is not found in the cache counts as non-retail.
      _storageExpenseIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageExpense.Code, false)?.Retail ?? false;
      _storageExpenseAvailable = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storageExpense.Code, -1, false);
      if (!string.IsNullOrWhiteSpace(_storageIncome.Code))
      {
        _storageIncomeIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageIncome.Code, false)?.Retail ?? false;
        _storageIncomeAvailable = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storageIncome.Code, -1, false);
      }
      if (!string.IsNullOrWhiteSpace(doc.Mediator))
      {
        EmployeeCacheRow mediator = TradeSettings.TradeCacheService.Employee.GetItem(doc.Mediator, false);
        if (mediator != null)
          _mediator.Text = mediator.Caption;
      }
      _allower.Text = doc.Allower;
      _chiefAcc.Text = doc.Chief;
      // Each copied row takes the current _maxRowID, which is then increased. Three rows get
      // RowIDs 0, 1 and 2, and _maxRowID ends at 3. These rows carry no price.
      foreach (MTIncomeImport.MTIncomeImportSpecificationRow row in doc.MTList)
      {
        _mtMoveWithConfirmationList.Add(new MTMoveSpecificationRow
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
    //Расходный ордер
    else if (BaseDocument.POType == DocumentTypeSE.MTMoveOrder.Value)
    {
      // A move-order source sets both storages and resets the date to the host's current date. It
      // then recomputes both storages' flags before prices are calculated.
      MTMoveOrder doc = (MTMoveOrder)BaseDocument;
      _storageExpense.Code = doc.StorageExpense;
      _storageIncome.Code = doc.StorageIncome;
      _date.EditValue = Settings.HostingEnvironment.CurrentDate;
      _storageExpenseIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageExpense.Code, false)?.Retail ?? false;
      _storageExpenseAvailable = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storageExpense.Code, -1, false);
      _storageIncomeIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageIncome.Code, false)?.Retail ?? false;
      _storageIncomeAvailable = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storageIncome.Code, -1, false);
      foreach (MTMoveOrder.MTMoveSpecificationRow row in doc.MTList)
      {
        var newRow = new MTMoveSpecificationRow
        {
          MTCode = row.MTCode,
          MTName = row.MTName,
          Quantity = row.Quantity,
          MTID = row.MTID,
          UnitCode = row.UnitCode,
          UnitBrief = row.UnitBrief,
          IsPartySelected = false,
          RowID = _maxRowID
        };
        newRow.Price = GetRowPrice(newRow, true);
        // Summa is price times quantity, rounded by RoundAs. For example, 12.5 × 3 gives 37.5.
        newRow.Summa = (newRow.Price * newRow.Quantity).RoundAs();
        _mtMoveWithConfirmationList.Add(newRow);
        _maxRowID++;
      }
    }//Счет на оплату
    else if (BaseDocument.POType == DocumentTypeSE.InvoiceForPay.Value)
    {
      // An invoice source sets the price list type and the expense storage but does not recompute
      // the storage flags. The flags already in place drive GetRowPrice and the column settings
      // below.
      InvoiceForPay doc = (InvoiceForPay)BaseDocument;
      _pricesTypes.Code = doc.PriceListType;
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
        newRow.Summa = (newRow.Price * newRow.Quantity).RoundAs();
        _mtMoveWithConfirmationList.Add(newRow);
        _maxRowID++;
      }
    }
    else
    {
      // Any other source type is treated as MTIncomeBase.
      MTIncomeBase doc = (MTIncomeBase)BaseDocument;
      _storageExpense.Code = doc.Storage;
      _storageExpenseIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageExpense.Code, false)?.Retail ?? false;
      _storageExpenseAvailable = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storageExpense.Code, -1, false);
      if (!string.IsNullOrWhiteSpace(_storageIncome.Code))
      {
        _storageIncomeIsRetail = TradeSettings.TradeCacheService.Storage.GetItem(_storageIncome.Code, false)?.Retail ?? false;
        _storageIncomeAvailable = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(_storageIncome.Code, -1, false);
      }
      if (!string.IsNullOrWhiteSpace(doc.Mediator))
      {
        EmployeeCacheRow mediator = TradeSettings.TradeCacheService.Employee.GetItem(doc.Mediator, false);
        if (mediator != null)
          _mediator.Text = mediator.Caption;
      }
      _allower.Text = doc.Allower;
      _chiefAcc.Text = doc.Chief;
      MTMoveSpecificationRow newRow;
      foreach (MTIncomeBase.MTIncomeSpecificationRow row in doc.MTList)
      {
        newRow = new MTMoveSpecificationRow
        {
          MTCode = row.MTCode,
          MTName = row.MTName,
          Quantity = row.Quantity,
          MTID = row.MTID,
          UnitCode = row.UnitCode,
          UnitBrief = row.UnitBrief
        };
        // Only a retail-income source supplies the sale price and sum. Rows from other income
        // types keep their default Price and Summa.
        if (BaseDocument.POType == DocumentTypeSE.MTIncomeRetail.Value)
        {
          newRow.Price = row.SalePrice;
          newRow.Summa = row.SaleSumma;
        }
        newRow.IsPartySelected = false;
        newRow.RowID = _maxRowID;
        _mtMoveWithConfirmationList.Add(newRow);
        _maxRowID++;
      }
    }
    // A retail expense storage clears the price list type and makes it read-only. The columns and
    // the grid are then brought in line with the new flags.
    if (_storageExpenseIsRetail)
      _pricesTypes.Code = "";
    _pricesTypes.IsReadOnly = _storageExpenseIsRetail;
    SetPriceSumColumnsReadOnlyProperty();
    _mtMoveWithConfirmationGrid.Grid.RefreshData();
  }

  /// <summary>
  /// Установка свойств ReadOnly для столбцов Цена и Сумма.
  /// </summary>
  public void SetPriceSumColumnsReadOnlyProperty()
  {
    // Price is editable only when the expense storage is not retail, the income storage is retail,
    // and the parameters allow changing sale prices. Both columns are shown only if either storage
    // is retail.
    if (_storageExpenseIsRetail)
      _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
    else if (_storageIncomeIsRetail && Settings.ParametersService.AllowChangeSalePrices())
      _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
    else
      _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
    _priceCol.Visible = _storageExpenseIsRetail || _storageIncomeIsRetail;
    _summaCol.Visible = _priceCol.Visible;
    _summaCol.ShowInColumnChooser = _priceCol.Visible;
    _priceCol.ShowInColumnChooser = _priceCol.Visible;
  }

  /// <summary>
  /// Price_Type_ edit value changed.
  /// </summary>
  /// <param name="sender">The sender.</param>
  private void PricesTypes_EditValueChanged(object? sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
  {
    // The conditions short-circuit, so the question is asked only when every earlier test passes.
    // No is the default, so only an explicit Yes reprices the rows.
    if (
      _storageIncomeIsRetail &&
      this._isAskQuestionConfirmSummChange &&
      _mtMoveWithConfirmationList.Count != 0 &&
      Convert.ToString(e.NewValue) != Convert.ToString(e.OldValue) &&
      !string.IsNullOrWhiteSpace(_pricesTypes.Code) &&
      _pricesTypes.DoValidate() &&
      MessageBox.Show(TradeResources.ValidateChangePrices, TradeSettings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
      UpdateMTMoveWithConfirmationPrices();
  }

  /// <summary>
  /// Reprices every row from the selected price list for the document date, using the fixed
  /// arguments shown, and recomputes each row's rounded Summa. _date must have a value.
  /// </summary>
  private void UpdateMTMoveWithConfirmationPrices()
  {
    if (_mtMoveWithConfirmationList.Count != 0) // Если есть хоть строчка
    {
      foreach (MTMoveSpecificationRow row in _mtMoveWithConfirmationList)
      {
        row.Price = PriceHelper.GetPriceForGivenPriceListAndVATType(_pricesTypes.Code, "2", row.MTID, row.UnitCode, _date.EditValue.Value, "AMD");
        row.Summa = (row.Price * row.Quantity).RoundAs();
      }
    }
  }

  /// <summary>
  /// Filtreds the search_ click.
  /// </summary>
  /// <param name="sender">The sender.</param>
  /// <param name="e">The Routed Event Args</param>
  private void FilteredSearch_Click(object sender, RoutedEventArgs e)
  {
    //Проверка на заполненность документа
    ValidateDocFields();
    // After the general field check, a missing expense storage moves focus to that field and
    // throws ASException.
    if (string.IsNullOrWhiteSpace(_storageExpense.Code))
    {
      _storageExpense.SetFocus(true);
      throw new ASException(CommonResources.ValidEmptyExpenseStorage);
    }
    FilteredSearchWindow list = new(
        new FilteredSearch
        {
          FilterDataView = new DropDown.GoodsGroups(true, true),
          SearchDataView = new DropDown.GoodsFilter(true, ItemTypesSE.Goods.Value),
          ResultsList = new MTMoveWithConfirmationFilteredSearchList()
        }, this, true);
    // ShowDialog returns a nullable bool, and its Value is read directly.
    if (list.ShowDialog().Value)
    {
      foreach (MTMoveSpecificationRow row in list.BasketResult)
      {
        // For a retail expense storage, the price is taken from the first stock-and-price row for
        // the unit's coefficient, storage and date. If the unit or the stock rows are missing, the
        // basket price stays as it was.
        if (_storageExpenseIsRetail)
        {
          Trade.Common.Models.Caches.MaterialCacheRow.QntUnitRow qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTID, row.UnitCode, false);
          if (qntUnitRow != null)
          {
            var rpi = new Trade.Client.Data.DropDowns.MTRetailQtyAndPriceDataProvider.Param
            {
              MTCode = row.MTCode,
              UnitCoef = qntUnitRow.Coef,
              Storage = _storageExpense.Code,
              Date = _date.EditValue
            };
            var remains = new Trade.Client.Data.DropDowns.MTRetailQtyAndPriceDataProvider(Trade.UI.TradeSettings.CreateTradeClient()).GetRows(rpi, false, null);
            if (remains.Count > 0)
              row.Price = remains[0].Price;
          }
        }
        else if (_storageIncomeIsRetail)
          row.Price = PriceHelper.GetPriceForGivenPriceListAndVATType(_pricesTypes.Code, "2", row.MTID, row.UnitCode, _date.EditValue.Value, "AMD");
        row.Summa = (row.Price * row.Quantity).RoundAs();
        row.RowID = _maxRowID;
        _mtMoveWithConfirmationList.Add(row);
        // With FEFO distribution on, DistributeQtyByExpiredDate fills summa by reference. That
        // value replaces the Summa computed above, and the row is marked as having its party
        // selected.
        if (_distributeByFEFO)
        {
          decimal summa = 0;
          DistributeQtyByExpiredDate(row.RowID, _storageExpense.Code, row.MTCode, row.UnitCode, row.Quantity, ref summa, "");
          row.Summa = summa;
          row.IsPartySelected = true;
        }
        _maxRowID++;
      }
    }
    // Row info is refreshed for the grid's current item even when the search dialog was cancelled.
    RowInfoChange?.Invoke((MTMoveSpecificationRow?)_mtMoveWithConfirmationTableView.Grid.CurrentItem);
  }
  #endregion Functions
  #region Grid
  /// <summary>
  /// Materials the move with confirmation grid_ refresh buttons.
  /// </summary>
  /// <param name="sender">The sender.</param>
  /// <param name="e">The e.</param>
  private void MTMoveWithConfirmationGrid_RefreshButtons(object? sender, EventArgs e)
  {
    // Filtered search needs a grid that can add rows and is not read-only. The quantity check
    // needs an available income storage and visible stocktaking columns.
    _filteredSearch.IsEnabled = _mtMoveWithConfirmationGrid.AllowAdd && !_mtMoveWithConfirmationGrid.IsReadOnly;
    _actualQuantitiesCheck.IsEnabled = _storageIncomeAvailable && _showStocktakingColumns;
  }
  #endregion Grid
  #region Buttons
  /// <summary>
  /// Actuals the quantities check_ click.
  /// </summary>
  /// <param name="sender">The sender.</param>
  /// <param name="e">The e.</param>
  private void ActualQuantitiesCheck_Click(object sender, RoutedEventArgs e)
  {
    // Pending cell edits are committed first, so the check window sees the current quantities.
    _mtMoveWithConfirmationTableView.CommitEditing();
    //Проверка на заполненность документа
    ValidateDocFields();
    var window = new CustomUIElements.ActualQuantitiesCheckWindow
      (this, _mtMoveWithConfirmationList, _date.EditValue!.Value, _docNum.EditValue.ToString()!);
    if (window.ShowDialog().Value)
    {
      // Variances are summed per item code and unit. Groups that match no row in the list are
      // ignored.
      foreach (var item in window.QCResult.GroupBy(x => new { x.MTCode, x.UnitCode }).Select(x => new { x.Key.MTCode, x.Key.UnitCode, VarianceQuantity = x.Sum(z => z.VarianceQuantity) }).ToList())
      {
        var mtMoveRows = _mtMoveWithConfirmationList.Where(x => x.MTCode == item.MTCode && x.UnitCode == item.UnitCode).ToList();
        if (mtMoveRows.Count > 0)
        {
          // A shortfall is taken from the last matching row backwards. For rows of 5 and 3 with a
          // variance of -4, the row of 3 gets 0 and 1 is carried over, and the row of 5 gets 4.
          // Any earlier rows keep their full quantity.
          if (item.VarianceQuantity < 0)
          {
            decimal quantity = item.VarianceQuantity;
            for (int i = mtMoveRows.Count - 1; i >= 0; i--)
            {
              MTMoveSpecificationRow row = mtMoveRows[i];
              if (quantity + row.Quantity < 0)
              {
                row.ActualQuantity = 0;
                quantity += row.Quantity;
              }
              else
              {
                row.ActualQuantity = quantity + row.Quantity;
                quantity = 0;
              }
            }
          }
          else
          {
            // A surplus is added entirely to the first matching row. With a variance of 2, rows of
            // 5 and 3 get 7 and 3.
            for (int i = 0; i <= mtMoveRows.Count - 1; i++)
            {
              MTMoveSpecificationRow row = mtMoveRows[i];
              if (i == 0)
              {
                row.ActualQuantity = item.VarianceQuantity + row.Quantity;
              }
              else
              {
                row.ActualQuantity = row.Quantity;
              }
            }
          }
        }
      }
      // The document is marked changed whenever the dialog is accepted, even if no row matched.
      IsChanged = true;
    }
  }
  #endregion Buttons

  /// <summary>
  /// Handles the F8 key: entry by code.
  /// </summary>
  protected override void OnF8()
  {
    // F8 runs the same action as entry by code.
    OnCodeEnterClick();
  }
  #endregion Events
}
