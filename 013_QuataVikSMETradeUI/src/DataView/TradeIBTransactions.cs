/*
 * Extends the core internet-bank transactions report with context actions that tie bank statement
 * rows to accounting documents. InitContextFunctions decides which actions the focused row gets.
 * Each action reads the selected or focused rows from HostingEnvironment.CurrentViewPanel and
 * builds an IBTransactionMappingRequest per row from its dates, accounts, comment, bank document
 * id and credit or debit amounts. That key is either sent to the internet-bank API to add or
 * remove a mapping, or attached to a new bank or cash document opened in an editor window. Mapping
 * actions collect per-row failures in an error viewer and then refresh each row in the panel.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.InternetBank;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DataViewsData.Reports;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using static QuataVik.SME.Core.UI.Settings;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Common.Resources;


namespace QuataVik.SME.Trade.UI.DataView
{

    /// <summary>
    /// Adds trade-specific actions on top of the base IBTransactions view. The static document
    /// builders below also reach HostingEnvironment, so it must be usable without an instance.
    /// </summary>
    [DataView(21)]
    public class TradeIBTransactions : QuataVik.SME.Core.UI.DataViews.Reports.IBTransactions
    {
        /// <summary>
        /// Base actions are registered first, then the trade actions. The trade actions appear only
        /// when a row is focused and either the user is an admin with AllowOperation or the
        /// point-of-sale subsystem is accessible. Because &amp;&amp; binds tighter than ||,
        /// AllowOperation and IsAdmin form one group.
        /// </summary>
        public override void InitContextFunctions()
        {
            base.InitContextFunctions();
            // A focused row of another type makes this cast throw. No focused row gives null,
            // which skips every trade action.
            IBTransactionsDataProvider.DataRow tr = (IBTransactionsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if ((AllowOperation && LoginService.IsAdmin || UserAccessService.IsSubsystemAccessible(SubsystemTypesSE.PointOfSaleConst))
                && tr != null)
            {
                // Linking is offered for an unlinked focused row. It is also offered whenever any
                // row is selected, because the action works on the selection, which may differ
                // from the focused row. For example, a linked focused row inside a multi-selection
                // gets both link and unlink.
                if (!tr.CreatedDocISN.HasValue || HostingEnvironment.CurrentViewPanel.GetSelectedAny())
                {
                    HostingEnvironment.CurrentViewPanel.AddContextFunction(
                        "ContextFunctions", "EstablishCorrespondence", Resources.EstablishCorrespondenceToExistingDoc, EstablishCorrespondence);
                }

                if (tr.CreatedDocISN.HasValue || HostingEnvironment.CurrentViewPanel.GetSelectedAny())
                {
                    HostingEnvironment.CurrentViewPanel.AddContextFunction(
                        "ContextFunctions", "BreakCorrespondence", Resources.BreakCorrespondenceToDoc, BreakCorrespondence);
                }

                // Offered only for a linked row, since OpenCorrespondentDoc reads
                // CreatedDocISN.Value.
                if (tr.CreatedDocISN.HasValue)
                {
                    HostingEnvironment.CurrentViewPanel.AddContextFunction(
                        "ContextFunctions", "OpenCorrespondentDoc", Resources.OpenCorrespondentDoc, OpenCorrespondentDoc);
                }

                // Adding a partner depends only on add permission for the partner directory, not
                // on the row's link state.
                if (UserAccessService.GetDirectoryPermission(DirectoryTypeSE.Partner.Value).AllowAdd)
                {
                    HostingEnvironment.CurrentViewPanel.AddContextFunction(
                        "ContextFunctions", "AddPartner", Resources.AddPartner, AddPartner);
                }

                // Document creation is always offered once the outer condition holds, with its own
                // icon.
                HostingEnvironment.CurrentViewPanel.AddContextFunction(
                    "ContextFunctions", "CreateDoc", Resources.CreateDoc, CreateDoc, "doc_new_16.svg");
            }
        }

        /// <summary>
        /// Links every selected (or focused) row to one existing document that the user picks from
        /// a journal filtered to the rows' date span. Mappings are added through the API, then
        /// every row is refreshed in the panel. The operation is logged, and errors are shown if
        /// any occurred.
        /// </summary>
        private void EstablishCorrespondence()
        {
            List<IBTransactionsDataProvider.DataRow> tr = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<IBTransactionsDataProvider.DataRow>();
            // With nothing selected or focused, no dialog opens.
            if (tr.Count == 0)
            {
                return;
            }
            
            // Seeds the journal's date filter from the first row; the loop widens it. Rows dated
            // the 3rd, 1st and 5th give a start of the 1st and an end of the 5th.
            DateOnly minDate = tr[0].Date;
            DateOnly maxDate = tr[0].Date;

            foreach (var r in tr)
            {
                if (r.Date < minDate)
                {
                    minDate = r.Date;
                }

                if (r.Date > maxDate)
                {
                    maxDate = r.Date;
                }

                // Any already linked row aborts the whole action with ASException before a dialog
                // opens or the API is called. Mixed selections must be cleaned up first.
                if (r.CreatedDocISN.HasValue)
                {
                    throw new ASException(Resources.IBSelectedLinesHaveCorrespondent);
                }
            }

            // Candidate documents are bank receipts and payments, cash receipts and payments, and
            // PayOrd documents.
            HashSet<short> documentTypes = new HashSet<short>() {
                                DocumentTypeSE.BankIn.Value, DocumentTypeSE.BankOut.Value, DocumentTypeSE.CashIn.Value,
                                DocumentTypeSE.CashOut.Value, DocumentTypeSE.PayOrd.Value };
            // The journal opens limited to the computed date range and to draft or processed
            // documents.
            DocumentsJournal documentsJournal = new DocumentsJournal(
                HostingEnvironment, ReportTypesSE.IBCorrespondent, documentTypes, false)
            { StartDate = minDate, EndDate = maxDate, DocState = DocumentStateSE.DraftOrProcessed.ValueUI };
            // Cancelling the filter dialog or the browser ends the action with no mapping made.
            if (documentsJournal.ShowDialog())
            {
                ModalBrowser window = new ModalBrowser(documentsJournal, false);
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                window.Owner = (Window)HostingEnvironment;
                if (window.Show())
                {
                    // SelectedRowIndex indexes the journal data. The chosen document's ISN becomes
                    // MatchedDocISN for every row in the selection, so all rows link to the same
                    // document.
                    Guid index = ((DocumentsDataRow)documentsJournal.Data[window.SelectedRowIndex]).ISN;
                    // Errors are collected rather than thrown, so one failing row does not stop
                    // mapping the rest.
                    EnumerateErrorsReportViewer viewer = new EnumerateErrorsReportViewer(Resources.EstablishCorrespondenceToExistingDoc, "EstablishCorrespondence");
                    foreach (var r in tr)
                    {
                        try
                        {
                            IBTransactionMappingRequest request = new IBTransactionMappingRequest 
                                { Date = r.OperationDate, Account = r.Account, CorrespondentAccount = r.CorrespondentAccount,
                                    Comment = r.Comment, BankDocId = r.BankDocId };
                            // Sets the direction: a nonzero credit amount in either column makes
                            // the key a credit, otherwise debit amounts are used. Credit 0,
                            // CreditCur 20 gives IsCredit true, Sum 0, SumCur 20. Credit 0,
                            // CreditCur 0, Debit 150 gives IsCredit false, Sum 150.
                            if (r.CreditAmount != 0 || r.CreditAmountCur != 0)
                            {
                                request.Sum = r.CreditAmount;
                                request.SumCur = r.CreditAmountCur;
                                request.IsCredit = true;
                            }
                            else
                            {
                                request.Sum = r.DebitAmount;
                                request.SumCur = r.DebitAmountCur;
                                request.IsCredit = false;
                            }

                            request.MatchedDocISN = index;
                            CreateApiClient().InternetBank.AddMapping(request);
                        }
                        catch (Exception ex)
                        {
                            // No document id exists per failed row, so an empty Guid is recorded
                            // with each error.
                            viewer.AddError(ex, default(Guid));
                        }
                    }

                    // A second pass rebuilds the same key for each row and hands it to the panel's
                    // Update. This runs for every row, including those whose API call failed.
                    foreach (var r in tr)
                    {

                        IBTransactionMappingRequest request = new IBTransactionMappingRequest 
                                { Date = r.OperationDate, Account = r.Account, CorrespondentAccount = r.CorrespondentAccount,
                                    Comment = r.Comment, BankDocId = r.BankDocId };
                        if (r.CreditAmount != 0 || r.CreditAmountCur != 0)
                        {
                            request.Sum = r.CreditAmount;
                            request.SumCur = r.CreditAmountCur;
                            request.IsCredit = true;
                        }
                        else
                        {
                            request.Sum = r.DebitAmount;
                            request.SumCur = r.DebitAmountCur;
                            request.IsCredit = false;
                        }

                        HostingEnvironment.CurrentViewPanel.Update(request);
                    }

                    // Logged once per action, with the tax code and an empty detail string, after
                    // the panel is refreshed.
                    InternetBankHelper.LogIBOperation(ParametersService.TaxCode(), "", IBOperation.Job);
                    if (viewer.HasErrors)
                    {
                        viewer.Show(false, true);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the mapping for each selected or focused row after a confirmation. It then
        /// refreshes the rows and shows collected errors. Unlike linking, it writes no operation
        /// log.
        /// </summary>
        private void BreakCorrespondence()
        {
            List<IBTransactionsDataProvider.DataRow> tr = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<IBTransactionsDataProvider.DataRow>();

            // One row gets the singular confirmation text and several rows the plural text. No is
            // the default button, and answering No ends the action with nothing changed.
            if (MessageBox.Show(tr.Count == 1 ? Resources.ConfBreakCorrespondence : Resources.ConfBreakCorrespondenceSel,
                "", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
            {
                return;
            }

            // Errors are gathered per row, as in linking.
            EnumerateErrorsReportViewer viewer = new EnumerateErrorsReportViewer(Resources.BreakCorrespondenceToDoc, "BreakCorrespondence");
            foreach (var r in tr)
            {
                try
                {
                    IBTransactionMappingRequest request = new IBTransactionMappingRequest 
                                { Date = r.OperationDate, Account = r.Account, CorrespondentAccount = r.CorrespondentAccount,
                                    Comment = r.Comment, BankDocId = r.BankDocId };
                    if (r.CreditAmount != 0 || r.CreditAmountCur != 0)
                    {
                        request.Sum = r.CreditAmount;
                        request.SumCur = r.CreditAmountCur;
                        request.IsCredit = true;
                    }
                    else
                    {
                        request.Sum = r.DebitAmount;
                        request.SumCur = r.DebitAmountCur;
                        request.IsCredit = false;
                    }

                    // The removal request carries only the transaction fields and direction.
                    // MatchedDocISN is not set.
                    CreateApiClient().InternetBank.RemoveMapping(request);
                }
                catch (Exception ex)
                {
                    viewer.AddError(ex, default(Guid));
                }
            }

            // Every row is refreshed in the panel, whether or not its removal call succeeded.
            foreach (var r in tr)
            {
                IBTransactionMappingRequest request = new IBTransactionMappingRequest 
                                { Date = r.OperationDate, Account = r.Account, CorrespondentAccount = r.CorrespondentAccount,
                                    Comment = r.Comment, BankDocId = r.BankDocId };
                if (r.CreditAmount != 0 || r.CreditAmountCur != 0)
                {
                    request.Sum = r.CreditAmount;
                    request.SumCur = r.CreditAmountCur;
                    request.IsCredit = true;
                }
                else
                {
                    request.Sum = r.DebitAmount;
                    request.SumCur = r.DebitAmountCur;
                    request.IsCredit = false;
                }

                HostingEnvironment.CurrentViewPanel.Update(request);
            }

            if (viewer.HasErrors)
            {
                viewer.Show(false, true);
            }
        }

        /// <summary>
        /// Opens the linked document in edit mode, tagged with the panel id. CreatedDocISN.Value
        /// throws when the focused row is unlinked; the menu adds this entry only for linked rows.
        /// </summary>
        private void OpenCorrespondentDoc()
        {
            IBTransactionsDataProvider.DataRow tr = (IBTransactionsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            DocumentService.ShowWindow(tr.CreatedDocISN.Value, WindowViewMode.Edit, HostingEnvironment.CurrentViewPanel.Id);
        }

        /// <summary>
        /// The returned key matches the function name registered in InitContextFunctions, so the
        /// two strings must stay equal.
        /// </summary>
        public override string GetDefaultFunction()
        {
            return "OpenCorrespondentDoc";
        }

        /// <summary>
        /// Prefills a new partner from the focused row's correspondent and opens the directory
        /// editor in create mode. Nothing is saved here, and any exception, including one from a
        /// null row, goes to ErrorHandler.
        /// </summary>
        private void AddPartner()
        {
            try
            {
                IBTransactionsDataProvider.DataRow tr = (IBTransactionsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();

                Partner partner = DirectoryService.Create<Partner>(DirectoryTypeSE.Partner.Value);
                partner.Name = tr.CorrespondentName;

                // The new partner gets one default contract coded "001" in the transaction's
                // currency.
                partner.PartnerContracts.Add(new Partner.PartnerContractRow
                {
                    Contract = "001",
                    CurrCode = tr.Currency,
                    Caption = QuataVik.SME.Trade.Common.Resources.DefaultContract,
                    IsDefault = true
                });

                // The bank name for the settlement account caption comes from the bank cache,
                // keyed by Mid(1, 5) of the correspondent account. An unknown bank leaves the
                // caption empty.
                string bank = CoreCacheService.Bank.GetItem(tr.CorrespondentAccount.Mid(1, 5))?.Name ?? "";
                partner.SettlementAccounts.Add(new Partner.PartnerSettlementAccount
                {
                    SettlAccount = tr.CorrespondentAccount,
                    Caption = bank,
                    IsDefault = true
                });

                DirectoryService.ShowWindow(partner, true, WindowViewMode.NewCreate, -1);
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Asks once for a document type based on the focused row's direction. It then creates one
        /// document per selected row whose direction fits that type.
        /// </summary>
        private void CreateDoc()
        {
            IBTransactionsDataProvider.DataRow tr = (IBTransactionsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();

            DocumentTypeSE reportType;
            // A focused row with CreditAmount zero counts as a debit and is offered a bank receipt
            // or cash payment. Any other row is offered a bank payment or cash receipt.
            if (tr.CreditAmount == 0)
            {
                reportType = InitContextFunctionsHelper.ChooseDocTypeFromMenu(
                    new List<short>() { DocumentTypeSE.BankIn.Value, DocumentTypeSE.CashOut.Value });
            }
            else
            {
                reportType = InitContextFunctionsHelper.ChooseDocTypeFromMenu(
                    new List<short>() { DocumentTypeSE.BankOut.Value, DocumentTypeSE.CashIn.Value });
            }

            foreach (IBTransactionsDataProvider.DataRow r in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<IBTransactionsDataProvider.DataRow>())
            {
                // Direction here uses only CreditAmount, while the IB key also looks at
                // CreditAmountCur. Rows of the other direction are skipped. For example, with
                // BankIn chosen from a debit focused row, any credit rows in the selection produce
                // no document.
                bool isDebit = r.CreditAmount == 0;
                if (isDebit && reportType == DocumentTypeSE.BankOut ||
                        isDebit && reportType == DocumentTypeSE.CashIn ||
                            !isDebit && reportType == DocumentTypeSE.BankIn ||
                                !isDebit && reportType == DocumentTypeSE.CashOut)
                {
                    continue;
                }

                // Each matching row opens its own editor window. If the chooser returns a type
                // outside these four, no branch runs and nothing is created.
                if (reportType == DocumentTypeSE.BankIn)
                {
                    CreateBankIn(r);
                }
                else if (reportType == DocumentTypeSE.BankOut)
                {
                    CreateBankOut(r);
                }
                else if (reportType == DocumentTypeSE.CashIn)
                {
                    CreateCashIn(r);
                }
                else if (reportType == DocumentTypeSE.CashOut)
                {
                    CreateCashOut(r);
                }
            }
        }

        /// <summary>
        /// Builds an unsaved bank receipt from the row's debit amounts and opens it for editing.
        /// Exceptions go to ErrorHandler inside this method, so CreateDoc continues with the next
        /// row.
        /// </summary>
        private static void CreateBankIn(IBTransactionsDataProvider.DataRow row)
        {
            try
            {
                BankIn newDoc = DocumentService.Create<QuataVik.SME.Trade.Common.Models.Documents.BankIn>(DocumentTypeSE.BankIn.Value);

                // Own account to bank account lookup. When no bank account matches, the document
                // keeps the account and currency set by DocumentService.Create.
                AccountInBankCacheRow bank = TradeSettings.TradeCacheService.AccountInBank.GetAccountInBankBySettlementAccount(row.Account);
                if (bank != null)
                {
                    newDoc.AccountInBankCode = bank.Code;
                    newDoc.CurrCode = bank.Curr;
                }

                // Summ takes the currency column and SummNCC the other debit column.
                newDoc.Summ = row.DebitAmountCur;
                newDoc.SummNCC = row.DebitAmount;

                newDoc.DocDate = row.OperationDate.ToDateOnly();
                newDoc.DocNum = row.DocumentNumber;

                // Tries the correspondent account as given. If that fails, it retries with the
                // first five characters, a hyphen, and the remainder taken by Mid(6).
                PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItemBySettlAccount(row.CorrespondentAccount, false);
                if (partner == null)
                {
                    string account = row.CorrespondentAccount.Left(5) + '-' + row.CorrespondentAccount.Mid(6);
                    partner = TradeSettings.TradeCacheService.Partner.GetItemBySettlAccount(account, false);
                }

                // Without a matching partner, no partner or contract is set and Summ keeps the raw
                // debit currency amount.
                if (partner != null)
                {
                    newDoc.PartnerContractGroup.PartnerCode = partner.PartCode;
                    PartnerCacheRow.ContractRow contract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partner.PartCode, null, false);
                    if (contract != null)
                    {
                        newDoc.PartnerContractGroup.ContractCode = contract.Contract;
                    }

                    // корректировка суммы в документе
                    newDoc.Summ = row.DebitAmountCur;
                    // Converts only when the default contract's currency differs from the document
                    // currency. Summ 100 with Base 1 and Rate 2.5 gives 100 * 1 / 2.5 = 40.00,
                    // rounded to two places.
                    if (contract != null && contract.CurrCode != newDoc.CurrCode)
                    {
                        ExchangeRate exchRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(contract.CurrCode, newDoc.DocDate);
                        newDoc.Summ = (newDoc.Summ.Value * exchRate.Base / exchRate.Rate).RoundAs(2);
                    }
                }

                newDoc.Comment = row.Comment;

                // The key has the same shape the mapping actions send, so the new document carries
                // the statement row it came from.
                var tr = new IBTransactionMappingRequest
                {
                    Date = row.OperationDate,
                    Account = row.Account,
                    CorrespondentAccount = row.CorrespondentAccount,
                    Comment = row.Comment,
                    BankDocId = row.BankDocId
                };

                if (row.CreditAmount != 0 || row.CreditAmountCur != 0)
                {
                    tr.Sum = row.CreditAmount;
                    tr.SumCur = row.CreditAmountCur;
                    tr.IsCredit = true;
                }
                else
                {
                    tr.Sum = row.DebitAmount;
                    tr.SumCur = row.DebitAmountCur;
                    tr.IsCredit = false;
                }

                newDoc.IBKey = tr;

                // DVPID ties the editor to the current panel.
                BankInWindow BankInWindow = new BankInWindow(newDoc);
                BankInWindow.DVPID = HostingEnvironment.CurrentViewPanel.Id;
                BankInWindow.Show(WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Mirrors CreateBankIn for a bank payment. It fills Summ and SummNCC from the credit
        /// columns, uses the same partner lookup and contract currency conversion, and attaches the
        /// same IB key.
        /// </summary>
        private static void CreateBankOut(IBTransactionsDataProvider.DataRow row)
        {
            try
            {
                BankOut newDoc = DocumentService.Create<BankOut>(DocumentTypeSE.BankOut.Value);

                AccountInBankCacheRow bank = TradeSettings.TradeCacheService.AccountInBank.GetAccountInBankBySettlementAccount(row.Account);
                if (bank != null)
                {
                    newDoc.AccountInBankCode = bank.Code;
                    newDoc.CurrCode = bank.Curr;
                }

                newDoc.Summ = row.CreditAmountCur;
                newDoc.SummNCC = row.CreditAmount;

                newDoc.DocDate = row.OperationDate.ToDateOnly();
                newDoc.DocNum = row.DocumentNumber;

                // Same two-step partner lookup as the bank receipt, direct account first and then
                // the hyphenated form.
                PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItemBySettlAccount(row.CorrespondentAccount, false);
                if (partner == null)
                {
                    string account = row.CorrespondentAccount.Left(5) + '-' + row.CorrespondentAccount.Mid(6);
                    partner = TradeSettings.TradeCacheService.Partner.GetItemBySettlAccount(account, false);
                }

                if (partner != null)
                {
                    newDoc.PartnerContractGroup.PartnerCode = partner.PartCode;
                    PartnerCacheRow.ContractRow contract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partner.PartCode, null, false);
                    if (contract != null)
                    {
                        newDoc.PartnerContractGroup.ContractCode = contract.Contract;
                    }

                    // корректировка суммы в документе
                    newDoc.Summ = row.CreditAmountCur;
                    // Conversion rule as in the bank receipt, applied to the credit currency
                    // amount.
                    if (contract != null && contract.CurrCode != newDoc.CurrCode)
                    {
                        ExchangeRate exchRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(contract.CurrCode, newDoc.DocDate);
                        newDoc.Summ = (newDoc.Summ.Value * exchRate.Base / exchRate.Rate).RoundAs(2);
                    }
                }

                newDoc.Comment = row.Comment;

                var tr = new IBTransactionMappingRequest
                {
                    Date = row.OperationDate,
                    Account = row.Account,
                    CorrespondentAccount = row.CorrespondentAccount,
                    Comment = row.Comment,
                    BankDocId = row.BankDocId
                };

                if (row.CreditAmount != 0 || row.CreditAmountCur != 0)
                {
                    tr.Sum = row.CreditAmount;
                    tr.SumCur = row.CreditAmountCur;
                    tr.IsCredit = true;
                }
                else
                {
                    tr.Sum = row.DebitAmount;
                    tr.SumCur = row.DebitAmountCur;
                    tr.IsCredit = false;
                }

                newDoc.IBKey = tr;

                BankOutWindow BankOutWindow = new BankOutWindow(newDoc);
                BankOutWindow.DVPID = HostingEnvironment.CurrentViewPanel.Id;
                BankOutWindow.Show(WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Builds a cash receipt from the settlement account using the row's credit amounts. There
        /// is no partner lookup; the row comment becomes the payer name. Errors go to ErrorHandler
        /// per row.
        /// </summary>
        private static void CreateCashIn(IBTransactionsDataProvider.DataRow row)
        {
            try
            {
                CashIn newDoc = DocumentService.Create<CashIn>(DocumentTypeSE.CashIn.Value);
                
                newDoc.OpType = CashInOpTypesSE.FromSettlementAcc.Value;
                // Picks the first cash desk the cache returns. An empty list leaves the cash desk
                // code empty.
                IReadOnlyList<CashCacheRow> cash = TradeSettings.TradeCacheService.Cash.GetList(null);
                newDoc.CashDesk = cash.Count > 0 ? cash[0].Code : "";

                AccountInBankCacheRow bank = TradeSettings.TradeCacheService.AccountInBank.GetAccountInBankBySettlementAccount(row.Account);
                if (bank != null)
                {
                    newDoc.AccountInBankCode = bank.Code;
                    newDoc.CurrCode = bank.Curr;
                }

                newDoc.Summ = row.CreditAmountCur;
                newDoc.SummNCC = row.CreditAmount;

                newDoc.DocDate = row.OperationDate.ToDateOnly();

                newDoc.PayerName = row.Comment;

                var ibKey = new IBTransactionMappingRequest
                {
                    Date = row.OperationDate,
                    Account = row.Account,
                    CorrespondentAccount = row.CorrespondentAccount,
                    Comment = row.Comment,
                    BankDocId = row.BankDocId
                };

                if (row.CreditAmount != 0 || row.CreditAmountCur != 0)
                {
                    ibKey.Sum = row.CreditAmount;
                    ibKey.SumCur = row.CreditAmountCur;
                    ibKey.IsCredit = true;
                }
                else
                {
                    ibKey.Sum = row.DebitAmount;
                    ibKey.SumCur = row.DebitAmountCur;
                    ibKey.IsCredit = false;
                }

                newDoc.IBKey = ibKey;

                CashInWindow cashInWindow = new CashInWindow(newDoc);
                cashInWindow.DVPID = HostingEnvironment.CurrentViewPanel.Id;
                cashInWindow.Show(WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Builds a cash payment to the settlement account from the row's debit amounts, using the
        /// first cached cash desk as in CreateCashIn. The row comment becomes the receiver name.
        /// </summary>
        private static void CreateCashOut(IBTransactionsDataProvider.DataRow row)
        {
            try
            {
                CashOut newDoc = DocumentService.Create<CashOut>(DocumentTypeSE.CashOut.Value);
                
                newDoc.OpType = CashOutOpTypesSE.ToSettlementAcc.Value;
                IReadOnlyList<CashCacheRow> cash = TradeSettings.TradeCacheService.Cash.GetList(null);
                newDoc.CashDesk = cash.Count > 0 ? cash[0].Code : "";

                AccountInBankCacheRow bank = TradeSettings.TradeCacheService.AccountInBank.GetAccountInBankBySettlementAccount(row.Account);
                if (bank != null)
                {
                    newDoc.AccountInBankCode = bank.Code;
                    newDoc.CurrCode = bank.Curr;
                }

                // Summ and SummNCC come from the debit columns, matching the debit rows that
                // CreateDoc routes here.
                newDoc.Summ = row.DebitAmountCur;
                newDoc.SummNCC = row.DebitAmount;

                newDoc.DocDate = row.OperationDate.ToDateOnly();

                newDoc.ReceiverName = row.Comment;

                var ibKey = new IBTransactionMappingRequest
                {
                    Date = row.OperationDate,
                    Account = row.Account,
                    CorrespondentAccount = row.CorrespondentAccount,
                    Comment = row.Comment,
                    BankDocId = row.BankDocId
                };

                // Direction rule as elsewhere: rows with any credit amount get a credit key, all
                // others a debit key.
                if (row.CreditAmount != 0 || row.CreditAmountCur != 0)
                {
                    ibKey.Sum = row.CreditAmount;
                    ibKey.SumCur = row.CreditAmountCur;
                    ibKey.IsCredit = true;
                }
                else
                {
                    ibKey.Sum = row.DebitAmount;
                    ibKey.SumCur = row.DebitAmountCur;
                    ibKey.IsCredit = false;
                }

                newDoc.IBKey = ibKey;

                // Opened in create mode with the panel id, like the other generated documents.
                CashOutWindow cashOutWindow = new CashOutWindow(newDoc);
                cashOutWindow.DVPID = HostingEnvironment.CurrentViewPanel.Id;
                cashOutWindow.Show(WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
        }
    }
}
