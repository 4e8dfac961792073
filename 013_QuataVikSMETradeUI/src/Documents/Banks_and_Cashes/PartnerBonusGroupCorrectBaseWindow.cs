/*
 * Abstract WPF window for partner bonus group correction documents, generic over the document
 * model T. The editable grid is bound to _partRemList, a collection of
 * PartBonusGroupCorrectSpecificationRow copies. LoadDataToControls fills that collection from
 * PO.PartRemList, and FillDocument copies it back and takes the document total from the amount
 * column's summary. Rows are added, edited and duplicated through
 * PartnerBonusGroupCorrectRowAddEditDialog, which only opens once the date is valid. After a
 * store, when the discount server connection is enabled, AfterStore posts an accumulation
 * transaction for each row whose contract is a bonus card and records the returned transaction
 * ISNs on the document and its rows.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Cache;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using QuataVik.SME.Trade.UI.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using static QuataVik.SME.Core.UI.Settings;
using CoreSettings = QuataVik.SME.Core.UI.Settings;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TradeCommon = QuataVik.SME.Trade.Common;
using XtraEditors = DevExpress.XtraEditors;

namespace QuataVik.SME.Trade.UI.Documents.Banks_and_Cashes
{
    public abstract partial class PartnerBonusGroupCorrectBaseWindow<T> : TradeDocumentWindow<T> where T : PartnerBonusRemGroupCorrectBase, new()
    {
        public PartnerBonusGroupCorrectBaseWindow() { }
        public PartnerBonusGroupCorrectBaseWindow(T doc) : base(doc)
        {
        }

        public DropDownControl _currCode;
        public ExchangeRateControl _currExChngRate;
        public DocumentGridControl _partRemGrid;
        protected TableView _partRemTableView;
        /// <summary>
        /// Grid-side copy of the specification rows and the grid's ItemsSource. It is rebuilt on
        /// every load and read back into PO.PartRemList on every fill, so the grid never edits the
        /// document rows directly.
        /// </summary>
        public ObservableCollection<PartBonusGroupCorrectSpecificationRow> _partRemList;
        protected DocumentGridColumn _partCodeCol;
        protected DocumentGridColumn _contractCol;
        protected DocumentGridColumn _summaCol;
        protected DocumentGridColumn _summaNCCCol;
        protected ComboBoxEditExt _comment;
        protected DropDownControl _owner;

        /// <summary>
        /// The actions and journals sub-items are created here, but the buttons below are not, so
        /// they must be assigned before AddToolbarItems runs.
        /// </summary>
        protected BarSubItem _barSubItemActions = new();
        protected BarSubItem _barSubItemJournals = new();
        protected ReportBarButtonItem _barButtonJumpTo;
        protected ReportBarButtonItem _barButtonPartnerOperationJournal;

        protected override void OnNew()
        {
            base.OnNew();
            // A new document starts with today's host date and the logged-in user as owner, and
            // focus goes to the date when the window is activated.
            _date.EditValue = HostingEnvironment.CurrentDate;
            _owner.Code = LoginService.UserName;
            _setFocusOnActivation = _date;
        }

        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();

            // After saving, a follow-up new document starts with an empty specification and is
            // again owned by the current user.
            _partRemList.Clear();
            _owner.Code = LoginService.UserName;
        }

        protected override void OnEdit()
        {
            base.OnEdit();

            // An existing document opens with focus on the document number instead of the date.
            _setFocusOnActivation = _docNum;
        }

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            // The grid is bound before the collection is refilled; because the source is an
            // ObservableCollection, the Clear and Add calls below are pushed to the grid.
            _partRemGrid.ItemsSource = _partRemList;

            _partRemList.Clear();
            foreach (PartnerBonusRemGroupCorrectBase.PartnerBonusRemSpecificationRow item in PO.PartRemList)
            {
                // Summa and SummaNCC are nullable on the document row and read with .Value, so
                // every stored row needs both amounts set or this throws.
                PartBonusGroupCorrectSpecificationRow newItem = new()
                {
                    PartCode = item.PartCode,
                    PartName = item.PartName,
                    Contract = item.Contract,
                    Summa = item.Summa.Value,
                    SummaNCC = item.SummaNCC.Value
                };
                _partRemList.Add(newItem);
            }
        }

        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);

            // The document's rows are fully replaced by the grid rows, so deleting a row in the
            // grid removes it from the document on save.
            PO.PartRemList.Clear();
            foreach (PartBonusGroupCorrectSpecificationRow item in _partRemList)
            {
                PartnerBonusRemGroupCorrectBase.PartnerBonusRemSpecificationRow newItem = new()
                {
                    PartCode = item.PartCode,
                    PartName = item.PartName,
                    Contract = item.Contract,
                    Summa = item.Summa,
                    SummaNCC = item.SummaNCC,
                };
                PO.PartRemList.Add(newItem);
            }
            // The header total comes from the first total summary defined on the amount column,
            // not from a loop over the rows. Convert.ToDecimal turns a null summary value into 0.
            PO.Summ = Convert.ToDecimal(_summaCol.TotalSummaries[0].Value);
        }

        protected void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // An empty or invalid date only triggers a warning and moves focus back; the value
            // that was entered is kept.
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                ControlsHelper.SetFocus(_date, true);
                MessageBox.Show(SME.Common.Resources.ValidateEmptyDate, ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        protected void PartRemGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            // Quick duplication without a dialog copies the key fields into a new row, lets the
            // source row's Clone fill the target, and appends it.
            PartBonusGroupCorrectSpecificationRow row = (PartBonusGroupCorrectSpecificationRow)_partRemGrid.Grid.GetRow(e.RowHandle);
            if (row != null)
            {
                PartBonusGroupCorrectSpecificationRow newRow = new()
                {
                    PartCode = row.PartCode,
                    PartName = row.PartName,
                    Contract = row.Contract,
                    Summa = row.Summa
                };
                row.Clone(newRow);
                _partRemList.Add(newRow);
                // The copy is always appended, so its row number is the last index: with 3 rows
                // already present the new row gets number 3.
                e.NewRowNumber = _partRemList.Count - 1;
            }
        }

        protected void PartRemTableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            // The contract cell cannot be edited until the row has a partner code that exists in
            // the partner cache, because contracts are looked up per partner.
            if (e.Column == _contractCol && e.Row != null)
            {
                PartBonusGroupCorrectSpecificationRow row = (PartBonusGroupCorrectSpecificationRow)e.Row;
                if (string.IsNullOrWhiteSpace(row.PartCode) || TradeSettings.TradeCacheService.Partner.GetItem(row.PartCode) == null)
                {
                    e.Cancel = true;
                }
            }
        }

        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();

            // Both items are added after the base toolbar items, so they appear after them.
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg", true));
        }

        protected override void AfterStore(StoreRequest sr, bool isNewDocument)
        {
            base.AfterStore(sr, isNewDocument);

            // Draft and Deleted states are treated alike here: in either one no new discount
            // transactions are posted.
            bool isDocDeleted = State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value;

            // All discount-card work depends on the discount server connection parameter; when it
            // is off, storing changes nothing on the server.
            if (ParametersService.ConnectTob2bquatavikDiscountServer())
            {
                if (!isDocDeleted)
                {
                    // A non-empty header TransactionISN means transactions were already posted for
                    // this document, so storing again does not send them a second time.
                    if (PO.TransactionISN == Guid.Empty)
                    {
                        List<Cloud.Client.Discount.CardTransactionRequest> cardsTransactionsRequests = [];
                        foreach (PartnerBonusRemGroupCorrectBase.PartnerBonusRemSpecificationRow row in PO.PartRemList)
                        {
                            // Rows are matched to a contract by partner ID and contract code;
                            // PartID is cast with a null-forgiving operator, so every row must
                            // have a partner ID. Only contracts marked as bonus cards with a card
                            // number produce a request.
                            PartnerCacheRow.ContractRow contract = TradeSettings.TradeCacheService.Partner.GetContract((int)row.PartID!, row.Contract, false);
                            if (contract != null && contract.IsBonusCard && !string.IsNullOrWhiteSpace(contract.DiscountCard))
                            {
                                // Each request carries the whole document as DocInfo, including
                                // the header total PO.Summ, plus a single row with that row's own
                                // amount. Two rows on the same card therefore give two separate
                                // requests.
                                Cloud.Client.Discount.CardTransactionRequest cardTransactionRequest = new()
                                {
                                    CardNumber = contract.DiscountCard,
                                    DocInfo = new Cloud.Client.Discount.CardTransactionRequestDocInfo()
                                    {
                                        ISN = PO.ISN,
                                        Type = Cloud.Client.Discount.DocType.BonusCorr,
                                        Date = PO.DocDate.ToDateTime(),
                                        Number = PO.DocNum,
                                        Amount = PO.Summ!.Value,
                                        CashCode = PO.CashDesk,
                                        ShiftNumber = PO.CashierShiftNumber,
                                        User = LoginService.UserName
                                    },
                                    Rows = [
                                        new Cloud.Client.Discount.CardTransactionRow()
                                        {
                                            // The correction is always sent as an accumulation;
                                            // nothing in this method posts a withdrawal.
                                            Op = Cloud.Client.Discount.OpType.Accumulation,
                                            Amount = row.Summa!.Value,
                                        }
                                    ]
                                };

                                cardsTransactionsRequests.Add(cardTransactionRequest);
                            }
                        }

                        // The service returns a list of responses, and null entries in it are
                        // skipped below.
                        var responses = DiscountServerService.RecordDiscountServerTransactions(cardsTransactionsRequests);
                        foreach (var response in responses)
                        {
                            if (response != null)
                            {
                                // First pass over the rows: a row that already has a transaction
                                // ISN takes the ISN of the response whose card number matches its
                                // contract's card.
                                foreach (var row in PO.PartRemList)
                                {
                                    if (row.TransactionISN != null)
                                    {
                                        var discountCard = TradeSettings.TradeCacheService.Partner.GetContract((int)row.PartID!, row.Contract, false).DiscountCard;
                                        if (discountCard == response.CardNumber)
                                        {
                                            row.TransactionISN = response.ISN;
                                        }
                                    }
                                }
                            }
                        }

                        // The header gets the ISN of the first response, and only when that
                        // response is not null. The same value is also written through
                        // InitContextFunctionsHelper.
                        if (responses.Count > 0 && responses[0] != null)
                        {
                            PO.TransactionISN = responses[0]!.ISN;
                            InitContextFunctionsHelper.UpdateDocTransactionISN(PO, responses[0]!.ISN);
                        }
                        // Card numbers are mapped to transaction ISNs so each row can take the ISN
                        // of its card. For example, if responses for cards A and B return ISNs X
                        // and Y, every row whose contract uses card A gets X.
                        var dict = new Dictionary<string, Guid>();
                        foreach (var response in responses)
                            if (response != null)
                                dict.Add(response.CardNumber, response.ISN);

                        foreach (var row in PO.PartRemList)
                        {
                            PartnerCacheRow.ContractRow contract = TradeSettings.TradeCacheService.Partner.GetContract((int)row.PartID!, row.Contract, false);
                            if (contract != null)
                            {
                                // Rows whose contract card got no response keep the TransactionISN
                                // they already had.
                                if (dict.ContainsKey(contract.DiscountCard))
                                    row.TransactionISN = dict[contract.DiscountCard];
                            }
                        }

                    }
                }
                else if (State == DocumentStateSE.Processed.Value)
                {
                    // Transactions are removed on the server by document ISN, and then the header
                    // ISN, every row ISN and the context copy are reset to Guid.Empty, so a later
                    // store with a posting state would post them again.
                    if (PO.TransactionISN != Guid.Empty)
                    {
                        DiscountServerService.DeleteTransactionsByDocISN(PO.ISN);
                        PO.TransactionISN = Guid.Empty;
                        foreach (var row in PO.PartRemList)
                        {
                            row.TransactionISN = Guid.Empty;
                        }
                        InitContextFunctionsHelper.UpdateDocTransactionISN(PO, Guid.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true unconditionally, so the base window always allows the grid mode to be
        /// changed for this document type.
        /// </summary>
        protected override bool AllowChangeGridMode() => true;

        protected void PartRemGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
        {
            // Adding a row needs a currency code that is not blank and exists in the currency
            // cache. Otherwise focus moves to the currency field and an ASException stops the add.
            if (string.IsNullOrWhiteSpace(_currCode.Code))
            {
                ControlsHelper.SetFocus(_currCode, true);
                throw new ASException(QuataVik.SME.Trade.Common.Resources.ValidateEmptyCurrCode);
            }

            if (CoreSettings.CoreCacheService.Currency.GetItem(_currCode.Code) == null)
            {
                ControlsHelper.SetFocus(_currCode, true);
                throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.NotInCurr, _currCode.Code));
            }

            if (_date.DoValidate() && _date.EditValue.HasValue)
            {
                // The dialog opens in NewMode with no source row and adds rows itself; the grid is
                // refreshed only when AddedRows reports at least one new row.
                PartnerBonusGroupCorrectRowAddEditDialog<T> partGroupCorrectRowAddEditDialog = new(DialogWindowMode.NewMode, this, null);
                partGroupCorrectRowAddEditDialog.ShowDialog();
                if (partGroupCorrectRowAddEditDialog.AddedRows > 0)
                {
                    _partRemGrid.Grid.RefreshData();
                }
            }
            else
            {
                ControlsHelper.SetFocus(_date, true);
                MessageBox.Show(SME.Common.Resources.ValidateEmptyDate, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        protected void PartRemGrid_EditingRowWithDialog(object sender, DocumentGridEditingRowEventArgs e)
        {
            if (_date.DoValidate() && _date.EditValue.HasValue)
            {
                PartBonusGroupCorrectSpecificationRow row = (PartBonusGroupCorrectSpecificationRow)_partRemGrid.Grid.GetRow(e.RowHandle);
                if (row != null)
                {
                    // The dialog opens in EditMode or ViewMode depending on whether the grid
                    // allows editing this row.
                    PartnerBonusGroupCorrectRowAddEditDialog<T> partBonusGroupCorrectRowEditDialog = new(e.AllowEdit ? DialogWindowMode.EditMode : DialogWindowMode.ViewMode, this, row);
                    // ShowDialog returns a nullable bool; Convert.ToBoolean turns a null result
                    // into false, so only an explicit true counts as edited.
                    e.RowEdited = Convert.ToBoolean(partBonusGroupCorrectRowEditDialog.ShowDialog());
                    // A view-only dialog never triggers a refresh, even if it returned true.
                    if (e.AllowEdit && e.RowEdited)
                    {
                        _partRemGrid.Grid.RefreshData();
                    };
                }
            }
            else
            {
                ControlsHelper.SetFocus(_date, true);
                MessageBox.Show(SME.Common.Resources.ValidateEmptyDate, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        protected void PartRemGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            if (_date.DoValidate() && _date.EditValue.HasValue)
            {
                PartBonusGroupCorrectSpecificationRow row = (PartBonusGroupCorrectSpecificationRow)_partRemGrid.Grid.GetRow(e.RowHandle);
                if (row != null)
                {
                    // Duplicating with a dialog opens it in NewMode prefilled from the
                    // source row. Any rows are added by the dialog, not here.
                    PartnerBonusGroupCorrectRowAddEditDialog<T> partBonusGroupCorrectRowAddEditDialog = new(DialogWindowMode.NewMode, this, row);
                    partBonusGroupCorrectRowAddEditDialog.ShowDialog();
                    if (partBonusGroupCorrectRowAddEditDialog.AddedRows > 0)
                    {
                        _partRemGrid.Grid.RefreshData();
                    }
                }
            }
            else
            {
                ControlsHelper.SetFocus(_date, true);
                MessageBox.Show(SME.Common.Resources.ValidateEmptyDate, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        public partial class PartBonusGroupCorrectSpecificationRow : DocumentGridRow
        {
            /// <summary>
            /// The CommunityToolkit generator turns each of these fields into an observable
            /// property with a partial On...Changed hook, which the methods below implement.
            /// </summary>
            [ObservableProperty]
            private string partCode = "";

            [ObservableProperty]
            private string partName = "";

            [ObservableProperty]
            private string contract = "";

            /// <summary>
            /// The amounts are plain decimals here, unlike the nullable amounts on the document
            /// row, so a new grid row starts with 0.
            /// </summary>
            [ObservableProperty]
            private decimal summa;

            [ObservableProperty]
            private decimal summaNCC;

            private static void ValidatePartCode(PartBonusGroupCorrectSpecificationRow row, XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                // A partner code is validated against the PartCode column definition taken from
                // the PartRemList grid of the document definitions.
                TradePropertyValidator.ValidatePartner(row.PartCode, info, TradeCommon.Documents.Definition.TradeAllDocDefinitions.PartnerGroupCorrect.Grids["PartRemList"].Columns["PartCode"]);
            }

            private static void ValidateContract(PartBonusGroupCorrectSpecificationRow row, XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                // A contract is validated together with its row's partner code, because a contract
                // only exists within a partner.
                TradePropertyValidator.ValidateContract(row.PartCode, row.Contract, info, TradeCommon.Documents.Definition.TradeAllDocDefinitions.BonusGroupCorrect.Grids["PartRemList"].Columns["Contract"], false);
            }

            partial void OnPartCodeChanged(string value)
            {
                // Changing the partner also resets the Contract flag, since the contract's
                // validity depends on the partner code.
                ResetForceValidationBit("PartCode", "Contract");
            }

            partial void OnContractChanged(string value)
            {
                ResetForceValidationBit("Contract");
            }

            partial void OnSummaChanged(decimal value)
            {
                ResetForceValidationBit("Summa");
            }

            partial void OnSummaNCCChanged(decimal value)
            {
                ResetForceValidationBit("SummaNCC");
            }

            /// <summary>
            /// The static constructor registers the validators once per closed generic row type.
            /// Only PartCode and Contract have validators, so the two amounts are not checked by
            /// this row.
            /// </summary>
            static PartBonusGroupCorrectSpecificationRow()
            {
                RegisterPropertyValidators(typeof(PartnerBonusGroupCorrectBaseWindow<T>.PartBonusGroupCorrectSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, XtraEditors.DXErrorProvider.ErrorInfo>>()
                {
                    ["PartCode"] = (row, info) => ValidatePartCode((PartBonusGroupCorrectSpecificationRow)row, info),
                    ["Contract"] = (row, info) => ValidateContract((PartBonusGroupCorrectSpecificationRow)row, info),
                });
            }
        }
    }
}
