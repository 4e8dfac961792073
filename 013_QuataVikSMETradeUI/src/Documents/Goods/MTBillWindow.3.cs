/*
 * Loads a saved bill into the window's header fields, payment sums and specification grid, decides
 * which bonus, discount, marking, storage and VAT controls are shown, and sets which editors can
 * be changed. LoadDataToControls runs the base load first, copies header values from PO, then
 * rebuilds _mtBillList from PO.MTList. While doing so it totals discount and bonus figures over
 * rows that are not deleted, and those totals decide _storedBonus and the bonus columns.
 * SetControlsReadonly applies the base rules first, then locks everything in View mode, or applies
 * per-field permissions through SetReadOnlyInner otherwise. CreateFormatingList supplies the
 * conditional cell formats for gift rows and, when marking is used, for marked rows.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        /// <summary>
        /// Always returns the gift-icon format and adds three marking formats only when _useMarking
        /// is set, so the list holds either 1 or 4 entries.
        /// </summary>
        private List<AsFormatting> CreateFormatingList()
        {
            var asFormatList = new List<AsFormatting>();

            var CustomFormatt = new UserDefinedFormat() { IconUri = "gift_small_16.svg" };
            var giftItemFormatting = new Core.UI.AsCondititionFormat()
            {
                Expression = "[IsGift] = True",
                FieldName = "ItemCode",
                FormatName = "Custom",
                ApplyToRow = false,
                CustomFormat = CustomFormatt
            };
            // Only the gift format gets IsFixed false; each marking format below sets it to true.
            giftItemFormatting.IsFixed = false;

            asFormatList.Add(giftItemFormatting);

            if (_useMarking)
            {
                // A blue icon on the Quantity cell for markable rows whose quantity is non-zero.
                CustomFormatt = new UserDefinedFormat() { IconUri = "datamatrix_blue_16.svg" };
                var IsRowMarkedFormatting = new Core.UI.AsCondititionFormat()
                {
                    Expression = "[Quantity] <> 0.0m And [IsRowMarkable] = True",
                    FieldName = "Quantity",
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = CustomFormatt
                };
                IsRowMarkedFormatting.IsFixed = true;
                asFormatList.Add(IsRowMarkedFormatting);

                // A red icon on the same Quantity cell for rows with a marking mismatch; a
                // markable row with non-zero quantity and a mismatch satisfies both this and the
                // blue condition.
                CustomFormatt = new UserDefinedFormat() { IconUri = "datamatrix_red_16.svg" };
                var IsRowMarkedWithProblemFormatting = new Core.UI.AsCondititionFormat()
                {
                    Expression = "[MarkingHasMismatch] = True",
                    FieldName = "Quantity",
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = CustomFormatt
                };
                IsRowMarkedWithProblemFormatting.IsFixed = true;
                asFormatList.Add(IsRowMarkedWithProblemFormatting);

                // Colours for the MarkingStatus cell of mismatched rows are picked by theme, with
                // a darker background when the dark theme is on.
                CustomFormatt = !Settings.IsDarkTheme
                    ? new UserDefinedFormat() { ForegroundColor = "#E50000", BackgroundColor = "#FFCCCC" }
                    : new UserDefinedFormat() { ForegroundColor = "#FF6666", BackgroundColor = "#663333" };
                var markedWithProblemFormatting = new Core.UI.AsCondititionFormat()
                {
                    Expression = "[MarkingHasMismatch] = True",
                    FieldName = "MarkingStatus",
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = CustomFormatt
                };
                markedWithProblemFormatting.IsFixed = true;
                asFormatList.Add(markedWithProblemFormatting);
            }

            return asFormatList;
        }

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            _vatType = PO.VATType;
            _ecrCRN = PO.ECRCRN;
            _nonCashPaymentMethod = PO.NonCashPaymentMethod;

            // The payment system block is collapsed only when the cash desk has no active POS
            // terminal and no non-cash payment id is filled; otherwise its visibility is left
            // unchanged.
            if (!POSTerminalHelpers.IsActivePOSTerminal(_cashDesk.Code) &&
               string.IsNullOrWhiteSpace(_nonCashPaymentId.Text))
            {
                _paymentSystemLayout.Visibility = Visibility.Collapsed;
            }


            _paymentAccepted = PO.PaymentAccepted;

            // The contract is assigned before the handler is called directly, so partner-dependent
            // updates see the loaded contract.
            _partner.Code = PO.PartnerContractGroup.PartnerCode;
            _contract = PO.PartnerContractGroup.ContractCode;
            Partner_EditValueChanged();

            _prepaymentPartnerCode = PO.PrepaymentGroup.PartnerCode;
            _prepaymentContractCode = PO.PrepaymentGroup.ContractCode;

            // For AMD the currency editor's layout item is hidden; the explicit cast throws if the
            // parent is not a LayoutItemWithRequired.
            if (_currCode.Code == "AMD")
            {
                ((LayoutItemWithRequired)_currCode.Parent).Visibility = Visibility.Collapsed;
            }

            _summaCash.Value = PO.SummaCash ?? decimal.Zero;

            // An empty value leaves the window's current price list type untouched.
            if (PO.PriceListType != "")
            {
                _priceListType = PO.PriceListType;
            }
            if (PO.DiscountPriceListType != "")
            {
                _discountPriceListType = PO.DiscountPriceListType;
            }

            // A missing added bonus counts as zero; the change or pay sum is recalculated only
            // after cash and bonus sums are loaded.
            _sumAddBonus = PO.SumAddedBonus ?? decimal.Zero;
            UpdateChangeOrPaySum();

            // If the contract is not in the cache, the bonus-card flag and the percent-or-point
            // value keep whatever they held before.
            var _mPartnerContractCache = TradeSettings.TradeCacheService.Partner.GetContract(PO.PartnerContractGroup.PartnerCode,
                PO.PartnerContractGroup.ContractCode);
            if (_mPartnerContractCache != null)
            {
                //BonusCard кэш
                _isPartContractWithBonus = _mPartnerContractCache.IsBonusCard;
                // Percent bonus types take the contract's Bonus value; any other type takes its
                // Point value.
                if (_bonusType == BonusTypeSE.ByPercent.Value)
                {
                    _partContractBonusPercentOrPoint = _mPartnerContractCache.Bonus;
                }
                else
                {
                    _partContractBonusPercentOrPoint = _mPartnerContractCache.Point;
                }
            }

            // Each of these optional sum fields is shown when it holds a non-zero amount; none is
            // collapsed here.
            if (_summaPlCard.Value != decimal.Zero)
            {
                ((LayoutItemWithRequired)_summaPlCard.Parent).Visibility = Visibility.Visible;
            }

            if (_summaCredit.Value != decimal.Zero)
            {
                ((LayoutItemWithRequired)_summaCredit.Parent).Visibility = Visibility.Visible;
            }

            if (_summaPrePayment.Value != decimal.Zero)
            {
                ((LayoutItemWithRequired)_summaPrePayment.Parent).Visibility = Visibility.Visible;
            }

            if(_addedBonus.Value != decimal.Zero)
            {
                ((LayoutItemWithRequired)_addedBonus.Parent).Visibility = Visibility.Visible;
            }

            //--------------------Լրացման մասը

            _mtBillList.Clear();

            // Absolute values are summed, so a row with UsedBonus -5 and another with 3 give 8;
            // these totals only feed _storedBonus below.
            decimal facticallyUsedBonusSum = decimal.Zero;
            decimal facticallyAccumulatedBonus = decimal.Zero;

            // Set before rows are added; this method does not reset it.
            _focusedRowHandleChangedEvent.HandleOnLoadingDocumentToControls = true;
            foreach (var detail in PO.MTList)
            {
                var specificationRow = new MTBillSpecificationRow()
                {
                    RowID = detail.RowID,
                    ItemID = detail.ItemID,
                    ItemType = detail.ItemType,
                    Storage = detail.Storage,
                    BarCode = detail.BarCode,
                    ItemCode = detail.ItemCode,
                    ItemName = detail.ItemName,
                    UnitCode = detail.UnitCode,
                    UnitBrief = detail.UnitBrief,
                    Quantity = detail.Quantity,
                    Price = detail.Price,
                    Discount = detail.Discount,
                    DiscountPrice = detail.DiscountPrice,
                    Summa = detail.Summa,
                    DiscountSumma = detail.DiscountSumma,
                    VAT = detail.VAT != null ? detail.VAT.Value : null,
                    AccumulatedBonus = detail.AccumulatedBonus,
                    RowDescription = detail.RowDescription,
                    IsRowMarkable = detail.IsRowMarkable,
                    MarkingStatus = detail.MarkingStatus,
                    MarkingList = detail.MarkingList,
                    IsGift = detail.IsGift,
                    IsDeleted = detail.IsDeleted,
                    IsStorageRequired = detail.IsStorageRequired,
                    IsPartySelected = detail.IsPartySelected,
                    UsedBonus = detail.UsedBonus,
                    RowISN = detail.RowISN
                };
                // Deleted rows still go into the grid but add nothing to the discount and bonus
                // totals.
                if (!detail.IsDeleted)
                {
                    _usedDiscount += Math.Abs(detail.Discount);
                    facticallyUsedBonusSum += Math.Abs(detail.UsedBonus);
                    facticallyAccumulatedBonus += Math.Abs(detail.AccumulatedBonus);
                }

                // When loading from the designer, stored marking codes are dropped before the
                // row's marking status is recalculated.
                if (_viewMode == WindowViewMode.LoadFromDesigner && specificationRow.MarkingList != null)
                    specificationRow.MarkingList.Clear();

                ChangeMarkingStatus(specificationRow);

                _mtBillList.Add(specificationRow);
            }

            _mtBillGrid.Grid.RefreshData();
            _maxRowID = PO.MaxRowID;

            if (_mtBillList.Count > 0)
            {
                // Only non-blank storages are counted: storages "A", "A" and blank give 1 and
                // leave the column as it was, while "A" and "B" give 2 and show it. Nothing here
                // hides the column.
                var differentStoragesCount = _mtBillList
                    .Where(row => !string.IsNullOrWhiteSpace(row.Storage))
                    .Select(row => row.Storage).Distinct().Count();
                if (differentStoragesCount > 1)
                {
                    _storageCol.Visible = true;
                    _storageCol.ShowInColumnChooser = true;
                    _isShowStorageColInMTBill = true;
                }
            }
            _mtBillGrid.ItemsSource = _mtBillList;

            // Bonus is treated as used when it is allowed, paid, used in a row or accumulated in a
            // row.
            _storedBonus = _allowUseBonus || _summaPayByBonus.Value != decimal.Zero ||
                          facticallyUsedBonusSum != decimal.Zero || facticallyAccumulatedBonus != decimal.Zero;

            //Данные JLogs
            _discountLogsList.Clear();
            foreach (var item in PO.DiscountLogsList)
            {
                _discountLogsList.Add(item);
            }

            // Each bonus column needs both its own display setting and _storedBonus; the column
            // chooser entry follows the column's visibility.
            _accumulatedBonusCol.Visible = _isShowAccumulatedBonusColInMTBill && _storedBonus;
            _accumulatedBonusCol.ShowInColumnChooser = _accumulatedBonusCol.Visible;
            _usedBonusSummCol.Visible = _isShowUsedBonusColInMTBill && _storedBonus;
            _usedBonusSummCol.ShowInColumnChooser = _usedBonusSummCol.Visible;
            // Taken together, the branches show the pay-by-bonus field only when its value is
            // non-zero: a non-zero value makes _storedBonus true, so the first branch cannot hide
            // it.
            if (!_allowUseBonus && Convert.ToDecimal(_summaPayByBonus.EditValue) == decimal.Zero && !_storedBonus)
            {
                ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
            }
            else if (_summaPayByBonus.Value != decimal.Zero)
            {
                ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Visible;
            }
            else
            {
                ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
            }

            //Скидка
            if (_paramUseDiscount || GetDiscountUse())
            {
                // Discount counts as used when the parameter is on or GetDiscountUse reports it;
                // otherwise both discount columns are hidden and dropped from the column chooser.
                _mDiscountUse = true;
                ((LayoutItemWithRequired)_discountPercent.Parent).Visibility = Visibility.Visible;
            }
            else
            {
                _mDiscountUse = false;
                ((LayoutItemWithRequired)_discountPercent.Parent).Visibility = Visibility.Collapsed;
                _discountCol.Visible = false;
                _discountCol.ShowInColumnChooser = false;
                _discountPriceCol.Visible = false;
                _discountPriceCol.ShowInColumnChooser = false;
            }

            // Automatic discounts lock the discount editor and columns. The sum column is locked
            // and unfocusable only when the discount parameter is on; otherwise it is made
            // editable and its focus setting is left unchanged.
            if (_anyAutoDiscountModeIsEnabled)
            {
                _discountPercent.IsReadOnly = true;
                _discountCol.ReadOnly = true;
                _discountCol.AllowFocus = false;
                _discountPriceCol.ReadOnly = true;
                _discountPriceCol.AllowFocus = false;
                if (_paramUseDiscount)
                {
                    _summaCol.ReadOnly = true;
                    _summaCol.AllowFocus = false;
                }
                else
                {
                    _summaCol.ReadOnly = false;
                }
            }

            //--------------------Место для Marking------------------//
            if (_useMarking || GetMarkingUse())
            {
                // Marking column and selection button are shown when marking is on; nothing here
                // hides them.
                _rowMarkingListCol.Visible = true;
                _rowMarkingListCol.ShowInColumnChooser = true;
                _selectMarking.IsVisible = true;
            }
            //--------------------Место для Marking------------------//

            if (_vatType == "3" || _vatType == "4")
            {
                // VAT types "3" and "4" hide the VAT column.
                _vatCol.Visible = false;
                _vatCol.ShowInColumnChooser = false;
            }


            //Если весь документ заведен на основании установки значения во всех строках
            if (PO.BaseISN != Guid.Empty && !PO.StoredInDb &&
                _viewMode != WindowViewMode.LoadFromDesigner)
            {
                // Base-document values are filled only for a new, unsaved bill that has a base
                // document and is not a designer load.
                CreateBasedOnDoc();
            };

            // The jump target gets the document type, the document date as both start and end
            // date, and this document's ISN.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };
        }

        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();
            if (_viewMode == WindowViewMode.View)
            {
                // View mode disables all controls. For online documents, ECR check printing stays
                // enabled only while the check number is blank or equals the literal XXXXXXXX.
                SetControlsDisabledAndReadOnly();
                if (!IsOfflineDoc)
                    _printECRCheck.IsEnabled = string.IsNullOrWhiteSpace(_ecrCheckNum.Text) || _ecrCheckNum.Text == "XXXXXXXX";
            }

            else
            {
                // Edit modes apply the per-field rules first, then the online-mode restrictions.
                SetReadOnlyInner();
                SetOnlineModeDocReadOnlyControls();
            }
        }

        private void SetReadOnlyInner()
        {
            // Sums, check numbers and currency are always read-only here; cash sum is editable
            // only when no automatic discount mode is on.
            _date.IsReadOnly = !_allowChangeDate;
            _ecrCheckNum.IsReadOnly = true;
            _prePaymentECRCheckNum.IsReadOnly = true;
            _nonCashPaymentId.IsReadOnly = true;
            _currCode.IsReadOnly = true;
            _cashierShift.IsReadOnly = true;
            _summa.IsReadOnly = true;
            _addedBonus.IsReadOnly = true;
            _summaCash.IsReadOnly = _anyAutoDiscountModeIsEnabled;
            _summaPlCard.IsReadOnly = true;
            _summaPayByBonus.IsReadOnly = true;
            _summaCredit.IsReadOnly = true;
            _summaPrePayment.IsReadOnly = true;
            _summaChange.IsReadOnly = true;
            _owner.IsReadOnly = !Settings.ParametersService.AllowChangeOwnerInMTBill();

            // In full mode, each header field follows its change permission. The partner is also
            // locked once an ECR check number exists.
            if (!_mtBillSimpleMode)
            {
                _storage.IsReadOnly = !_isAllowChangeStorageInBill;
                _cashDesk.IsReadOnly = !_isAllowChangeCashInBill;
                _partner.IsReadOnly = !_isAllowChangeBuyerInBill || !string.IsNullOrWhiteSpace(_ecrCheckNum.Text);
                _printPartnerTinOnCheck.IsReadOnly =
                    !Settings.ParametersService.AllowChangePrintExpJustifyingCheckInMTBill();
                _salesConsultant.IsReadOnly = !_isAllowChangeSaleConsultantInBill;
                _discountPercent.IsReadOnly = !_isAllowChangeDiscountInBill;
                _docNum.IsReadOnly = !_isAllowChangeDocNumberInBill;
                _comment.IsReadOnly = !Settings.ParametersService.AllowChangeCommentInMTBill();
            }
            else
            {
                // Simple mode locks cash desk, number and date; the date lock overrides the
                // _allowChangeDate setting applied at the top of this method.
                _cashDesk.IsReadOnly = true;
                _docNum.IsReadOnly = true;
                _date.IsReadOnly = true;
            }
        }
    }
}
