/*
 * Controls which fields of a customer-return document window can be edited, and keeps the
 * specification list `_mtRetFromCustList` in step with its grid. One method locks a fixed set of
 * header, party, payment and toolbar controls. Another derives read-only flags from the view mode,
 * document state, base document, ECR check number and cash desk. Grid handlers add, duplicate,
 * move, delete and dialog-edit rows, advance `_maxRowID` when rows are created, refresh the grid
 * and recompute totals through `CalcSummAndSummVAT`. When `_baseISN` is non-empty, the dialog add
 * and duplicate handlers do nothing and the grid is set to forbid adding or duplicating rows.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.ECRConnector;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.OtherWindows;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
    {
        #region Methods

        /// <summary>
        /// Locks the window's controls one by one. Each control is null-checked, so one missing
        /// from the current layout is skipped rather than throwing. Editors get IsReadOnly, while
        /// the code entry control and the bar items are turned off through IsEnabled.
        /// </summary>
        private void SetControlsDisabledAndReadOnly()
        {
            if (_codeEnter != null)
                _codeEnter.IsEnabled = false;

            if (_buyerContractContainer != null)
                _buyerContractContainer.IsReadOnly = true;

            if (_salesConsultant != null)
                _salesConsultant.IsReadOnly = true;

            if (_baseDocTaxInvoiceSeria != null)
                _baseDocTaxInvoiceSeria.IsReadOnly = true;
            if (_baseDocTaxInvoiceNumber != null)
                _baseDocTaxInvoiceNumber.IsReadOnly = true;
            if (_baseDocTaxInvoiceDate != null)
                _baseDocTaxInvoiceDate.IsReadOnly = true;

            if (_exportedType != null)
                _exportedType.IsReadOnly = true;
            if (_taxInvoiceSeries != null)
                _taxInvoiceSeries.IsReadOnly = true;
            if (_taxInvoiceNumber != null)
                _taxInvoiceNumber.IsReadOnly = true;
            if (_taxInvoiceDate != null)
                _taxInvoiceDate.IsReadOnly = true;
            if (_comment != null)
                _comment.IsReadOnly = true;

            if (_owner != null)
                _owner.IsReadOnly = true;
            if (_currCode != null)
                _currCode.IsReadOnly = true;
            if (_currExChngRate != null)
                _currExChngRate.IsReadOnly = true;

            if (_vatType != null)
                _vatType.IsReadOnly = true;

            if (_priceListType != null)
                _priceListType.IsReadOnly = true;

            if (_storage != null)
                _storage.IsReadOnly = true;

            // Filtered search, latest purchase price filling and the base prepayment sum get both
            // flags, so they are disabled as well as read-only.
            if (_filteredSearch != null)
            {
                _filteredSearch.IsReadOnly = true;
                _filteredSearch.IsEnabled = false;
            }

            if (_fillLatestPurchasePrices != null)
            {
                _fillLatestPurchasePrices.IsReadOnly = true;
                _fillLatestPurchasePrices.IsEnabled = false;
            }

            if (_vatSumma != null)
                _vatSumma.IsReadOnly = true;
            if (_totalSumma != null)
                _totalSumma.IsReadOnly = true;

            if (_supplierName != null)
                _supplierName.IsReadOnly = true;
            if (_supplierLegalAddress != null)
                _supplierLegalAddress.IsReadOnly = true;
            if (_supplierBusinessAddress != null)
                _supplierBusinessAddress.IsReadOnly = true;
            if (_supplierSettlAcc != null)
                _supplierSettlAcc.IsReadOnly = true;
            if (_supplierTaxCode != null)
                _supplierTaxCode.IsReadOnly = true;
            if (_supplierMngPost != null)
                _supplierMngPost.IsReadOnly = true;
            if (_supplierMngName != null)
                _supplierMngName.IsReadOnly = true;
            if (_supplierChiefAccPost != null)
                _supplierChiefAccPost.IsReadOnly = true;
            if (_supplierChiefAccName != null)
                _supplierChiefAccName.IsReadOnly = true;

            if (_buyerName != null)
                _buyerName.IsReadOnly = true;
            if (_buyerLegalAddress != null)
                _buyerLegalAddress.IsReadOnly = true;
            if (_buyerBusinessAddress != null)
                _buyerBusinessAddress.IsReadOnly = true;
            if (_buyerSettlAcc != null)
                _buyerSettlAcc.IsReadOnly = true;
            if (_buyerTaxCode != null)
                _buyerTaxCode.IsReadOnly = true;
            if (_buyerMngPost != null)
                _buyerMngPost.IsReadOnly = true;
            if (_buyerMngName != null)
                _buyerMngName.IsReadOnly = true;
            if (_buyerChiefAccPost != null)
                _buyerChiefAccPost.IsReadOnly = true;
            if (_buyerChiefAccName != null)
                _buyerChiefAccName.IsReadOnly = true;
            if (_buyerStateRegNum != null)
                _buyerStateRegNum.IsReadOnly = true;
            if (_buyerIDDocType != null)
                _buyerIDDocType.IsReadOnly = true;
            if (_buyerPassport != null)
                _buyerPassport.IsReadOnly = true;
            if (_buyerAdditionalData != null)
                _buyerAdditionalData.IsReadOnly = true;
            if (_buyerShippingMethod != null)
                _buyerShippingMethod.IsReadOnly = true;

            if (_byWhomFio != null)
                _byWhomFio.IsReadOnly = true;
            if (_authorizationNumber != null)
                _authorizationNumber.IsReadOnly = true;
            if (_authorizationDate != null)
                _authorizationDate.IsReadOnly = true;

            if (_trust != null)
                _trust.IsReadOnly = true;
            if (_mediator != null)
                _mediator.IsReadOnly = true;
            if (_machine != null)
                _machine.IsReadOnly = true;
            if (_chief != null)
                _chief.IsReadOnly = true;
            if (_allower != null)
                _allower.IsReadOnly = true;
            if (_response != null)
                _response.IsReadOnly = true;

            if (_cashDesk != null)
                _cashDesk.IsReadOnly = true;
            if (_bankAcquiringContainer != null)
                _bankAcquiringContainer.IsReadOnly = true;
            if (_cashierShift != null)
                _cashierShift.IsReadOnly = true;
            if (_baseECRCheckNum != null)
                _baseECRCheckNum.IsReadOnly = true;
            if (_returnECRCheckNum != null)
                _returnECRCheckNum.IsReadOnly = true;
            if (_ecrCheckNum != null)
                _ecrCheckNum.IsReadOnly = true;
            if (_returnECRTotalSum != null)
                _returnECRTotalSum.IsReadOnly = true;
            if (_ecrReturnByCardSum != null)
                _ecrReturnByCardSum.IsReadOnly = true;
            if (_ecrReturnByCashSum != null)
                _ecrReturnByCashSum.IsReadOnly = true;
            if (_ecrReturnByPrePaymentSum != null)
                _ecrReturnByPrePaymentSum.IsReadOnly = true;
            if (_baseECRByPrePaymentSum != null)
            {
                _baseECRByPrePaymentSum.IsReadOnly = true;
                _baseECRByPrePaymentSum.IsEnabled = false;
            }
            if (_baseECRByCardSum != null)
                _baseECRByCardSum.IsReadOnly = true;
            if (_baseECRByCashSum != null)
                _baseECRByCashSum.IsReadOnly = true;

            // Bar items are switched off through IsEnabled only, which leaves journal, label,
            // jump-to and analysis commands unavailable.
            if (_barSubItemJournals != null)
                _barSubItemJournals.IsEnabled = false;

            if (_barButtonPrintLabel != null)
                _barButtonPrintLabel.IsEnabled = false;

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
        }

        /// <summary>
        /// Recomputes read-only flags for the header editors, the grid and the payment fields.
        /// Unlike SetControlsDisabledAndReadOnly it has no null checks, so every control it touches
        /// must already exist when it is called.
        /// </summary>
        private void SetOnlineModeDocReadOnlyControls()
        {
            // The form is locked only in View mode for a document that is neither Draft nor
            // Deleted. For example, View mode on a Draft document leaves the fields editable, and
            // any other view mode never locks them here.
            bool draftOrDeletedState = (State == DocumentStateSE.Draft) || (State == DocumentStateSE.Deleted);
            bool isReadOnlyForm = (_viewMode == WindowViewMode.View) && (!draftOrDeletedState);

            _date.IsReadOnly = isReadOnlyForm;
            _baseDocumentControl.IsReadOnly = isReadOnlyForm;
            _currCode.IsReadOnly = isReadOnlyForm;
            // The exchange rate also stays read-only whenever the currency code is "AMD", even on
            // an editable form.
            _currExChngRate.IsReadOnly = isReadOnlyForm || (_currCode.Code == "AMD");
            _vatType.IsReadOnly = isReadOnlyForm;
            _dealType.IsReadOnly =isReadOnlyForm;
            _priceListType.IsReadOnly = isReadOnlyForm;
            _storage.IsReadOnly = isReadOnlyForm;
            _barCode.IsReadOnly = isReadOnlyForm;
            _codeEnter.IsEnabled = !isReadOnlyForm;

            _mtRetFromCustGrid.IsReadOnly = isReadOnlyForm;

            // ECR check printing is enabled only while the return check number is blank and the
            // base document's POType equals the MTBill value. A null `_baseDocument` yields a null
            // int, which never matches.
            _printECRCheck.IsEnabled = (string.IsNullOrWhiteSpace(_returnECRCheckNum.Text)
                && ((int?)_baseDocument?.POType == DocumentTypeSE.MTBill.Value));

            // These payment fields are only tightened here. A field that is already read-only
            // stays so, and an editable one becomes read-only when printing is unavailable, so a
            // lock set earlier is not undone by this step.
            if (!_ecrReturnByCardSum.IsReadOnly)
                _ecrReturnByCardSum.IsReadOnly = !_printECRCheck.IsEnabled;
            if (!_ecrReturnByCashSum.IsReadOnly)
                _ecrReturnByCashSum.IsReadOnly = !_printECRCheck.IsEnabled;
            if (!_ecrReturnByPrePaymentSum.IsReadOnly)
                _ecrReturnByPrePaymentSum.IsReadOnly = !_printECRCheck.IsEnabled;
            // The acquiring contract follows the partner code's state. Both are set together, and
            // only while the partner code is still editable.
            if (!_bankAcquiringContainer.PartnerCode.IsReadOnly)
            {
                _bankAcquiringContainer.PartnerCode.IsReadOnly = !_printECRCheck.IsEnabled;
                _bankAcquiringContainer.Contract.IsReadOnly = !_printECRCheck.IsEnabled;
            }

            // With a non-empty `_baseISN`, item and unit columns are locked and rows cannot be
            // added or duplicated. Bonus columns are shown and offered in the column chooser only
            // when `_bonusUsed` is true. The early return skips the cash-desk rule and the
            // re-enabling of add and duplicate below.
            if (_baseISN != Guid.Empty)
            {
                _itemCodeCol.ReadOnly = true;
                _unitCodeCol.ReadOnly = true;
                _mtRetFromCustGrid.AllowAdd = false;
                _mtRetFromCustGrid.AllowDuplicate = false;

                _usedBonusSummCol.Visible = _bonusUsed;
                _usedBonusSummCol.ShowInColumnChooser = _bonusUsed;
                _accumulatedBonusCol.Visible = _bonusUsed;
                _accumulatedBonusCol.ShowInColumnChooser = _bonusUsed;

                return;
            }

            // Without a base, the cash sum is editable only when a cash desk code is filled in.
            // This assignment overrides the tightening step above, so it can make the field
            // editable again.
            _ecrReturnByCashSum.IsReadOnly = string.IsNullOrWhiteSpace(_cashDesk.Code);

            _mtRetFromCustGrid.AllowAdd = true;
            _mtRetFromCustGrid.AllowDuplicate = true;
        }

        /// <summary>
        /// Always allows the grid to switch modes.
        /// </summary>
        protected override bool AllowChangeGridMode()
        {
            return true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Totals are recalculated from the remaining rows first, then the grid is refreshed to
        /// show them.
        /// </summary>
        private void MTRetFromCustGrid_DeletedRow(object sender, EventArgs e)
        {
            CalcSummAndSummVAT();
            _mtRetFromCustGrid.Grid.RefreshData();
        }

        private void MTRetFromCustGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            // A new row starts as goods with the header storage code and the current deal type
            // key. Its RowID is taken from `_maxRowID`, which is then incremented. For example,
            // with `_maxRowID` at 5 the row gets RowID 5 and the counter becomes 6.
            _mtRetFromCustList.Add(new MTRetFromCustSpecificationRow(this) { ItemType = _goodsTypes_Goods, Storage = _storage.Code, RowID = _maxRowID, DealType = _dealTypeKey });
            _maxRowID++;

            // The row was appended, so its index in the list is Count - 1, and that index is
            // reported back through e.RowNumber.
            e.RowNumber = _mtRetFromCustList.Count - 1;
        }

        private void MTRetFromCustGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            // The row under RowHandle is cloned into a new row, which then gets a fresh RowID in
            // place of the copied one. If the handle maps to no row, nothing happens.
            MTRetFromCustSpecificationRow sourceRow = (MTRetFromCustSpecificationRow)_mtRetFromCustGrid.Grid.GetRow(e.RowHandle);
            if (sourceRow != null)
            {
                MTRetFromCustSpecificationRow targetRow = new MTRetFromCustSpecificationRow(this);
                sourceRow.Clone(targetRow);
                targetRow.RowID = _maxRowID;

                _mtRetFromCustList.Add(targetRow);

                _maxRowID++;

                // The copy is appended at the end, so its index is Count - 1. The grid is
                // refreshed and the totals are recalculated to include the copy.
                e.NewRowNumber = _mtRetFromCustList.Count - 1;

                _mtRetFromCustGrid.Grid.RefreshData();

                CalcSummAndSummVAT();
            }
        }

        private void MTRetFromCustGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            // The grid row handle is used directly as a list index. Moving is therefore refused
            // with ASException when the grid is sorted or its visible row count differs from the
            // list count, for example while filtered, because the handle would point at a
            // different element.
            if (_mtRetFromCustGrid.Grid.SortInfo.Count > 0 || _mtRetFromCustTableView.Grid.VisibleRowCount != _mtRetFromCustList.Count)
                throw new ASException(QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);

            MTRetFromCustSpecificationRow currentRow = (MTRetFromCustSpecificationRow)_mtRetFromCustGrid.Grid.GetRow(e.RowHandle);
            if (currentRow != null)
            {
                // Removing and reinserting at RowHandle - 1 swaps the row with the one above it.
                // For example, the row at index 3 goes to index 2 and the former index-2 row
                // shifts to 3.
                _mtRetFromCustList.RemoveAt(e.RowHandle);
                _mtRetFromCustList.Insert(e.RowHandle - 1, currentRow);
            }

            _mtRetFromCustGrid.Grid.RefreshData();
        }

        private void MTRetFromCustGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            if (_mtRetFromCustGrid.Grid.SortInfo.Count > 0 || _mtRetFromCustTableView.Grid.VisibleRowCount != _mtRetFromCustList.Count)
                throw new ASException(QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);

            MTRetFromCustSpecificationRow currentRow = (MTRetFromCustSpecificationRow)_mtRetFromCustGrid.Grid.GetRow(e.RowHandle);
            if (currentRow != null)
            {
                // After removal the following row shifts up into RowHandle, so inserting at
                // RowHandle + 1 puts the moved row below it. For example, a row at index 3 lands
                // at index 4.
                _mtRetFromCustList.RemoveAt(e.RowHandle);
                _mtRetFromCustList.Insert(e.RowHandle + 1, currentRow);
            }

            _mtRetFromCustGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Dialog-based adding happens only when `_baseISN` is empty; otherwise the event is
        /// ignored without any message. The date must validate and have a value. Then storage, VAT
        /// type, deal type and price list type must validate, and the check stops at the first
        /// failure with no message from this handler.
        /// </summary>
        private void MTRetFromCustGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
        {
            if (_baseISN == Guid.Empty)
            {
                if (_date.DoValidate()
                    && _date.EditValue.HasValue)
                {
                    if (_storage.DoValidate()
                        && _vatType.DoValidate()
                        && _dealType.DoValidate()
                        && _priceListType.DoValidate())
                    {
                        MTRetFromCustRowAddEditDialog rowAddEditDialog =
                            new MTRetFromCustRowAddEditDialog(DialogWindowMode.NewMode, this, (MTRetFromCustSpecificationRow)null);

                        // The dialog adds the rows itself. This handler only reads AddedRows,
                        // returns early on zero, and otherwise advances the counter, refreshes the
                        // grid and recomputes totals.
                        rowAddEditDialog.Invoke();
                        int addedRows = rowAddEditDialog.AddedRows;

                        if (addedRows == 0)
                            return;

                        // For example, `_maxRowID` of 10 with 3 added rows becomes 13.
                        _maxRowID += addedRows;

                        _mtRetFromCustGrid.Grid.RefreshData();
                        CalcSummAndSummVAT();
                    }
                }

                else
                {
                    // For an invalid or empty date, focus moves to the date editor before the
                    // warning is shown.
                    ControlsHelper.SetFocus(_date, true);
                    QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.ValidateEmptyDate, Common.Resources.ProgramName, MessageBoxButton.OK,
                        MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Works like the dialog add, but seeds the dialog with the row under RowHandle. Only the
        /// date is validated here, not storage, VAT, deal or price list type. A handle with no row
        /// does nothing.
        /// </summary>
        private void MTRetFromCustGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            if (_baseISN == Guid.Empty)
            {
                if (_date.DoValidate()
                    && _date.EditValue.HasValue)
                {
                    MTRetFromCustSpecificationRow currentRow = (MTRetFromCustSpecificationRow)_mtRetFromCustGrid.Grid.GetRow(e.RowHandle);

                    if (currentRow != null)
                    {
                        MTRetFromCustRowAddEditDialog rowAddEditDialog =
                            new MTRetFromCustRowAddEditDialog(DialogWindowMode.NewMode, this, currentRow);

                        rowAddEditDialog.Invoke();
                        int addedRows = rowAddEditDialog.AddedRows;

                        if (addedRows == 0)
                            return;

                        _maxRowID += addedRows;

                        _mtRetFromCustGrid.Grid.RefreshData();
                        CalcSummAndSummVAT();
                    }
                }

                else
                {
                    ControlsHelper.SetFocus(_date, true);
                    QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.ValidateEmptyDate, Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Editing is allowed whether or not `_baseISN` is set. The dialog opens in EditMode or
        /// ViewMode according to e.AllowEdit.
        /// </summary>
        private void MTRetFromCustGrid_EditingRowWithDialog(object sender, DocumentGridEditingRowEventArgs e)
        {
            if (_date.DoValidate()
                && _date.EditValue.HasValue)
            {
                MTRetFromCustSpecificationRow currentRow = (MTRetFromCustSpecificationRow)_mtRetFromCustGrid.Grid.GetRow(e.RowHandle);

                if (currentRow != null)
                {
                    MTRetFromCustRowAddEditDialog rowAddEditDialog =
                        new MTRetFromCustRowAddEditDialog(e.AllowEdit ? DialogWindowMode.EditMode : DialogWindowMode.ViewMode,
                        this, currentRow);

                    // The dialog's Invoke result is converted to a bool and stored in e.RowEdited.
                    e.RowEdited = Convert.ToBoolean(rowAddEditDialog.Invoke());

                    // The grid is refreshed and totals recalculated only when editing was allowed
                    // and the dialog reports a change, so view-only opening leaves the totals
                    // untouched.
                    if (e.AllowEdit && e.RowEdited)
                    {
                        _mtRetFromCustGrid.Grid.RefreshData();
                        CalcSummAndSummVAT();
                    }
                }
            }

            else
            {
                ControlsHelper.SetFocus(_date, true);
                QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.ValidateEmptyDate, Common.Resources.ProgramName, MessageBoxButton.OK,
                    MessageBoxImage.Warning);
            }
        }

        #endregion
    }
}
