/*
 * Fills a sales-bill return window from its stored document and then decides which controls the
 * user may edit. LoadDataToControls copies header values from PO into window fields. It loads the
 * base bill, which is the bill this return is based on, to take its payment split. It rebuilds the
 * grid rows from the document's specification list and adds up discount and bonus totals along the
 * way. Those totals, together with settings flags, then decide which columns and payment fields
 * are visible. SetControlsReadonly chooses between locking almost every control in view mode and
 * applying per-setting read-only rules in the other modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using static QuataVik.SME.Core.UI.Settings;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
{
    protected override void LoadDataToControls()
    {
        // The inherited loading runs first, and the values in this method are read from PO after
        // it.
        base.LoadDataToControls();
        _vatType = PO.VATType;
        _nonCashPaymentMethod = PO.NonCashPaymentMethod;
        _mBaseISN = PO.BaseISN;
        // An empty BaseISN means there is no base bill, so BaseDocument becomes null and the base
        // payment fields below keep their current values.
        if (_mBaseISN == Guid.Empty)
        {
            BaseDocument = null;
        }
        else if (IsOfflineDoc)
        {
            // Offline documents come from the local database; all others come from
            // DocumentService.
            BaseDocument = (TradeDocument)LocalDBDocumentService.Load(_mBaseISN);
        }
        else
        {
            BaseDocument = (TradeDocument)DocumentService.Load(_mBaseISN, true, false);
        }

        if (BaseDocument != null)
        {
            // The cast assumes the base document is an MTBill; any other document type would throw
            // InvalidCastException here.
            MTBill mtBill = (MTBill)BaseDocument;
            _baseECRSummPLCard = mtBill.SummaPlCard.Value;
            // The cash base excludes bonus added on the bill. For example, SummaCash 10000 with
            // SumAddedBonus 500 gives a base of 9500.
            _baseECRSummCash = mtBill.SummaCash.Value - mtBill.SumAddedBonus.Value;
            _baseECRSummPrePayment = mtBill.SummaPrePayment.Value;
            _baseECRSummCredit = mtBill.SummaCredit.Value;
        }

        // When the currency code is "AMD", the currency field's whole layout item is hidden.
        if (_currCode.Code == "AMD")
        {
            ((LayoutItemWithRequired)_currCode.Parent).Visibility = Visibility.Collapsed;
        }

        _prePaymentECRCheckNum.Text = PO.PrePaymentECRCheckNum;
        _basePrePaymentECRCheckNum = PO.BasePrePaymentECRCheckNum;
        _partner.Code = PO.PartnerContractGroup.PartnerCode;
        _contract = PO.PartnerContractGroup.ContractCode;
        // The prepayment partner and contract are kept apart from the document's main partner and
        // contract.
        _prepaymentPartnerCode = ((MTReturnFromCustomerBase)PO).PrepaymentGroup.PartnerCode;
        _prepaymentContractCode = ((MTReturnFromCustomerBase)PO).PrepaymentGroup.ContractCode;
        // If no contract is found, the bonus-card flag and contract currency keep whatever values
        // they already had.
        PartnerCacheRow.ContractRow contract = TradeSettings.TradeCacheService.Partner.GetContract(PO.PartnerContractGroup.PartnerCode, PO.PartnerContractGroup.ContractCode, false);
        if (contract != null)
        {
            _isPartContractWithBonus = contract.IsBonusCard;
            _contractCurrency = contract.CurrCode;
        }

        // Each payment field is made visible only when its value is nonzero. A zero value leaves
        // its visibility unchanged rather than collapsing it.
        if (_summaPlCard.Value != 0m)
        {
            ((LayoutItemWithRequired)_summaPlCard.Parent).Visibility = Visibility.Visible;
        }

        if (_summaCredit.Value != 0m)
        {
            ((LayoutItemWithRequired)_summaCredit.Parent).Visibility = Visibility.Visible;
        }

        if (_summaPrePayment.Value != 0m)
        {
            ((LayoutItemWithRequired)_summaPrePayment.Parent).Visibility = Visibility.Visible;
        }

        // The cash field shows the cash returned plus the change. For example, 9000 returned with
        // 1000 change shows 10000.
        _summaCash.Value = ((MTReturnFromCustomerBase)PO).ECRReturnByCashSum + PO.SummaChange;
        _mtBillReturnList.Clear();
        // This flag is set before rows are added and is not cleared in this method.
        _focusedRowHandleChangedEvent.HandleOnLoadingDocumentToControls = true;
        foreach (MTReturnFromCustomerBase.MTRetFromCustSpecificationRow mtList in ((MTReturnFromCustomerBase)PO).MTList)
        {
            // Each stored specification row is copied into a grid row tied to this window.
            MTRetFromCustSpecificationRow mtRetFromCustSpecificationRow = new MTRetFromCustSpecificationRow(this)
            {
                RowID = mtList.RowID.Value,
                ItemID = mtList.ItemID.Value,
                ItemType = mtList.ItemType,
                Storage = mtList.Storage,
                BarCode = mtList.BarCode,
                ItemCode = mtList.ItemCode,
                ItemName = mtList.ItemName,
                UnitCode = mtList.UnitCode,
                UnitBrief = mtList.UnitBrief,
                Quantity = mtList.Quantity.Value,
                BeginPrice = mtList.BeginPrice.Value,
                Price = mtList.Price.Value,
                Discount = mtList.Discount.Value,
                DiscountPrice = mtList.DiscountPrice.Value,
                Summa = mtList.Summa.Value,
                DiscountSumma = mtList.DiscountSumma.Value,
                IsRowMarkable = mtList.IsRowMarkable,
                VAT = mtList.VAT.Value,
                AccumulatedBonus = mtList.AccumulatedBonus.Value,
                RowDescription = mtList.RowDescription,
                MarkingStatus = mtList.MarkingStatus,
                MarkingList = mtList.MarkingList,
                IsGift = mtList.IsGift.Value,
                IsDeleted = mtList.IsDeleted.Value,
                IsStorageRequired = mtList.IsStorageRequired.Value,
                IsPartySelected = mtList.IsPartySelected,
                UsedBonus = mtList.UsedBonus.Value
            };
            // Deleted rows add nothing to the totals. Math.Abs makes negative stored values count
            // by size, so a Discount of -200 adds 200 to _usedDiscount.
            if (!mtList.IsDeleted.Value)
            {
                _usedDiscount += Math.Abs(mtList.Discount.Value);
                _usedBonus += Math.Abs(mtList.UsedBonus.Value);
                _accumulatedBonus += Math.Abs(mtList.AccumulatedBonus.Value);
            }

            // In Auto view mode the row's marking list is emptied before its marking status is
            // set.
            if (_viewMode == WindowViewMode.Auto)
            {
                mtRetFromCustSpecificationRow.MarkingList.Clear();
            }

            // The marking status is set for each row before the row joins the grid list.
            ChangeMarkingStatus(mtRetFromCustSpecificationRow);
            _mtBillReturnList.Add(mtRetFromCustSpecificationRow);
        }

        // MaxRowID is taken from the document, not computed from the loaded rows.
        _maxRowID = ((MTReturnFromCustomerBase)PO).MaxRowID;
        UpdateChangeOrPaySum();
        // _storedBonus is true when any non-deleted row carried used or accumulated bonus. It
        // controls both bonus columns and the bonus payment field below.
        _storedBonus = _usedBonus > 0m || _accumulatedBonus > 0m;
        _usedBonusSummCol.Visible = _storedBonus;
        _usedBonusSummCol.ShowInColumnChooser = _storedBonus;
        _accumulatedBonusCol.Visible = _storedBonus;
        _accumulatedBonusCol.ShowInColumnChooser = _storedBonus;
        if (_mtBillReturnList.Count > 0)
        {
            // The storage column is shown only when the rows use more than one distinct non-blank
            // storage. Storages "A", "A" and "" give one distinct value, so the column keeps its
            // current state.
            if (_mtBillReturnList.Where((MTRetFromCustSpecificationRow row) => !string.IsNullOrWhiteSpace(row.Storage)).Select((MTRetFromCustSpecificationRow row) => row.Storage).Distinct()
                    .Count() > 1)
            {
                _storageCol.Visible = true;
                _storageCol.ShowInColumnChooser = true;
                _isShowStorageColInMTBill = true;
            }
        }

        // The grid is bound only after the row list is fully built.
        _mtBillReturnGrid.ItemsSource = _mtBillReturnList;
        // Across the three branches, the bonus payment field ends up visible exactly when its
        // value is nonzero. A zero value collapses it even when _storedBonus is true.
        if (_summaPayByBonus.Value == 0m && !_storedBonus)
        {
            ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
        }
        else if (_summaPayByBonus.Value != 0m)
        {
            ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Visible;
        }
        else
        {
            ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
        }

        // With discounts off, the discount and discounted-price columns are hidden and removed
        // from the column chooser.
        if (_useDiscount)
        {
            _mDiscountUse = true;
        }
        else
        {
            _mDiscountUse = false;
            _discountCol.Visible = false;
            _discountCol.ShowInColumnChooser = false;
            _discountPriceCol.Visible = false;
            _discountPriceCol.ShowInColumnChooser = false;
        }

        // Automatic discount makes both discount columns read-only and unfocusable. The sum column
        // is locked too when discounts are in use; otherwise it is made editable, but its
        // AllowFocus is left unchanged.
        if (_isCalcDiscountAuto)
        {
            _discountCol.ReadOnly = true;
            _discountCol.AllowFocus = false;
            _discountPriceCol.ReadOnly = true;
            _discountPriceCol.AllowFocus = false;
            if (_useDiscount)
            {
                _summaCol.ReadOnly = true;
                _summaCol.AllowFocus = false;
            }
            else
            {
                _summaCol.ReadOnly = false;
            }
        }

        // VAT types "3" and "4" hide the VAT column.
        if (_vatType == "3" || _vatType == "4")
        {
            _vatCol.Visible = false;
            _vatCol.ShowInColumnChooser = false;
        }

        // The partner handler runs after the grid and columns are set up.
        Partner_EditValueChanged(true);
        // A document with a base bill that is not yet stored is refilled from that bill. The bonus
        // visibility steps are then repeated so they reflect _storedBonus as it stands after
        // CreateBasedOnDoc.
        if (PO.BaseISN != Guid.Empty && !PO.StoredInDb)
        {
            CreateBasedOnDoc(false);
            _usedBonusSummCol.Visible = _storedBonus;
            _usedBonusSummCol.ShowInColumnChooser = _storedBonus;
            _accumulatedBonusCol.Visible = _storedBonus;
            _accumulatedBonusCol.ShowInColumnChooser = _storedBonus;
            if (_summaPayByBonus.Value == 0m && !_storedBonus)
            {
                ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
            }
            else if (_summaPayByBonus.Value != 0m)
            {
                ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Visible;
            }
            else
            {
                ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
            }
        }

        // The jump-to button gets four values: the document type, the document date used as both
        // start and end, and the ISN of the row to select.
        _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
        {
            new("DocTypeParam", PO.POType.ToString()),
            new("StartDate", ((Document)PO).DocDate.ToString()),
            new("EndDate", ((Document)PO).DocDate.ToString()),
            new("SelectedRowDocISN", PO.ISN.ToString())
        };
    }

    /// <summary>
    /// Runs the base rules first, then either locks nearly everything in view mode or applies the
    /// setting-driven rules in the other modes.
    /// </summary>
    protected override void SetControlsReadonly()
    {
        base.SetControlsReadonly();
        if (_viewMode == WindowViewMode.View)
        {
            SetControlsDisabledAndReadOnly();
            if (!IsOfflineDoc)
            {
                // In online view mode this overrides the earlier disabling of the ECR-check print
                // button. It is enabled when the check number is blank or "XXXXXXXX" and the
                // base-document field is not blank. For example, "XXXXXXXX" with base "B-12"
                // enables it.
                _printECRCheck.IsEnabled = (string.IsNullOrWhiteSpace(_ecrCheckNum.Text) || _ecrCheckNum.Text == "XXXXXXXX") && !string.IsNullOrWhiteSpace(_baseDocument.Text);
            }
        }
        else
        {
            // Setting-driven read-only rules are applied first, then the online-mode rules.
            SetReadOnlyInner();
            SetOnlineModeDocReadOnlyControls();
        }
    }

    /// <summary>
    /// Each control is null-checked before it is changed. Bill printing is the only action this
    /// method enables; every other listed control is made read-only, disabled, or both.
    /// </summary>
    private void SetControlsDisabledAndReadOnly()
    {
        if (_baseDocument != null)
        {
            _baseDocument.IsReadOnly = true;
        }

        if (_ecrCheckNum != null)
        {
            _ecrCheckNum.IsReadOnly = true;
        }

        if (_prePaymentECRCheckNum != null)
        {
            _prePaymentECRCheckNum.IsReadOnly = true;
        }

        if (_inputValue != null)
        {
            // Input-style controls are both made read-only and disabled, so they show as inactive
            // as well as refusing edits.
            _inputValue.IsReadOnly = true;
            _inputValue.IsEnabled = false;
        }

        if (_summaCash != null)
        {
            _summaCash.IsReadOnly = true;
        }

        if (_summaPlCard != null)
        {
            _summaPlCard.IsReadOnly = true;
        }

        if (_summaCredit != null)
        {
            _summaCredit.IsReadOnly = true;
        }

        if (_summaPayByBonus != null)
        {
            _summaPayByBonus.IsReadOnly = true;
        }

        if (_summaPrePayment != null)
        {
            _summaPrePayment.IsReadOnly = true;
        }

        if (_summa != null)
        {
            _summa.IsReadOnly = true;
        }

        if (_summaChange != null)
        {
            _summaChange.IsReadOnly = true;
        }

        if (_increase != null)
        {
            _increase.IsReadOnly = true;
            _increase.IsEnabled = false;
        }

        if (_decrease != null)
        {
            _decrease.IsReadOnly = true;
            _decrease.IsEnabled = false;
        }

        if (_weight != null)
        {
            _weight.IsReadOnly = true;
            _weight.IsEnabled = false;
        }

        if (_discount != null)
        {
            _discount.IsReadOnly = true;
        }

        if (_prices != null)
        {
            _prices.IsReadOnly = true;
            _prices.IsEnabled = false;
        }

        if (_mtFavorites != null)
        {
            _mtFavorites.IsReadOnly = true;
            _mtFavorites.IsEnabled = false;
        }

        if (_selectMarking != null)
        {
            _selectMarking.IsReadOnly = true;
            _selectMarking.IsEnabled = false;
        }

        if (_infoItemName != null)
        {
            _infoItemName.IsReadOnly = true;
            _infoItemName.IsEnabled = false;
        }

        if (_infoFormula != null)
        {
            _infoFormula.IsReadOnly = true;
            _infoFormula.IsEnabled = false;
        }

        if (_hintImage != null)
        {
            _hintImage.IsReadOnly = true;
            _hintImage.IsEnabled = false;
        }

        if (_substitutionInfo != null)
        {
            _substitutionInfo.IsEnabled = false;
            _substitutionInfo.IsReadOnly = true;
        }

        if (_infoDescription != null)
        {
            _infoDescription.IsReadOnly = true;
            _infoDescription.IsEnabled = false;
        }

        if (_itemImage != null)
        {
            _itemImage.IsReadOnly = true;
            _itemImage.IsEnabled = false;
        }

        if (_salePrice != null)
        {
            _salePrice.IsEnabled = false;
        }

        if (_barCodeEnter != null)
        {
            _barCodeEnter.IsEnabled = false;
        }

        if (_codeEnter != null)
        {
            _codeEnter.IsEnabled = false;
        }

        if (_mtListLikeName != null)
        {
            _mtListLikeName.IsEnabled = false;
        }

        if (_qtyEnter != null)
        {
            _qtyEnter.IsEnabled = false;
        }

        if (_printBill != null)
        {
            // Printing the bill stays available even for a locked document.
            _printBill.IsEnabled = true;
        }

        if (_printECRCheck != null)
        {
            _printECRCheck.IsEnabled = false;
        }

        if (_plCardPayment != null)
        {
            _plCardPayment.IsEnabled = false;
        }

        if (_credit != null)
        {
            _credit.IsEnabled = false;
        }

        if (_usePrePayment != null)
        {
            _usePrePayment.IsEnabled = false;
        }

        if (_summaPayCash != null)
        {
            _summaPayCash.IsEnabled = false;
        }

        // Clearing payments is disabled with the other payment actions, so the stored payment
        // split cannot be changed.
        if (_erasePayments != null)
        {
            _erasePayments.IsEnabled = false;
        }

        // The action and journal menus and every toolbar command below are disabled as well.
        if (_barSubItemActions != null)
        {
            _barSubItemActions.IsEnabled = false;
        }

        if (_barSubItemJournals != null)
        {
            _barSubItemJournals.IsEnabled = false;
        }

        if (_barButtonPrintLabel != null)
        {
            _barButtonPrintLabel.IsEnabled = false;
        }

        if (_barButtonImportFromFile != null)
        {
            _barButtonImportFromFile.IsEnabled = false;
        }

        if (_barButtonDocumentSettings != null)
        {
            _barButtonDocumentSettings.IsEnabled = false;
        }

        if (_barButtonJumpTo != null)
        {
            _barButtonJumpTo.IsEnabled = false;
        }

        if (_barButtonMTSalesAnalysis != null)
        {
            _barButtonMTSalesAnalysis.IsEnabled = false;
        }

        if (_barButtonGoodsOperationsJournal != null)
        {
            _barButtonGoodsOperationsJournal.IsEnabled = false;
        }

        if (_barButtonGoodsRetailOperationJournal != null)
        {
            _barButtonGoodsRetailOperationJournal.IsEnabled = false;
        }

        if (_barButtonPartnerOperationJournal != null)
        {
            _barButtonPartnerOperationJournal.IsEnabled = false;
        }

        if (_barButtonBonusOperationJournal != null)
        {
            _barButtonBonusOperationJournal.IsEnabled = false;
        }

        if (_barButtonCashOperationJournal != null)
        {
            _barButtonCashOperationJournal.IsEnabled = false;
        }

        // The connection status item is disabled too, which leaves bill printing as the only
        // enabled item.
        if (_barStatusConnectToDS != null)
        {
            _barStatusConnectToDS.IsEnabled = false;
        }
    }

    /// <summary>
    /// Sets edit permissions from window flags and parameters. Every total and payment field is
    /// locked except cash.
    /// </summary>
    private void SetReadOnlyInner()
    {
        // The date is editable only when _allowChangeDate allows it; simple mode locks it further
        // down regardless.
        _date.IsReadOnly = !_allowChangeDate;
        _ecrCheckNum.IsReadOnly = true;
        _prePaymentECRCheckNum.IsReadOnly = true;
        _currCode.IsReadOnly = true;
        _cashierShift.IsReadOnly = true;
        _summa.IsReadOnly = true;
        // Cash can be edited only when discounts are not calculated automatically.
        _summaCash.IsReadOnly = _isCalcDiscountAuto;
        _summaPlCard.IsReadOnly = true;
        _summaPayByBonus.IsReadOnly = true;
        _summaCredit.IsReadOnly = true;
        _summaPrePayment.IsReadOnly = true;
        _summaChange.IsReadOnly = true;
        // Whether the owner can be changed comes from the parameters service.
        _owner.IsReadOnly = !ParametersExtensions.AllowChangeOwnerInMTBill(ParametersService);
        if (!_mtBillSimpleMode)
        {
            _storage.IsReadOnly = !_isAllowChangeStorageInBill;
            _cashDesk.IsReadOnly = !_isAllowChangeCashInBill;
            // The partner is locked when changing the buyer is not allowed, or when an ECR check
            // number has already been entered.
            _partner.IsReadOnly = !_isAllowChangeBuyerInBill || !string.IsNullOrWhiteSpace(_ecrCheckNum.Text);
            _salesConsultant.IsReadOnly = !_isAllowChangeSaleConsultantInBill;
            _comment.IsReadOnly = !ParametersExtensions.AllowChangeCommentInMTBill(ParametersService);
            _docNum.IsReadOnly = !_isAllowChangeDocNumberInBill;
        }
        else
        {
            _cashDesk.IsReadOnly = true;
            _docNum.IsReadOnly = true;
            _date.IsReadOnly = true;
        }
    }
}
