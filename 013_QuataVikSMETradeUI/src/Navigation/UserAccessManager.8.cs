/*
 * Builds the navigation tree for the administrative tools subsystem and registers it in
 * SubSystemRoots under key 9. A root node receives four groups in sequence: general admin tools,
 * databases, integrations and extensions. Each group holds leaf nodes made from an access ID, a
 * localized caption and an icon name. The integrations group gets the marking receipt app entry
 * only when _useMarking is set. Every group is filled before it is attached to the root, and the
 * root is registered last.
 */
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using Resources = QuataVik.SME.Common.Resources;
using TradeDictionary = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Navigation
{
	public partial class UserAccessManager : UserAccessManagerBase
	{
		private void FillAdminToolsTree()
		{
			// The same constant is both the root node's ID and its SubSystemRoots key, so the two
			// stay equal.
			const short subsyst = 9;

			AsNavigationTreeNode administrativeToolsRoot = new(subsyst,
															   Resources.AdministrativeTools,
															   "admin tools_green_24.svg");

			// Unlike the other three groups, this group's ID is UserAccessIdSE.None rather than an
			// access ID of its own. Its tenth constructor argument is true, where the databases
			// and integrations groups pass false.
			AsNavigationTreeNode administrativeToolsGroup = new(UserAccessIdSE.None.Value,
																Resources.AdministrativeTools,
																"tools_sm_24.svg", false, false, true, "", AWPCommandType.SystemCall, "", true);

			administrativeToolsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ChangeActualnessDate.Value,
																	   TradeDictionary.ChangeActualnessDate, "error_go_16.svg"));

			administrativeToolsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Users.Value,
																	   Resources.Users, "users_16.svg"));

			administrativeToolsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.DatabaseLog.Value,
																	   Resources.UsersLoginHistory, "login_history_16.svg"));

			administrativeToolsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Templates.Value,
																	   Resources.PrintTemplates, "doc_edit_16.svg"));

			administrativeToolsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ImportData.Value,
																	   Resources.ImportData, "Import_16.svg"));

			// This entry takes its icon from the _newOthersUri field instead of a literal file
			// name.
			administrativeToolsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ImportDataFromASAccountantWindow.Value,
																	   TradeDictionary.ImportDataFromASAccountant, _newOthersUri));

			administrativeToolsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ExportData.Value,
																	   Resources.ExportData, "export_16.svg"));

			administrativeToolsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.DeletedDocumentsJournal.Value,
																	   Resources.DeletedDocumentsJournal, "journal_16.svg"));

			administrativeToolsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.DocLogs.Value,
																	   Resources.DocumentsLog, "journal_16.svg"));

			administrativeToolsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.DirsLog.Value,
																	   TradeDictionary.DirectoriesLog, "journal_16.svg"));

			// The last two entries here pass two extra true flags that the other leaves in this
			// group leave out.
			administrativeToolsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.DataViewLayouts.Value,
																	   Resources.DataViewLayouts, "layout_icon16.svg", true, true));

			administrativeToolsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.RefreshServiceCaches.Value,
																	   Resources.RefreshCacheInService, "action_16.svg", true, true));


			administrativeToolsRoot.AddChild(administrativeToolsGroup);


			// The databases and integrations groups use the long constructor form ending in null
			// and true. The extensions group uses the short three-argument form.
			AsNavigationTreeNode databasesGroup = new(UserAccessIdSE.DatabasesOperations.Value, Resources.Databases, "databases_16.svg",
													  false, false, true, "", AWPCommandType.SystemCall, "", false, null, true);

			databasesGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Databases.Value, Resources.Databases, "databases_16.svg"));

			databasesGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Backups.Value, Resources.Backups, "database_save_16.svg"));

			databasesGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.OnlineLicenses.Value, Resources.OnlineLicenses, "computer_network_red_16.svg"));

			databasesGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.DatabaseConnections.Value, Resources.DatabaseConnections, "database_connect_16.svg"));

			databasesGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.CheckIntegrity.Value, Resources.DataIntegrityChecking, "database_error_16.svg"));

			databasesGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.Archive.Value, Resources.Archive, "database_lightning_16.svg"));

			administrativeToolsRoot.AddChild(databasesGroup);


			AsNavigationTreeNode integrationGroup = new(UserAccessIdSE.Integrations.Value, Resources.Integrations, "wingear_16.svg", false, false, true, "", AWPCommandType.SystemCall, "", false, null, true);

			// The eleventh argument tags ApiKeys with FeatureStatusTypeSE.New, where the group
			// nodes pass null.
			integrationGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ApiKeys.Value, Resources.ApiKeys, "wingear_16.svg", true, true, true, "", AWPCommandType.SystemCall, "", false, FeatureStatusTypeSE.New));

			// With _useMarking false, the integrations group holds only the ApiKeys entry.
			if (_useMarking)
			{
				integrationGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.EMarkReceiptApp.Value, TradeDictionary.EMarkReceiptApp, "wingear_16.svg", true, true, true, "", AWPCommandType.SystemCall, "", false, FeatureStatusTypeSE.New));
			}

			administrativeToolsRoot.AddChild(integrationGroup);


			AsNavigationTreeNode extensionsGroup = new(UserAccessIdSE.Extensions.Value, Resources.Extensions, "file_xml_16.svg");

			extensionsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.ImportExtensions.Value, Resources.ImportExtensions, "file_xml_16.svg"));

			extensionsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.DataViewsExtensions.Value, Resources.DataViewsExtensions, "file_xml_16.svg"));

			extensionsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.UserScriptsDefinitions.Value, Resources.UserScriptsDefinitions, "file_xml_16.svg"));

			extensionsGroup.AddChild(new AsNavigationTreeNode(UserAccessIdSE.AWPDefinitions.Value, Resources.AWPDefinitions, "file_xml_16.svg"));

			administrativeToolsRoot.AddChild(extensionsGroup);


			// Registration comes after all four groups are attached, so the stored root is already
			// complete.
			SubSystemRoots.Add(subsyst, administrativeToolsRoot);
		}
	}
}
