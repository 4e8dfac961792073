/*
 * Controls which parts of a bill window can be used, and handles the dropdown buttons in the
 * bill's goods grid. SetControlsDisabledAndReadOnly locks almost every editor, button and toolbar
 * item, but leaves bill printing on. SetOnlineModeDocReadOnlyControls works out editability from
 * the document state, the view mode, the permission flags and whether an ECR check number exists,
 * and stores the main result in _readOnlyAfterCheckPrint. MTBillGrid_ClickDropDown opens a modal
 * browser or selection window for the clicked column and writes the choice back to the event or
 * the row, recalculating price and discount. When it does not return early or throw, it then
 * refreshes the document totals, the change or payment sum and the row's marking status, and
 * raises RowInfoChange.
 */
using QuataVik.SME.Common.Extensions;
using static QuataVik.SME.Common.Extensions.TypeExtensions;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Xpf.Editors.Validation.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Ribbon;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO.Ports;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.Versioning;
using System.Text.Json;
using System.Threading.Channels;
using System.Timers;
using System.Transactions;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Windows;
using GoodsAvailabilityFilter = QuataVik.SME.Trade.UI.DropDown.GoodsAvailabilityFilter;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        #region Region Properties
        /// <summary>
        /// Puts the whole window into a locked state. Each control is null-checked first, so
        /// controls that were never created are skipped. Buttons are disabled, most editors are
        /// made read-only (many are also disabled), and the discount log group is collapsed. Print
        /// bill is the one control that is turned on.
        /// </summary>
        private void SetControlsDisabledAndReadOnly()
        {
            if (_usePrePayment != null)
                _usePrePayment.IsEnabled = false;

            if (_substituteItems != null)
                _substituteItems.IsEnabled = false;

            if (_summaCashButton != null)
                _summaCashButton.IsEnabled = false;

            if (_erasePayments != null)
                _erasePayments.IsEnabled = false;

            if (_eMarkReceipt != null)
                _eMarkReceipt.IsEnabled = false;

            if (_actualQuantitiesCheck != null)
                _actualQuantitiesCheck.IsEnabled = false;

            // This group is hidden rather than disabled, so it takes no space in the layout.
            if (_lgDiscountLogs != null)
                _lgDiscountLogs.Visibility = Visibility.Collapsed;

            if (_salePrice != null)
                _salePrice.IsEnabled = false;

            if (_barCodeEnter != null)
                _barCodeEnter.IsEnabled = false;

            if (_codeEnter != null)
                _codeEnter.IsEnabled = false;

            if (_mtListLikeName != null)
                _mtListLikeName.IsEnabled = false;

            if (_qtyEnter != null)
                _qtyEnter.IsEnabled = false;

            // Enabled on purpose: even in the locked state the bill can still be printed.
            if (_printBill != null)
                _printBill.IsEnabled = true;

            if (_printECRCheck != null)
                _printECRCheck.IsEnabled = false;

            if (_plCardPayment != null)
                _plCardPayment.IsEnabled = false;

            if (_credit != null)
                _credit.IsEnabled = false;

            if (_useBonus != null)
                _useBonus.IsEnabled = false;

            if (_returnBill != null)
                _returnBill.IsEnabled = false;

            if (_printPartnerTinOnCheck != null)
                _printPartnerTinOnCheck.IsEnabled = false;

            if (_discountlogsGrid != null)
                _discountlogsGrid.IsEnabled = false;

            if (_discountLogsTableView != null)
                _discountLogsTableView.IsEnabled = false;

            // These editors get both flags, so they reject input and are also greyed out and
            // unreachable.
            if (_weight != null)
            {
                _weight.IsReadOnly = true;
                _weight.IsEnabled = false;
            }

            if (_infoFormula != null)
            {
                _infoFormula.IsReadOnly = true;
                _infoFormula.IsEnabled = false;
            }

            if (_infoItemName != null)
            {
                _infoItemName.IsReadOnly = true;
                _infoItemName.IsEnabled = false;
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

            if (_inputValue != null)
            {
                _inputValue.IsReadOnly = true;
                _inputValue.IsEnabled = false;
            }

            // The discount and payment sum editors are only made read-only and stay enabled.
            if (_discountPercent != null)
                _discountPercent.IsReadOnly = true;

            if (_summaCash != null)
                _summaCash.IsReadOnly = true;

            if (_summaPlCard != null)
                _summaPlCard.IsReadOnly = true;

            if (_summaCredit != null)
                _summaCredit.IsReadOnly = true;

            if (_summaPayByBonus != null)
                _summaPayByBonus.IsReadOnly = true;

            if (_summaPrePayment != null)
                _summaPrePayment.IsReadOnly = true;

            if (_summa != null)
                _summa.IsReadOnly = true;

            if (_summaChange != null)
                _summaChange.IsReadOnly = true;
            
            if (_addedBonus != null)
                _addedBonus.IsReadOnly = true;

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

            if (_discount != null)
            {
                _discount.IsReadOnly = true;
                _discount.IsEnabled = false;
            }

            if (_complect != null)
            {
                _complect.IsReadOnly = true;
                _complect.IsEnabled = false;
            }

            if (_prices != null)
            {
                _prices.IsReadOnly = true;
                _prices.IsEnabled = false;
            }

            if (_calcBonus != null)
            {
                _calcBonus.IsReadOnly = true;
                _calcBonus.IsEnabled = false;
            }

            if (_addBonus != null)
            {
                _addBonus.IsReadOnly = true;
                _addBonus.IsEnabled = false;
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

            if (_filteredSearch != null)
            {
                _filteredSearch.IsReadOnly = true;
                _filteredSearch.IsEnabled = false;
            }

            // From here on are the bar and ribbon commands for journals, labels, import, settings,
            // navigation and analysis, which are all disabled.
            if (_barSubItemJournals != null)
                _barSubItemJournals.IsEnabled = false;

            if (_barButtonPrintLabel != null)
                _barButtonPrintLabel.IsEnabled = false;

            if (_barButtonImportFromFile != null)
                _barButtonImportFromFile.IsEnabled = false;

            if (_barButtonDocumentSettings != null)
                _barButtonDocumentSettings.IsEnabled = false;

            if (_barButtonJumpTo != null)
                _barButtonJumpTo.IsEnabled = false;

            if (_barButtonMTSalesAnalysis != null)
                _barButtonMTSalesAnalysis.IsEnabled = false;

            if (_barButtonGoodsOperationsJournal != null)
                _barButtonGoodsOperationsJournal.IsEnabled = false;

            if (_barButtonGoodsRetailOperationJournal != null)
                _barButtonGoodsRetailOperationJournal.IsEnabled = false;

            if (_barButtonPartnerOperationJournal != null)
                _barButtonPartnerOperationJournal.IsEnabled = false;

            if (_barButtonBonusOperationJournal != null)
                _barButtonBonusOperationJournal.IsEnabled = false;

            if (_barButtonCashOperationJournal != null)
                _barButtonCashOperationJournal.IsEnabled = false;

            if (_barStatusConnectToDS != null)
                _barStatusConnectToDS.IsEnabled = false;
        }

        /// <summary>
        /// Recomputes which header editors, grid operations and entry controls can be changed. Most
        /// of them follow _readOnlyAfterCheckPrint, and each permission flag decides whether its
        /// editor is touched at all.
        /// </summary>
        private void SetOnlineModeDocReadOnlyControls()
        {
            // Draft and Deleted are grouped so that one check excludes both states.
            var docIsNewStateOrDeleted =
                State == DocumentStateSE.Draft ||
                State == DocumentStateSE.Deleted;
            // True only in EditNew view mode when the document is neither draft nor deleted. The
            // partner, sales consultant and document number editors below use this value directly
            // as IsReadOnly, so when it is true those editors are locked.
            bool documentCanBeEdited = _viewMode == WindowViewMode.EditNew && !docIsNewStateOrDeleted;

            // The lock is set when documentCanBeEdited is true or the document already has a
            // non-blank ECR check number. Example: EditNew view, Draft state and a blank check
            // number give false, so the grid stays editable. The same case with a check number
            // gives true.
            _readOnlyAfterCheckPrint = documentCanBeEdited || !string.IsNullOrWhiteSpace(PO.ECRCheckNum);

            // With auto discount active and no lock, only the discount-related controls are
            // adjusted and the discount percent is forced read-only. The date, storage, grid and
            // entry controls in the else branch are left as they were.
            if (_anyAutoDiscountModeIsEnabled && _readOnlyAfterCheckPrint == false)
            {
                AutoCalcDiscountAdjustControlsAccessibility(false);
                _discountPercent.IsReadOnly = true;
            }
            else
            {
                // The date follows the lock only when date changes are allowed. Otherwise it is
                // always read-only.
                _date.IsReadOnly = _allowChangeDate ? _readOnlyAfterCheckPrint : true;

                // When a permission flag is false, its editor is not assigned here and keeps its
                // earlier read-only state.
                if (_isAllowChangeStorageInBill)
                    _storage.IsReadOnly = _readOnlyAfterCheckPrint;

                if (_isAllowChangeCashInBill)
                    _cashDesk.IsReadOnly = _readOnlyAfterCheckPrint;

                if (_isAllowChangeBuyerInBill)
                    _partner.IsReadOnly = documentCanBeEdited;

                _summaCash.IsReadOnly = _readOnlyAfterCheckPrint;

                if (_isAllowChangeSaleConsultantInBill)
                    _salesConsultant.IsReadOnly = documentCanBeEdited;

                // Adding, editing and duplicating rows need both no lock and the row-change
                // permission. Deleting and reordering only need no lock.
                _mtBillGrid.AllowAdd = !_readOnlyAfterCheckPrint && _isAllowChangeGoodRowInBill;
                _mtBillGrid.AllowEdit = !_readOnlyAfterCheckPrint && _isAllowChangeGoodRowInBill;
                _mtBillGrid.AllowDuplicate = !_readOnlyAfterCheckPrint && _isAllowChangeGoodRowInBill;
                _mtBillGrid.AllowDelete = !_readOnlyAfterCheckPrint;
                _mtBillGrid.AllowMoveUp = !_readOnlyAfterCheckPrint;
                _mtBillGrid.AllowMoveDown = !_readOnlyAfterCheckPrint;
                // Example: with no lock but no row-change permission, every column becomes
                // read-only, while rows can still be deleted and moved.
                foreach (var col in _mtBillGrid.Grid.Columns)
                    col.ReadOnly = _readOnlyAfterCheckPrint || !_isAllowChangeGoodRowInBill;

                // Barcode, code, name search and quantity entry are usable only while the document
                // is not locked.
                _barCodeEnter.IsEnabled = !_readOnlyAfterCheckPrint;
                _codeEnter.IsEnabled = !_readOnlyAfterCheckPrint;
                _mtListLikeName.IsEnabled = !_readOnlyAfterCheckPrint;
                _qtyEnter.IsEnabled = !_readOnlyAfterCheckPrint;

                if (_allowChangeSalePrices)
                    _salePrice.IsEnabled = !_readOnlyAfterCheckPrint;

                if (_isAllowChangeDiscountInBill)
                    _discountPercent.IsReadOnly = _readOnlyAfterCheckPrint;
            }

            // Decides whether the ECR check can be printed. This runs in both branches above and
            // does not use _readOnlyAfterCheckPrint.
            if (_printECRCheck != null)
            {
                // Starts as enabled when the check number text is blank.
                _printECRCheck.IsEnabled = string.IsNullOrWhiteSpace(_ecrCheckNum.Text);
                // The result is then ORed with three more cases: the check number equals this
                // literal; the prepayment check number is blank, the bonus print type parameter is
                // DiscountAndPrePayment and the row bonus plus the added bonus is positive; or the
                // prepayment check number equals the literal. Example: check "123", prepayment
                // blank, DiscountAndPrePayment, row bonus 5 and added bonus 0 give enabled.
                _printECRCheck.IsEnabled = _printECRCheck.IsEnabled ||
                                           _ecrCheckNum.Text == "XXXXXXXX" ||
                                           (string.IsNullOrWhiteSpace(_prePaymentECRCheckNum.Text) &&
                                            QuataVik.SME.Core.UI.Settings.ParametersService.ECRCheckPrintBonusType() ==
                                            PrintBonusTypesSE.DiscountAndPrePayment
                                            && CalcBonusFromRows() + _addedBonusValue > 0) ||
                                           _prePaymentECRCheckNum.Text == "XXXXXXXX";
            }

            // Payments can be erased only while the document is not locked.
            if (_erasePayments != null)
            {
                _erasePayments.IsEnabled = !_readOnlyAfterCheckPrint;
            }

            // As with partner and consultant, the document number takes documentCanBeEdited as its
            // read-only value, and only when the permission allows it.
            if (_isAllowChangeDocNumberInBill)
                _docNum.IsReadOnly = documentCanBeEdited;

            _inputValue.IsReadOnly = _readOnlyAfterCheckPrint;

            // The party and marking columns always stay non-read-only, whatever the lock, but
            // their text cannot be typed. Values come only from the dropdown button, which opens a
            // selection window in MTBillGrid_ClickDropDown. EditSettings must be a
            // ButtonEditSettings, or the cast throws InvalidCastException.
            _partyCol.ReadOnly = false;
            ((ButtonEditSettings)_partyCol.EditSettings).IsTextEditable = false;

            _rowMarkingListCol.ReadOnly = false;
            ((ButtonEditSettings)_rowMarkingListCol.EditSettings).IsTextEditable = false;

            // Printing the partner TIN on the check can no longer be changed once the form shows a
            // check number.
            _printPartnerTinOnCheck.IsReadOnly = !string.IsNullOrWhiteSpace(_ecrCheckNum.Text);
        }

        /// <summary>
        /// Handles a dropdown button click in the goods grid by picking the action from e.Column.
        /// Choices that replace the cell value go back through e.NewValue. Choices that affect
        /// several fields are written straight to the row.
        /// </summary>
        private void MTBillGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            // The row is null when the handle does not map to a MTBillSpecificationRow.
            MTBillSpecificationRow row = _mtBillGrid.Grid.GetRow(e.RowHandle) as MTBillSpecificationRow;

            // Runs for every column: without a valid date no browser opens. Focus moves to the
            // date and an ASException with the empty-date message is thrown.
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                _date.SetFocus(true);
                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
            }

            // The row's own storage wins, and the header storage is the fallback. Only the item
            // code branch uses this value.
            string currentStorage;
            if (row == null || string.IsNullOrWhiteSpace(row.Storage))
                currentStorage = _storage.Code;
            else
                currentStorage = row.Storage;

            #region _itemCodeCol
            if (e.Column == _itemCodeCol)
            {
                // Item availability is filtered by the document date, the chosen storage and the
                // retail flag together with its negation.
                GoodsAvailabilityFilter mtGoodsAvailabiltiy = new GoodsAvailabilityFilter(_date.EditValue.Value,
                    currentStorage, _retail, !_retail);

                ModalBrowser modalBrowser =
                    new ModalBrowser(mtGoodsAvailabiltiy)
                    {
                        LookUpValue = e.Value,
                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top
                    };

                // e.NewValue is set only when the user confirms a selection. Otherwise the cell
                // keeps its value.
                if (modalBrowser.Show())
                    e.NewValue = mtGoodsAvailabiltiy.ValueMember(modalBrowser.SelectedRowIndex);

            }
            #endregion _itemCodeCol
            #region _storageCol
            else if (e.Column == _storageCol)
            {
                // A storage can be chosen only for existing rows whose item is a good.
                if (row == null || row.ItemType != GoodsTypesSE.Good)
                    return;

                Storages storages = new Storages(false, null);
                ModalBrowser modalBrowser =
                    new ModalBrowser(storages)
                    {
                        LookUpValue = e.Value,
                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top
                    };

                if (modalBrowser.Show())
                    e.NewValue = storages.ValueMember(modalBrowser.SelectedRowIndex);

            }
            #endregion _storageCol
            #region _barCodeCol
            else if (e.Column == _barCodeCol)
            {
                if (row == null)
                    return;

                MTBarCodes mTBarCodes = new MTBarCodes(false, true, isShowOnlyInclInPriceList: QuataVik.SME.Core.UI.Settings.ParametersService.ShowMTInclInPrList(), true);
                ModalBrowser modalBrowser =
                    new ModalBrowser(mTBarCodes)
                    {
                        LookUpValue = e.Value,
                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top
                    };

                if (modalBrowser.Show())
                {
                    // The barcode becomes the new cell value, and the browser's comment member
                    // supplies the item code. The material from the cache then fills in the type,
                    // name and id.
                    e.NewValue = mTBarCodes.ValueMember(modalBrowser.SelectedRowIndex);
                    row.ItemCode = mTBarCodes.CommentMember(modalBrowser.SelectedRowIndex);
                    var materialRow = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);

                    row.ItemType = materialRow.Type;
                    row.ItemName = materialRow.Caption;
                    row.ItemID = materialRow.Id;

                    // The full barcode record at the selected index provides the barcode and, when
                    // needed, its unit.
                    var rowMTBarcode = mTBarCodes.Data[modalBrowser.SelectedRowIndex];
                    row.BarCode = rowMTBarcode.BarCode;
                    string unitCode;
                    // Unit choice: a blank barcode takes the record's unit. Otherwise the unit
                    // tied to the barcode in the cache is used, falling back to the material's
                    // base unit when none is found.
                    if (string.IsNullOrWhiteSpace(row.BarCode))
                    {
                        unitCode = rowMTBarcode.QntUnit;
                    }
                    else
                    {
                        TradeSettings.TradeCacheService.Material.GetItemByBarCode(row.BarCode, out unitCode);
                        if (unitCode == null)
                            unitCode = materialRow.Unit;
                    }
                    row.UnitCode = unitCode;
                    // The unit column's dropdown is switched to the units defined for this
                    // material.
                    _unitCodeCol.DataView = new MTQntUnits(materialRow.MTCode);
                    row.VAT = materialRow.VAT;
                    row.Discount = _discountPercent.Value;
                    // For wholesale bills and service rows, the price comes from the price list
                    // service and is rounded to the price list degree. The discount is recomputed
                    // here unless both use-discount and always-auto are on, in which case
                    // On_DiscountClick at the end handles it.
                    if (!_retail || row.ItemType == GoodsTypesSE.Service)
                    {
                        row.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, row.ItemID, row.UnitCode, _date.EditValue.Value, _currCode.Code);
                        row.Price = QuataVik.SME.Trade.Common.Methods.RoundPrice(row.Price, _priceListTypeRoundDgr);
                        if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
                        {
                            CalculateGridRowDiscountPrice(ref row);
                            CalculateGridRowSummaAndDiscountSumma(ref row, row.DiscountPrice == 0);
                        }
                    }
                    else
                    {
                        // For retail goods, the price comes from the first row of the retail
                        // quantity and price provider, using the item, row storage, date and unit
                        // coefficient. If the unit or the rows are missing, the price is left
                        // unchanged.
                        var unit = TradeSettings.TradeCacheService.Material.GetQntUnit(row.ItemID, row.UnitCode);
                        if (unit != null)
                        {
                            var retailQtyAndPriceRequestParam = new MTRetailQtyAndPriceDataProvider.Param()
                            {
                                MTCode = row.ItemCode,
                                Storage = row.Storage,
                                Date = _date.EditValue,
                                UnitCoef = unit.Coef
                            };
                            var retailQtyAndPrice = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).GetRows(retailQtyAndPriceRequestParam);
                            if (retailQtyAndPrice.Count > 0)
                            {
                                var retailPrice = retailQtyAndPrice[0].Price;
                                row.Price = Common.Methods.RoundPrice(retailPrice, _priceListTypeRoundDgr);
                            }
                        }
                        // This branch runs when a price list type is set. With discounts used but
                        // not auto-calculated, the discount price is read straight from the price
                        // list if no discount price list type exists, and the price and discount
                        // percent are derived from each other. If discounts are not used, only the
                        // sums are recalculated.
                        if (!string.IsNullOrWhiteSpace(_priceListType))
                        {
                            if (_paramUseDiscount)
                            {
                                if (!_alwaysCalcDiscountAuto)
                                {
                                    if (string.IsNullOrWhiteSpace(DiscountPriceListType))
                                    {
                                        row.DiscountPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, row.ItemID, row.UnitCode, _date.EditValue.Value, _currCode.Code);
                                        row.DiscountPrice = QuataVik.SME.Trade.Common.Methods.RoundPrice(row.DiscountPrice, _priceListTypeRoundDgr);
                                        if (row.Price == 0)
                                        {
                                            // Discount choice: a nonzero material discount always
                                            // wins, and otherwise the header percent is used.
                                            // Example: header 5 and material 0 give 5, header 0
                                            // and material 7 give 7, header 5 and material 7 give
                                            // 7.
                                            row.Discount = _discountPercent.Value;
                                            if (row.Discount == 0)
                                                row.Discount = materialRow.Discount;
                                            else if (materialRow.Discount != 0)
                                                row.Discount = materialRow.Discount;

                                            // Works back to the full price. Example: DiscountPrice
                                            // 90 and Discount 10 give 90*100/90 = 100.00. With no
                                            // discount, the price equals the discount price.
                                            if (row.Discount != 0)
                                                row.Price = (row.DiscountPrice * 100 / (100 - row.Discount)).RoundAs(2);
                                            else
                                                row.Price = row.DiscountPrice;
                                        }
                                        else
                                            row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
                                        CalculateGridRowSummaAndDiscountSumma(ref row);
                                    }
                                    else
                                    {
                                        CalculateGridRowDiscountPrice(ref row);
                                        CalculateGridRowSummaAndDiscountSumma(ref row, row.DiscountPrice == 0);
                                    }

                                }
                            }
                            else
                                CalculateGridRowSummaAndDiscountSumma(ref row);
                        }
                        else
                        {
                            // When there is no price list type, the discount price and sums are
                            // recomputed unless auto discount handles them later.
                            if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
                            {
                                CalculateGridRowDiscountPrice(ref row);
                                CalculateGridRowSummaAndDiscountSumma(ref row, row.DiscountPrice == 0);
                            }
                        }
                    }

                    // The short unit name is empty when the unit code is not in the cache.
                    var unitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode);
                    row.UnitBrief = unitRow != null ? unitRow.Brief : "";

                    // Goods start with no party chosen (false). For other item types the party
                    // flag is null, meaning it does not apply.
                    if (row.ItemType == GoodsTypesSE.Good)
                        row.IsPartySelected = false;
                    else
                        row.IsPartySelected = null;

                    // With always-auto discounts, the discount for the whole document is
                    // recalculated after the row changes.
                    if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                        On_DiscountClick();
                }
            }
            #endregion _barCodeCol
            #region _priceCol
            else if (e.Column == _priceCol)
            {
                // Prices are picked from a browser only on retail bills. Otherwise this branch
                // does nothing, but the refresh after the branches still runs.
                if (_retail)
                {
                    if (row == null)
                        return;

                    // Rows with ItemID -1 are skipped. Only goods with a known unit get the retail
                    // price browser.
                    if (row.ItemID != -1)
                    {
                        var material = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);
                        if (material.Type == GoodsTypesSE.Good)
                        {
                            var quntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(row.ItemID, row.UnitCode);
                            if (quntUnit != null)
                            {
                                // Lists the retail quantities and prices for the item at this
                                // unit's coefficient, storage and date, and preselects the row's
                                // unit code.
                                MTRetailQtyAndPrice mtQtyAndPriceForRetail = new MTRetailQtyAndPrice(row.ItemCode, quntUnit.Coef, row.Storage, date: _date.EditValue.Value);
                                ModalBrowser modalBrowser =
                                    new ModalBrowser(mtQtyAndPriceForRetail)
                                    {
                                        LookUpValue = row.UnitCode,
                                        Owner = e.Owner,
                                        Left = e.Left,
                                        Top = e.Top
                                    };

                                if (modalBrowser.Show())
                                {
                                    // The chosen price is read from the browser's comment text
                                    // with decimal.Parse and rounded to the price list degree. The
                                    // discount is then updated either per row or through the
                                    // automatic discount.
                                    row.Price = Common.Methods.RoundPrice(decimal.Parse(mtQtyAndPriceForRetail.CommentMember(modalBrowser.SelectedRowIndex)), _priceListTypeRoundDgr);
                                    if (!_paramUseDiscount || !_alwaysCalcDiscountAuto)
                                    {
                                        CalculateGridRowDiscountPrice(ref row);
                                        CalculateGridRowSummaAndDiscountSumma(ref row, row.DiscountPrice == 0);
                                    }
                                    else
                                        On_DiscountClick();
                                }

                            }
                        }
                    }
                }
            }
            #endregion _priceCol
            #region _partyCol
            else if(e.Column == _partyCol)
            {
                // Parties and markings can be selected only for goods rows. Other rows return
                // before the refresh.
                if (row == null || row.ItemType != GoodsTypesSE.Good)
                    return;

                OpenMTSelectPartyWindow(row);              
            }
            #endregion _partyCol
            #region _rowMarkingListCol
            else if (e.Column == _rowMarkingListCol)
            {
                if (row == null || row.ItemType != GoodsTypesSE.Good)
                    return;

                OpenMarkingSelectWindow(row);
            }
            #endregion _rowMarkingListCol
            // Runs after every branch that did not return or throw, including columns with no
            // branch. It recalculates the totals and VAT, updates change or payment, refreshes the
            // row's marking status (the row may be null here), and notifies RowInfoChange
            // subscribers.
            CalcSummAndSummVAT();
            UpdateChangeOrPaySum();
            ChangeMarkingStatus(row);
            RowInfoChange?.Invoke(row);
        }
        #endregion Region Properties
    }
}
