/*
 * Builds the navigator bar from the user's access tree and turns each navigator command into the
 * report, window, dialog or action it opens. Fill clears the bar and calls AddSubsystem once per
 * access-tree entry, or only for key 7 when offline; AddSubsystem drops groups whose tree shows
 * nothing, and Fill may then hide every group but the user workplace and point-of-sale ones.
 * ExecuteCommand records the call, then matches the command id against a chain of comparisons,
 * passes the node's AllowOperation permission to viewers when a subsystem is given, and hands
 * unmatched ids to the base class. Sale commands go to ShowSaleWindow, which makes sure a cashier
 * shift is open before a POS window appears. Exceptions inside ExecuteCommand reach the shared
 * error handler with a message and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DataViews.Directories;
using QuataVik.SME.Core.UI.DataViews.Reports;
using QuataVik.SME.Core.UI.DataViewsData.Reports;
using QuataVik.SME.Core.UI.DBIntegrity;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Client.Enums;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.DataView.Offline;
using QuataVik.SME.Trade.UI.DataView.Reports;
using QuataVik.SME.Trade.UI.DataView.Reports.Analysis;
using QuataVik.SME.Trade.UI.Directory;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using QuataVik.SME.Trade.UI.ReportViewers;
using QuataVik.SME.Trade.UI.ReportViewers.Cash_Bank;
using QuataVik.SME.Trade.UI.ReportViewers.Goods;
using QuataVik.SME.Trade.UI.ReportViewers.Partner;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.NavBar;
using AppResources = QuataVik.SME.Common.Resources;
using AppTradeResources = QuataVik.SME.Trade.Common.Resources;
using ASFramework = QuataVik.SME.Core.UI;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using QuataVik.SME.Core.UI.DataViewsData;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;
using UserAccessIdSE = QuataVik.SME.Trade.Common.SmartEnums.UserAccessIdSE;

namespace QuataVik.SME.Trade.UI.Navigation;

public class NavigationBarsController : NavigationBarsControllerBase
{
	/// <summary>
	/// Maps a raw access id to its UserAccessIdSE smart enum; ExecuteCommand relies on the returned
	/// object having a Name member, because it reads that name through dynamic to record the call.
	/// </summary>
	protected override object GetUserAccessDefinition(short accessId)
	{
		return UserAccessIdSE.FromValue(accessId);
	}

	public override void Fill(NavBarControl navBar, UserAccessManagerBase mUserAccessManager)
	{
		// Clearing first means that calling Fill again rebuilds the bar rather than appending
		// duplicate groups.
		navBar.Groups.Clear();
		// Each entry is one subsystem: the key is passed to AddSubsystem as the subsystem id, and
		// the value is the root node whose children become the group's tree.
		foreach (KeyValuePair<short, AsNavigationTreeNode> item in mUserAccessManager.AccessTree)
		{
			// Online, every subsystem in the tree is added; offline, only the entry with key 7 is
			// added and all others are skipped.
			if (!ASFramework.Settings.IsOffline)
			{
				AddSubsystem(navBar, item.Value, item.Key);
			}
			else if (item.Key == 7)
			{
				AddSubsystem(navBar, item.Value, item.Key);
			}
		}
		// The visibility pass below runs only when the user is limited to their own workplace or
		// the app is offline; otherwise every group that was built stays visible.
		if (!ASFramework.Settings.ParametersService.ShowOnlyUserAWP() && !ASFramework.Settings.IsOffline)
		{
			return;
		}
		{
			// Group names come from AddSubsystem, which names each group after the SubSystemTypes
			// value of its root command, so comparing against PointOfSaleSS.ToString() finds that
			// subsystem's group.
			foreach (NavBarGroup group in NavigatorPanel.NavPanel.NavBarControl.Groups)
			{
				if (ASFramework.Settings.IsOffline)
				{
					// Offline, only the point-of-sale group stays visible. For example, with
					// groups named UserAPW and PointOfSaleSS, only PointOfSaleSS is shown.
					group.IsVisible = ((FrameworkContentElement)group).Name == SubSystemTypes.PointOfSaleSS.ToString();
				}
				else
				{
					// Online with ShowOnlyUserAWP set, both the group named UserAPW and the
					// point-of-sale group remain visible.
					group.IsVisible = ((FrameworkContentElement)group).Name == "UserAPW" || ((FrameworkContentElement)group).Name == SubSystemTypes.PointOfSaleSS.ToString();
				}
			}
			((NavigationPaneView)NavigatorPanel.NavPanel.NavBarControl.View).IsOverflowPanelVisible = false;
			return;
		}
	}

	public override bool CheckUserAccess(short command)
	{
		Array values = Enum.GetValues(typeof(SubSystemTypes));
		foreach (SubSystemTypes item in values)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The group object is passed by ref, so AddGroup can hand back the instance it actually placed
	/// in navBar. That matters because the same reference is removed again below.
	/// </summary>
	private void AddSubsystem(NavBarControl navBar, AsNavigationTreeNode rootNode, short subSystem)
	{
		NavBarGroup group = new NavBarGroup();
		// The group name is the SubSystemTypes name of the root node's command, which is the
		// string Fill later matches; the header and image come straight from the node.
		TreeViewControl treeView = AddGroup(navBar, ref group, ((SubSystemTypes)rootNode.Command).ToString(), rootNode.Header, rootNode.Image);
		AddSubTree(treeView, rootNode.ChildrenList, subSystem);
		// When the subtree produced no visible items, for example because every child node is
		// denied to the user, the whole group is removed, so the bar never shows an empty group.
		if (((DataControlBase)treeView).VisibleItems.Count == 0)
		{
			((Collection<NavBarGroup>)navBar.Groups).Remove(group);
		}
	}

	/// <summary>
	/// A command is matched by its numeric id in a fixed order. Special cases are checked first,
	/// then sale commands, then a second chain of one-off actions, and any id left over goes to
	/// base.ExecuteCommand. subsystem is optional; when it is null, viewers are opened without
	/// AllowOperation being set here.
	/// </summary>
	public override void ExecuteCommand(short command, short? subsystem = null)
	{
		try
		{
			object userAccessDefinition = GetUserAccessDefinition(command);
			// The call step is recorded before dispatch, so it is logged even when the command
			// later fails or the user cancels.
			CallsRecordingHelper.RecordCallStep(StatisticTypeSE.Navigator, ((dynamic)userAccessDefinition).Name.ToString());
			short value = command;
			if (value == (short)UserAccessIdSE.ChangeActualnessDate)
			{
				ActualnessDateHelpers.ChangeActualnessDate();
				return;
			}
			if (value == (short)UserAccessIdSE.ImportDataFromASAccountantWindow)
			{
				// This nested try reports import failures itself and returns, so they never reach
				// the outer catch.
				try
				{
					// A false result means the import dialog produced nothing to show, so the
					// command ends quietly.
					if (!ImportDataFromASAccountantWindow.ImportDataFromASAccountant(out var data, out var result))
					{
						return;
					}
					// Output appears only when the first data entry is non-blank; a blank entry
					// ends the command without any message.
					if (!string.IsNullOrWhiteSpace(data[0]))
					{
						// When the first entry is present but the result list is empty, a
						// no-information warning replaces the report viewer.
						if (result.Count == 0)
						{
							MessageBox.Show(AppResources.WgNoInform, AppTradeResources.ImportDataFromASAccountant, MessageBoxButton.OK, MessageBoxImage.Exclamation);
							return;
						}
						ImportDataFromASAccountantReportViewer importDataFromASAccountantReportViewer = new ImportDataFromASAccountantReportViewer(data, result);
						importDataFromASAccountantReportViewer.Show(false, true);
					}
					return;
				}
				catch (Exception ex)
				{
					ASFramework.Settings.ErrorHandler(ex, showMessage: true);
					return;
				}
			}
			if (value == (short)UserAccessIdSE.MatRepTAccount)
			{
				// Provider view permission is checked before the viewer is built. The ASException
				// with code 20008 is caught by the outer catch, so the user sees the no-permission
				// message with the provider caption and no report opens.
				if (!ASFramework.Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.MatRepTAccount).AllowView)
				{
					throw new ASException(string.Format(AppResources.DontHavePermissionToExecuteData, ((ASSmartEnum<DataProviderTypeSE, short>)(object)DataProviderTypeSE.MatRepTAccount).Caption), 20008);
				}
				MTAccountReportViewer mTAccountReportViewer = new MTAccountReportViewer();
				// AllowOperation is taken from the navigator node for this subsystem and command
				// pair only when a subsystem is given; otherwise the viewer keeps whatever value
				// it starts with.
				if (subsystem.HasValue)
				{
					mTAccountReportViewer.AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
				}
				// The permission was settled above, so Show opens the report with no check of its own.
				mTAccountReportViewer.Show();
			}
			else if (value == (short)UserAccessIdSE.PartRepCard)
			{
				// Same guard as the material T-account branch, here against the PartRepCard
				// provider.
				if (!ASFramework.Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.PartRepCard).AllowView)
				{
					throw new ASException(string.Format(AppResources.DontHavePermissionToExecuteData, ((ASSmartEnum<DataProviderTypeSE, short>)(object)DataProviderTypeSE.PartRepCard).Caption), 20008);
				}
				PartnerTAccountReportViewer partnerTAccountReportViewer = new PartnerTAccountReportViewer();
				if (subsystem.HasValue)
				{
					partnerTAccountReportViewer.AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
				}
				partnerTAccountReportViewer.Show();
			}
			else if (value == (short)UserAccessIdSE.BonusTAccount)
			{
				// Unlike the two branches above, this viewer and the ones that follow get no
				// provider view check in this method.
				BonusTAccountReportViewer bonusTAccountReportViewer = new BonusTAccountReportViewer();
				if (subsystem.HasValue)
				{
					bonusTAccountReportViewer.AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
				}
				bonusTAccountReportViewer.Show();
			}
			else if (value == (short)UserAccessIdSE.CashDeskTAccount)
			{
				CashTAccountReportViewer cashTAccountReportViewer = new CashTAccountReportViewer();
				if (subsystem.HasValue)
				{
					cashTAccountReportViewer.AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
				}
				cashTAccountReportViewer.Show();
			}
			else if (value == (short)UserAccessIdSE.BankTAccount)
			{
				BankTAccountReportViewer bankTAccountReportViewer = new BankTAccountReportViewer();
				if (subsystem.HasValue)
				{
					bankTAccountReportViewer.AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
				}
				bankTAccountReportViewer.Show();
			}
			else if (value == (short)UserAccessIdSE.ECRReport)
			{
				ECRReportViewer eCRReportViewer = new ECRReportViewer();
				if (subsystem.HasValue)
				{
					eCRReportViewer.AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
				}
				eCRReportViewer.Show();
			}
			else if (value == (short)UserAccessIdSE.CashierShiftReport)
			{
				CashierShiftReportViewer cashierShiftReportViewer = new CashierShiftReportViewer();
				if (subsystem.HasValue)
				{
					cashierShiftReportViewer.AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
				}
				cashierShiftReportViewer.Show();
			}
			else if (value == (short)UserAccessIdSE.LocalDBDocumnets)
			{
				new LocalDBDocumentsDataView().Show();
			}
			else if (value == (short)UserAccessIdSE.ExportForElScalesAndTerminals)
			{
				// The export window is opened modally with no preselected item and the source list
				// from DocumentHelpers, so ExecuteCommand waits until it closes.
				GroupElScaleAndTerminalExportWindow groupElScaleAndTerminalExportWindow = new GroupElScaleAndTerminalExportWindow(null, DocumentHelpers.GetSourceList());
				((ThemedWindow)groupElScaleAndTerminalExportWindow).ShowDialog();
			}
			else if (value == (short)UserAccessIdSE.SalesAnalysisBestSellersReport)
			{
				BestSellersDiagram bestSellersDiagram = new BestSellersDiagram();
				if (subsystem.HasValue)
				{
					bestSellersDiagram.AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
				}
				bestSellersDiagram.Show();
			}
			else if (value == (short)UserAccessIdSE.CashBankAnalysisReport)
			{
				CashBankDiagram cashBankDiagram = new CashBankDiagram();
				if (subsystem.HasValue)
				{
					cashBankDiagram.AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
				}
				cashBankDiagram.Show();
			}
			else if (value == (short)UserAccessIdSE.SalesAnalysisDiagram)
			{
				SalesAnalysisDiagram salesAnalysisDiagram = new SalesAnalysisDiagram();
				if (subsystem.HasValue)
				{
					salesAnalysisDiagram.AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
				}
				salesAnalysisDiagram.Show();
			}
			else if (value == (short)UserAccessIdSE.AnalysisDebtorsCreditorsRems)
			{
				DebitorsCreditorsDiagram debitorsCreditorsDiagram = new DebitorsCreditorsDiagram();
				if (subsystem.HasValue)
				{
					debitorsCreditorsDiagram.AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
				}
				debitorsCreditorsDiagram.Show();
			}
			else if (value == (short)UserAccessIdSE.AnalysisDashBoard)
			{
				// The wait cursor stays on while the dashboard is built and refreshed, and it is
				// cleared only after the panel has been docked, captioned, focused and activated.
				Mouse.OverrideCursor = Cursors.Wait;
				AnalysisDashBoardWindow analysisDashBoardWindow = new AnalysisDashBoardWindow();
				// Data is refreshed before the panel is added to the document group, so the panel
				// is loaded by the time it is shown.
				analysisDashBoardWindow.InitRefresh();
				ASFramework.Settings.HostingEnvironment.AddPanelToDocumentGroup(analysisDashBoardWindow, true);
				((BaseLayoutItem)analysisDashBoardWindow).Caption = AppResources.DashBoardWnd1;
				// The focus scope inside the dashboard is set to its best-sellers panel, and then
				// the layout manager activates the dashboard itself.
				FocusManager.SetFocusedElement((DependencyObject)analysisDashBoardWindow, (IInputElement)analysisDashBoardWindow.BestSellersPanel);
				ASFramework.Settings.HostingEnvironment.LayoutManager.Activate((BaseLayoutItem)analysisDashBoardWindow);
				Mouse.OverrideCursor = null;
			}
			else if (value == (short)UserAccessIdSE.TaxServiceTaxInvoicesDraft)
			{
				// Each tax-service view opens only after authentication with the tax service has
				// completed; when that returns false, the command ends with no window and no
				// message from this method.
				if (ASFramework.Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
				{
					DraftTaxInvoices draftTaxInvoices = new DraftTaxInvoices();
					if (subsystem.HasValue)
					{
						((DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>)draftTaxInvoices).AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
					}
					((DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>)draftTaxInvoices).Show();
				}
			}
			else if (value == (short)UserAccessIdSE.TaxServiceAccDocsDraft)
			{
				if (ASFramework.Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
				{
					DraftAccDocs draftAccDocs = new DraftAccDocs();
					if (subsystem.HasValue)
					{
						((DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>)draftAccDocs).AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
					}
					((DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>)draftAccDocs).Show();
				}
			}
			else if (value == (short)UserAccessIdSE.TaxServiceTaxInvoicesReceived)
			{
				if (ASFramework.Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
				{
					TradeReceivedTaxInvoices tradeReceivedTaxInvoices = new TradeReceivedTaxInvoices();
					if (subsystem.HasValue)
					{
						((DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>)tradeReceivedTaxInvoices).AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
					}
					((DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>)tradeReceivedTaxInvoices).Show();
				}
			}
			else if (value == (short)UserAccessIdSE.TaxServiceAccDocsReceived)
			{
				if (ASFramework.Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
				{
					TradeReceivedAccDocs tradeReceivedAccDocs = new TradeReceivedAccDocs();
					if (subsystem.HasValue)
					{
						((DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>)tradeReceivedAccDocs).AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
					}
					((DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>)tradeReceivedAccDocs).Show();
				}
			}
			else if (value == (short)UserAccessIdSE.TaxServiceTaxInvoicesSubmitted)
			{
				if (ASFramework.Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
				{
					SubmittedTaxInvoices submittedTaxInvoices = new SubmittedTaxInvoices();
					if (subsystem.HasValue)
					{
						((DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>)submittedTaxInvoices).AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
					}
					((DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>)submittedTaxInvoices).Show();
				}
			}
			else if (value == (short)UserAccessIdSE.TaxServiceAccDocsSubmitted)
			{
				if (ASFramework.Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
				{
					SubmittedAccDocs submittedAccDocs = new SubmittedAccDocs();
					if (subsystem.HasValue)
					{
						((DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>)submittedAccDocs).AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
					}
					((DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>)submittedAccDocs).Show();
				}
			}
			else if (value == (short)UserAccessIdSE.AssignTaxInvNums)
			{
				// The same helper serves both numbering commands; the isAccDoc flag picks tax
				// invoices (false) or accounting documents (true).
				TradeTaxServiceHelper.AssignTaxInvNums(isAccDoc: false);
			}
			else if (value == (short)UserAccessIdSE.AssignAccDocInvNums)
			{
				TradeTaxServiceHelper.AssignTaxInvNums(isAccDoc: true);
			}
			else if (value == (short)UserAccessIdSE.ImportTaxInvoice)
			{
				TradeTaxServiceHelper.ImportReceivedTaxDocuments();
			}
			else
			{
				// Sale always opens the sale window. MTBill, MTBillReturn and ReturnFromCustomer
				// open it only when subsystem is 7. For example, MTBill with subsystem 7 makes
				// this condition false and reaches ShowSaleWindow, while MTBill with no subsystem
				// passes through the checks below to base.ExecuteCommand.
				if (value != (short)UserAccessIdSE.Sale && (!subsystem.HasValue || subsystem.Value != 7 || (value != (short)UserAccessIdSE.MTBill && value != (short)UserAccessIdSE.MTBillReturn && value != (short)UserAccessIdSE.ReturnFromCustomer)))
				{
					if (value == (short)UserAccessIdSE.PartnersGroupRevaluation)
					{
						// Revaluation commands show a notice and then open the remains report
						// preset for revaluation; see ShowPartnersRemains and ShowGoodsRemains.
						ShowPartnersRemains(AppTradeResources.RevPartnerFromRemains);
						return;
					}
					if (value == (short)UserAccessIdSE.MTRevaluation)
					{
						ShowGoodsRemains(AppTradeResources.RevMaterialFromRemains);
						return;
					}
					if (value == (short)UserAccessIdSE.PrintECRReport)
					{
						((ThemedWindow)new ECRPrintReportWindow("")).ShowDialog();
						return;
					}
					if (value == (short)UserAccessIdSE.SyncECR)
					{
						((ThemedWindow)new ECRSyncWindow("")).ShowDialog();
						return;
					}
					if (value == (short)UserAccessIdSE.OpenCashierShift)
					{
						CashierShiftHelper.OpenCashierShift();
						return;
					}
					if (value == (short)UserAccessIdSE.CloseCashierShift)
					{
						CashierShiftHelper.CloseCashierShift();
						return;
					}
					if (value == (short)UserAccessIdSE.ECRConfiguration)
					{
						OpenECRConfiguration();
						return;
					}
					if (value == (short)UserAccessIdSE.OnlineAccountStatement)
					{
						BankAccountStatementReportViewer bankAccountStatementReportViewer = new BankAccountStatementReportViewer();
						if (subsystem.HasValue)
						{
							((AsReport)bankAccountStatementReportViewer).AllowOperation = ASFramework.Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command).AllowOperation;
						}
						((AsReport)bankAccountStatementReportViewer).Show();
						return;
					}
					if (value == (short)UserAccessIdSE.DebugFinalizeTracer)
					{
						FinalizeTracer.ShowWindow();
						return;
					}
					if (value == (short)UserAccessIdSE.DebugNotificationTest)
					{
						ASFramework.Settings.HostingEnvironment.TestNotification();
						return;
					}
					if (value == (short)UserAccessIdSE.ImportBanksFromB2B)
					{
						Banks.ImportBanksFromB2B();
						return;
					}
					if (value == (short)UserAccessIdSE.CBAImportExchangeRates)
					{
						// The object is only constructed and then discarded, so whatever this
						// command does happens in the ImportExchangeRates constructor.
						new ImportExchangeRates();
						return;
					}
					if (value == (short)UserAccessIdSE.DebugAppTokenViewer)
					{
						AppTokenViewerWindow.ShowWindow();
						return;
					}
					if (value == (short)UserAccessIdSE.CheckIntegrity)
					{
						TradeCheckIntegrityDialogWindow tradeCheckIntegrityDialogWindow = new TradeCheckIntegrityDialogWindow();
						((ThemedWindow)tradeCheckIntegrityDialogWindow).ShowDialog();
						return;
					}
					if (value == (short)UserAccessIdSE.Archive)
					{
						DBArchivationDialogWindow dBArchivationDialogWindow = new DBArchivationDialogWindow("TradeArchivation");
						((ThemedWindow)dBArchivationDialogWindow).ShowDialog();
						return;
					}
					if (value == (short)UserAccessIdSE.DebugCreateStoredProcedures)
					{
						// Stored procedures are created only after the user answers Yes; No
						// returns without calling the API.
						if (MessageBox.Show("Are you sure to create stored procedures ?", ASFramework.Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
						{
							Mouse.OverrideCursor = Cursors.Wait;
							ASFramework.Settings.CreateApiClient().CommonCoreRoutes.CreateStoredProcedures();
							Mouse.OverrideCursor = null;
							MessageBox.Show("Stored procedures are created !");
						}
						return;
					}
					// Any id not matched above, such as ordinary directory or document commands,
					// is handled by the base controller with the same subsystem.
					base.ExecuteCommand(command, subsystem);
					return;
				}
				ShowSaleWindow();
			}
		}
		catch (Exception ex2)
		{
			ASFramework.Settings.ErrorHandler(ex2, showMessage: true);
		}
	}

	/// <summary>
	/// The message box opens first and is modal, with the report's HelpId attached, so the report
	/// is configured and opened only after the user closes it.
	/// </summary>
	private static void ShowPartnersRemains(string message)
	{
		PartnersRemains obj = new PartnersRemains();
		MessageBox.Show(message, ASFramework.Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, (Window)ASFramework.Settings.HostingEnvironment, -1, ((View<PartnersRemainsDataProvider.DataRow, PartnersRemainsDataProvider.Param>)obj).HelpId);
		// The preset turns on revaluation mode, sets the currency type filter to "3", breaks
		// remains down by contract and dates the report to the host's current date before Show
		// opens it.
		obj.ShowForReval = true;
		obj.ReportCurrTypes = "3";
		obj.DetailsByContracts = true;
		obj.Date = ASFramework.Settings.HostingEnvironment.CurrentDate;
		obj.Show(true, false, null, false);
	}

	private static void ShowGoodsRemains(string message)
	{
		// Follows the same order as ShowPartnersRemains: a modal notice with the report's help id,
		// then presets, then Show.
		GoodsRemains obj = new GoodsRemains();
		MessageBox.Show(message, ASFramework.Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, (Window)ASFramework.Settings.HostingEnvironment, -1, ((View<GoodsRemainsDataProvider.DataRow, GoodsRemainsDataProvider.Param>)obj).HelpId);
		// Goods remains for revaluation are detailed by storage and split by parties, dated to the
		// host's current date.
		obj.ShowForReval = true;
		obj.DetailByStorage = true;
		obj.ShowByDifferentParties = true;
		obj.RemDate = ASFramework.Settings.HostingEnvironment.CurrentDate;
		obj.Show(true, false, null, false);
	}

	/// <summary>
	/// Runs the sale window only after a cashier shift is settled. Exceptions, including the
	/// wholesale-storage one thrown here, are reported by its own catch.
	/// </summary>
	private static void ShowSaleWindow()
	{
		try
		{
			// The flag traces three cases. With a shift already open it is true. With no shift
			// while offline it is true without opening one. With no shift while online it holds
			// whatever OpenCashierShift returns, so a refused or failed opening stops the sale.
			bool flag = CashierShiftHelper.ExistsOpenedCashierShift();
			if (!flag)
			{
				flag = ASFramework.Settings.IsOffline || CashierShiftHelper.OpenCashierShift();
			}
			// This offline storage check comes before the flag test, so offline with a retail
			// default storage always ends in the StorageMustBeWholesale error, whatever the shift
			// state.
			if (ASFramework.Settings.IsOffline && SaleWindowHelper.IsDefaultStorageRetail())
			{
				throw new ASException(AppTradeResources.StorageMustBeWholesale);
			}
			if (!flag)
			{
				return;
			}
			// When auto-save is on and a previously auto-saved document is found, the user is
			// warned about an emergency stop before the sale window opens; the window itself is
			// still shown.
			if (ASFramework.Settings.ParametersService.AutoSave() && (TradeDocument)ASFramework.Settings.LocalDBDocumentService.GetLastAutoSavedDocument() != null)
			{
				MessageBox.Show(AppTradeResources.HappendEmergencyStopOfApplication + "\n" + AppTradeResources.FoundAutoSavedSale, AppTradeResources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			CashierDisplayInfo instance = CashierDisplayInfo.GetInstance();
			// SampleScreen and SampleScreenWithFavorites get the sample POS window, and every
			// other touch mode gets the standard SaleWindow. Both are given the same size,
			// full-screen flag and mode from the cashier display settings and are opened modally.
			if (instance.TouchMode == POSScreenModesSE.SampleScreen.Value || instance.TouchMode == POSScreenModesSE.SampleScreenWithFavorites.Value)
			{
				new SamplePOSSaleWindow(ASFramework.Settings.HostingEnvironment, instance.TouchMode, instance.FullScreen, instance.Width, instance.Height).ShowDialog();
			}
			else
			{
				new SaleWindow(ASFramework.Settings.HostingEnvironment, instance.TouchMode, instance.FullScreen, instance.Width, instance.Height).ShowDialog();
			}
		}
		catch (Exception ex)
		{
			ASFramework.Settings.ErrorHandler(ex, showMessage: true);
		}
	}

	/// <summary>
	/// Opens the edit dialog for the default cash desk taken from parameters. A blank or whitespace
	/// code shows a field-is-empty warning instead, and the directory is never queried.
	/// </summary>
	public static void OpenECRConfiguration()
	{
		string text = ASFramework.Settings.ParametersService.DefaultCash();
		if (string.IsNullOrWhiteSpace(text))
		{
			MessageBox.Show(string.Format(AppResources.FieldIsEmpty, AppResources.Cash), ASFramework.Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
		}
		else
		{
			// The Cash entry is loaded from the directory service by the default code and edited
			// in place through the dialog in edit mode.
			new CashDialogWindow(ASFramework.Settings.DirectoryService.Load<Cash>((short)DirectoryTypeSE.Cash, text), DialogWindowMode.EditMode).ShowDialog();
		}
	}
}
