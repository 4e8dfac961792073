/*
 * Handles part of a goods-return bill window: reacting to a change of storage, stepping a row's
 * quantity up or down, copying the window into the document to be stored, and checking that
 * document before it is stored. A storage change validates the code, pushes it onto goods rows,
 * recomputes the retail flag and price rounding, then decides which price, discount and sum
 * columns may be edited or focused. Quantity steps recompute the row sums, scale bonuses, refresh
 * the marking status, commit the grid edit, recompute the document total and notify the row-info
 * callback. FillDocument copies the header and every grid row into PO, and BeforeStore blocks
 * non-draft saves on payment or credit-limit problems.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using System;
using System.Windows;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
#nullable enable

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
  public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
  {
    /// <summary>
    /// While the editor is writable, a non-empty code found in the storage cache is first checked
    /// on the server for the current user. If the user may not use it, the event is marked handled,
    /// the old code is put back and the method returns, so none of the recalculation below runs.
    /// </summary>
    private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
      if (!_storage.IsReadOnly)
      {
        string newValue = (string) e.NewValue;
        if (!string.IsNullOrWhiteSpace(newValue) && TradeSettings.TradeCacheService.Storage.GetItem(newValue) != null)
        {
          if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(newValue))
          {
            e.Handled = true;
            _storage.Code = (string) e.OldValue;
            MessageBox.Show(string.Format(Trade.Common.Resources.StorageNotAvailForUser, Settings.LoginService.UserName, newValue), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            return;
          }
          // The header storage is copied to rows only when the per-row storage column is hidden
          // from the bill. Only goods rows are changed; rows of any other item type keep their own
          // storage.
          if (_mtBillReturnList.Count != 0 && !_isShowStorageColInMTBill)
          {
            foreach (MTBillReturnWindow.MTRetFromCustSpecificationRow mtRetFromCustSpecificationRow in _mtBillReturnList)
            {
              if (mtRetFromCustSpecificationRow.ItemType == GoodsTypesSE.Good.Value)
                mtRetFromCustSpecificationRow.Storage = newValue;
            }
          }
        }
      }
      // Values are compared with trailing spaces trimmed, so "01  " and "01" count as the same
      // storage and nothing is recomputed. A storage that fails validation also stops here.
      if (e.NewValue.ToString().TrimEnd() == e.OldValue.ToString().TrimEnd() || !_storage.DoValidate())
        return;
      StoragesCacheRow storageCacheRow = TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code);
      // A code missing from the cache is treated as non-retail.
      _retail = storageCacheRow != null && storageCacheRow.Retail;
      // Retail storages get an empty rounding degree; others fetch it from the server for the
      // current price list type.
      if (_retail)
        _priceListTypeRoundDgr = "";
      else
        _priceListTypeRoundDgr = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(_priceListType);
      // When the storage is not retail and sale prices may not be changed, the price column is
      // left as it was here; the blocks below set it again.
      if (_retail)
        _priceCol.AllowEditing = DefaultBoolean.False;
      else if (_allowChangeSalePrices)
        _priceCol.AllowEditing = DefaultBoolean.True;
      if (_mtBillReturnList.Count != 0)
      {
        // A list index is turned into a grid row handle because the two can differ once the grid
        // is sorted or grouped. Only goods rows are redrawn.
        for (int index = 0; index <= _mtBillReturnList.Count - 1; ++index)
        {
          if (_mtBillReturnList[index].ItemType == GoodsTypesSE.Good.Value)
          {
            int rowHandleByListIndex = _mtBillReturnGrid.Grid.GetRowHandleByListIndex(index);
            _mtBillReturnGrid.Grid.RefreshRow(rowHandleByListIndex);
          }
        }
      }
      // Without discounts only the price and sum columns are set, and the discount columns keep
      // their state. Example: sale prices allowed at a retail storage gives a price column that
      // can take focus but not edits, and a locked sum column.
      if (!_useDiscount)
      {
        if (!_allowChangeSalePrices)
        {
          _priceCol.AllowEditing = DefaultBoolean.False;
          _priceCol.AllowFocus = false;
          _summaCol.AllowEditing = DefaultBoolean.False;
          _summaCol.AllowFocus = false;
        }
        else if (_retail)
        {
          _priceCol.AllowEditing = DefaultBoolean.False;
          _priceCol.AllowFocus = true;
          _summaCol.AllowEditing = DefaultBoolean.False;
          _summaCol.AllowFocus = false;
        }
        else
        {
          _priceCol.AllowEditing = DefaultBoolean.True;
          _priceCol.AllowFocus = true;
          _summaCol.AllowEditing = DefaultBoolean.True;
          _summaCol.AllowFocus = true;
        }
      }
      else if (!_allowChangeSalePrices && !_allowChangeDiscountPrices)
      {
        _priceCol.AllowEditing = DefaultBoolean.False;
        _priceCol.AllowFocus = false;
        _discountCol.AllowEditing = DefaultBoolean.False;
        _discountCol.AllowFocus = false;
        _discountPriceCol.AllowEditing = DefaultBoolean.False;
        _discountPriceCol.AllowFocus = false;
        _summaCol.AllowEditing = DefaultBoolean.False;
        _summaCol.AllowFocus = false;
      }
      else if (_allowChangeSalePrices && !_allowChangeDiscountPrices)
      {
        // Sale prices only: the price is editable unless the storage is retail, while the
        // discount, discount price and sum columns are locked.
        if (_retail)
          _priceCol.AllowEditing = DefaultBoolean.False;
        else
          _priceCol.AllowEditing = DefaultBoolean.True;
        _priceCol.AllowFocus = true;
        _discountCol.AllowEditing = DefaultBoolean.False;
        _discountCol.AllowFocus = false;
        _discountPriceCol.AllowEditing = DefaultBoolean.False;
        _discountPriceCol.AllowFocus = false;
        _summaCol.AllowEditing = DefaultBoolean.False;
        _summaCol.AllowFocus = false;
      }
      else if (!_allowChangeSalePrices && _allowChangeDiscountPrices)
      {
        // Discount prices only: the price is locked, and the discount, discount price and sum
        // columns are all editable.
        _priceCol.AllowEditing = DefaultBoolean.False;
        _priceCol.AllowFocus = false;
        _discountCol.AllowEditing = DefaultBoolean.True;
        _discountCol.AllowFocus = true;
        _discountPriceCol.AllowEditing = DefaultBoolean.True;
        _discountPriceCol.AllowFocus = true;
        _summaCol.AllowEditing = DefaultBoolean.True;
        _summaCol.AllowFocus = true;
      }
      else
      {
        // Both permissions: everything is editable, except the price at a retail storage.
        if (_retail)
          _priceCol.AllowEditing = DefaultBoolean.False;
        else
          _priceCol.AllowEditing = DefaultBoolean.True;
        _priceCol.AllowFocus = true;
        _discountCol.AllowEditing = DefaultBoolean.True;
        _discountCol.AllowFocus = true;
        _discountPriceCol.AllowEditing = DefaultBoolean.True;
        _discountPriceCol.AllowFocus = true;
        _summaCol.AllowEditing = DefaultBoolean.True;
        _summaCol.AllowFocus = true;
      }
    }

    /// <summary>
    /// Either the partner together with its contract is filled in, or the sales consultant alone. A
    /// partner needs a non-null contractRow, and a null partner needs a non-null employee row,
    /// since both are dereferenced without checks. The magnetic-card flag is set before the partner
    /// code is assigned.
    /// </summary>
    private void FillPartnerEmployeeData(
      PartnerCacheRow? partnerCacheRow,
      PartnerCacheRow.ContractRow? contractRow,
      EmployeeCacheRow? employeeCacheRow)
    {
      if (partnerCacheRow != null)
      {
        _contract = contractRow.Contract;
        _contractCurrency = contractRow.CurrCode;
        _bPartReadMagneticCard = true;
        _partner.Code = partnerCacheRow.PartCode;
      }
      else
        _salesConsultant.Code = employeeCacheRow.EmployeeCode;
    }

    /// <summary>
    /// When the grid is not editable, an increase is always refused with error 20008, and a
    /// decrease is refused only while whole goods rows may be removed from the bill.
    /// </summary>
    private void IncreaseDecreaseRowQty(bool increase = true)
    {
      if (!_mtBillReturnGrid.AllowEdit && (_isAllowChangeGoodRowInBill || increase))
        throw new ASException(QuataVik.SME.Common.Resources.AccessDenied, 20008);
      if (_mtBillReturnTableView.Grid.CurrentItem == null)
        return;
      if (!(_mtBillReturnTableView.Grid.CurrentItem is MTBillReturnWindow.MTRetFromCustSpecificationRow retFromCustSpecificationRow))
        return;
      // A quantity above 1 drops by one. At 1 or below, the row is removed from the list if rows
      // may be removed; otherwise it is flagged deleted once and its bonuses are zeroed.
      if (!increase)
      {
        if (retFromCustSpecificationRow.Quantity > 1M)
        {
          // Bonuses shrink in proportion to the quantity left, for goods only. Example: quantity 3
          // with UsedBonus 9.00 gives 2 × 9 / 3 = 6.00.
          if (retFromCustSpecificationRow.ItemType == GoodsTypesSE.Good.Value && retFromCustSpecificationRow.Quantity != 0M && retFromCustSpecificationRow.Quantity - 1M != 0M)
          {
            retFromCustSpecificationRow.UsedBonus = ((retFromCustSpecificationRow.Quantity - 1M) * retFromCustSpecificationRow.UsedBonus / retFromCustSpecificationRow.Quantity).RoundAs(2);
            retFromCustSpecificationRow.AccumulatedBonus = ((retFromCustSpecificationRow.Quantity - 1M) * retFromCustSpecificationRow.AccumulatedBonus / retFromCustSpecificationRow.Quantity).RoundAs(2);
          }
          retFromCustSpecificationRow.Quantity -= 1M;
          // The sum uses the discounted price, and the discount sum is the full-price amount minus
          // that sum. Example: quantity 2, Price 10, DiscountPrice 9 gives Summa 18.00 and
          // DiscountSumma 2.00.
          retFromCustSpecificationRow.Summa = (retFromCustSpecificationRow.Quantity * retFromCustSpecificationRow.DiscountPrice).RoundAs(2);
          retFromCustSpecificationRow.DiscountSumma = (retFromCustSpecificationRow.Quantity * retFromCustSpecificationRow.Price - retFromCustSpecificationRow.Summa).RoundAs(2);
        }
        else if (_isAllowChangeGoodRowInBill)
        {
          _mtBillReturnList.Remove(retFromCustSpecificationRow);
          // After removal the row reference is nulled, so ChangeMarkingStatus skips it and the
          // final callback also receives null.
          retFromCustSpecificationRow = null;
          _rowInfoChange?.Invoke(null);
        }
        else if (!retFromCustSpecificationRow.IsDeleted)
        {
          retFromCustSpecificationRow.IsDeleted = true;
          retFromCustSpecificationRow.AccumulatedBonus = 0M;
          retFromCustSpecificationRow.UsedBonus = 0M;
        }
      }
      else
      {
        // An increase recomputes only the two sums; bonuses are not rescaled.
        ++retFromCustSpecificationRow.Quantity;
        retFromCustSpecificationRow.Summa = (retFromCustSpecificationRow.Quantity * retFromCustSpecificationRow.DiscountPrice).RoundAs(2);
        retFromCustSpecificationRow.DiscountSumma = (retFromCustSpecificationRow.Quantity * retFromCustSpecificationRow.Price - retFromCustSpecificationRow.Summa).RoundAs(2);
      }
      // The marking status uses the new quantity. The edit is committed before the document total
      // is recalculated and listeners are notified.
      ChangeMarkingStatus(retFromCustSpecificationRow);
      _mtBillReturnTableView.CommitEditing();
      CalculateDocumentSumma();
      _rowInfoChange?.Invoke(retFromCustSpecificationRow);
    }

    /// <summary>
    /// Uses the document date. The status is empty when the good is not markable; otherwise it is
    /// derived from the number of marking codes against the quantity. IsRowMarkable always takes
    /// the helper's out value.
    /// </summary>
    private void ChangeMarkingStatus(
      MTBillReturnWindow.MTRetFromCustSpecificationRow? row)
    {
      if (row == null)
        return;
      DateTime? editValue = this._date.EditValue.ToDateTime();
      DateTime dateTime = editValue.Value;
      bool isRowMarkable;
      row.MarkingStatus = !MarkingHelpers.IsGoodMarkable(row.ItemCode, _useMarking, row.MarkingList.Count != 0, dateTime.ToDateOnly(), out isRowMarkable) ? "" : MarkingHelper.GetMarkingStatus(row.MarkingList.Count, row.Quantity);
      row.IsRowMarkable = isRowMarkable;
    }

    /// <summary>
    /// The base fill runs first. MTList is cleared and rebuilt from the grid rows, so repeated
    /// calls do not duplicate rows. The cash return is cash paid minus change, for example 100 - 15
    /// = 85, and the stored change is always 0.
    /// </summary>
    protected override void FillDocument(StoreRequest sr)
    {
      base.FillDocument(sr);
      PO.VATType = Methods.VATAndRetailVATMapping(_vatType, false);
      PO.PartnerContractGroup.PartnerCode = _partner.Code;
      PO.PartnerContractGroup.ContractCode = _contract;
      PO.PrepaymentGroup.PartnerCode = _prepaymentPartnerCode;
      PO.PrepaymentGroup.ContractCode = _prepaymentContractCode;
      PO.PriceType = _priceListType;
      PO.ECRReturnCheckNum = _ecrCheckNum.Text;
      PO.ECRBaseCheckNum = _baseECRCheckNum;
      PO.BasePrePaymentECRCheckNum = _basePrePaymentECRCheckNum;
      PO.ECRReturnByCashSum = _summaCash.Value - _summaChange.Value;
      PO.SummaChange = 0M;
      PO.NonCashPaymentMethod = _nonCashPaymentMethod;
      PO.BaseISN = BaseISN;
      PO.MTList.Clear();
      PO.UsedBonusSum = _usedBonus;
      PO.AccumulatedBonusSum = _accumulatedBonus;
      foreach (MTBillReturnWindow.MTRetFromCustSpecificationRow mt in _mtBillReturnList)
      {
        // This overwrites the grid row's own Price with its discounted price before copying, so
        // the stored Price equals DiscountPrice and the window row keeps that value.
        mt.Price = mt.DiscountPrice;
        PO.MTList.Add(new MTReturnFromCustomerBase.MTRetFromCustSpecificationRow()
        {
          RowID = new int?(mt.RowID),
          ItemID = new int?(mt.ItemID),
          ItemCode = mt.ItemCode,
          ExternalCode = mt.ExternalCode,
          ItemName = mt.ItemName,
          ShortName = mt.ShortName,
          BarCode = mt.BarCode,
          Quantity = new decimal?(mt.Quantity),
          Storage = mt.Storage,
          ItemType = mt.ItemType,
          CostPrice = new decimal?(mt.CostPrice),
          Price = new decimal?(mt.Price),
          Discount = new decimal?(mt.Discount),
          DiscountPrice = new decimal?(mt.DiscountPrice),
          BeginPrice = new decimal?(mt.BeginPrice),
          Summa = new decimal?(mt.Summa),
          DiscountSumma = new decimal?(mt.DiscountSumma),
          BeginSumma = new decimal?(mt.BeginSumma),
          UnitCode = mt.UnitCode,
          UnitBrief = mt.UnitBrief,
          RowDescription = mt.RowDescription,
          IsGift = new bool?(mt.IsGift),
          VAT = mt.VAT,
          CostPriceVAT = new decimal?(mt.CostPriceVAT),
          BaseRowID = mt.BaseRowID,
          RowSpecField = mt.RowSpecField,
          CurrCostPrice = new decimal?(mt.CurrCostPrice),
          FullName = mt.FullName,
          IsStorageRequired = new bool?(mt.IsStorageRequired),
          MarkingList = mt.MarkingList,
          PartyBase = mt.partyBase,
          PartyRow = mt.partyRow,
          IsPartySelected = mt.IsPartySelected,
          IsRowMarkable = mt.IsRowMarkable,
          UseLife = mt.useLife,
          MarkingStatus = mt.MarkingStatus,
          IsDeleted = new bool?(mt.IsDeleted),
          Country = mt.Country,
          Producer = mt.Producer,
          ProducerCaption = mt.ProducerCaption,
          Property1 = mt.Property1,
          Property1Caption = mt.Property1Caption,
          Property2 = mt.Property2,
          Property2Caption = mt.Property2Caption,
          EnvFeePercent = new decimal?(mt.EnvFeePercent),
          EnvFeeSumma = new decimal?(mt.EnvFeeSumma),
          RowNum = mt.RowNum,
          UsedBonus = new decimal?(mt.UsedBonus),
          AccumulatedBonus = new decimal?(mt.AccumulatedBonus)
        });
      }
      PO.MaxRowID = _maxRowID;
    }

    /// <summary>
    /// Drafts skip every check. For other states the first failing check shows a message and
    /// returns false, which blocks the store.
    /// </summary>
    protected override bool BeforeStore(StoreRequest sr)
    {
      if (sr.State != DocumentStateSE.Draft.Value)
      {
        if (_isCalcDiscountAuto && IsUnderpaid())
        {
          MessageBox.Show(QuataVik.SME.Common.Resources.PaymentsSmallerThanTotal, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Hand);
          return false;
        }
        // A non-cash payment method was chosen (non-zero) but no card amount was entered.
        if (_nonCashPaymentMethod != 0 && _summaPlCard.Value == 0M)
        {
          MessageBox.Show(Trade.Common.Resources.WrongNonCashSum, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Hand);
          return false;
        }
        // The credit limit is checked only when a partner and a contract are set and some credit
        // is given. Example: a current remainder of 800 plus credit of 300 is 1100, which exceeds
        // a limit of 1000.
        if (!string.IsNullOrWhiteSpace(_partner.Code) && !string.IsNullOrWhiteSpace(_contract) && _summaCredit.Value > 0M)
        {
          PartnerCacheRow item1 = TradeSettings.TradeCacheService.Partner.GetItem(_partner.Code);
          // A partner missing from the cache gives id -1.
          int num1 = item1 == null ? -1 : item1.Id;
          PartnerCacheRow.ContractRow contract = TradeSettings.TradeCacheService.Partner.GetContract(item1.PartCode, _contract);
          if (contract != null && contract.ControlReceivables && (TradeSettings.CreateTradeClient().CommonServices.GetCurrentPartnerRemByContract(num1, contract.Contract, "", new Guid?(PO.ISN)).SummCurr + _summaCredit.Value).RoundAs(2) > contract.ReceivablesLimit)
          {
            // If a system parameter allows exceeding the debt limit, the user must confirm, with
            // No as the default answer. Otherwise the store is refused outright.
            if (Trade.Common.Parameters.ParametersExtensions.AllowExceedDebtLimit(Settings.ParametersService))
            {
              if (MessageBox.Show(string.Format(Trade.Common.Resources.ReceivablesConfirmExceed, contract.Contract.Trim()), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                return false;
            }
            else
            {
              MessageBox.Show(string.Format(Trade.Common.Resources.ReceivablesExceedDenied, _contract), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Hand);
              return false;
            }
          }
        }
      }
      return true;
    }
  }
}
