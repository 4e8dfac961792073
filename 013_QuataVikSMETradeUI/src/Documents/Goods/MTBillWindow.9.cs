/*
 * Handles several actions in the goods bill window. It creates a return from a processed bill
 * picked from a journal. It applies actual-quantity check results and marking selections to the
 * specification rows, and fills POS terminal data from the cash desk cache. It also handles
 * barcode scanner input, the pole display, the close guard, partner card validation and re-pricing
 * when the price list type changes. The handlers share the document object PO, the row list
 * _mtBillList and its grid rows, and header editors such as _date, _partner and _currCode. Most
 * row-changing paths end by recalculating row sums, discounts and document totals, so those calls
 * must stay after the row edits.
 */
using QuataVik.ECRConnector;
using QuataVik.InternetBank.APIClient.Common;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.TorviLia;
using QuataVik.TaxService;
using QuataVik.TaxService.Models;
using CommunityToolkit.Mvvm.Messaging;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Ribbon;
using Microsoft.Win32;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.NavBar;
using Ardalis.SmartEnum;
using System.ComponentModel.DataAnnotations;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

#pragma warning disable 618

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        /// <summary>
        /// Runs only when the user may add MTBillReturn documents; otherwise it throws with the
        /// login name. It needs a valid date, because the journal window is built from it. A row
        /// the user picks in the journal supplies the Guid key of a processed MTBill for the
        /// current partner, and CreateBasedOnDocHelper builds the new return from that key and
        /// DVPID.
        /// </summary>
        private void ReturnBill_Click(object sender, RoutedEventArgs e)
        {
            if (UserAccessService.GetDocumentPermission(DocumentTypeSE.MTBillReturn).AllowAdd)
            {
                if (!_date.DoValidate() || !_date.EditValue.HasValue)
                {
                    // Focus goes to the date editor before the throw, so the user lands on the
                    // empty field when the error is shown.
                    ControlsHelper.SetFocus(_date, true);
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }

                // Guid.Empty means nothing was chosen. It stays that way when the browser is
                // closed without a selection, and then no document is created.
                var documentRef = Guid.Empty;
                var documentsJournal = new DocumentsJournal(this, ReportTypesSE.BillDocument
                                                                    , new HashSet<short>
                                                                      {
                                                                          DocumentTypeSE.MTBill.Value
                                                                      }
                                                                    , false)
                                       {
                                           // The journal looks back 30 days from the bill date up
                                           // to the bill date itself, and only lists processed
                                           // bills of the partner now in the header.
                                           StartDate   = _date.EditValue.Value.AddDays(-30), 
                                           EndDate     = _date.EditValue,
                                           PartnerCode = _partner.Code,
                                           DocState    = DocumentStateSE.Processed.ValueUI
                                       };
                var journalBrowser = new ModalBrowser(documentsJournal, false, true)
                                     {
                                         Owner             = this, 
                                         WindowStartupLocation = WindowStartupLocation.CenterOwner
                                     };
                if (journalBrowser.Show())
                {
                    // The key is read from the journal by the row index the browser reports as
                    // selected.
                    documentRef = (Guid)documentsJournal.KeyMember(journalBrowser.SelectedRowIndex);
                }

                if (documentRef != Guid.Empty)
                {
                    CreateBasedOnDocHelper.CreateDocument(DocumentTypeSE.MTBillReturn, documentRef, DVPID);
                }
            }
            else
            {
                throw new ASException(string.Format(TradeResources.UserCannotCreateBillReturn, LoginService.UserName));
            }
        }

        private void EMarkReceipt_Click(object sender, RoutedEventArgs e)
        {
            EMarkReceipt();
        }

        private void EMarkReceipt()
        {
            MarkingHelpers.ExportEMarkReceipts(this, _readOnlyAfterCheckPrint, false, _storage.Code);
        }

        /// <summary>
        /// Validates the header and saves a new or changed document first; if saving fails, the
        /// check window is never opened. Each confirmed check result with a nonzero variance either
        /// adjusts matching rows (same item ID and unit) or, for rows the user added in the check
        /// window, appends a new row. Discount, buttons and totals are recalculated afterwards even
        /// when the dialog is cancelled.
        /// </summary>
        private void ActualQuantitiesCheck_Click(object sender, RoutedEventArgs e)
        {
            ValidateDocFields();

            if (!PO.StoredInDb || IsChanged)
            {
                if (!SaveDocument(true))
                {
                    return;
                }
            }

            var qcWindow = new ActualQuantitiesCheckWindow(this, _mtBillList, _date.EditValue.Value, _docNum.EditValue.ToString());

            if (qcWindow.ShowDialog().Value)
            {
                foreach (var qcRow in qcWindow.QCResult)
                {
                    // Results with zero variance leave the specification untouched.
                    if (qcRow.VarianceQuantity != 0.00m)
                    {
                        if (!qcRow.UserAdd)
                        {
                            // The loop walks by index because the grid row is fetched with the
                            // same list index, so list item i and grid row i are treated as the
                            // same row.
                            for (int i = 0; i <= _mtBillList.Count - 1; i++)
                            {
                                var row = _mtBillList[i];

                                if (qcRow.MTID == row.ItemID && qcRow.UnitCode == row.UnitCode)
                                {
                                    // The new quantity is the row's current quantity plus the
                                    // variance. For example, 5 with variance -2 gives 3 and takes
                                    // the else branch; 5 with variance -7 gives -2 and takes the
                                    // clamp-to-zero branch.
                                    decimal quantity = row.Quantity + qcRow.VarianceQuantity;

                                    TradeSettings.TradeCacheService.Material.GetItem(qcRow.MTCode);

                                    var MTBillGridRow = (MTBillSpecificationRow) _mtBillGrid.Grid.GetRowByListIndex(i);

                                    // A negative result clamps the row to zero. There is no break
                                    // here, so the loop goes on to later rows with the same item
                                    // and unit.
                                    if (quantity < 0.00m)
                                    {
                                        row.Quantity = 0.00m;

                                        if (MTBillGridRow.ItemType == GoodsTypesSE.Good.Value)
                                        {
                                            // For goods under FEFO, old party selections for this
                                            // grid row are dropped and the new quantity is
                                            // redistributed by expiry date. Without FEFO,
                                            // selections are only cleared and the row is flagged
                                            // as having no party chosen. Services skip party
                                            // handling.
                                            if (_distributByFEFO)
                                            {
                                                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == MTBillGridRow.RowID);
                                                DistributeQtyByExpiredDate(MTBillGridRow.RowID, MTBillGridRow.Storage, MTBillGridRow.ItemCode, MTBillGridRow.UnitCode, row.Quantity);
                                                MTBillGridRow.IsPartySelected = true;
                                            }
                                            else
                                            {
                                                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == MTBillGridRow.RowID);
                                                MTBillGridRow.IsPartySelected = false;
                                            }
                                        }

                                        MTBillGridRow.Quantity = row.Quantity;

                                        // A price is fetched only for non-retail documents or
                                        // services, only when the row price is zero, and only when
                                        // a price list type is set. It is then rounded to the
                                        // price list's rounding degree.
                                        if (!_retail || MTBillGridRow.ItemType == GoodsTypesSE.Service.Value)
                                        {
                                            if (MTBillGridRow.Price == 0.00m && !(_priceListType == ""))
                                            {
                                                MTBillGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, MTBillGridRow.ItemID, MTBillGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);

                                                MTBillGridRow.Price = Methods.RoundPrice(MTBillGridRow.Price, _priceListTypeRoundDgr, true);
                                            }
                                        }

                                        // The row sum is quantity times discounted price rounded
                                        // to two places, for example 3 × 12.50 = 37.50;
                                        // CalculateGridRowSummaAndDiscountSumma then updates the
                                        // rest of the row's amounts through the ref argument.
                                        MTBillGridRow.Summa = (row.Quantity * MTBillGridRow.DiscountPrice).RoundAs(2);

                                        CalculateGridRowSummaAndDiscountSumma(ref MTBillGridRow);

                                        // The variance is replaced by the negative remainder, so
                                        // the next matching row is tested against what is left.
                                        // For example, rows of 2 and 5 with variance -4: the first
                                        // becomes 0 and the variance becomes -2; the second gives
                                        // 5 - 2 = 3 and takes the else branch.
                                        qcRow.VarianceQuantity = quantity;
                                    }
                                    else
                                    {
                                        // In this branch the row takes the actual quantity
                                        // reported by the check window, not the computed sum, and
                                        // the break below stops at the first matching row.
                                        row.Quantity = qcRow.ActualQuantity;

                                        if (MTBillGridRow.ItemType == GoodsTypesSE.Good.Value)
                                        {
                                            if (_distributByFEFO)
                                            {
                                                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == MTBillGridRow.RowID);
                                                DistributeQtyByExpiredDate(MTBillGridRow.RowID, MTBillGridRow.Storage, MTBillGridRow.ItemCode, MTBillGridRow.UnitCode, row.Quantity);
                                                MTBillGridRow.IsPartySelected = true;
                                            }
                                            else
                                            {
                                                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == MTBillGridRow.RowID);
                                                MTBillGridRow.IsPartySelected = false;
                                            }
                                        }

                                        MTBillGridRow.Quantity = row.Quantity;

                                        if (!_retail || MTBillGridRow.ItemType == GoodsTypesSE.Service.Value)
                                        {
                                            if (MTBillGridRow.Price == 0.00m && !(_priceListType == ""))
                                            {
                                                MTBillGridRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType, _vatType, MTBillGridRow.ItemID, MTBillGridRow.UnitCode, _date.EditValue.Value, _currCode.Code);

                                                MTBillGridRow.Price = Methods.RoundPrice(MTBillGridRow.Price, _priceListTypeRoundDgr, true);
                                            }
                                        }

                                        MTBillGridRow.Summa = (row.Quantity * MTBillGridRow.DiscountPrice).RoundAs(2);

                                        CalculateGridRowSummaAndDiscountSumma(ref MTBillGridRow);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A row the user added during the check has no counterpart in the
                            // list. It is appended through AddItemToList, with the variance placed
                            // in _mQty_Weight just before the call.
                            var row = TradeSettings.TradeCacheService.Material.GetItem(qcRow.MTCode);
                            _mQty_Weight = qcRow.VarianceQuantity;
                            AddItemToList(row, qcRow.MTCode, false, 0.0m, qcRow.UnitCode);
                        }
                    }
                }

                // The document is marked changed only when the check dialog was confirmed.
                IsChanged = true;
            }

            // Automatic discount recalculation runs whether or not the dialog was confirmed.
            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
            {
                On_DiscountClick();
            }

            _mtBillGrid.ConfigureButtons();
            CalculateDocumentSumma();
        }

        /// <summary>
        /// Opens the marking selection for the current grid row. A row that is not markable gets an
        /// error for an empty item code, or otherwise an information message, and nothing opens.
        /// Totals, change or payment sum and RowInfoChange are refreshed even when the dialog is
        /// cancelled.
        /// </summary>
        private void SelectMarking_Click(object sender, RoutedEventArgs e)
        {
            if (_mtBillTableView.Grid.CurrentItem == null)
            {
                return;
            }
            
            var currentItem = (MTBillSpecificationRow) _mtBillTableView.Grid.CurrentItem;

            if(currentItem == null)
            {
                return;
            }

            // IsGoodMarkable also reports through markable whether the row should be treated as
            // markable; that value is stored on the row before the window opens.
            if (!MarkingHelpers.IsGoodMarkable(currentItem.ItemCode, _useMarking, currentItem.MarkingList.Count > 0, _date.EditValue.Value, out bool markable))
            {
                if (string.IsNullOrWhiteSpace(currentItem.ItemCode))
                {
                    throw new ASException(CommonResources.ValidateEmptyCode);
                }

                MessageBox.Show(CommonResources.NotMarkable, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            currentItem.IsRowMarkable = markable;
            // Markings from every row, the current one included, are passed to the window
            // alongside the row's own list.
            var UITags = _mtBillList.SelectMany(row => row.MarkingList).ToList();
            var markingWindow = new MarkingSelectWindow(this, _readOnlyAfterCheckPrint, currentItem.IsRowMarkable, currentItem.ItemCode, currentItem.ItemName, currentItem.MarkingList, UITags, currentItem.Quantity);

            if (markingWindow.ShowDialog().Value)
            {
                if (!markingWindow.IsViewOnlyMode)
                {
                    // The row's marking list is replaced wholesale by the window's result, not
                    // merged.
                    currentItem.MarkingList.Clear();

                    foreach (var marking in markingWindow.MarkingList)
                    {
                        currentItem.MarkingList.Add(marking.Marking);
                    }

                    // When more markings were scanned than the quantity, and the material is not
                    // sold by weight or is not found in the cache, the quantity is raised to the
                    // marking count. For example, quantity 2 with 3 markings becomes 3 and goes
                    // through ChangeRowQty.
                    if (currentItem.Quantity < currentItem.MarkingList.Count)
                    {
                        var material = TradeSettings.TradeCacheService.Material.GetItem(currentItem.ItemCode);

                        if (!(material?.IsWeight ?? false))
                        {
                            currentItem.Quantity = currentItem.MarkingList.Count;
                            ChangeRowQty(currentItem);
                        }
                    }

                    ChangeMarkingStatus(currentItem);
                }
            }

            CalcSummAndSummVAT();
            UpdateChangeOrPaySum();
            RowInfoChange?.Invoke(currentItem);
        }

        /// <summary>
        /// Fills the document's POS terminal fields from the first non-cash entry of type 5 for the
        /// selected cash desk. An unknown cash desk resets the fields to "0" and empty strings. A
        /// known desk without a type 5 entry leaves the fields as they were, and
        /// _nonCashPaymentMethod is then not touched.
        /// </summary>
        private void SetPOSTerminalInfo()
        {
            var cash = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code);
            CashCacheRow.NonCashInfo firstBankCardTypeNonCash = null;

            if (cash is not null)
            {
                firstBankCardTypeNonCash = TradeSettings.TradeCacheService.Cash.GetNonCashInfoListByCashCode(_cashDesk.Code).FirstOrDefault(x => x.Type == 5);
            }
            else
            {
                PO.POSTerminalType           = "0";
                PO.BankAcquiring.PartnerCode = "";
                PO.BankAcquiring.ContractCode = "";
                PO.POSTerminalID              = "";
                PO.POSTerminalAddress         = "";
                _nonCashPaymentMethod         = 0;
            }

            //So here we are overwriting default values for PO terminal info with data initiaized from cache
            if (firstBankCardTypeNonCash is not null)
            {
                PO.POSTerminalType  = firstBankCardTypeNonCash.Device;
                PO.POSTerminalID    = firstBankCardTypeNonCash.POSTerminalID;
                PO.POSTerminalAddress = firstBankCardTypeNonCash.POSTerminalAddress;
                PO.BankAcquiring.PartnerCode = firstBankCardTypeNonCash.Partner;
                PO.BankAcquiring.ContractCode = firstBankCardTypeNonCash.Contract;
                _nonCashPaymentMethod         = 0;
            }
        }

        /// <summary>
        /// Raw typed text is accumulated separately from the editor, so the Enter handler can
        /// detect a group separator (U+001D) sent by a scanner.
        /// </summary>
        private void InputValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            _realText += e.Text;
        }

        private void InputValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter with no modifier keys on an editable, non-blank input starts barcode
                // processing. The raw buffer is used when it holds a group separator; otherwise
                // the editor text is used. Either way it is cleaned by CleanScannerSymbols before
                // On_BarCodeEnterClick runs.
                if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None && !_inputValue.IsReadOnly && !string.IsNullOrWhiteSpace(_inputValue.Text))
                {
                    e.Handled = true;
                    _inputValue.Text = MarkingHelper.CleanScannerSymbols(_realText.Contains('\u001d') ? _realText : _inputValue.Text);
                    On_BarCodeEnterClick();
                }
            }
            catch (Exception ex)
            {
                // On any error the error is reported and the raw buffer is emptied, so the next
                // scan does not inherit old characters.
                Settings.ErrorHandler(ex, true);
                _realText = "";
            }
        }

        /// <summary>
        /// Keeps the pole display in step with the total. With no rows it is cleared, and the
        /// argument says whether the partner code is blank; otherwise the total and the row count
        /// are shown.
        /// </summary>
        private void Summa_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_isShowPoleDisplay)
            {
                int RowCount = CalcMTBillListRowCount(false);

                if (RowCount == 0)
                {
                    ClearPoleDisplay(string.IsNullOrWhiteSpace(_partCode));
                }
                else
                {
                    SetTotalInfoToPoleDisplay();
                    SetRowCountInfoToPoleDisplay(RowCount);
                }
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            if (_isShowPoleDisplay && TradeSettings.PoleDisplay != null)
            {
                // The display is cleared only when it is both enabled and present, so closing does
                // not leave the last bill's total on it.
                ClearPoleDisplay(true);
            }

            base.OnClosed(e);
        }

        /// <summary>
        /// Closing proceeds when row changes are allowed, when the document is unchanged, or when
        /// it is not a draft and is either empty or stored. Because &amp;&amp; binds tighter than
        /// ||, a changed draft without that flag is always blocked, and base.OnClosing is skipped
        /// when closing is cancelled.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (_isAllowChangeGoodRowInBill || (PO.State != DocumentStateSE.Draft.Value && (_mtBillList.Count == 0 || PO.StoredInDb) || !IsChanged))
            {
                base.OnClosing(e);
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Without a partner or a contract, only the sales consultant is set from the employee, so
        /// employee must not be null in that case. With both, the card's validity against the bill
        /// date is checked, the card is rejected with an exception when needed, and then the
        /// contract, discount percent and partner code are applied.
        /// </summary>
        private void FillPartnerEmployeeData(PartnerCacheRow partner, PartnerCacheRow.ContractRow contractRow, EmployeeCacheRow employee)
        {
            if (partner == null || contractRow == null)
            {
                _salesConsultant.Code = employee.EmployeeCode;
            }
            else
            {
                // The card is valid when an optional start is on or before the bill date and an
                // optional end is on or after it; a missing bound is not checked.
                _isPartBonusCardValid = (!contractRow.BonusCardValidPeriodStart.HasValue || contractRow.BonusCardValidPeriodStart <= _date.EditValue)
                                        && (!contractRow.BonusCardValidPeriodEnd.HasValue || (contractRow.BonusCardValidPeriodEnd >= _date.EditValue));

                if (ParametersService.ConnectTob2bquatavikDiscountServer())
                {
                    // With a discount server connection, a card without a start date is also
                    // treated as invalid.
                    _isPartBonusCardValid = _isPartBonusCardValid && contractRow.BonusCardValidPeriodStart.HasValue;
                }

                // Documents already stored or deleted skip the cancel and validity checks, so
                // loading them keeps their partner.
                if (!PO.StoredInDb && !(PO.State == DocumentStateSE.Deleted.Value))
                {
                    if (contractRow.BonusCardCanceled)
                    {
                        if (_allowUseBonus && contractRow.IsBonusCard)
                        {
                            throw new ASException(TradeResources.BonusCardIsCanceled);
                        }
                        else
                        {
                            throw new ASException(TradeResources.CardIsCanceled);
                        }
                    }
                    else if (!_isPartBonusCardValid)
                    {
                        // The partner code is cleared before throwing, so an invalid card does not
                        // stay in the header.
                        _partner.Code = "";

                        if (_allowUseBonus && contractRow.IsBonusCard && ParametersService.ConnectTob2bquatavikDiscountServer())
                        {
                            throw new ASException(TradeResources.BonusCardIsNotValidForBSUser);
                        }
                        else if (_allowUseBonus && contractRow.IsBonusCard)
                        {
                            throw new ASException(TradeResources.BonusCardIsNotValid);
                        }
                        else
                        {
                            throw new ASException(TradeResources.CardIsNotValid);
                        }
                    }
                }

                _contract = contractRow.Contract;
                if (_paramUseDiscount)
                {
                    _discountPercent.EditValue = contractRow.Percent;
                }
                _partReadMagneticCard = true;
                _partner.Code = partner.PartCode;
            }

            // The automatic discount recalculation runs for both branches, including when only the
            // consultant was set.
            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
            {
                On_DiscountClick();
            }
        }

        /// <summary>This case can occur when you connect to server and law changes caused
        /// partner can be no longer bonus card holder.</summary>
        private void ValidateBonusCard(PartnerCacheRow partnerCacheRow, PartnerCacheRow.ContractRow contractRow)
        {
            if (!TradeSettings.CreateTradeClient().CommonServices.BonusCardValidation(partnerCacheRow.PartCode, contractRow.Contract, _date.EditValue, ParametersService.ConnectTob2bquatavikDiscountServer()))
            {
                if (contractRow.BonusCardCanceled)
                {
                    _partner.Code = "";
                    if (_allowUseBonus && contractRow.IsBonusCard)
                    {
                        throw new ASException(TradeResources.BonusCardIsCanceled);
                    }
                    else
                    {
                        throw new ASException(TradeResources.CardIsCanceled);
                    }
                }
                else
                {
                    _partner.Code = "";

                    if (_allowUseBonus && contractRow.IsBonusCard && ParametersService.ConnectTob2bquatavikDiscountServer())
                    {
                        throw new ASException(TradeResources.BonusCardIsNotValidForBSUser);
                    }
                    else if (_allowUseBonus && contractRow.IsBonusCard)
                    {
                        throw new ASException(TradeResources.BonusCardIsNotValid);
                    }
                    else
                    {
                        throw new ASException(TradeResources.CardIsNotValid);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when prices were recalculated for a non-blank price list type; a blank
        /// type returns false and changes nothing. When the document already has a nonzero sum and
        /// is not loading, the user must confirm, and the default answer is No.
        /// </summary>
        private bool PriceListTypeEditValueChanged(string priceListType)
        {
            bool sumaEqualsZero = false;
            decimal exchangeRateRate = 1.0m;
            decimal exchangeRateBase = 1.0m;

            if (!string.IsNullOrWhiteSpace(priceListType))
            {
                if (_summa.Value != 0.00m && !IsLoadingDataToControls)
                {
                    if (MessageBox.Show(TradeResources.ValidateChangePrices, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                    {
                        sumaEqualsZero = true;
                    }
                }
                else
                {
                    sumaEqualsZero = true;
                }
            }

            if (sumaEqualsZero)
            {
                // The date drives exchange rate lookup and pricing, so an empty or invalid date
                // stops here with focus on the editor.
                if (!_date.DoValidate() || !_date.EditValue.HasValue)
                {
                    ControlsHelper.SetFocus(_date, true);
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }

                string priceListTypeCurrency;
                string priceListTypeVatType;
                PriceHelper.GetPriceListRowVATType(priceListType, out priceListTypeCurrency, out priceListTypeVatType);
                // For a currency other than AMD, the rate and base for the bill date are stored in
                // PO.ExchangeRate. The rate and base passed to UpdateMTInvoicePrices are the local
                // values, which stay 1.0 as declared.
                if (_currCode.Code != "AMD")
                {
                    var exchangeRatesStruc = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, (DateOnly)_date.EditValue);
                    PO.ExchangeRate.Rate = exchangeRatesStruc.Rate;
                    PO.ExchangeRate.Base = exchangeRatesStruc.Base;
                }

                string roundType = TradeSettings.TradeCacheService.PriceType.GetItem(priceListType).Round;

                UpdateMTInvoicePrices(_date.EditValue.Value, priceListTypeVatType, roundType, exchangeRateRate, exchangeRateBase);

                if (priceListTypeCurrency != Methods.VATAndRetailVATMapping(_vatType, true))
                {
                    VATTypeValidate(priceListTypeCurrency);
                }

                // Outside retail, and only when no discount price list type is set, discounts are
                // recomputed from the header percent over the whole row list.
                if (!_retail && string.IsNullOrWhiteSpace(DiscountPriceListType))
                {
                    CalculateDiscount(_mtBillList, _discountPercent.Value, false, false);
                }

                // Totals are not recalculated while data is being loaded into the controls.
                if (!IsLoadingDataToControls)
                {
                    CalcSummAndSummVAT();
                }
            }

            return sumaEqualsZero;
        }
    }
}
