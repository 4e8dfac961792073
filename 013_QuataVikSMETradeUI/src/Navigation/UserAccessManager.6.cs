/*
 * Builds the navigation tree for the cash and bank subsystem, whose id is 4, as one part of the
 * partial UserAccessManager class. BuildCashBankTree first calls IsSubsystemAccessible, which
 * decides whether the tree is built at all and supplies a read-only flag. It then creates a root
 * node and six groups: documents, operations, online-bank queries, journals, reports and
 * directories. Each group is filled with leaf nodes, and two partner sub-groups are nested inside
 * reports and directories. Every group is attached to the root, and the root is stored in
 * SubSystemRoots under the subsystem id. Every AddChild call in the tree receives the same
 * subsystem id and read-only flag.
 */
#region

using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Trade.Common.SmartEnums;

#endregion

namespace QuataVik.SME.Trade.UI.Navigation;

public partial class UserAccessManager : UserAccessManagerBase
{
    /// <summary>
    /// When the subsystem is not accessible, the method returns before creating or registering
    /// anything, so SubSystemRoots gets no entry for this id.
    /// </summary>
    private void BuildCashBankTree()
    {
        // This one value serves as the id for the access check, the root node's id, the id
        // argument to every AddChild call and the SubSystemRoots key. Changing it here changes all
        // four together.
        short subsystemId = 4;
        // isReadOnly is filled by the check and used only after the check has passed. It is then
        // forwarded unchanged to every AddChild call below.
        if (!IsSubsystemAccessible(subsystemId, out var isReadOnly))
            return;

        // The root takes the subsystem id itself as its node id, while every node below takes a
        // value from UserAccessIdSE. Labels come from two resource classes, Common.Resources and
        // SME.Common.Resources, both resolved against the enclosing namespace. Check which one
        // holds a key before moving a label.
        var cashBank = new
            AsNavigationTreeNode(subsystemId, Common.Resources.CashBank, "Bank_green_24.svg");

        // The documents, operations and journals groups use the long constructor form, whose third
        // flag is true and whose last argument is true. The reports, directories and online-bank
        // groups use the three-argument form. Keep the same form when adding a sibling group so it
        // matches its neighbours.
        var documents = new AsNavigationTreeNode(UserAccessIdSE.CashBankDocuments.Value,
                                                 SME.Common.Resources.Documents,
                                                 "doc_new_16.svg", false, false, true, "", default, "", true);

        // Every document leaf passes a single true flag after the icon, whereas most leaves
        // further down pass two.
        documents.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.CashIn.Value,
                                     SME.Common.Resources.CashInputOrder,
                                     "doc_new_16.svg", true),
            subsystemId,
            isReadOnly);
        documents.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.CashOut.Value,
                                     SME.Common.Resources.CashOutputOrder,
                                     "doc_new_16.svg", true),
            subsystemId,
            isReadOnly);
        documents.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.PayOrd.Value,
                                     SME.Common.Resources.PaymentOrder,
                                     "doc_new_16.svg", true),
            subsystemId,
            isReadOnly);
        documents.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.BankIn.Value,
                                     Common.Resources.BankIn,
                                     "doc_new_16.svg", true),
            subsystemId,
            isReadOnly);
        documents.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.BankOut.Value,
                                     Common.Resources.BankOut,
                                     "doc_new_16.svg", true),
            subsystemId,
            isReadOnly);
        documents.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.Revaluation.Value,
                                     SME.Common.Resources.Revaluation,
                                     "doc_new_16.svg", true),
            subsystemId,
            isReadOnly);

        // Groups are attached with a fourth AddChild argument of true, while leaves use the
        // three-argument call. The root receives its groups in the order of these calls:
        // documents, operations, online-bank queries, journals, reports, directories.
        cashBank.AddChild(documents, subsystemId, isReadOnly, true);

        // Operations holds two action leaves. They differ in their flags: the exchange-rate import
        // passes one true and the bank import passes two.
        var operations = new AsNavigationTreeNode(UserAccessIdSE.CashBankOperations.Value,
                                                  SME.Common.Resources.Operations, "action_16.svg",
                                                  false, false, true, "", default, "", true);

        // Like the document leaves, this leaf passes only one true flag.
        operations.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.CBAImportExchangeRates.Value,
                                     Common.Resources.ImportExchangeRates,
                                     "action_16.svg", true),
            subsystemId,
            isReadOnly);

        operations.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.ImportBanksFromB2B.Value,
                                     SME.Common.Resources.ImportBanksFromB2B,
                                     "action_16.svg", true, true),
            subsystemId,
            isReadOnly);

        cashBank.AddChild(operations, subsystemId, isReadOnly, true);

        // The variable is named for payments, but the node uses the id OnlineBankQuering and the
        // label OnlineBankQueries. Its three leaves each pass two true flags and share the action
        // icon.
        var onlineBankPayments = new AsNavigationTreeNode(
            UserAccessIdSE.OnlineBankQuering.Value,
            Common.Resources.OnlineBankQueries, "action_16.svg");

        onlineBankPayments.AddChild(
            new AsNavigationTreeNode(
                UserAccessIdSE.OnlineAccountStatement.Value,
                Common.Resources.OnlineBankStatement, "action_16.svg", true, true),
            subsystemId,
            isReadOnly);

        onlineBankPayments.AddChild(
            new AsNavigationTreeNode(
                UserAccessIdSE.OnlineAccountsRemains.Value,
                SME.Common.Resources.AccountsBalance, "action_16.svg", true, true),
            subsystemId,
            isReadOnly);

        onlineBankPayments.AddChild(
            new AsNavigationTreeNode(
                UserAccessIdSE.MerchantStatements.Value,
                Common.Resources.MerchantStatements, "action_16.svg", true, true),
            subsystemId,
            isReadOnly);

        cashBank.AddChild(onlineBankPayments, subsystemId, isReadOnly, true);

        // Journals uses the same long constructor form as documents and operations. Its four
        // leaves each pass two true flags.
        var journals = new AsNavigationTreeNode(UserAccessIdSE.CashBankJournals.Value,
                                                SME.Common.Resources.Journals, "journal_16.svg",
                                                false, false, true, "", default, "", true);

        journals.AddChild(
            new AsNavigationTreeNode(
                UserAccessIdSE.CashDocumentsJournal.Value,
                Common.Resources.CashDocumentsJournal, "journal_16.svg", true, true), subsystemId,
            isReadOnly);
        journals.AddChild(
            new AsNavigationTreeNode(
                UserAccessIdSE.BankDocumentsJournal.Value,
                Common.Resources.BankDocumentsJournal, "journal_16.svg", true, true), subsystemId,
            isReadOnly);
        journals.AddChild(
            new AsNavigationTreeNode(
                UserAccessIdSE.PaymentOrdersJournal.Value,
                SME.Common.Resources.PaymentOrders, "journal_16.svg", true, true), subsystemId, isReadOnly);

        journals.AddChild(
            new AsNavigationTreeNode(
                UserAccessIdSE.IBTransactions.Value,
                SME.Common.Resources.IBTransactions, "journal_16.svg", true, true), subsystemId,
            isReadOnly);

        cashBank.AddChild(journals, subsystemId, isReadOnly, true);

        // Reports first receives eight leaves, four for cash and four for bank. The partner
        // sub-group is added to it last.
        var reports = new AsNavigationTreeNode(UserAccessIdSE.CashBankReports.Value,
                                               SME.Common.Resources.Reports, "report_16.svg");

        reports.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.CashRemains.Value,
                                     Common.Resources.KassaRemains
                                     , "report_16.svg", true, true), subsystemId, isReadOnly);
        reports.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.CashTurnOver.Value, Common.Resources.KassaTurn,
                                     "report_16.svg", true, true), subsystemId, isReadOnly);
        reports.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.CashOpJournal.Value, Common.Resources.KassaOpJournal,
                                     "report_16.svg", true, true), subsystemId, isReadOnly);
        reports.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.CashDeskTAccount.Value, Common.Resources.CashDeskTAccount,
                                     "report_16.svg", true, true), subsystemId, isReadOnly);
        reports.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.BankRemains.Value, Common.Resources.BankRemains,
                                     "report_16.svg", true, true), subsystemId, isReadOnly);
        reports.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.BankTurnOver.Value, Common.Resources.BankTurn,
                                     "report_16.svg", true, true), subsystemId, isReadOnly);
        reports.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.BankOpJournal.Value, Common.Resources.BankOpJournal,
                                     "report_16.svg", true, true), subsystemId, isReadOnly);
        reports.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.BankTAccount.Value, Common.Resources.BankTAccount,
                                     "report_16.svg", true, true), subsystemId, isReadOnly);

        // The partner sub-group uses the six-argument form with three false flags. In the
        // documents, operations and journals groups, the third of those flags is true.
        var partnersReports = new AsNavigationTreeNode(
            UserAccessIdSE.CashBankPartnersReports.Value,
            SME.Common.Resources.PartnersReports, "report_16.svg", false, false, false);

        partnersReports.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.PartRemains.Value,
                                     Common.Resources.PartnerRemains,
                                     "report_16.svg", true, true), subsystemId, isReadOnly);
        partnersReports.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.PartTurnOver.Value, Common.Resources.PartnerTurn,
                                     "report_16.svg", true, true), subsystemId, isReadOnly);
        partnersReports.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.PartOpJournal.Value, Common.Resources.PartnerOpJournal,
                                     "report_16.svg", true, true), subsystemId, isReadOnly);
        // PartRepCard becomes a short id through an explicit cast rather than .Value, which
        // compiles only because UserAccessIdSE defines that conversion. The shortcut text is
        // simply appended to the label string; this method binds no key.
        partnersReports.AddChild(
            new AsNavigationTreeNode((short)UserAccessIdSE.PartRepCard,
                                     Common.Resources.PartnerCard + " (Ctrl+B)",
                                     "report_16.svg", true, true), subsystemId, isReadOnly);
        // The partner sub-group is attached to reports before reports is attached to the root. The
        // nested group therefore sits under reports, not directly under the root.
        reports.AddChild(partnersReports, subsystemId, isReadOnly, true);
        cashBank.AddChild(reports, subsystemId, isReadOnly, true);
        
        // Directories mixes leaves with a nested group. The Partners leaf comes first, then the
        // partner sub-group, then the remaining directory leaves.
        var directories = new AsNavigationTreeNode(UserAccessIdSE.CashBankDirectories.Value,
                                                   SME.Common.Resources.Directories, "table_16.svg");

        // The Partners label carries its own shortcut hint appended to the resource string, just
        // as the partner card report does.
        directories.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.Partners.Value,
                                     SME.Common.Resources.Partners + " (Ctrl+Shift+B)", "table_16.svg",
                                     true, true), subsystemId, isReadOnly);

        // This sub-group is built with the same three false flags as the partner reports
        // sub-group. It collects the partner groups, contracts and bank-account leaves.
        var partnersDirectories = new AsNavigationTreeNode(
            UserAccessIdSE.CashBankPartnersDirectories.Value,
            Common.Resources.PartnersDirectories, "table_16.svg", false, false, false);
        
        partnersDirectories.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.PartGroups.Value,
                                     SME.Common.Resources.PartnersGroups, "table_16.svg",
                                     true, true), subsystemId, isReadOnly);
        partnersDirectories.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.PartContracts.Value,
                                     SME.Common.Resources.Contracts,
                                     "table_16.svg", true, true), subsystemId, isReadOnly);
        partnersDirectories.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.PartnerAccountsInBank.Value,
                                     Common.Resources.PartnersAccountsInBank, "table_16.svg", true, true),
            subsystemId, isReadOnly);

        // The sub-group is attached with the four-argument group form. Its position is between the
        // Partners leaf and the cash desks leaf.
        directories.AddChild(partnersDirectories, subsystemId, isReadOnly, true);
        // The leaves that follow all use the table icon and pass two true flags: cash desks,
        // cashier shifts, settlement accounts, currencies, exchange rates, banks and standard
        // comments.
        directories.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.CashDesks.Value, SME.Common.Resources.Cashes,
                                     "table_16.svg", true, true), subsystemId, isReadOnly);
        directories.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.CashierShift.Value,
                                     Common.Resources.CashierShifts, "table_16.svg", true, true), subsystemId,
            isReadOnly);
        directories.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.AccountsInBank.Value,
                                     SME.Common.Resources.SettlementAccounts, "table_16.svg", true, true), subsystemId,
            isReadOnly);
        directories.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.Currencies.Value, SME.Common.Resources.Curres,
                                     "table_16.svg", true, true), subsystemId, isReadOnly);
        directories.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.ExchangeRates.Value,
                                     SME.Common.Resources.ExchangeRates, "table_16.svg", true, true), subsystemId,
            isReadOnly);
        directories.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.Banks.Value,
                                     SME.Common.Resources.Banks, "table_16.svg", true, true), subsystemId,
            isReadOnly);
        directories.AddChild(
            new AsNavigationTreeNode(UserAccessIdSE.StandardComments.Value,
                                     SME.Common.Resources.StandartComments,
                                     "table_16.svg", true, true), subsystemId, isReadOnly);

        // Directories is the last group to be attached, so the root's children are complete once
        // this call returns.
        cashBank.AddChild(directories, subsystemId, isReadOnly, true);

        // Registering the root is the method's only effect beyond its local nodes. It happens only
        // after every group and sub-group has been attached.
        SubSystemRoots.Add(subsystemId, cashBank);
    }
}
