/*
 * Links a customer return to a base document, fills the buyer's fields from the partner cache,
 * keeps the buyer's part of the sum, and adds goods rows by code or from a goods browser. Choosing
 * a document in the journal raises the key change, which loads the document into _baseISN and
 * _baseDocument and, if the user agrees, calls CreateBasedOnDoc. A partner change fills the buyer
 * fields, rebinds the address and account pickers and recalculates the part sum; a contract change
 * only recalculates it. Entering a code checks it, adds a row through AddMTToList and then
 * recalculates the sums and VAT. AddNewRowInner numbers each row from the shared _maxRowID
 * counter.
 */
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System;
using System.Windows;
using GoodsFilter = QuataVik.SME.Trade.UI.DropDown.GoodsFilter;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// Handlers and helpers that the other pieces of the window call and none of them holds:
    /// the base document, the buyer partner and contract, the code entry and a new goods row.
    /// </summary>
    public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
    {
        /// <summary>
        /// Opens the journal at the drop-down's position. Closing it without a choice cancels the
        /// drop-down, so the current key stays. The cast needs the control's data view to be a
        /// DocumentsJournal.
        /// </summary>
        private void BaseDocument_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            var view = (DocumentsJournal)e.DataView;
            view.DialogTop = e.Top;
            view.DialogLeft = e.Left;
            if (!e.DataView.ShowDialog()) e.Cancel = true;
        }

        private void BaseDocument_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
        {
            // A null key is read as Guid.Empty, so clearing the key and an empty key compare
            // equal. The early return stops the same key from loading the document again and
            // asking the question twice.
            Guid baseISN = e.KeyValue != null ? (Guid)e.KeyValue : Guid.Empty;
            if (baseISN == _baseISN)
                return;
            _baseISN = baseISN;
            // An empty key drops the base document, so the description below is built from null.
            _baseDocument = _baseISN == Guid.Empty ? null : (TradeDocument)Settings.DocumentService.Load(_baseISN, true, false);
            _baseDocumentControl.Text = Helpers.DocumentHelpers.GetDocumentDescription(_baseDocument);
            // The fields and lines are copied only if the user agrees; otherwise only the link is kept.
            if (_baseDocument != null && MessageBox.Show(Trade.Common.Resources.FillUsingBaseQ, Settings.ProgramName,
                MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
            {
                CreateBasedOnDoc();
            }
        }

        private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            // Guid.Empty is the value the key-change handler reads a null key as, so either way
            // the window ends up with no base document.
            _baseDocumentControl.KeyValue = Guid.Empty;
            _baseDocumentControl.DoValidate();
        }

        private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            // Opens the linked document read-only; does nothing when no base document is linked.
            if (_baseISN != Guid.Empty)
                Settings.DocumentService.ShowWindow(_baseISN, Core.UI.Enums.WindowViewMode.View);
        }

        private void PartnerCodeEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // partnerRow stays null when the code is blank or fails validation, and every field
            // below is then set to an empty value.
            PartnerCacheRow partnerRow = null;
            if (!string.IsNullOrWhiteSpace(_buyerContractContainer.PartnerCode.Code) && _buyerContractContainer.PartnerCode.DoValidate())
                partnerRow = TradeSettings.TradeCacheService.Partner.GetItem(_buyerContractContainer.PartnerCode.Code);
            // Read-only buyer name and tax code are kept as they are.
            if (!_buyerName.IsReadOnly)
                _buyerName.Text = partnerRow?.Caption ?? "";
            // These fields are set even when the new value is blank, so a partner change never
            // leaves the previous partner's address, account or names behind.
            _buyerLegalAddress.Text = partnerRow?.Address ?? "";
            _buyerBusinessAddress.Text = partnerRow?.BusinessAddress ?? "";
            _buyerSettlAcc.Code = partnerRow?.SettlAcc ?? "";
            if (!_buyerTaxCode.IsReadOnly)
                _buyerTaxCode.Text = partnerRow?.TaxCode ?? "";
            _buyerMngPost.EditValue = partnerRow?.ManagerPost ?? "";
            _buyerMngName.Text = partnerRow?.ManagerFIO ?? "";
            _buyerChiefAccPost.EditValue = partnerRow?.ChiefaccPost ?? "";
            _buyerChiefAccName.Text = partnerRow?.ChiefaccFIO ?? "";
            _buyerStateRegNum.Text = partnerRow?.PartStateRegister ?? "";
            _buyerIDDocType.Code = partnerRow?.IDDocType ?? "";
            _buyerPassport.Text = partnerRow?.Passport ?? "";
            // The row that was just read is passed on, so BindPartnerDataViews does not look it up
            // again.
            BindPartnerDataViews(partnerRow);
            CalculatePartSumma();
        }

        private void ContractCodeEditValueChanged(object sender, EventArgs e)
        {
            // Runs the same recalculation as a partner change, so the container gets the part sum
            // again after every contract change.
            CalculatePartSumma();
        }

        private void BindPartnerDataViews(PartnerCacheRow partnerCacheRow = null)
        {
            // Same check as in PartnerCodeEditValueChanged; a blank code skips DoValidate because
            // of the short-circuit.
            if (!string.IsNullOrWhiteSpace(_buyerContractContainer.PartnerCode.Code) && _buyerContractContainer.PartnerCode.DoValidate())
            {
                // Looks the partner up only when the caller passed no row.
                partnerCacheRow ??= TradeSettings.TradeCacheService.Partner.GetItem(_buyerContractContainer.PartnerCode.Code, true);
                _buyerBusinessAddress.ItemsSource = TradeSettings.TradeCacheService.Partner.GetAllBusinessAddresses(partnerCacheRow);
                _buyerSettlAcc.DataView = new PartnerAccountInBank(partnerCacheRow.PartCode);
            }
            else
            {
                // A blank or invalid code empties the address list and gives the account picker a
                // view for an empty partner code.
                _buyerBusinessAddress.ItemsSource = null;
                _buyerSettlAcc.DataView = new PartnerAccountInBank("");
            }
        }

        /// <summary>
        /// The buyer's part is the document total in the national currency less what is refunded
        /// through the register in cash, by card and from the prepayment.
        /// </summary>
        private void CalculatePartSumma()
        {
            // The total is converted by GetSumNNC only when the rate base is non-zero; a zero base
            // leaves it as it is. Example with a zero base: a total of 1000, cash 200, card 100
            // and prepayment 0 gives 700.
            decimal partSum = _totalSumma.Value;
            if (_currExChngRate.Base != 0)
                partSum = Trade.Common.Helpers.PriceHelper.GetSumNNC(_totalSumma.Value, new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate));
            // Nothing stops the result from going below zero; it is passed on as computed.
            partSum -= _ecrReturnByCashSum.Value + _ecrReturnByCardSum.Value + _ecrReturnByPrePaymentSum.Value;
            _buyerContractContainer.CalculatePartSumma(partSum);
        }

        private void FillPartnerEmployeeData(PartnerCacheRow partner, PartnerCacheRow.ContractRow contractRow, EmployeeCacheRow employee)
        {
            // With a partner, contractRow must be non-null, because its contract and currency are
            // read. Without one, only the employee is used, and it must be non-null.
            if (partner != null)
            {
                _buyerContractContainer.PartnerCode.Code = partner.PartCode;
                _buyerContractContainer.Contract.Code = contractRow.Contract;
                _currCode.Code = contractRow.CurrCode;
            }
            else
            {
                _salesConsultant.Code = employee.EmployeeCard;
            }
        }

        private void On_CodeEnterClick()
        {
            // Returns quietly when the button is missing or disabled.
            if (_codeEnter == null || !_codeEnter.IsEnabled) { return; }
            // The result of the validation is not checked; the text is read in any case.
            _barCode.DoValidate();
            try
            {
                string code = _barCode.Text.Trim();
                // An empty code opens a goods browser, which needs a valid document date.
                if (string.IsNullOrWhiteSpace(code))
                {
                    // The date must pass validation and also hold a value.
                    if (!_date.DoValidate() || !_date.EditValue.HasValue)
                    {
                        ControlsHelper.SetFocus(_date, true);
                        throw new ASException(SME.Common.Resources.ValidateEmptyDate);
                    }
                    // The browser lists goods filtered to the Good type.
                    var goodsFilter = new GoodsFilter(true, GoodsTypesSE.Good.Value);
                    ModalBrowser goodsBrowser = new ModalBrowser(goodsFilter)
                    {
                        Owner = this,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };
                    // A cancelled browser clears the code and returns without an error.
                    if (!goodsBrowser.Show())
                    {
                        _barCode.Text = "";
                        ControlsHelper.SetFocus(_barCode, true);
                        return;
                    }
                    // A picked item continues through the same checks as a typed code.
                    code = goodsFilter.ValueMember(goodsBrowser.SelectedRowIndex);
                }
                // The limit applies to the trimmed text. For example, a 21-character code fails
                // with a message that gives the limit 20 and the code.
                if (code.Length > 20)
                    throw new ASException(string.Format(Trade.Common.Resources.ErrMTCodeLen, 20, code));
                var goodsRow = TradeSettings.TradeCacheService.Material.GetItem(code);
                if (goodsRow == null)
                {
                    ControlsHelper.SetFocus(_barCode, true);
                    throw new ASException(string.Format(Trade.Common.Resources.MTEgineInavidMaterial, code));
                }
                // The storage is checked after the goods lookup, so an unknown code is reported
                // before a missing storage.
                if (string.IsNullOrWhiteSpace(_storage.Code))
                {
                    ControlsHelper.SetFocus(_storage);
                    throw new ASException(string.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.Storage));
                }
                // Switches to the tab at _priceListTabControlIndex before the row is added, unless
                // it is already selected.
                if (_tabs.SelectedIndex != _priceListTabControlIndex)
                    _tabs.SelectedContainer = (DXTabItem)_tabs.Items[_priceListTabControlIndex];
                // After the row is added, the code is cleared, the sums and VAT are recalculated,
                // the VAT field is validated, and focus returns to the code for the next entry.
                AddMTToList(goodsRow);
                _barCode.Text = "";
                CalcSummAndSummVAT();
                _vatSumma.DoValidate();
                ControlsHelper.SetFocus(_barCode, true);
            }
            catch (Exception ex)
            {
                // All exceptions end here, including the validation messages thrown above, and
                // none is rethrown. Focus set before a throw stays where it was set.
                Settings.ErrorHandler(ex);
            }
        }

        private void AddNewRowInner(MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1.0m)
        {
            // The row takes the current counter, which is raised only after the row is added. For
            // example, _maxRowID 5 gives row 5 and leaves the counter at 6.
            var row = new MTRetFromCustSpecificationRow(this) { RowID = _maxRowID, DealType = _dealTypeKey };
            FillMTRetFromCustGridRow(row, goodsRow, unitCode, unitBrief, quantity);
            _mtRetFromCustList.Add(row);
            _maxRowID++;
            // Grid row handles are not list indexes, so the handle of the appended row is looked
            // up from its list index.
            int rowHandle = _mtRetFromCustGrid.Grid.GetRowHandleByListIndex(_mtRetFromCustList.Count - 1);
            _mtRetFromCustGrid.Grid.RefreshRow(rowHandle);
            // Moves focus to the Quantity cell of the new row.
            SelectCellInGrid(_mtRetFromCustTableView, _mtRetFromCustGrid, rowHandle, "Quantity");
            _mtRetFromCustGrid.ConfigureButtons();
        }
    }
}
