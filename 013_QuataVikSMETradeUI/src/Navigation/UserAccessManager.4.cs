/*
 * Builds the navigation tree for the point-of-sale subsystem after checking the user's access. The
 * tree has one root with three groups (documents, operations and reports) holding their leaf
 * commands. Each child is attached through AddChild with the subsystem id and the transfer flag
 * from the access check. The finished root is then registered in SubSystemRoots.
 */
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Navigation
{
	public partial class UserAccessManager : QuataVik.SME.Core.UI.Navigation.UserAccessManagerBase
	{
		///<summary>Построение элементов подсистемы "POS-система"</summary>
		private void BuildPointOfSaleTree()
		{
			const short asId = SubsystemTypesSE.PointOfSaleConst;
			// Is overwritten by the out argument of IsSubsystemAccessible below, and is then
			// passed to every AddChild call.
			bool processMSTransfer = false;

			// The else binds to the inner if. When the subsystem itself is inaccessible, the tree
			// is still built only if the client is offline and Sales is accessible; otherwise the
			// method returns and nothing is registered.
			if (!IsSubsystemAccessible(asId, out processMSTransfer))
				if (Settings.IsOffline && Settings.UserAccessService.IsSubsystemAccessible(SubsystemTypesSE.SalesConst))
				{
					// In the offline fallback, the tree is built only if the user may view the
					// MTBill node of the Sales subsystem.
					if (!Settings.UserAccessService.GetNavigatorNodePermission(SubsystemTypesSE.SalesConst, (short)UserAccessIdSE.MTBill).AllowView)
						return;//Если есть доступ к накладной, нам это подходит. Доступ к самой подсистеме PointOfSale не нужен
				}
				else
					return;

			QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode nodePointOfSale = new QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode(SubsystemTypesSE.PointOfSaleConst, QuataVik.SME.Trade.Common.Resources.PointOfSalePOS, "POS_SS_24.svg",
				false, false, true, "", AWPCommandType.SystemCall, "", false, null, false);

			//Документы
			QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode nodeDocs = new QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode((short)UserAccessIdSE.PointOfSaleDocuments, QuataVik.SME.Common.Resources.Documents, "doc_new_16.svg",
				false, false, true, "", AWPCommandType.SystemCall, "", true, null, false);

			// Leaf nodes are added with false as the last AddChild argument, while group nodes
			// added to the root pass true.
			nodeDocs.AddChild(new QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode((short)UserAccessIdSE.Sale, QuataVik.SME.Trade.Common.Resources.Sale, "doc_new_16.svg",
				true, false, true, "", AWPCommandType.SystemCall, "", false, null, false),
				asId, processMSTransfer, false);

			// The documents group is attached only after its child is added, so it already holds
			// its leaf when it reaches the root.
			nodePointOfSale.AddChild(nodeDocs, asId, processMSTransfer, true);


			//Операции
			QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode nodeOperation = new QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode((short)UserAccessIdSE.PointOfSaleOperations, QuataVik.SME.Common.Resources.Operations, "action_16.svg",
				false, false, true, "", AWPCommandType.SystemCall, "", true, null, false);

			nodeOperation.AddChild(new QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode((short)UserAccessIdSE.PrintECRReportPOS, QuataVik.SME.Common.Resources.PrintECRXZReport, "action_16.svg",
				true, false, true, "", AWPCommandType.SystemCall, "", false, null, false),
				asId, processMSTransfer, false);

			nodeOperation.AddChild(new QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode((short)UserAccessIdSE.SyncECRPOS, QuataVik.SME.Common.Resources.SyncECR, "action_16.svg",
				true, false, true, "", AWPCommandType.SystemCall, "", false, null, false),
				asId, processMSTransfer, false);

			nodeOperation.AddChild(new QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode((short)UserAccessIdSE.CloseCashierShift, QuataVik.SME.Trade.Common.Resources.CashierShiftClose, "action_16.svg",
				true, false, true, "", AWPCommandType.SystemCall, "", false, null, false),
				asId, processMSTransfer, false);

			nodeOperation.AddChild(new QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode((short)UserAccessIdSE.ECRConfiguration, QuataVik.SME.Trade.Common.Resources.ECRConfiguration, "action_16.svg",
				true, false, true, "", AWPCommandType.SystemCall, "", false, null, false),
				asId, processMSTransfer, false);

			nodePointOfSale.AddChild(nodeOperation, asId, processMSTransfer, true);


			//Отчеты
			QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode nodeReports = new QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode((short)UserAccessIdSE.PointOfSaleReports, QuataVik.SME.Common.Resources.Reports, "report_16.svg",
				false, false, true, "", AWPCommandType.SystemCall, "", false, null, false);

			// Unlike the other leaves, this node passes true as its second constructor flag.
			var node = new QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode((short)UserAccessIdSE.CashierShiftReport, QuataVik.SME.Trade.Common.Resources.CashierShiftReport, "report_16.svg",
				true, true, true, "", AWPCommandType.SystemCall, "", false, null, false);

			nodeReports.AddChild(node, asId, processMSTransfer, false);

			nodePointOfSale.AddChild(nodeReports, asId, processMSTransfer, true);

			// The root is keyed by the same constant as asId, so the registered id matches the one
			// used in every access check above.
			SubSystemRoots.Add(SubsystemTypesSE.PointOfSaleConst, nodePointOfSale);
		}
	}
}
