/*
 * Builds the navigation tree for subsystem 1, whose root node is captioned with the purchases
 * resource, and stores that root in SubSystemRoots. BuildPurchaseTree first asks
 * IsSubsystemAccessible whether the subsystem is open and in which mode, then works bottom-up: it
 * creates a group node, fills it with leaf nodes, and only then attaches the group to its parent.
 * Every AddChild call receives the same subsystemType and isEdition, so one access answer from the
 * start of the method is threaded through the whole tree. Two fields of this partial class,
 * _useBonus and _enableSubstituteItems, decide whether some nodes are created at all. When the
 * tree is complete, the root is passed through RemoveWithoutChildNode and then registered.
 */
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.Utils;

namespace QuataVik.SME.Trade.UI.Navigation
{
	public partial class UserAccessManager : QuataVik.SME.Core.UI.Navigation.UserAccessManagerBase
	{
	/// <summary>
	/// The constructor arguments follow a fixed pattern in this method. The first flag is true on
	/// every leaf and false on every group. The second flag is false on document and operation
	/// leaves and true on journal, report and directory leaves, except MTComplects. The third flag
	/// is false only on the nested groups. When changing a node, copy the pattern of its neighbours
	/// instead of inventing new combinations.
	/// </summary>
	private void BuildPurchaseTree()
	{
		// This one value is used three ways: as the key passed to IsSubsystemAccessible, as the id
		// of the root node, and as the key under which the root is stored in SubSystemRoots. Every
		// other node takes its id from UserAccessIdSE. Changing the number therefore changes all
		// three uses together.
		const short subsystemType = 1;
		// isEdition has a meaningful value only when this call returns true. It is never changed
		// in this method and is forwarded as it is to every AddChild call below, leaves and groups
		// alike.
		if (!IsSubsystemAccessible(subsystemType, out bool isEdition))
		{
			// On this early return no node is built and nothing is added to SubSystemRoots. A
			// caller looking up key 1 then finds no root at all, rather than an empty one.
			return;
		}
		//   //****
		//   //* Покупки*
		//   //****
		AsNavigationTreeNode nodePurchases = new AsNavigationTreeNode(subsystemType, Common.Resources.Purchases, "Purchase_24.svg", false, false, true, "", AWPCommandType.SystemCall, "", false);
		//   //****
		//   //*-Документы*
		//   //****
		AsNavigationTreeNode nodePurchaseDocuments = new AsNavigationTreeNode(UserAccessIdSE.PurchaseDocuments, SME.Common.Resources.Documents, "doc_new_16.svg", false, false, true, "", AWPCommandType.SystemCall, "", true);
		//   //***
		//   //* Оприходования с товарами*
		//   //***
		nodePurchaseDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTIncome, SME.Common.Resources.DocMTIncome, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		//   //***
		//   //* Импорт оприходований с товарами по PRO*
		//   //***
		nodePurchaseDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTIncomeImport, Common.Resources.DocMTIncomeImport, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		//   //***
		//   //* Розничное оприходование*
		//   //***
		nodePurchaseDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTIncomeRetail, Common.Resources.DocMTIncomeRetail, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		//   //***
		//   //* Акты на списание*
		//   //***
		nodePurchaseDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTOverheadExpenses, SME.Common.Resources.DocMTOverheadExpenses, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		//   //***
		//   //* Накладная на возврат поставщику *
		//   //***
		nodePurchaseDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ReturnToSupplier, Common.Resources.DocMTReturnToSupplier, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																		//   //***
																																		//   //* Заказ поставщику*
																																		//   //***
		nodePurchaseDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTPurchaseOrder, SME.Common.Resources.DocMTPurchaseOrder, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		//   //****
		//   //*-Подчиненные документы*
		//   //****
		AsNavigationTreeNode nodePurchaseSubDocuments = new AsNavigationTreeNode(UserAccessIdSE.PurchaseSubDocuments, Common.Resources.SubDocuments, "doc_new_16.svg", false, false, false, "", AWPCommandType.SystemCall);
		//   //***
		//   //* Расходный кассовый ордер*
		//   //***
		nodePurchaseSubDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.CashOut, SME.Common.Resources.CashOutputOrder, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																	   //   //***
																																	   //   //* Платежное поручение*
																																	   //   //***
		nodePurchaseSubDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PayOrd, SME.Common.Resources.PaymentOrder, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																	   //   //***
																																	   //   //* Перемещения по р/сч*
																																	   //   //***
		nodePurchaseSubDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.BankOut, Common.Resources.BankOut, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		//   //***
		//   //* Оплата за услуги связи*
		//   //***
		nodePurchaseSubDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.BoughtServices, SME.Common.Resources.BoughtServices, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																		//   //***
																																		//   //* Корректировка остатков по контрагентам*
																																		//   //***
		nodePurchaseSubDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartRemCorrect, Common.Resources.PartnerRemCorrection, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																		 //   //***
																																		 //   //* Корректировка остатков по группе контрагентов*
																																		 //   //***
		nodePurchaseSubDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartRemGroupCorrect, Common.Resources.PartnerRemGroupCorrection, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																		   //   //***
																																		   //   //* Перемещение остатков по контрагентам*
																																		   //   //***
		nodePurchaseSubDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartRemMove, Common.Resources.PartnerRemMove, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																	// переоценка группы контрагентов
		nodePurchaseSubDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartnersGroupRevaluation, Common.Resources.PartnersGroupRevaluation, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		//   //***
		//   //* Корректировка остатков по группе бонусных карт*
		//   //***
		if (_useBonus)
		{
			// BonusGroupCorrect is the only optional entry among the subdocuments. Example: with
			// _useBonus false, the subdocuments group receives 10 AddChild calls; with it true, it
			// receives 11. The bonus entry keeps its place between PartnersGroupRevaluation and
			// MTIncomeRem.
			nodePurchaseSubDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.BonusGroupCorrect, Common.Resources.BonusGroupCorrect, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		}
		//   //***
		//   //* Оприходование с т-ми по РЦС*
		//   //***
		nodePurchaseSubDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTIncomeRem, Common.Resources.DocMTIncomeRem, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																   //   //***
																																   //   //* Акты сверки*
																																   //   //***
		nodePurchaseSubDocuments.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ReconciliationStatementDoc, SME.Common.Resources.ReconciliationStatement, "doc_new_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);

		// The subdocuments group is nested inside the documents group, not placed under the root.
		// It is attached only after all of its leaves have been added. The four-argument AddChild
		// with true is used each time a group is attached, except for the directories group.
		nodePurchaseDocuments.AddChild(nodePurchaseSubDocuments, subsystemType, isEdition, true);
		// The root's first AddChild call is for Documents. The root then receives Documents,
		// Operations, Journals, Reports and Directories, in that order, so the call order below
		// sets the order of the top-level entries.
		nodePurchases.AddChild(nodePurchaseDocuments, subsystemType, isEdition, true);
		//   //****
		//   //*-Операции*
		//   //****
		AsNavigationTreeNode nodePurchaseOperations = new AsNavigationTreeNode(UserAccessIdSE.PurchaseOperations, SME.Common.Resources.Operations, "action_16.svg", false, false, true, "", AWPCommandType.SystemCall, "", true);
		//   //***
		//   //* Импорт полученных налоговых счетов*
		//   //***
		nodePurchaseOperations.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ImportTaxInvoice, SME.Common.Resources.ReceivedTaxInvImport, "action_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// Operations holds a single leaf, ImportTaxInvoice. Like Documents and Journals, its group
		// constructor passes an extra trailing true, which the Reports and Directories group
		// constructors do not.
		nodePurchases.AddChild(nodePurchaseOperations, subsystemType, isEdition, true);
		//   //****
		//   //*-Журналы*
		//   //****
		AsNavigationTreeNode nodePurchaseJournals = new AsNavigationTreeNode(UserAccessIdSE.PurchaseJournals, SME.Common.Resources.Journals, "journal_16.svg", false, false, true, "", AWPCommandType.SystemCall, "", true);
		//   //***
		//   //* Документы*
		//   //***
		nodePurchaseJournals.AddChild(new AsNavigationTreeNode(UserAccessIdSE.DocumentsJournal, Common.Resources.AllDocuments + " (Ctrl+J)", "journal_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																			 //   //***
																																			 //   //* Документы для покупаок*
																																			 //   //***
		nodePurchaseJournals.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PurchaseDocumentsJournal, Common.Resources.PurchaseDocumentsJournal, "journal_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		//   //***
		//   //* Получение товаров по счетам*
		//   //***
		nodePurchaseJournals.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ReceivedInvoicesJournal, Common.Resources.ReceivedTaxInvoicesJournal, "journal_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																		//   //***
																																		//   //* Заказы поставщикам*
																																		//   //***
		nodePurchaseJournals.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PurchaseOrdersDocsJournal, SME.Common.Resources.PurchaseOrderDocsJournal, "journal_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		//   //***
		//   //* Акты сверки*
		//   //***
		nodePurchaseJournals.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ReconciliationStatementsJournal, Common.Resources.ReconciliationStatementsJournal, "journal_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// Journals holds five leaves. The text " (Ctrl+J)" on the first leaf is only joined onto
		// the caption string here; this method does not register any key binding.
		nodePurchases.AddChild(nodePurchaseJournals, subsystemType, isEdition, true);
		//   //****
		//   //*-Отчеты*
		//   //****
		AsNavigationTreeNode nodePurchaseReports = new AsNavigationTreeNode(UserAccessIdSE.PurchaseReports, SME.Common.Resources.Reports, "report_16.svg", false, false, true, "", AWPCommandType.SystemCall);
		//   //***
		//   //* Материалы*
		//   //***
		nodePurchaseReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MatRepAvailability, Common.Resources.MatRepAvail, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																	   //   //***
																																	   //   //* Материалы (дерево)*
																																	   //   //***
		nodePurchaseReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MatRepAvailabilityTreeView, Common.Resources.MatRepAvailTreeView, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																					 //   //***
																																					 //   //* Оборотная ведомость по материалам *
																																					 //   //***
		nodePurchaseReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MatRepTurnOver, Common.Resources.MatRepTurn, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																	  //   //***
																																	  //   //* Журнал операций по материалам*
																																	  //   //***
		nodePurchaseReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MatRepOperationsJournal, Common.Resources.MatRepJournal, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																		//   //***
																																		//   //* T-счет*
																																		//   //***
		nodePurchaseReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MatRepTAccount, Common.Resources.TAccount + " (Ctrl+L)", "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																				  //   //***
																																				  //   //* Прайс-лист цен закупки*
																																				  //   //***
		nodePurchaseReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTPriceList, SME.Common.Resources.PriceList, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		//   //***
		//   //* Калькуляция себестоимости материалов*
		//   //***
		nodePurchaseReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.GoodsCostCalculation, Common.Resources.GoodsCostCalculation, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		//   //****
		//   //*-Отчеты по контрагентам*
		//   //****
		AsNavigationTreeNode nodePurchasePartnersReports = new AsNavigationTreeNode(UserAccessIdSE.PurchasePartnersReports, SME.Common.Resources.PartnersReports, "report_16.svg", false, false, false, "", AWPCommandType.SystemCall);
		//   //***
		//   //* Остатки по контрагенту*
		//   //***
		nodePurchasePartnersReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartRemains, Common.Resources.PartnerRemains, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																		  //   //***
																																		  //   //* Оборотная ведомость по контрагенту*
																																		  //   //***
		nodePurchasePartnersReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartTurnOver, Common.Resources.PartnerTurn, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																		   //   //***
																																		   //   //* Операции по контрагенту*
																																		   //   //***
		nodePurchasePartnersReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartOpJournal, Common.Resources.PartnerOpJournal, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																		 //   //***
																																		 //   //* Карта контрагента*
																																		 //   //***
		nodePurchasePartnersReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartRepCard, Common.Resources.PartnerCard + " (Ctrl+B)", "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// The partner reports group is nested under Reports and attached after the seven report
		// leaves. Like the other nested groups, it passes false as its third flag. Its leaf
		// captions are built the same way, so PartRepCard shows " (Ctrl+B)" as plain caption text.
		nodePurchaseReports.AddChild(nodePurchasePartnersReports, subsystemType, isEdition, true);
		// This is the same _useBonus field that is tested for BonusGroupCorrect above. The bonus
		// correction document and the bonus reports group therefore appear or disappear together.
		// When the field is false, the group object is never constructed.
		if (_useBonus)
		{
			// The group is declared inside the block, so no bonus reports node exists anywhere in
			// the tree when _useBonus is false.
			AsNavigationTreeNode nodePurchaseBonusReports = new AsNavigationTreeNode(UserAccessIdSE.PurchaseBonusReports, Common.Resources.BonusReports, "report_16.svg", false, false, false, "", AWPCommandType.SystemCall);
																																						 //   //***
																																						 //   //* Остатки по бонусной карте*
																																						 //   //***
			nodePurchaseBonusReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.BonusRemains, Common.Resources.BonusRemains, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																						  //   //***
																																						  //   //* Оборотная ведомость по бонусной карте*
																																						  //   //***
			nodePurchaseBonusReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.BonusTurnOver, Common.Resources.BonusTurnOver, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																						 //   //***
																																						 //   //* Журнал операций по бонусной карте*
																																						 //   //***
			nodePurchaseBonusReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.BonusOpJournal, Common.Resources.BonusOpJournal, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																					 //   //***
																																					 //   //* Ведомость по бонусной карте*
																																					 //   //***
			nodePurchaseBonusReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.BonusTAccount, Common.Resources.BonusTAccount, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
			// When present, the bonus group is attached between the partner reports group and the
			// cash and bank reports group, because Reports keeps the order of its AddChild calls.
			nodePurchaseReports.AddChild(nodePurchaseBonusReports, subsystemType, isEdition, true);
		}
		//   //***
		//   //* Отчеты по кассам и банкам*
		//   //***
		AsNavigationTreeNode nodePurchaseCashBankReports = new AsNavigationTreeNode(UserAccessIdSE.PurchaseCashBankReports, Common.Resources.CashBankReports, "report_16.svg", false, false, false, "", AWPCommandType.SystemCall);
		// The eight cash and bank leaves follow one pattern: four cash entries (remains, turnover,
		// operations journal, T-account), then the four bank entries in the same order. None of
		// these leaves are optional.
		nodePurchaseCashBankReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.CashRemains, Common.Resources.KassaRemains, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		nodePurchaseCashBankReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.CashTurnOver, Common.Resources.KassaTurn, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// The cash operations journal is the third of the four cash leaves, matching the position
		// of BankOpJournal among the bank leaves.
		nodePurchaseCashBankReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.CashOpJournal, Common.Resources.KassaOpJournal, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		nodePurchaseCashBankReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.CashDeskTAccount, Common.Resources.CashDeskTAccount, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// The bank quartet mirrors the cash quartet above. Keep the two in step when adding a
		// report to one of them.
		nodePurchaseCashBankReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.BankRemains, Common.Resources.BankRemains, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		nodePurchaseCashBankReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.BankTurnOver, Common.Resources.BankTurn, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// BankOpJournal is the third bank leaf, matching CashOpJournal among the cash leaves.
		nodePurchaseCashBankReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.BankOpJournal, Common.Resources.BankOpJournal, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		nodePurchaseCashBankReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.BankTAccount, Common.Resources.BankTAccount, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// The cash and bank group is attached after the optional bonus group, so its position
		// among the Reports children does not shift with _useBonus.
		nodePurchaseReports.AddChild(nodePurchaseCashBankReports, subsystemType, isEdition, true);

		// ReceivedServicesJournal is a direct leaf of Reports and is added after the nested
		// groups, so it follows them. Example count: with _useBonus true, Reports receives 11
		// AddChild calls (7 leaves, 3 groups, then this leaf); with it false, it receives 10.
		nodePurchaseReports.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ReceivedServicesJournal, Common.Resources.ReceivedServicesJournal, "report_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// Reports is attached fourth, once the optional bonus group has been decided and all of
		// its groups are filled.
		nodePurchases.AddChild(nodePurchaseReports, subsystemType, isEdition, true);
		//   //****
		//   //*-Справочники*
		//   //****
		AsNavigationTreeNode nodePurchaseDirectories = new AsNavigationTreeNode(UserAccessIdSE.PurchaseDirectories, SME.Common.Resources.Directories, "table_16.svg", false, false, true, "", AWPCommandType.SystemCall);
		// Unlike every other group, Directories is attached to the root before any of its children
		// are added. It uses the three-argument AddChild with no trailing true. All of its
		// children below are added through this same reference. This node is also the one later
		// passed to RemoveWithoutChildNode.
		nodePurchases.AddChild(nodePurchaseDirectories, subsystemType, isEdition);
																																					 //   //***
																																					 //   //* ТМЦ и услуги*
																																					 //   //***
		nodePurchaseDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Goods, Common.Resources.MaterialsAndServices + " (Ctrl+Shift+L)", "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																					//   //***
																																					//   //* Импорт из b2b
																																					//   //***
		nodePurchaseDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ImportFromUnitedProducts, SME.Common.Resources.ProductImportFromb2b, "cloud_16_red.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// The two entries for importing from b2b and checking against it use their own cloud
		// icons, while every other directory entry uses table_16.svg.
		nodePurchaseDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.B2BProductsCheck, SME.Common.Resources.ProductsCheckWithB2B, "cloud_update_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																					//   //***
																																					//   //* Группы контрагентов и т-ов*

																																					AsNavigationTreeNode nodePurchaseDirectoriesGoodsGroup = new AsNavigationTreeNode(UserAccessIdSE.PurchaseGoodsDirectories, Common.Resources.GoodsDirectories, "table_16.svg", false, false, false, "", AWPCommandType.SystemCall);
																																																																					    //   //***
																																																																					    //   //* Группы т-ов*
																																																																					    //   //***
		nodePurchaseDirectoriesGoodsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTGroups, Common.Resources.MaterGrps, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																								   //   //***
																																								   //   //* Контрагенты и т-вы*
																																								   //   //***
		nodePurchaseDirectoriesGoodsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartnersMT, Common.Resources.PartnersMTAndServices, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																									//   //***
																																									//   //* Комплекты*
																																									//   //***
		nodePurchaseDirectoriesGoodsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTComplects, SME.Common.Resources.Complects, "table_16.svg", true, false, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																					//   //***
																																					//   //* Комплекты входящих т-ов*
																																					//   //***
		nodePurchaseDirectoriesGoodsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTComplectsParts, Common.Resources.MTComplectsParts, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																							//   //***
																																							//   //* Единицы измерения*
																																							//   //***
		nodePurchaseDirectoriesGoodsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.QntUnits, SME.Common.Resources.MeasureUnits, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																				//   //***
																																				//   //* Единицы измерения для т-ов*
																																				//   //***
		nodePurchaseDirectoriesGoodsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTQntUnits, Common.Resources.MTQntUnits, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																					 //   //***
																																					 //   //* Штрих-коды*
																																					 //   //***
		nodePurchaseDirectoriesGoodsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTBarCodes, SME.Common.Resources.BarCodes, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																				//   //***
																																				//   //* Типы цен на т-ы*
																																				//   //***
		nodePurchaseDirectoriesGoodsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PriceTypes, SME.Common.Resources.PriceListTypes, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																				 //   //***
																																				 //   //* Цены закупки топ-ов*
																																				 //   //***
		nodePurchaseDirectoriesGoodsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.MTPrices, SME.Common.Resources.Prices, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																			   //   //***
																																			   //   //* Мин и макс для расчета заказа поставщику*
																																			   //   //***
		nodePurchaseDirectoriesGoodsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.OrderMinMax, Common.Resources.MTOrderMinMax, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		//   //***
		//   //* Группы взаимозаменяемости т-ов*
		//   //***
		if (_enableSubstituteItems)
		{
			// SubstituteItemsGroups is the last entry of the goods group and is created only when
			// _enableSubstituteItems is set. Example: the group receives 10 AddChild calls without
			// it and 11 with it.
			nodePurchaseDirectoriesGoodsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.SubstituteItemsGroups, Common.Resources.SubstituteItemsGroups, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		}
		// The goods group is attached after its optional last entry has been decided. It comes
		// before the Storages and Partners leaves in the Directories order, because the order of
		// these calls sets that order.
		nodePurchaseDirectories.AddChild(nodePurchaseDirectoriesGoodsGroup, subsystemType, isEdition, true);
		//   //***
		//   //* Склады и торговые точки*
		//   //***
		nodePurchaseDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Storages, SME.Common.Resources.StoragesAndShops, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																		  //   //***
																																		  //   //* Контрагенты*
																																		  //   //***
		nodePurchaseDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Partners, SME.Common.Resources.Partners + " (Ctrl+Shift+B)", "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																				   //   //***
																																				   //   //* Контрагенты и партнеры*

		AsNavigationTreeNode purcharsePartners = new AsNavigationTreeNode(UserAccessIdSE.PurchasePartnersDirectories, Common.Resources.PartnersDirectories, "table_16.svg", false, false, false, "", AWPCommandType.SystemCall);
																																																   //   //***
																																																   //   //* Группы контрагентов*
																																																   //   //***
		purcharsePartners.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartGroups, SME.Common.Resources.PartnersGroups, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																						  //   //***
																																						  //   //* Договоры с контрагентами*
																																						  //   //***
		purcharsePartners.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartContracts, SME.Common.Resources.Contracts, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
																																						//   //***
																																						//   //* Счета контрагентов в банках*
																																						//   //***
		purcharsePartners.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PartnerAccountsInBank, Common.Resources.PartnersAccountsInBank, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// The partner directories group holds three leaves: groups, contracts and bank accounts.
		// It is attached after the two partner-related leaves that sit directly under Directories.
		nodePurchaseDirectories.AddChild(purcharsePartners, subsystemType, isEdition, true);
		//   //***
		//   //* Прочие справочники*
		//   //***
		AsNavigationTreeNode nodePurchaseOtherDirectories = new AsNavigationTreeNode(UserAccessIdSE.PurchaseOtherDirectories, SME.Common.Resources.OtherDirectories, "table_16.svg", false, false, false, "", AWPCommandType.SystemCall);
		// The other directories group holds ten leaves. Every caption comes from
		// SME.Common.Resources except two, which come from Common.Resources.
		nodePurchaseOtherDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.CashDesks, SME.Common.Resources.Cashes, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		nodePurchaseOtherDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.AccountsInBank, SME.Common.Resources.SettlementAccounts, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		nodePurchaseOtherDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Currencies, SME.Common.Resources.Curres, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// Currencies and ExchangeRates are added one after the other, so they appear next to each
		// other in the menu.
		nodePurchaseOtherDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ExchangeRates, SME.Common.Resources.ExchangeRates, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		nodePurchaseOtherDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Banks, SME.Common.Resources.Banks, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		nodePurchaseOtherDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Countries, SME.Common.Resources.Countries, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// C# resolves Common.Resources through the enclosing namespaces, while
		// SME.Common.Resources names a different class. Moving a caption from one prefix to the
		// other changes which resource class the text is read from.
		nodePurchaseOtherDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PropertiesTypes, Common.Resources.MTPropTypes, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		nodePurchaseOtherDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.PropertiesListsValues, Common.Resources.PropertiesListsValues, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// Makers and StandardComments are the last two entries of this group. Both read their
		// captions from SME.Common.Resources.
		nodePurchaseOtherDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Makers, SME.Common.Resources.Producers, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		nodePurchaseOtherDirectories.AddChild(new AsNavigationTreeNode(UserAccessIdSE.StandardComments, SME.Common.Resources.StandartComments, "table_16.svg", true, true, true, "", AWPCommandType.SystemCall), subsystemType, isEdition);
		// This is the last group added to Directories. After this line the directories subtree is
		// complete.
		nodePurchaseDirectories.AddChild(nodePurchaseOtherDirectories, subsystemType, isEdition, true);

		// This call comes after Directories is fully built, so whatever it inspects sees the final
		// contents of that node. Directories is the only group handed to this call, and the only
		// one attached without the trailing true. Moving this call earlier would let it see a
		// partly filled node.
		nodePurchases.RemoveWithoutChildNode(nodePurchaseDirectories);
		// Registration is the last step, so any root stored under key 1 is already complete, with
		// all optional nodes decided and RemoveWithoutChildNode already applied.
		SubSystemRoots.Add(subsystemType, nodePurchases);
	} 
	} 
} 
