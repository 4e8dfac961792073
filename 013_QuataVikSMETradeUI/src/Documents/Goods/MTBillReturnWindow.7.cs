/*
 * Handles part of a goods-return document window: filling a grid row when its item changes,
 * reacting to grid focus, editor and click events, forwarding toolbar buttons to On_ methods,
 * keeping the cash, change and pole-display fields in step, totalling the document, and binding a
 * base document. A changed item is filled from the material cache and then priced, either from the
 * price list or, for retail goods, from a retail quantity-and-price provider, before its row sums
 * are recalculated. Marking codes are edited in a modal window, which also receives the markings
 * of every row in _mtBillReturnList. Setting BaseISN loads the base document through the
 * BaseDocument setter, which copies its check number and payment sums. CreateBasedOnDoc then runs,
 * and the bonus columns follow _storedBonus.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Models;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Constants;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Themes;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using IDropDownView = QuataVik.SME.Core.UI.DataViews.IDropDownView;
using QuataVik.SME.Trade.Common.Models.Caches;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
  public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
  {
    /// <summary>
    /// Fills a row from the cached material for newCode, then prices it. preservePreviousUnit keeps
    /// the row's unit fields from being reset to the material's base unit, and isSubstitution skips
    /// the server unit lookup. The row's markings are cleared at the end because they belonged to
    /// the previous item.
    /// </summary>
    void ChangeItemCodeValue(string newCode, MTBillReturnWindow.MTRetFromCustSpecificationRow row, bool preservePreviousUnit = false, bool isSubstitution = false)
    {
      MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(newCode);
      // An empty storage on a good gets the window's default storage, and a storage already set on
      // a good is kept. Services are marked as needing no storage.
      if (String.IsNullOrWhiteSpace(row.Storage) && materialRow.Type == GoodsTypesSE.Good.Value)
        row.Storage = _storage.Code;
      else if (materialRow.Type == GoodsTypesSE.Service.Value)
        row.IsStorageRequired = false;
      row.BarCode = materialRow.BarCode;
      row.ItemType = materialRow.Type;
      row.ItemName = materialRow.Caption;
      row.ItemID = materialRow.Id;
      row.ItemCode = materialRow.MTCode;
      // Even when preservePreviousUnit is true, UnitCode can still be replaced at the server
      // lookup below, unless isSubstitution is also true.
      if (!preservePreviousUnit)
      {
        row.UnitBrief = materialRow.UnitRow.Brief;
        row.UnitCode = materialRow.Unit;
      }
      // The unit column's dropdown is rebuilt for the new item, so it offers only that item's
      // units.
      _unitCodeCol.DataView = new MTQntUnits(materialRow.MTCode, false, false, "", "0");
      row.VAT = materialRow.VAT;
      // Non-retail documents and every service row are priced from the price list. Retail goods
      // take the else branch.
      if (!_retail || row.ItemType == GoodsTypesSE.Service.Value)
      {
        if (!isSubstitution)
        {
          // The server picks the unit for this item, price list type and document date. An empty
          // answer falls back to the material's base unit and leaves UnitBrief as set above. A
          // found unit takes its brief from the cache, or "" when the cache has no entry.
          row.UnitCode = TradeSettings.CreateTradeClient().CommonServices.
            GetMTQntUnitByMTIDPriceTypeAndDocDate(row.ItemID, _priceListType, _date.EditValue.Value);
          if (String.IsNullOrWhiteSpace(row.UnitCode))
          {
            row.UnitCode = materialRow.Unit;
          }
          else
          {
            var unitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode);
            row.UnitBrief = unitRow?.Brief ?? "";
          }
        }
        // The price is requested for the unit settled above, so the unit has to be resolved before
        // this call.
        row.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(
          _priceListType,
          _vatType,
          row.ItemID,
          row.UnitCode,
          _date.EditValue.Value,
          _currCode.Code);

        row.Price = Methods.RoundPrice(row.Price, _priceListTypeRoundDgr, true);
        // The second argument is true exactly when the price list returned zero.
        CalculateGridRowSummaAndDiscountSumma(row, row.Price == 0);
      }
      else
      {
        // Retail path: the item-unit pairing supplies the unit coefficient. When the pairing is
        // missing, or the provider returns no rows, the row keeps its previous price. Otherwise
        // the first returned row's price is used, after rounding.
        var retailMTQntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(row.ItemID, row.UnitCode);
        if (retailMTQntUnitRow != null)
        {
          var param = new MTRetailQtyAndPriceDataProvider.Param
          {
            MTCode = row.ItemCode,
            UnitCoef = retailMTQntUnitRow.Coef,
            Storage = row.Storage,
            Date = _date.EditValue
          };
          var tmpList = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(param);
          if (tmpList.Count > 0)
            row.Price = Methods.RoundPrice(tmpList[0].Price, _priceListTypeRoundDgr, true);
        }
        // With a price list set and discounts enabled, the price is fetched again from the price
        // list, replacing the retail price found above.
        if (!String.IsNullOrWhiteSpace(_priceListType))
        {
          if (_useDiscount)
          {
            row.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(
              _priceListType,
              _vatType,
              row.ItemID,
              row.UnitCode,
              _date.EditValue.Value,
              _currCode.Code);
            row.Price = Methods.RoundPrice(row.Price, _priceListTypeRoundDgr, true);
            if (row.Price == 0)
            {
              if (row.Discount != 0)
                row.Price = (row.Price * 100 / (100 - row.Discount)).RoundAs(2);
            }
            else
            {
              row.Discount = (100 * (row.Price - row.Price) / row.Price).RoundAs(2);
            }
            CalculateGridRowSummaAndDiscountSumma(row, false);
          }
          else
          {
            CalculateGridRowSummaAndDiscountSumma(row, false);
          }
        }
        else
        {
          // Without a price list, the retail price stays, and the zero-price flag is passed just
          // as in the non-retail path.
          CalculateGridRowSummaAndDiscountSumma(row, row.Price == 0);
        }
      }
      // Markings and their status are reset for every item change, whatever the pricing path.
      row.MarkingList.Clear();
      row.MarkingStatus = "";
    }

    /// <summary>
    /// GetRow returns null when the focused handle has no data row, and the handler then does
    /// nothing. Otherwise the unit dropdown follows the focused item, and _rowInfoChange
    /// subscribers receive the row.
    /// </summary>
    private void MTBillReturnTableView_FocusedRowHandleChanged(object sender, DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs e)
    {
      var row = (MTBillReturnWindow.MTRetFromCustSpecificationRow)_mtBillReturnGrid.Grid.GetRow(_mtBillReturnTableView.FocusedRowHandle);
      if (row is null)
        return;
      ChangeColumnAdditonalView(row.ItemCode);
      _rowInfoChange?.Invoke(row);
    }

    /// <summary>
    /// The unit column has one DataView shared by all rows, so it is rebuilt for whichever item is
    /// current.
    /// </summary>
    private void ChangeColumnAdditonalView(string itemCode)
    {
      _unitCodeCol.DataView = new MTQntUnits(itemCode, false, false, "", "0");
    }

    // Отмена редактирования служебного столбца в зависимости от типа товара
    // Отмена редактирования столбца «Маркировка» для сервисов
    private void MTBillReturnTableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
    {
      // Without a row there is nothing to check, so the editor opens as usual.
      if (e.Row is null)
        return;

      if (e.Column == _storageCol && ((MTRetFromCustSpecificationRow)e.Row).ItemType == GoodsTypesSE.Service.Value)
        e.Cancel = true;
      else if (e.Column == _itemNameCol && ((MTRetFromCustSpecificationRow)e.Row).ItemType == GoodsTypesSE.Good.Value)
        e.Cancel = true;
      else if (e.Column == _rowMarkingListCol && ((MTRetFromCustSpecificationRow)e.Row).ItemType != GoodsTypesSE.Good.Value)
        e.Cancel = true;
    }

    /// <summary>
    /// Only a click on a cell of a good row that has a column goes further. Any other click leaves
    /// the grid's own handling alone. Both return branches are needed for row to be definitely
    /// assigned before the lambda below uses it.
    /// </summary>
    private void MTBillReturnTableView_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      MTBillReturnWindow.MTRetFromCustSpecificationRow row;
      TableView view = (TableView)sender;
      TableViewHitInfo hitInfo = view.CalcHitInfo(e.OriginalSource as DependencyObject);
      if (hitInfo.InRowCell)
      {
        var eee = _mtBillReturnGrid.Grid.GetRow(hitInfo.RowHandle);
        row = eee as MTBillReturnWindow.MTRetFromCustSpecificationRow;

        if (row is null)
          return;

        if (row.ItemType != GoodsTypesSE.Good.Value)
          return;

        if (hitInfo.Column is null)
          return;
      }
      else
        return;

      // The work is queued at Background priority so the grid can finish its own click handling
      // first. The marking column then opens the dialog, and editing is committed for any clicked
      // column.
      Dispatcher.BeginInvoke(new Action(() =>
      {
        if (hitInfo.Column == _rowMarkingListCol)
        {
          OpenMarkingSelectWindow(row);
        }
        view.CommitEditing();
      }), DispatcherPriority.Background);
    }
    /// <summary>
    /// When IsGoodMarkable reports false, an empty item code raises ASException; any other code
    /// shows an information box and stops. The call is told whether the row already holds markings.
    /// </summary>
    private void OpenMarkingSelectWindow(MTRetFromCustSpecificationRow mtBillReturnGridRow)
    {
      bool isItemMarkable;
      if (!MarkingHelpers.IsGoodMarkable(mtBillReturnGridRow.ItemCode, _useMarking, mtBillReturnGridRow.MarkingList.Count != 0, _date.EditValue.Value, out isItemMarkable))
      {
        if (String.IsNullOrWhiteSpace(mtBillReturnGridRow.ItemCode))
          throw new ASException(CommonResources.ValidateEmptyCode);

        QuataVik.SME.Core.UI.MessageBox.Show(CommonResources.NotMarkable, Settings.ProgramName,
          MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
        return;
      }
      mtBillReturnGridRow.IsRowMarkable = isItemMarkable;
      // Markings are collected from every row of the list, including this row and rows flagged
      // deleted, and passed to the dialog as codes already in use.
      var currentlyUsedMarkings = _mtBillReturnList.SelectMany(row => row.MarkingList).ToList();
      var markingSelectWindow = new MarkingSelectWindow(this, _readOnlyAfterCheckPrint, mtBillReturnGridRow.IsRowMarkable,
        mtBillReturnGridRow.ItemCode, mtBillReturnGridRow.ItemName, mtBillReturnGridRow.MarkingList, currentlyUsedMarkings,
        mtBillReturnGridRow.Quantity);
      // The row's markings are replaced only when the dialog is confirmed and was not in view-only
      // mode. A cancel leaves the list unchanged. ChangeMarkingStatus runs only after a
      // replacement.
      if (markingSelectWindow.ShowDialog() == true && !markingSelectWindow.IsViewOnlyMode)
      {
        mtBillReturnGridRow.MarkingList.Clear();
        foreach (var markingRow in markingSelectWindow.MarkingList)
        {
          mtBillReturnGridRow.MarkingList.Add(markingRow.Marking);
        }
        ChangeMarkingStatus(mtBillReturnGridRow);
      }
    }

    // Обработчик нажатия кнопки «Плюс»
    private void Increase_Click(object sender, RoutedEventArgs e)
    {
      IncreaseDecreaseRowQty(true);
    }

    // Обработчик нажатия кнопки «Минус»
    private void Decrease_Click(object sender, RoutedEventArgs e)
    {
      IncreaseDecreaseRowQty(false);
    }

    private void Weight_Click(object sender, RoutedEventArgs e)
    {
      // Each button handler here forwards to its On_ method with no arguments.
      On_WeightClick();
    }

    private void SalePrice_Click(object sender, RoutedEventArgs e)
    {
      On_SalePriceClick();
    }

    private void BarCodeEnter_Click(object sender, RoutedEventArgs e)
    {
      On_BarCodeEnterClick();
    }

    private void CodeEnter_Click(object sender, RoutedEventArgs e)
    {
      On_CodeEnterClick();
    }

    private void MTListLikeName_Click(object sender, RoutedEventArgs e)
    {
      On_MTListLikeNameClick();
    }

    private void BE_QtyEnter_Click(object sender, RoutedEventArgs e)
    {
      On_QtyEnterClick();
    }

    private void BE_PrintECRCheck_Click(object sender, RoutedEventArgs e)
    {
      this.On_PrintECRCheckClick();
    }

    private void BE_PrintBill_Click(object sender, RoutedEventArgs e)
    {
      this.On_PrintMTBillReturnClick();
    }

    private void Credit_Click(object sender, RoutedEventArgs e)
    {
      this.On_CreditClick();
    }

    private void PlCardPayment_Click(object sender, RoutedEventArgs e)
    {
      this.On_PlCardPaymentClick();
    }

    private void MTFavorites_Click(object sender, RoutedEventArgs e)
    {
      this.On_MTFavoritesClick();
    }

    private void Prices_Click(object sender, RoutedEventArgs e)
    {
      this.On_PricesClick();
    }

    private void UsePrePayment_Click(object sender, RoutedEventArgs e)
    {
      this.On_UsePrePaymentClick();
    }

    private void SummaCash_Click(object sender, RoutedEventArgs e)
    {
      this.On_SummaCashClick();
    }

    private void ErasePayments_Click(object sender, RoutedEventArgs e)
    {
      this.On_ErasePaymentsClick();
    }

    #region Функции для расчета сдачи (не вводится в поле пользователем)

    // Обработчик изменения значения в поле «Наличными»
    private void SummaCash_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      // Events whose new and old values are equal are ignored. A real change recalculates the
      // change or amount due, and adjusts control access when discounts are calculated
      // automatically.
      if ((decimal)e.NewValue != (decimal)e.OldValue)
      {
        UpdateChangeOrPaySum();
        if (_isCalcDiscountAuto)
        {
          AutoCalcDiscountAdjustControlsAccessibility(false);
        }
      }
    }

    // Обработчик изменения значения в полях из группы «Другие формы оплаты»
    private void OtherPaymentTypes_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      // Only a real change of value matters here, and only while discounts are calculated
      // automatically.
      if ((decimal)e.NewValue != (decimal)e.OldValue && _isCalcDiscountAuto)
      {
        AutoCalcDiscountAdjustControlsAccessibility(false);
      }
    }

    // Обработчик изменения значения в поле «По предоплате»
    private void SummaPrePayment_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      if ((decimal)e.NewValue != (decimal)e.OldValue && _isCalcDiscountAuto)
      {
        AutoCalcDiscountAdjustControlsAccessibility(false);
      }
    }

    // Обработчик изменения значения в поле «Сдача»
    private void SummaChange_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      // Negative change is shown in red; otherwise the field takes the cash field's colour.
      if ((decimal)e.NewValue < 0)
      {
        _summaChange.Foreground = Brushes.Red;
      }
      else
      {
        _summaChange.Foreground = _summaCash.Foreground;
      }
      if (_isCalcDiscountAuto)
      {
        AutoCalcDiscountAdjustControlsAccessibility(false);
      }

      // The pole display is cleared when no live rows remain, passing whether _partCode is blank.
      // Otherwise it shows the total and the number of non-deleted rows.
      if (_isShowPoleDisplay)
      {
        var rowCount = CalcMTBillReturnListRowCount();
        if (rowCount == 0)
        {
          ClearPoleDisplay(string.IsNullOrWhiteSpace(_partCode));
        }
        else
        {
          SetTotalInfoToPoleDisplay();
          SetRowCountInfoToPoleDisplay(rowCount);
        }
      }
    }

    #endregion

    /// <summary>
    /// By default rows flagged deleted are excluded. For example, 5 rows with 2 deleted give 3, or
    /// 5 with includeDeleted.
    /// </summary>
    private int CalcMTBillReturnListRowCount(bool includeDeleted = false)
    {
      if (!includeDeleted)
      {
        return _mtBillReturnList.Count(x => !x.IsDeleted);
      }
      else
      {
        return _mtBillReturnList.Count;
      }
    }

    // Считаем сумму документа и сумму НДС
    private void CalcSummAndSummVAT()
    {
      // Rows flagged deleted add nothing to the sum or the VAT. VAT is worked out per row from the
      // unrounded row sum, by _vatType and the row's rate.
      decimal vatSumm = 0;
      decimal summ = 0;
      foreach (MTRetFromCustSpecificationRow row in _mtBillReturnList)
      {
        if (row.IsDeleted)
          continue;

        summ += row.Summa;

        vatSumm += SME.Trade.UI.Helpers.PriceHelper.CalcVATAmountByType(row.Summa, _vatType, row.VAT.Value);
      }
      // Document-level rounding applies only when a round degree is configured. _sumFromRound
      // keeps the difference. If rounding turns 100.37 into 100.40 it holds 0.03, and with no
      // degree set it is 0.
      decimal summFromRound = summ;
      if (!String.IsNullOrWhiteSpace(Settings.ParametersService.MTBillRoundDegree()))
        summFromRound = Methods.RoundPrice(summ, Settings.ParametersService.MTBillRoundDegree(), Settings.ParametersService.MTBillSummRoundUp());

      this._sumFromRound = summFromRound - summ;

      this._summa.EditValue = summFromRound;
      this.PO.SummVAT = vatSumm;
    }

    #region Работа с полем "На основании"

    // Обработчик открытия журнала для документа «На основании»
    private void BaseDocument_ClickDropDown(object sender, DropDownControlEventArgs e)
    {
      // The journal opens only after the date validates. Otherwise the dropdown is cancelled,
      // focus moves to the date field and ASException is thrown.
      if (_date.DoValidate() == false || this._date == null)
      {
        e.Cancel = true;
        _date.SetFocus(true);
        throw new ASException(CommonResources.ValidateEmptyDate);
      }
      var dataView = (DocumentsJournal)e.DataView;
      // The journal is limited to this partner's processed documents and placed at the dropdown's
      // position. Closing it without a choice cancels the dropdown.
      dataView.PartnerCode = _partner.Code;

      dataView.DocState = DocumentStateSE.Processed.ValueUI;

      dataView.DialogTop = e.Top;
      dataView.DialogLeft = e.Left;
      if (!e.DataView.ShowDialog())
        e.Cancel = true;
    }

    // Обработчик события изменения ключа при работе с полем «На основании» с учетом изменения количеств по выбранным позициям
    private void BaseDocument_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
    {
      // A cleared key sets BaseISN to Guid.Empty, since new Guid() equals it, and that clears the
      // base document. The print-check button is updated after the assignment, because the
      // BaseDocument setter called from BaseISN refreshes _baseECRCheckNum.
      if (e.KeyValue == null)
      {
        this.BaseISN = new Guid();
      }
      else
      {
        this.BaseISN = (Guid)e.KeyValue;
        if (this._printECRCheck != null)
          this._printECRCheck.IsEnabled = !String.IsNullOrWhiteSpace(_baseECRCheckNum);
      }
    }

    /// <summary>
    /// Setting null clears the field text, disables check printing, zeroes each row's accumulated
    /// and used bonus and hides both bonus columns. A non-null value must be an MTBill, or the cast
    /// below throws.
    /// </summary>
    private TradeDocument BaseDocument
    {
      get
      {
        return _mBaseDocument;
      }
      // Обработчик записи значения документа в поле «На основании»
      set
      {
        _mBaseDocument = value;
        if (_mBaseDocument == null)
        {
          this._baseDocument.Text = "";
          if (this._printECRCheck != null)
            this._printECRCheck.IsEnabled = false;
          foreach (MTRetFromCustSpecificationRow rows in _mtBillReturnList)
          {
            rows.AccumulatedBonus = 0;
            rows.UsedBonus = 0;
          }

          _accumulatedBonusCol.Visible = false;
          _accumulatedBonusCol.ShowInColumnChooser = false;

          _usedBonusSummCol.Visible = false;
          _usedBonusSummCol.ShowInColumnChooser = false;
        }
        else
        {
          MTBill baseDocument = (MTBill)BaseDocument;
          this._baseECRCheckNum = baseDocument.ECRCheckNum;
          this._basePrePaymentECRCheckNum = baseDocument.PrePaymentECRCheckNum;
          this._baseECRSummPLCard = (decimal)baseDocument.SummaPlCard;
          // The cash part excludes bonus added on the base bill. For example, SummaCash 500 with
          // SumAddedBonus 20 gives 480.
          this._baseECRSummCash = (decimal)baseDocument.SummaCash - (decimal)baseDocument.SumAddedBonus;
          this._baseECRSummPrePayment = (decimal)baseDocument.SummaPrePayment;
          this._baseECRSummCredit = (decimal)baseDocument.SummaCredit;

          if (this._printECRCheck != null)
            this._printECRCheck.IsEnabled = !String.IsNullOrWhiteSpace(_baseECRCheckNum);
          this._baseDocument.Text = DocumentHelpers.GetDocumentDescription(_mBaseDocument, QuataVik.SME.Common.Constants.Common.DocumentDescriptionMode.CashRegister, _baseECRCheckNum);
        }
      }
    }

    // Проставление значения пустого идентификатора после очистки поля «На основании»
    private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
    {
      // Clearing sets the key to Guid.Empty and revalidates. It then makes the item and unit
      // columns editable again and allows rows to be added and duplicated.
      _baseDocument.KeyValue = new Guid();
      _baseDocument.DoValidate();
      ((GridColumn)this._mtBillReturnGrid.Grid.Columns["ItemCode"]).ReadOnly = false;
      ((GridColumn)this._mtBillReturnGrid.Grid.Columns["UnitCode"]).ReadOnly = false;

      this._mtBillReturnGrid.AllowAdd = true;
      this._mtBillReturnGrid.AllowDuplicate = true;
    }

    // Обработчик нажатия кнопки «Поиск» в поле «На основании»
    private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
    {
      // The base document opens in view mode only when one is set.
      if (this.BaseISN != Guid.Empty)
        Settings.DocumentService.ShowWindow(this.BaseISN, WindowViewMode.View, -1);
    }

    /// <summary>
    /// The setter acts only when the value changes. flag is true when a non-empty base is replaced,
    /// for example switching from one bill to another, and false when starting from empty.
    /// CreateBasedOnDoc receives it.
    /// </summary>
    private Guid BaseISN
    {
      get
      {
        return _mBaseISN;
      }
      set
      {
        IComparable key = value;
        bool flag = false;
        if (key.CompareTo(_mBaseISN) != 0)
        {
          if (_mBaseISN != Guid.Empty)
            flag = true;
          this._mBaseISN = value;
          // Clearing returns early, so the bonus columns stay hidden as the BaseDocument setter
          // left them.
          if (this._mBaseISN == Guid.Empty)
          {
            this.BaseDocument = null;
            return;
          }
          // The order matters: BaseDocument is loaded and fills the check fields, then
          // CreateBasedOnDoc runs, then the bonus columns are shown or hidden by _storedBonus.
          this.BaseDocument = (TradeDocument)Settings.DocumentService.Load(this._mBaseISN);
          CreateBasedOnDoc(flag);
          {
            _usedBonusSummCol.Visible = _storedBonus;
            _usedBonusSummCol.ShowInColumnChooser = _storedBonus;
            _accumulatedBonusCol.Visible = _storedBonus;
            _accumulatedBonusCol.ShowInColumnChooser = _storedBonus;
          }
        }
      }
    }

    #endregion
  }
}
