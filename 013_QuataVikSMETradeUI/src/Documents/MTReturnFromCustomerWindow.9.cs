/*
 * Adds the ribbon actions and report buttons for a customer-return document, fills those reports'
 * parameters from the current document, keeps a bonus-card transaction on the discount server in
 * step with the saved document, and prints a fiscal return check. AddItemsToRibbon creates the
 * button fields that SetReportBarButtonsProperties and SetReportBarButtonsEnable later use, so it
 * has to run before either of them. AfterStore either records or deletes a card transaction
 * depending on the document state. It writes the resulting transaction id both to PO and through
 * InitContextFunctionsHelper. Both F3 and the print-check button lead to PrintECRReturnCheck,
 * which picks the cash desks, may refund through a POS terminal, and opens the print window.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using QuataVik.Cloud.Client.Discount;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Bars;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;
namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
    {
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            // The two groups are built before any button is added, because AddInBarSubItem and
            // ItemLinks.Add below take _ribbonPageGroupActions and _ribbonPageGroupReports by
            // reference.
            this.CreateRibbonPageGroupActions();
            this.CreateRibbonPageGroupReports();

            _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal, false, CommonResources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            // JumpTo goes into the actions group through _barSubItemActions, not into the reports
            // sub item.
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            _barButtonPrintLabel = new BarButtonItem
            {
                Content = TradeResources.PrintLabel,

                Glyph = ImageService.GetImage("action_16.svg"),
                LargeGlyph = ImageService.GetImage("action_32.svg"),
            };
            // The click handler is not subscribed directly. It is wrapped in a
            // SafeDocumentEventHandler that is also given this window.
            _barButtonPrintLabel.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonPrintLabel_ItemClick, this).Handler;
            // The print-label button is linked straight into the actions group instead of being
            // placed under a sub item.
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPrintLabel.CreateLink());

            // All six report buttons below are added through this sub item. Its content is left
            // empty and it shows only its glyphs.
            _barSubItemJournals = new BarSubItem()
            {
                Content = string.Empty,

                Glyph = ImageService.GetImage("report_16.svg"),
                LargeGlyph = ImageService.GetImage("report_32.svg")
            };

            _barButtonMTSalesAnalysis = new ReportBarButtonItem(DataProviderTypeSE.MatRepSalesAnalysis.Value, false, TradeResources.MTRepSalesAnalysis);
            _barButtonMTSalesAnalysis.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonGoodsOperationsJournal = new ReportBarButtonItem(DataProviderTypeSE.GoodsRepOperations.Value, false, TradeResources.MTOperations);
            _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonGoodsRetailOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.MatRepOperationsRetail.Value, false, TradeResources.MTOperationsRetail);
            _barButtonGoodsRetailOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonPartnerOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.PartOpJournal.Value, false, TradeResources.PartnerOp);
            _barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonBonusOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.BonusOpJournal.Value, false, TradeResources.BonusOp);
            _barButtonBonusOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonCashOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.CashOperations.Value, false, TradeResources.KassaOp);
            _barButtonCashOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        }

        /// <summary>
        /// The parameters are all strings read from PO at the moment of the call, so they reflect
        /// the document as it stands when this runs. For JumpTo, StartDate and EndDate are both
        /// PO.DocDate, so the journal covers a single day with the row for PO.ISN selected.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()),
            };

            // true.ToString() yields "True", which is passed as the ShowNCCVATSumm flag.
            _barButtonMTSalesAnalysis.PropertyWithValues = new List<PropertyWithValue>(3)
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", this.GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowNCCVATSumm", true.ToString())
            };

            _barButtonGoodsOperationsJournal.PropertyWithValues = new List<PropertyWithValue>(2)
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", this.GetReportsAdditionalCaption())
            };

            _barButtonGoodsRetailOperationJournal.PropertyWithValues = new List<PropertyWithValue>(2)
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", this.GetReportsAdditionalCaption())
            };

            _barButtonPartnerOperationJournal.PropertyWithValues = new List<PropertyWithValue>(3)
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", this.GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowLinks", true.ToString()),
            };

            _barButtonBonusOperationJournal.PropertyWithValues = new List<PropertyWithValue>(2)
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", this.GetReportsAdditionalCaption())
            };

            // The cash journal is the only report that also gets ReportCurrTypes, passed as the
            // literal string "1".
            _barButtonCashOperationJournal.PropertyWithValues = new List<PropertyWithValue>(3)
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", this.GetReportsAdditionalCaption()),
                new PropertyWithValue("ReportCurrTypes", "1")
            };
        }

        /// <summary>
        /// Toggles the seven report buttons together after the base buttons. The print-label button
        /// is not part of this switch.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonMTSalesAnalysis.IsEnabled = isEnabled;
            _barButtonBonusOperationJournal.IsEnabled = isEnabled;
            _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
            _barButtonGoodsRetailOperationJournal.IsEnabled = isEnabled;
            _barButtonPartnerOperationJournal.IsEnabled = isEnabled;
            _barButtonCashOperationJournal.IsEnabled = isEnabled;
        }

        protected override void CreateChildDocument(short childDocType, MTReturnFromCustomer baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);
            // The baseDoc argument reaches only the base call. The helper builds the child from
            // PO.ISN and DVPID, with the short type cast to DocumentTypeSE.
            CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, DVPID);
        }

        private void BarButtonPrintLabel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // With no rows in _mtRetFromCustList the click does nothing. Otherwise FillDocument
            // runs with a fresh StoreRequest before the dialog is built from PO.
            if (_mtRetFromCustList.Count > 0)
            {
                this.FillDocument(new StoreRequest());
                PrintLabelDialog dialog = new PrintLabelDialog(this, this.PO);
                dialog.Invoke();
            }
        }

        protected override void AfterStore(StoreRequest sr, bool isNewDocument)
        {
            base.AfterStore(sr, isNewDocument);

            var partner = TradeSettings.TradeCacheService.Partner.GetContract(PO.PartnerID, PO.PartnerContractGroup.ContractCode, false);
            // Card handling runs only when all of these hold: the partner id is not -1, the
            // contract lookup found a row, that row is a bonus card with a non-blank card number,
            // and _isConnectedToDS is set.
            if (PO.PartnerID != -1 && partner != null && partner.IsBonusCard && !string.IsNullOrWhiteSpace(partner.DiscountCard) && _isConnectedToDS)
            {
                if(PO.State != DocumentStateSE.Draft.Value && PO.State != DocumentStateSE.Deleted.Value)
                {
                    // A transaction is posted only while TransactionISN is empty, so saving an
                    // already-posted document again sends nothing.
                    if (PO.TransactionISN == Guid.Empty)
                    {
                        var request = new CardTransactionRequest
                        {
                            CardNumber = partner.DiscountCard,
                            DocInfo = new CardTransactionRequestDocInfo
                            {
                                ISN = PO.ISN,
                                Type = DocType.MT_RETURN,
                                Date = PO.DocDate.ToDateTime(),
                                Number = PO.DocNum,
                                Amount = PO.Summ.Value,
                                CashCode = PO.CashDesk,
                                ShiftNumber = PO.CashierShiftNumber,
                                User = Settings.LoginService.UserName
                            },
                            Rows = new List<CardTransactionRow>(),
                        };
                        // Accumulated bonus is sent negated as RESTORECASH and used bonus is sent
                        // as WITHDRAW with its own sign. For example, AccumulatedBonusSum 12.5 and
                        // UsedBonusSum 0 give one row, RESTORECASH with Amount -12.5. If both are
                        // zero, the request still goes out with no rows.
                        if (PO.AccumulatedBonusSum != 0)
                        {
                            request.Rows.Add(new CardTransactionRow { Op = OpType.RESTORECASH, Amount = -PO.AccumulatedBonusSum });
                        }
                        if(PO.UsedBonusSum != 0)
                        {
                            request.Rows.Add(new CardTransactionRow { Op = OpType.WITHDRAW, Amount = PO.UsedBonusSum });
                        }
                        var cardTransaction = DiscountServerService.RecordDiscountServerTransaction(request);
                        // When the call returns null, TransactionISN stays empty and the next save
                        // of a non-draft, non-deleted document tries again.
                        if (cardTransaction != null)
                        {
                            PO.TransactionISN = cardTransaction.ISN;
                            InitContextFunctionsHelper.UpdateDocTransactionISN(PO, cardTransaction.ISN);
                        }
                    }
                }
                else
                {
                    // Reached for draft or deleted documents. A transaction is removed only if the
                    // document is stored and has one.
                    if(PO.StoredInDb && PO.TransactionISN != Guid.Empty)
                    {
                        DiscountServerService.DeleteTransactionsByISN(PO.TransactionISN);
                        // TransactionISN is cleared on PO and through the helper. A later save
                        // outside draft or deleted state then posts a new transaction.
                        PO.TransactionISN = Guid.Empty;
                        InitContextFunctionsHelper.UpdateDocTransactionISN(PO, Guid.Empty);
                    }
                }
            }
        }

        private void SetCashierShiftNumber()
        {
            // A blank cash-desk code clears the field. Otherwise the open shift number for that
            // desk is fetched from the trade client.
            if(!string.IsNullOrWhiteSpace(_cashDesk.Code))
                _cashierShift.Text = TradeSettings.CreateTradeClient().CommonServices.GetOpenCashierShiftNumberByCashDesk(_cashDesk.Code);
            else
                _cashierShift.Text = "";
        }

        private void PrintECRCheck_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The button routes through OnF3 so that the click and the F3 key share the IsEnabled
            // check and the error handling.
            this.OnF3();
        }

        protected override void OnF3()
        {
            if (_printECRCheck.IsEnabled)
            {
                try
                {
                    PrintECRReturnCheck();
                }
                catch (Exception ex)
                {
                    // Any failure while printing, including the ASException thrown during the
                    // base-bill checks, is handed to Settings.ErrorHandler with true.
                    Settings.ErrorHandler(ex, true);
                }
            }
        }

        private void PrintECRReturnCheck()
        {
            // cashRow starts from this window's cash desk. initialSaleCash stays null unless the
            // base document is an MTBill.
            var cashRow = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code, false);
            CashCacheRow initialSaleCash = null;

            if (_baseDocument != null && _baseDocument.POType == DocumentTypeSE.MTBill.Value)
            {
                // A base bill that carries a pre-payment ECR check number stops the print with the
                // resource message.
                if (!string.IsNullOrWhiteSpace(((MTBill)_baseDocument).PrePaymentECRCheckNum))
                    throw new ASException(TradeResources.ReturnToSupplierNotAllowedWithBonusAccumulation);

                // When this window has no cash desk, the base bill's desk is used for printing
                // instead.
                if (string.IsNullOrWhiteSpace(_cashDesk.Code))
                    cashRow = TradeSettings.TradeCacheService.Cash.GetItem(_baseDocument.CashDesk, false);

                // The original sale's desk is the base bill's own desk when it is set; otherwise
                // it falls back to cashRow.
                if (!String.IsNullOrWhiteSpace(_baseDocument.CashDesk))
                    initialSaleCash = TradeSettings.TradeCacheService.Cash.GetItem(_baseDocument.CashDesk, false);
                else
                    initialSaleCash = cashRow;
            }

            // If the preliminary ECR checks return false, the method stops before any terminal
            // refund or printing. The base document's ECRCRN is passed whenever a base document
            // exists, and an empty string otherwise.
            if (!ECRPreliminaryChecksAndInitalization(cashRow, _baseDocument != null ? ((MTBill)_baseDocument).ECRCRN : "")) return;

            // The POS terminal refund runs before the print window, and its response is built into
            // the return request.
            var response = RefundPOSTerminalIfChosen();

            // Operator credentials and tracking come from cashRow. The callback prints on another
            // printer, using a key made of the return document type value followed by ".3".
            ECRPrintCheckWindow window = new ECRPrintCheckWindow(
                    this,
                    _ecr,
                    cashRow.ECROperator,
                    cashRow.ECROperatorPassword,
                    cashRow.ShowECRTracking,
                    CreateReturnRequest(initialSaleCash, response),
                    ECRPrintCheckWindow.ECRCheckType.Standard,
                    (window, response) => ECRHelpers.PrintOnOtherPrinter(window, response, cashRow, this.PO, $"{DocumentTypeSE.MTReturnFromCustomer.Value}.3")
                );

            // The document and window are updated with the check number only when the print window
            // reports success.
            if (window.Succeeded)
            {
                UpdateDocAndWindowAfterCheckPrint(window.CheckNumber);
            }
        }
    }
}
