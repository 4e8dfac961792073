/*
 * Builds the navigation tree for the sales subsystem and registers its root node in SubSystemRoots
 * under the sales subsystem id. BuildSaleTree first asks IsSubsystemAccessible whether the
 * subsystem may be shown, and it stops before building anything when that check fails. Otherwise
 * it creates a root node and hangs five branches from it: documents, operations, journals, reports
 * and directories. Every AddChild call outside the discount server branch passes the subsystem id
 * and the accessibility flag from that one check. Several entries and whole subgroups depend on
 * instance flags such as _useBonus, _useMarking, _useDiscount, _retailAccounting,
 * _enableSubstituteItems and _useDiscountServer, and their values at the time of the call decide
 * the tree's shape.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.Navigation;


using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.SmartEnums;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using FeatureStatusTypeSE = QuataVik.SME.Core.UI.SmartEnums.FeatureStatusTypeSE;

namespace QuataVik.SME.Trade.UI.Navigation
{
    public partial class UserAccessManager : UserAccessManagerBase
    {
        /// <summary>
        /// Runs in one pass: it checks access, builds each branch bottom-up and then registers the
        /// root. Most group nodes are filled with their leaves first and attached to their parent
        /// last, with true as the fourth AddChild argument. The documents group is the exception:
        /// it is attached to the root first and filled afterwards.
        /// </summary>
        private void BuildSaleTree()
        {
            // The sales subsystem id serves both as the id of the root node and as the subsystem
            // argument of the AddChild calls below. This ties every entry built with those calls
            // to this one subsystem.
            short saleSub = SubsystemTypesSE.SalesConst;
            // IsSubsystemAccessible fills this flag, and it is then handed unchanged to the
            // AddChild calls. One answer from the access check is therefore shared by the entries
            // built here, instead of being asked for again per node.
            bool saleSubAccessif;
            // When the check fails, the method returns before any node exists. SubSystemRoots then
            // gets no sales entry at all, not an empty root.
            if (!IsSubsystemAccessible((short)saleSub, out saleSubAccessif)) return;

            // This is the root of the sales tree. Every group node in this method is built the
            // same way: SystemCall command type, an empty command tag and a null node type. Leaf
            // entries pass only an id, a label, an icon and a String.Empty tag, plus a node type
            // in two flagged cases.
            AsNavigationTreeNode saleSubNode = new AsNavigationTreeNode((short)saleSub, CommonResources.Sales, "SaleSS_24.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);

            // Unlike the other groups, the documents group is attached to the root right away,
            // without the extra true argument, and is filled only afterwards. The
            // RemoveWithoutChildNode call at the end of the region then works on it once all its
            // children are in place.
            AsNavigationTreeNode saleDocuments = new AsNavigationTreeNode((short)UserAccessIdSE.SaleDocuments, CommonResources.Documents, "doc_new_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);
            // This call has only three arguments, so the fourth argument that the other group
            // attachments pass as true is not given for the documents group.
            saleSubNode.AddChild(saleDocuments, (short)saleSub, saleSubAccessif);

            #region Documents
            // Six primary sale documents are added straight under the documents group. The
            // sub-documents group is added after them, so it follows these six entries among the
            // group's children.
            saleDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MTInvoice, TradeResources.DocInvoice, "invoice_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // The key hint is only concatenated into the label text. No shortcut is bound by this
            // line, and the same holds for every other label below that carries a key combination.
            saleDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MTBill, TradeResources.DocMTBill + " (F12)", "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MTSaleRetail, CommonResources.DocInvoiceRetail, "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.InvoiceForPay, CommonResources.InvoiceForPay, "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.ReturnFromCustomer, TradeResources.DocMTReturnFromCustomer, "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MTBillReturn, TradeResources.DocMTBillReturn + " (Shift+F12)", "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);

            // This sub-documents group holds the cash and bank receipts, the partner balance
            // corrections and moves, and group revaluation. It is filled completely, including its
            // conditional entries, before it is attached to the documents group.
            AsNavigationTreeNode saleSubDocuments = new AsNavigationTreeNode((short)UserAccessIdSE.SalesSubDocuments, TradeResources.SubDocuments, "doc_new_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);
            saleSubDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.CashIn, CommonResources.CashInputOrder, "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleSubDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.BankIn, TradeResources.BankIn, "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleSubDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PartRemCorrect, TradeResources.PartnerRemCorrection, "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleSubDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PartRemGroupCorrect, TradeResources.PartnerRemGroupCorrection, "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleSubDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PartRemMove, TradeResources.PartnerRemMove, "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleSubDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PartnersGroupRevaluation, TradeResources.PartnersGroupRevaluation, "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // Bonus group corrections are added only when _useBonus is set. When the flag is
            // false, the node is never created at all, rather than created and then excluded.
            if (_useBonus)
            {
                saleSubDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.BonusGroupCorrect, TradeResources.BonusGroupCorrect, "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            }
            // The reconciliation statement document is added regardless of any flag. It sits
            // between the two conditional entries of this group.
            saleSubDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.ReconciliationStatementDoc, CommonResources.ReconciliationStatement, "doc_new_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // When _useMarking is set, the marking receipt document gets its own icon file and
            // FeatureStatusTypeSE.New as its node type. It is the only entry in the documents
            // branch built this way.
            if (_useMarking)
            {
                saleSubDocuments.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.EMarkReceiptDoc, TradeResources.EMarkReceiptDoc, "doc_new_16_new.svg", commandTag: String.Empty, treeNodeType: FeatureStatusTypeSE.New), (short)saleSub, saleSubAccessif);
            }
            // The filled sub-documents group is attached with true, like the other filled groups.
            // Because this comes after the conditional children above, the group already holds
            // them when it joins saleDocuments.
            saleDocuments.AddChild(saleSubDocuments, (short)saleSub, saleSubAccessif, true);

            // This runs only after every document entry, including the sub-documents group, has
            // been added. Whatever this call inspects on saleDocuments is therefore the finished
            // branch, not a partly built one.
            saleSubNode.RemoveWithoutChildNode(saleDocuments);
            #endregion

            #region Operations
            // The operations group holds six actions: tax invoice numbering, the ECR report and
            // sync, opening and closing a cashier shift, and export for scales and terminals. They
            // all use the action icon, and none of them depends on a feature flag.
            AsNavigationTreeNode saleOperations = new AsNavigationTreeNode((short)UserAccessIdSE.SaleOperations, CommonResources.Operations, "action_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);
            saleOperations.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.AssignTaxInvNums, CommonResources.AssignTaxInvNums, "action_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleOperations.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PrintECRReport, CommonResources.PrintECRXZReport, "action_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleOperations.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.SyncECR, CommonResources.SyncECR, "action_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleOperations.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.OpenCashierShift, TradeResources.OpenCashierShift, "action_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleOperations.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.CloseCashierShift, TradeResources.CloseCashierShift, "action_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleOperations.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.ExportForElScalesAndTerminals, TradeResources.ExportForElScaleAndTerminal, "action_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // The filled operations group joins the root with true as the fourth argument, after
            // the documents group has been attached.
            saleSubNode.AddChild(saleOperations, (short)saleSub, saleSubAccessif, true);
            #endregion

            #region Journals
            // The journals group holds six journal entries, none of them behind a feature flag, so
            // its content is the same in every configuration that passes the access check.
            AsNavigationTreeNode saleJournals = new AsNavigationTreeNode((short)UserAccessIdSE.SaleJournals, CommonResources.Journals, "journal_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);
            saleJournals.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.SaleDocumentsJournal, CommonResources.SaleDocuments, "journal_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleJournals.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.WrittenOffInvoicesForPay, CommonResources.SentInvoicesForPayment, "journal_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleJournals.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.TaxInvoicesJournal, TradeResources.WriteOffTaxInvoicesJournal, "journal_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleJournals.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.ReconciliationStatementsJournal, TradeResources.ReconciliationStatementsJournal, "journal_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleJournals.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.ECRCheckDocumentsJournal, CommonResources.ECRChecksJournal, "journal_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // The offline journal of ECR checks is added right after the journal of ECR checks
            // within the same group.
            saleJournals.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.LocalDBDocumnets, CommonResources.OfflineECRChecksJournal, "journal_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // Like operations, the journals group is attached only once all six entries exist.
            saleSubNode.AddChild(saleJournals, (short)saleSub, saleSubAccessif, true);
            #endregion

            #region Reports
            // In the reports group, the plain report leaves come first. Then come up to four
            // subgroups: retail when _retailAccounting is set, partners, bonus when _useBonus is
            // set, and cash and bank. Each subgroup is attached before the reports group itself
            // joins the root at the end of this region.
            AsNavigationTreeNode reportsSaleNode = new AsNavigationTreeNode((short)UserAccessIdSE.SaleReports, CommonResources.Reports, "report_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);

            reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MatRepSalesAnalysis, TradeResources.MTRepSalesAnalysis, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // The discount log journal is listed under reports only when _useDiscount is set. The
            // same flag also gates the discount directories further down, so toggling it adds or
            // removes both places together.
            if (_useDiscount)
            {
                reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.DiscountLogsJournal, TradeResources.DiscountLogsJournal, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            }
            reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MTPriceList, CommonResources.PriceList, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MatRepSalesAverage, TradeResources.SalesAveragePrice, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MatRepAvailability, TradeResources.MatRepAvail, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MatRepAvailabilityTreeView, TradeResources.MatRepAvailTreeView, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MatRepTurnOver, TradeResources.MatRepTurn, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MatRepOperationsJournal, TradeResources.MatRepJournal, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // The T-account report label carries a Ctrl+L hint as plain text, in the same way as
            // the F12 hints in the documents group.
            reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MatRepTAccount, TradeResources.TAccount + " (Ctrl+L)", "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.CashierShiftReport, TradeResources.CashierShiftReport, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.ECRReport, TradeResources.ECRCrnReport, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.ECRCheckDocumentsListJournal, TradeResources.ECRChecksListJournal, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // This is the second place that checks _useMarking. With it set, the tree gains both
            // the marking receipt document and this journal of those receipts.
            if (_useMarking)
            {
                // Unlike every other leaf here, this one takes its icon argument from the
                // _newReportUri field rather than from a literal file name. It is paired with
                // FeatureStatusTypeSE.New.
                reportsSaleNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.EMarkReceipListJournal, TradeResources.EMarkReceipListJournal, _newReportUri, commandTag: String.Empty, treeNodeType: FeatureStatusTypeSE.New), (short)saleSub, saleSubAccessif);
            }

            #region RetailReports
            // The retail subgroup and its three retail reports exist only when _retailAccounting
            // is set. Otherwise reportsSaleNode gets no retail child at all.
            if (_retailAccounting)
            {
                AsNavigationTreeNode reportsSaleRetailNode = new AsNavigationTreeNode((short)UserAccessIdSE.SalesRetailReports, TradeResources.RetailReports, "report_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);
                reportsSaleRetailNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MatRepAvailabilityRetail, TradeResources.MTRepRetailAvail, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
                reportsSaleRetailNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MatRepTurnOverRetail, TradeResources.MTRepRetailTurn, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
                reportsSaleRetailNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MatRepOperationsRetail, TradeResources.MTRepRetailOpJournal, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
                // The retail subgroup is attached inside the flag check. This keeps the attachment
                // and the creation of reportsSaleRetailNode in the same scope.
                reportsSaleNode.AddChild(reportsSaleRetailNode, (short)saleSub, saleSubAccessif, true);
            }
            #endregion

            #region PartnersReports
            // The partner reports subgroup is always built. It holds partner balances, turnover,
            // the operations journal and the partner card.
            AsNavigationTreeNode reportsSalesPartnersNode = new AsNavigationTreeNode((short)UserAccessIdSE.SalesPartnersReports, CommonResources.PartnersReports, "report_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);
            reportsSalesPartnersNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PartRemains, TradeResources.PartnerRemains, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSalesPartnersNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PartTurnOver, TradeResources.PartnerTurn, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSalesPartnersNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PartOpJournal, TradeResources.PartnerOpJournal, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // The partner card label carries a Ctrl+B hint as text only, as with the other
            // labelled shortcuts in this method.
            reportsSalesPartnersNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PartRepCard, TradeResources.PartnerCard + " (Ctrl+B)", "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSaleNode.AddChild(reportsSalesPartnersNode, (short)saleSub, saleSubAccessif, true);
            #endregion

            #region BonusReports
            // This is the third of three places that read _useBonus. Turning the flag off removes
            // the bonus correction document, this reports subgroup and the bonus scale directory
            // together.
            if (_useBonus)
            {
                AsNavigationTreeNode reportsSalesBonusNode = new AsNavigationTreeNode((short)UserAccessIdSE.SalesBonusReports, TradeResources.BonusReports, "report_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);
                reportsSalesBonusNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.BonusRemains, TradeResources.BonusRemains, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
                reportsSalesBonusNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.BonusTurnOver, TradeResources.BonusTurnOver, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
                reportsSalesBonusNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.BonusOpJournal, TradeResources.BonusOpJournal, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
                reportsSalesBonusNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.BonusTAccount, TradeResources.BonusTAccount, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
                reportsSaleNode.AddChild(reportsSalesBonusNode, (short)saleSub, saleSubAccessif, true);
            }
            #endregion

            #region CashBankReports
            // The cash and bank reports subgroup is always built. It holds four cash-desk reports
            // followed by four bank reports, each set ordered as remains, turnover, operations
            // journal and T-account.
            AsNavigationTreeNode reportsSalesCashBankNode = new AsNavigationTreeNode((short)UserAccessIdSE.SalesCashBankReports, TradeResources.CashBankReports, "report_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);
            reportsSalesCashBankNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.CashRemains, TradeResources.KassaRemains, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSalesCashBankNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.CashTurnOver, TradeResources.KassaTurn, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSalesCashBankNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.CashOpJournal, TradeResources.KassaOpJournal, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSalesCashBankNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.CashDeskTAccount, TradeResources.CashDeskTAccount, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSalesCashBankNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.BankRemains, TradeResources.BankRemains, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSalesCashBankNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.BankTurnOver, TradeResources.BankTurn, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSalesCashBankNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.BankOpJournal, TradeResources.BankOpJournal, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            reportsSalesCashBankNode.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.BankTAccount, TradeResources.BankTAccount, "report_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // This is the last subgroup attached to reportsSaleNode, so the cash and bank reports
            // follow any retail, partner and bonus subgroups.
            reportsSaleNode.AddChild(reportsSalesCashBankNode, (short)saleSub, saleSubAccessif, true);
            #endregion

            // The reports group is attached last in its region, after the conditional subgroups.
            // It therefore reaches the root with every subgroup already in place.
            saleSubNode.AddChild(reportsSaleNode, (short)saleSub, saleSubAccessif, true);
            #endregion

            #region Directories
            // The directories group is the largest branch. It has direct leaves, then goods,
            // partners and other-directories subgroups, and optionally a discount server subgroup.
            AsNavigationTreeNode saleDirectories = new AsNavigationTreeNode((short)UserAccessIdSE.SaleDirectories, CommonResources.Directories, "table_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);

            saleDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.Goods, TradeResources.MaterialsAndServices + " (Ctrl+Shift+L)", "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // The two B2B entries, product import and product check, use cloud icons instead of
            // the table icon. This sets them apart from the locally kept directories.
            saleDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.ImportFromUnitedProducts, CommonResources.ProductImportFromb2b, "cloud_16_red.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.B2BProductsCheck, CommonResources.ProductsCheckWithB2B, "cloud_update_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PriceTypes, CommonResources.PriceListTypes, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MTPrices, CommonResources.Prices, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.CPAClassifications, CommonResources.CPAClassifications, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // Discounts and discount groups share the _useDiscount check with the discount log
            // journal in reports. Both appear or disappear with that one flag.
            if (_useDiscount)
            {
                saleDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.Discounts, TradeResources.Discounts, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
                saleDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.DiscountGroups, TradeResources.DiscountGroups, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            }
            // The bonus scale directory follows the same _useBonus flag as the bonus documents and
            // reports.
            if (_useBonus)
            {
                saleDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.BonusScale, TradeResources.BonusScale, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            }

            #region SalesGoodsDirectories
            // The goods directories subgroup holds material groups, partner materials, kits and
            // their parts, quantity units, barcodes and segments. It is filled before being
            // attached to saleDirectories.
            AsNavigationTreeNode saleGoodsDirectories = new AsNavigationTreeNode((short)UserAccessIdSE.SalesGoodsDirectories, TradeResources.GoodsDirectories, "table_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);

            saleGoodsDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MTGroups, TradeResources.MaterGrps, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleGoodsDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PartnersMT, TradeResources.PartnersMTAndServices, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleGoodsDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MTComplects, CommonResources.Complects, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleGoodsDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MTComplectsParts, TradeResources.MTComplectsParts, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleGoodsDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MTQntUnits, TradeResources.MTQntUnits, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleGoodsDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MTBarCodes, CommonResources.BarCodes, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            // When _enableSubstituteItems is set, substitute item groups are added between
            // barcodes and segments. Otherwise the segment entries directly follow barcodes.
            if (_enableSubstituteItems)
            {
                saleGoodsDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.SubstituteItemsGroups, TradeResources.SubstituteItemsGroups, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            }
            saleGoodsDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.Segments, TradeResources.GoodsSegments, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleGoodsDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.GoodsBySegment, TradeResources.GoodsBySegment, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);

            // The goods subgroup is attached with true once all of its entries, including the
            // optional one, exist.
            saleDirectories.AddChild(saleGoodsDirectories, (short)saleSub, saleSubAccessif, true);
            #endregion

            // The partners directory is a direct leaf of saleDirectories. It is added after the
            // goods subgroup and before the partner directories subgroup.
            saleDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.Partners, CommonResources.Partners + " (Ctrl+Shift+B)", "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);

            #region SalesPartnersDirectory
            // The partner directories subgroup holds partner groups, contracts and partner bank
            // accounts, and none of them depends on a flag.
            AsNavigationTreeNode salePartnersDirectories = new AsNavigationTreeNode((short)UserAccessIdSE.SalesPartnersDirectories, TradeResources.PartnersDirectories, "table_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);

            salePartnersDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PartGroups, CommonResources.PartnersGroups, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            salePartnersDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PartContracts, CommonResources.Contracts, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            salePartnersDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.PartnerAccountsInBank, TradeResources.PartnersAccountsInBank, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);

            saleDirectories.AddChild(salePartnersDirectories, (short)saleSub, saleSubAccessif, true);
            #endregion

            #region SalesOtherDirectories
            // The other-directories subgroup holds employees, cash desks, cashier shifts, scales
            // and terminals, settlement accounts, currencies, exchange rates and banks.
            AsNavigationTreeNode saleOtherDirectories = new AsNavigationTreeNode((short)UserAccessIdSE.SalesOtherDirectories, CommonResources.OtherDirectories, "table_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);

            saleOtherDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.Employees, CommonResources.Employees, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleOtherDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.CashDesks, CommonResources.Cashes, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleOtherDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.CashierShift, TradeResources.CashierShifts, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleOtherDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.ElScalesAndTerminals, TradeResources.ElScalesAndTerminals, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleOtherDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.AccountsInBank, CommonResources.SettlementAccounts, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleOtherDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.Currencies, CommonResources.Curres, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleOtherDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.ExchangeRates, CommonResources.ExchangeRates, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);
            saleOtherDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.Banks, CommonResources.Banks, "table_16.svg", commandTag: String.Empty), (short)saleSub, saleSubAccessif);

            saleDirectories.AddChild(saleOtherDirectories, (short)saleSub, saleSubAccessif, true);
            #endregion

            #region DiscountServer
            // The discount server branch is built only when _useDiscountServer is set. Its three
            // entries and the branch itself go through the single-argument AddChild overload. So
            // neither the subsystem id nor saleSubAccessif is passed for them, unlike the other
            // entries in this method.
            if (_useDiscountServer)
            {
                // The group and each of its children use table_cloud_16.svg as their icon.
                AsNavigationTreeNode discountServerDirectories = new AsNavigationTreeNode((short)UserAccessIdSE.SalesOtherDirectories, TradeResources.DiscountServer, "table_cloud_16.svg", commandType: AWPCommandType.SystemCall, commandTag: "", treeNodeType: null);
                discountServerDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.DiscountServerBonusCards, TradeResources.BonusCards, "table_cloud_16.svg", commandTag: String.Empty));
                discountServerDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.DiscountServerBonusTransactions, TradeResources.BonusTransactions, "table_cloud_16.svg", commandTag: String.Empty));
                discountServerDirectories.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.DiscountServerBonusSumComparison, TradeResources.DiscountServerBonusSumComparison, "table_cloud_16.svg", commandTag: String.Empty));
                saleDirectories.AddChild(discountServerDirectories);
            }
            #endregion

            // The directories group is the last of the five branches to join the root, after every
            // one of its subgroups has been attached.
            saleSubNode.AddChild(saleDirectories, (short)saleSub, saleSubAccessif, true);
            #endregion

            // The root is registered only here, after the whole tree has been built. The early
            // return at the access check is the only path through this method that skips the
            // registration.
            SubSystemRoots.Add((short)saleSub, saleSubNode);
        }
    }
}
