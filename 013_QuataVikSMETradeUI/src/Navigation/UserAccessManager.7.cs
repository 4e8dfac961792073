/*
 * Builds the navigation trees for two subsystems, analysis reports and tax e-invoicing, and adds
 * each tree to the class's other methods only after an access check passes. Both builder methods
 * follow the same sequence: call IsSubsystemAccessible, create a root node whose id is the
 * subsystem constant, fill group nodes with leaf nodes, attach the groups to the root, and store
 * the root in SubSystemRoots under that subsystem id. The isControlAwp flag produced by the access
 * check is passed unchanged to every AddChild call. Every node is given an id, a caption from one
 * of the two resource classes, an icon file name and AWPCommandType.SystemCall.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
         
namespace QuataVik.SME.Trade.UI.Navigation
{
    public partial class UserAccessManager : UserAccessManagerBase    
    {
        #region Аналитические отчеты

        /// <summary>
        /// Produces a three-level tree: the root, one group, and seven report leaves under that
        /// group. If access is denied nothing is built, so SubSystemRoots gets no entry for this
        /// subsystem.
        /// </summary>
        private void BuildAnalysisReportsTree()

        {
            short SubSystemId = SubsystemTypesSE.AnalysisReportsConst; //5             
            AsNavigationTreeNode newNode;
            AsNavigationTreeNode workTableNode;
            
            // The early return happens before any node exists, so an inaccessible subsystem leaves
            // no partial tree behind. When the check passes, isControlAwp is forwarded to every
            // AddChild call below.
            if (!IsSubsystemAccessible(SubSystemId, out var isControlAwp))
            {
                return;
            }

            // The root's id is the short subsystem constant itself. All other nodes take their ids
            // from UserAccessIdSE values cast to short.
            var root = new AsNavigationTreeNode(SubSystemId,
                                                Resources.AnalysisCaption,
                                                "Analysis_green_24.svg",
                                                commandType:AWPCommandType.SystemCall );


            // This group node is filled with all the report leaves first and is attached to the
            // root only near the end of the method.
            workTableNode = new AsNavigationTreeNode((short)UserAccessIdSE.AnalysisReports,
                                                     Resources.Reports,
                                                     "report_16.svg",
                                                     commandType: AWPCommandType.SystemCall);


         
            newNode = new AsNavigationTreeNode((short)UserAccessIdSE.AnalysisDashBoard, 
                                               Resources.DashBoardWnd1,
                                               "Analysis_16.svg",
                                               commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(newNode, SubSystemId, isControlAwp, false);

            
            newNode = new AsNavigationTreeNode((short)UserAccessIdSE.SalesAnalysisDiagram, 
                                               Resources.Sales,
                                               "report_16.svg",
                                               commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(newNode, SubSystemId, isControlAwp, false);

            
            newNode = new AsNavigationTreeNode((short)UserAccessIdSE.SalesAnalysisBestSellersReport,
                                               Resources.BestSellers,
                                               "report_16.svg", 
                                               commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(newNode, SubSystemId, isControlAwp, false);

            
            newNode = new AsNavigationTreeNode((short)UserAccessIdSE.GoodsABCAnalysisReport, 
                                               TradeResources.ABCAnalysisByGoods,
                                               "report_16.svg",
                                               commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(newNode, SubSystemId, isControlAwp, false);

            
            newNode = new AsNavigationTreeNode((short)UserAccessIdSE.PartnersABCAnalysisReport,
                                               TradeResources.ABCAnalysisByPartners,
                                               "report_16.svg", 
                                               commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(newNode, SubSystemId, isControlAwp, false);


            newNode = new AsNavigationTreeNode((short)UserAccessIdSE.AnalysisDebtorsCreditorsRems,
                                               Resources.DbCrRems,
                                               "report_16.svg",
                                               commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(newNode, SubSystemId, isControlAwp, false);

            newNode = new AsNavigationTreeNode((short)UserAccessIdSE.CashBankAnalysisReport,
                                               Resources.CashBankReport,
                                               "report_16.svg",
                                               commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(newNode, SubSystemId, isControlAwp, false);
            
            // The group is attached only after all seven leaves are in place, so the root receives
            // a complete subtree.
            root.AddChild(workTableNode, SubSystemId, isControlAwp, true);

            // Registering the root is the last step, so SubSystemRoots only ever holds a root
            // whose whole subtree is already assembled.
            SubSystemRoots.Add(SubSystemId, root);
        }
        #endregion    

        #region TaxService (EInvoicing)

        /// <summary>
        /// Produces up to four levels. The root holds three groups, and the third group nests two
        /// subgroups with three leaves each (submitted, received, draft). As in the analysis tree,
        /// an access denial returns before anything is created or registered.
        /// </summary>
        private void BuildTaxServiceTree()
        {
            short SubSystemId = SubsystemTypesSE.EInvoicingConst; //8
            AsNavigationTreeNode newNode;
            AsNavigationTreeNode workTableNode;
            // childNode serves two roles here. In the first group it holds plain leaves, and in
            // the third group it holds the subgroups that get their own children.
            AsNavigationTreeNode childNode;
            
            if (!IsSubsystemAccessible(SubSystemId, out var isControlAwp))
            {
                return;
            }

            var root = new AsNavigationTreeNode(SubSystemId,
                                                Resources.EInvoicing,
                                                "TaxService_line_24.svg", 
                                                commandType: AWPCommandType.SystemCall);

            #region Работа с ТН

            // In this first group both newNode and childNode end up as leaves, and all four are
            // added with false.
            workTableNode = new AsNavigationTreeNode((short)UserAccessIdSE.eInvWriteOffJournals, 
                                                     Resources.WorkWithSubmittedDocs,
                                                     "journal_16.svg", 
                                                     commandType: AWPCommandType.SystemCall);

            newNode = new AsNavigationTreeNode((short)UserAccessIdSE.TaxInvoicesJournal,
                                               TradeResources.WriteOffTaxInvoicesJournal,
                                               "journal_16.svg",
                                               commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(newNode, SubSystemId, isControlAwp, false);

            
            childNode = new AsNavigationTreeNode((short)UserAccessIdSE.TransportationDocumentsJournal,
                                                 Resources.TransportationDocumentsJournal,
                                                 "journal_16.svg",
                                                 commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(childNode, SubSystemId, isControlAwp, false);


            childNode = new AsNavigationTreeNode((short)UserAccessIdSE.AssignTaxInvNums,
                                                 Resources.AssignTaxInvNums,
                                                 "action_16.svg",
                                                 commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(childNode, SubSystemId, isControlAwp, false);
            
            
            childNode = new AsNavigationTreeNode((short)UserAccessIdSE.AssignAccDocInvNums,
                                                 Resources.AssignAccDocTransportationInvNums,
                                                 "action_16.svg",
                                                 commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(childNode, SubSystemId, isControlAwp, false);           


            root.AddChild(workTableNode, SubSystemId, isControlAwp, true);

            #endregion

            #region Работа с ПН

            // Reusing workTableNode is valid here only because the previous group is already
            // attached to the root.
            workTableNode = new AsNavigationTreeNode((short)UserAccessIdSE.eInvReceivedJournals, 
                                                     Resources.WorkWithReceivedDocs,
                                                     "journal_16.svg",
                                                     commandType: AWPCommandType.SystemCall);
           
            newNode = new AsNavigationTreeNode((short)UserAccessIdSE.ReceivedInvoicesJournal,
                                               TradeResources.ReceivedTaxInvoicesJournal,
                                               "journal_16.svg",
                                               commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(newNode, SubSystemId, isControlAwp, false);

            newNode = new AsNavigationTreeNode((short)UserAccessIdSE.ImportTaxInvoice,
                                               Resources.ReceivedTaxInvImport,
                                               "action_16.svg",
                                               commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(newNode, SubSystemId, isControlAwp, false);
            
            
            newNode = new AsNavigationTreeNode((short)UserAccessIdSE.PurchaseDocumentsJournal,
                                               TradeResources.PurchaseDocumentsJournal,
                                               "journal_16.svg",
                                               commandType: AWPCommandType.SystemCall);
            workTableNode.AddChild(newNode, SubSystemId, isControlAwp, false);

            
            root.AddChild(workTableNode, SubSystemId, isControlAwp, true);
            
            #endregion
          
            // The caption is two resource strings joined by a single space. This group holds
            // subgroups rather than leaves.
            workTableNode = new AsNavigationTreeNode((short)UserAccessIdSE.TaxService, 
                                                     Resources.OnlineView + " "  + Resources.DirrectConnection, 
                                                     "table_16.svg", 
                                                     commandType: AWPCommandType.SystemCall);

            #region Invoices
            // The subgroup gets all three of its leaves before it is attached to workTableNode,
            // and it is attached with true because it is itself a group.
            childNode = new AsNavigationTreeNode((short) UserAccessIdSE.TaxServiceTaxInvoices,
                                                 Resources.TaxInvoices,
                                                 "table_16.svg",
                                                 commandType: AWPCommandType.SystemCall);
            // The three leaf captions here (submitted, received, draft) are reused by the AccDocs
            // subgroup. The two sets of leaves differ only in their ids and icon.
            newNode = new AsNavigationTreeNode((short) UserAccessIdSE.TaxServiceTaxInvoicesSubmitted,
                                               Resources.EInvoicingSubmitted,
                "table_16.svg",
                commandType: AWPCommandType.SystemCall);
            childNode.AddChild(newNode, SubSystemId, isControlAwp, false);
            newNode = new AsNavigationTreeNode((short) UserAccessIdSE.TaxServiceTaxInvoicesReceived,
                Resources.EInvoicingReceived,
                "table_16.svg",
                commandType: AWPCommandType.SystemCall);
            childNode.AddChild(newNode, SubSystemId, isControlAwp, false);
            newNode = new AsNavigationTreeNode((short) UserAccessIdSE.TaxServiceTaxInvoicesDraft,
                Resources.EInvoicingDraft,
                "table_16.svg",
                commandType: AWPCommandType.SystemCall);
            childNode.AddChild(newNode, SubSystemId, isControlAwp, false);
            workTableNode.AddChild(childNode, SubSystemId, isControlAwp, true);
            #endregion
            #region AccDocs
            // Same shape as the invoices subgroup, but it uses table_red_16.svg for itself and its
            // leaves along with the AccDocs ids.
            childNode = new AsNavigationTreeNode((short) UserAccessIdSE.TaxServiceAccDocs,
                                                 Resources.TaxAccDocs,
                                                 "table_red_16.svg",
                commandType: AWPCommandType.SystemCall);
            newNode = new AsNavigationTreeNode((short) UserAccessIdSE.TaxServiceAccDocsSubmitted,
                                               Resources.EInvoicingSubmitted,
                "table_red_16.svg",
                commandType: AWPCommandType.SystemCall);
            childNode.AddChild(newNode, SubSystemId, isControlAwp, false);
            newNode = new AsNavigationTreeNode((short) UserAccessIdSE.TaxServiceAccDocsReceived,
                Resources.EInvoicingReceived,
                "table_red_16.svg",
                commandType: AWPCommandType.SystemCall);
            childNode.AddChild(newNode, SubSystemId, isControlAwp, false);
            newNode = new AsNavigationTreeNode((short) UserAccessIdSE.TaxServiceAccDocsDraft,
                Resources.EInvoicingDraft,
                "table_red_16.svg",
                commandType: AWPCommandType.SystemCall);
            childNode.AddChild(newNode, SubSystemId, isControlAwp, false);
            // This is the second subgroup, so the third group now holds two subgroups and six
            // leaves in total.
            workTableNode.AddChild(childNode, SubSystemId, isControlAwp, true);
            #endregion
            
            // The third group is attached last, after both of its subgroups are complete, which
            // gives the root three groups.
            root.AddChild(workTableNode, SubSystemId, isControlAwp, true);
            
            // The root is registered under the e-invoicing constant only after all three groups
            // are attached.
            SubSystemRoots.Add(SubSystemId, root);
            

        }
        #endregion

    }
}
