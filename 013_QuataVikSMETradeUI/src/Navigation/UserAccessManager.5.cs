/*
 * Builds the storage subsystem's navigation tree (subsystem 3) for the current user and registers
 * its root in SubSystemRoots. BuildStorageTree first asks IsSubsystemAccessible whether the
 * subsystem can be shown and returns without building anything if it cannot; the admin flag it
 * yields goes, with the subsystem id, to every AddChild call. The tree is built bottom-up: each
 * group node (documents, operations, journals, reports, directories and their nested groups) is
 * filled with its entries before it is attached to its parent. Group attachments pass an extra
 * true argument that leaf attachments omit. Instance flags decide whether some optional entries,
 * and the whole retail reports group, are created.
 */
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Common;
using Ardalis.SmartEnum;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Core.UI.SmartEnums;
using CommonResources = QuataVik.SME.Common.Resources;
using Resources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Navigation
{
    public partial class UserAccessManager : UserAccessManagerBase
    {
        /// <summary>
        /// Fills the storage tree from the top-level groups down to their leaves, and only at the
        /// end hands the finished root to SubSystemRoots, so the root is registered only after
        /// every child has been attached.
        /// </summary>
        private void BuildStorageTree()
        {
            // Serves both as the id of the root node and as the subsystem key passed to
            // IsSubsystemAccessible, to every AddChild call and to SubSystemRoots.Add; changing it
            // changes all of these together.
            const short STORAGE_TREE = 3;


            // When the subsystem is not accessible the method exits before any node exists, so
            // nothing is added to SubSystemRoots for key 3.
            if (!IsSubsystemAccessible(STORAGE_TREE, out var isAdmin))
            {
                return;
            }

            // The root is labelled with the shared Storage resource and, unlike the groups below
            // it, takes no access id from UserAccessIdSE; its id is the subsystem number itself.
            var storageTreeRoot = new AsNavigationTreeNode(STORAGE_TREE, CommonResources.Storage, "Materials_green_24.svg", false, false, true);

            // The Documents group uses the longer constructor form; the same argument pattern is
            // repeated for the Operations and Journals groups.
            var storageDocumentsNode = new AsNavigationTreeNode(UserAccessIdSE.StorageDocuments.Value, CommonResources.Documents, "doc_new_16.svg", false, false, true, "", default, "", true);

            storageDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTIncome.Value, CommonResources.DocMTIncome, "doc_new_16.svg"), STORAGE_TREE, isAdmin);

            storageDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTIncomeRetail.Value, Resources.DocMTIncomeRetail, "doc_new_16.svg"), STORAGE_TREE, isAdmin);

            storageDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTMove.Value, Resources.DocMTMove, "doc_new_16.svg"), STORAGE_TREE, isAdmin);

            // The move-with-confirmation document appears only when _mtMoveWithConfirmation is
            // set; it is marked with FeatureStatusTypeSE.New and takes its icon from _docUriNew
            // instead of a fixed file name.
            if (_mtMoveWithConfirmation)
            {
                storageDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTMoveWithConfirmation.Value, Resources.MTMoveWithConfirmation, _docUriNew, true, treeNodeType: FeatureStatusTypeSE.New), STORAGE_TREE, isAdmin);
            } 

            storageDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTMoveOrder.Value, Resources.MTMoveOrder, "doc_new_16.svg"), STORAGE_TREE, isAdmin);

            storageDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTExpense.Value, CommonResources.DocMTExpense, "doc_new_16.svg"), STORAGE_TREE, isAdmin);

            storageDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTInventory.Value, Resources.DocMTInventory, "doc_new_16.svg"), STORAGE_TREE, isAdmin);

            // Both retail document entries depend on the same _retailAccounting flag, so they are
            // either both present or both absent.
            if (_retailAccounting)
            {
                storageDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTInventoryRetail.Value, Resources.DocMTInventoryRetail, "doc_new_16.svg"), STORAGE_TREE, isAdmin);
                storageDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTRevaluationRetail.Value, Resources.DocMTRevaluationRetail, "doc_new_16.svg"), STORAGE_TREE, isAdmin);
            }

            storageDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTComplectation.Value, Resources.Complection, "doc_new_16.svg"), STORAGE_TREE, isAdmin);

            storageDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTDeComplectation.Value, Resources.Decomplection, "doc_new_16.svg"), STORAGE_TREE, isAdmin);

            storageDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTRevaluation.Value, Resources.MaterialRevaluation, "doc_new_16.svg"), STORAGE_TREE, isAdmin);

            // The sub-documents group is filled in the braces that follow, which are a plain
            // scoping block, and is attached to the Documents group only after its children are in
            // place.
            var subDocumentsNode = new AsNavigationTreeNode(UserAccessIdSE.StorageSubDocuments.Value, Resources.SubDocuments, "doc_new_16.svg", false, false, false);
            {
                subDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTIncomeImport.Value, Resources.DocMTIncomeImport, "doc_new_16.svg"), STORAGE_TREE, isAdmin);

                subDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTIncomeRem.Value, Resources.DocMTIncomeRem, "doc_new_16.svg"), STORAGE_TREE, isAdmin);

                // The marking receipt entry exists only when _useMarking is set and uses its own
                // icon file together with the New status.
                if (_useMarking)
                {
                    subDocumentsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.EMarkReceiptDoc.Value, Resources.EMarkReceiptDoc, "doc_new_16_new.svg", treeNodeType: FeatureStatusTypeSE.New), STORAGE_TREE, isAdmin);
                }
            }
            // The sub-documents group is attached after all regular document entries, with the
            // extra true argument used for group nodes.
            storageDocumentsNode.AddChild(subDocumentsNode, STORAGE_TREE, isAdmin, true);

            // The Documents group is attached to the root only once it holds every document entry
            // and the sub-documents group.
            storageTreeRoot.AddChild(storageDocumentsNode, STORAGE_TREE, isAdmin, true);

            // The Operations group currently holds a single entry, for assigning invoice numbers
            // to accounting documents.
            var storageOperationsNode = new AsNavigationTreeNode(UserAccessIdSE.StorageOperations.Value, CommonResources.Operations, "action_16.svg", false, false, true, "", default, "", true);

            storageOperationsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.AssignAccDocInvNums.Value, CommonResources.AssignAccDocTransportationInvNums, "action_16.svg"), STORAGE_TREE, isAdmin);

            storageTreeRoot.AddChild(storageOperationsNode, STORAGE_TREE, isAdmin, true);

            //Журналы
            var storageJournalsNode = new AsNavigationTreeNode(UserAccessIdSE.StorageJournals.Value, CommonResources.Journals, "journal_16.svg", false, false, true, "", default, "", true);

            // Journal entries pass two true flags, the same pattern used by the report and
            // directory leaves below.
            storageJournalsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.WarehouseDocumentsJournal.Value, Resources.WarehouseDocumentsJournal, "journal_16.svg", true, true), STORAGE_TREE, isAdmin);

            storageJournalsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.TransportationDocumentsJournal.Value, CommonResources.TransportationDocumentsJournal, "journal_16.svg", true, true), STORAGE_TREE, isAdmin);

            storageTreeRoot.AddChild(storageJournalsNode, STORAGE_TREE, isAdmin, true);

            var storageReports = new AsNavigationTreeNode(UserAccessIdSE.StorageReports.Value, CommonResources.Reports, "report_16.svg", false, false, true);
            {
                storageReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MatRepAvailability.Value, Resources.MatRepAvail, "report_16.svg", true, true), STORAGE_TREE, isAdmin);

                storageReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MatRepAvailabilityTreeView.Value, Resources.MatRepAvailTreeView, "report_16.svg", true, true), STORAGE_TREE, isAdmin);

                storageReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MatRepTurnOver.Value, Resources.MatRepTurn, "report_16.svg", true, true), STORAGE_TREE, isAdmin);

                storageReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MatRepOperationsJournal.Value, Resources.MatRepJournal, "report_16.svg", true, true), STORAGE_TREE, isAdmin);

                // This entry casts the smart enum to short rather than reading .Value; with the
                // Ardalis SmartEnum conversion that yields the same underlying value. The "
                // (Ctrl+L)" text is appended to the label itself, so it is part of the displayed
                // name.
                storageReports.AddChild(new AsNavigationTreeNode((short)UserAccessIdSE.MatRepTAccount, Resources.TAccount + " (Ctrl+L)", "report_16.svg", true, true), STORAGE_TREE, isAdmin);

                storageReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.GoodsStockTakingRep.Value, Resources.GoodsStockTakingRep, "report_16.svg", true, true), STORAGE_TREE, isAdmin);

                // With _retailAccounting off, the retail reports group is never created, so no
                // empty group is attached to the reports node.
                if (_retailAccounting)
                {
                    // The retail group is built inside its own block so its variable stays local,
                    // then attached to the reports node as a group once its three reports are
                    // added.
                    var retailReports = new AsNavigationTreeNode(UserAccessIdSE.StorageRetailReports.Value, Resources.RetailReports, "report_16.svg", false, false, false);
                    {
                        retailReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MatRepAvailabilityRetail.Value, Resources.MTRepRetailAvail, "report_16.svg", true, true), STORAGE_TREE, isAdmin);

                        retailReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MatRepTurnOverRetail.Value, Resources.MTRepRetailTurn, "report_16.svg", true, true), STORAGE_TREE, isAdmin);

                        retailReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MatRepOperationsRetail.Value, Resources.MTRepRetailOpJournal, "report_16.svg", true, true), STORAGE_TREE, isAdmin);
                    }
                    storageReports.AddChild(retailReports, STORAGE_TREE, isAdmin, true);
                }

                // The marking journal is added after the retail group and uses the _newReportUri
                // icon with the New status.
                if (_useMarking)
                {
                   storageReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.EMarkReceipListJournal.Value, Resources.EMarkReceipListJournal, _newReportUri, true, true, treeNodeType: FeatureStatusTypeSE.New), STORAGE_TREE, isAdmin);
                }
            }

            // The reports node is attached only after the optional retail group and marking
            // journal have been considered.
            storageTreeRoot.AddChild(storageReports, STORAGE_TREE, isAdmin, true);

            var directoryNode = new AsNavigationTreeNode(UserAccessIdSE.StorageDirectories.Value, CommonResources.Directories, "table_16.svg", false, false, true);
            {
                // As with the T-account report, the shortcut hint " (Ctrl+Shift+L)" is part of the
                // label string.
                directoryNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Goods.Value, Resources.MaterialsAndServices + " (Ctrl+Shift+L)", "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                // The two cloud entries use their own icons and sit directly under Directories
                // rather than in the goods sub-group.
                directoryNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ImportFromUnitedProducts.Value, CommonResources.ProductImportFromb2b, "cloud_16_red.svg", true, true), STORAGE_TREE, isAdmin);

                directoryNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.B2BProductsCheck.Value, CommonResources.ProductsCheckWithB2B, "cloud_update_16.svg", true, true), STORAGE_TREE, isAdmin);

                // The goods directories sub-group is filled in the following block and attached to
                // Directories before the remaining directory entries are added.
                var directoryGoodsNode = new AsNavigationTreeNode(UserAccessIdSE.StorageGoodsDirectories.Value, Resources.GoodsDirectories, "table_16.svg", false, false, true);
                {
                    directoryGoodsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTGroups.Value, Resources.MaterGrps, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                    directoryGoodsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartnersMT.Value, Resources.PartnersMTAndServices, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                    // Unlike its siblings, this entry passes only one boolean, so the second flag
                    // takes the constructor's default.
                    directoryGoodsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTComplects.Value, CommonResources.Complects, "table_16.svg", true), STORAGE_TREE, isAdmin);

                    directoryGoodsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTComplectsParts.Value, Resources.MTComplectsParts, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                    directoryGoodsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.QntUnits.Value, CommonResources.MeasureUnits, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                    directoryGoodsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTQntUnits.Value, Resources.MTQntUnits, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                    directoryGoodsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTBarCodes.Value, CommonResources.BarCodes, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                    directoryGoodsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.OrderMinMax.Value, Resources.MTOrderMinMax, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                    // The substitute-items groups directory is added only when
                    // _enableSubstituteItems is set; the if has no braces and governs just the
                    // next statement.
                    if(_enableSubstituteItems)
                        directoryGoodsNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.SubstituteItemsGroups.Value, Resources.SubstituteItemsGroups, "table_16.svg", true, true), STORAGE_TREE, isAdmin);
                }
                // The goods sub-group is attached as a group, with the extra true argument, once
                // all its entries including the optional one are in place.
                directoryNode.AddChild(directoryGoodsNode, STORAGE_TREE, isAdmin, true);
                
                directoryNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Storages.Value, CommonResources.StoragesAndShops, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                directoryNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.CPAClassifications.Value, CommonResources.CPAClassifications, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                directoryNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Countries.Value, CommonResources.Countries, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                directoryNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Makers.Value, CommonResources.Producers, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                directoryNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PropertiesTypes.Value, Resources.MTPropTypes, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                directoryNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PropertiesListsValues.Value, Resources.PropertiesListsValues, "table_16.svg", true, true), STORAGE_TREE, isAdmin);

                directoryNode.AddChild(new AsNavigationTreeNode(UserAccessIdSE.StandardComments.Value, CommonResources.StandartComments, "table_16.svg", true, true), STORAGE_TREE, isAdmin);
            }

            // Directories is the last group attached to the root.
            storageTreeRoot.AddChild(directoryNode, STORAGE_TREE, isAdmin, true);

            // The finished tree is stored under the subsystem key 3, the same value used for every
            // access check above.
            SubSystemRoots.Add(STORAGE_TREE, storageTreeRoot);
        }
    }
}
