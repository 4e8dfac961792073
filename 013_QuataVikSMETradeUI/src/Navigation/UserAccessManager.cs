/*
 * Builds the navigation access tree for the current user when constructed: it reads feature flags
 * once from the parameters service, then adds each trade subsystem's branch in a fixed order.
 * Admin tools are added only for administrators, and a user-specific AWP navigator only when
 * online with a configured name. Command ids and names are translated through the UserAccessIdSE
 * smart enum.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Xml;
using QuataVik.SME.Core.UI.Helpers;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.UI.Navigation;

public partial class UserAccessManager : UserAccessManagerBase
{
    private readonly bool _useBonus;
    private readonly bool _useDiscountServer;
    private readonly bool _enableSubstituteItems;
    private readonly bool _useDiscount;
    private readonly bool _retailAccounting;
    private readonly bool _mtMoveWithConfirmation;
    private readonly bool _useMarking;

    public UserAccessManager(bool checkAccess = true) : base(checkAccess)
    {
        _useBonus = Settings.ParametersService.UseBonus();
        // With bonus off, the second call is skipped and the flag is false, e.g. UseBonus false
        // gives false whatever the server setting.
        _useDiscountServer = _useBonus && Settings.ParametersService.ConnectTob2bquatavikDiscountServer();
        _enableSubstituteItems = Settings.ParametersService.EnableSubstituteItems();
        _useDiscount = Settings.ParametersService.DiscountUse();
        _retailAccounting = Settings.ParametersService.RetailAccounting();
        _mtMoveWithConfirmation = Settings.ParametersService.MTMoveWithConfirmation();
        _useMarking = Settings.ParametersService.UseMarking();

        // Runs after every flag is assigned, so any building step reading them sees final values.
        BuildAccessTree();
    }
    private void BuildAccessTree()
    {
        // A new collection each build, so branches start from empty.
        SubSystemRoots = new();
        BuildPurchaseTree();
        BuildSaleTree();
        BuildPointOfSaleTree();
        BuildStorageTree();
        BuildCashBankTree();
        BuildAnalysisReportsTree();
        BuildTaxServiceTree();

        if (Settings.LoginService.IsAdmin) FillAdminToolsTree();
        // Offline sessions, or a blank navigator name, get no user AWP branch.
        if (!Settings.IsOffline)
        {
            var userAWPNavigatorName = Settings.ParametersService.UserAWPNavigatorName();
            if (!string.IsNullOrWhiteSpace(userAWPNavigatorName))
            {
                BuildUserAWP(userAWPNavigatorName);
            }
        }
    }
    /// <summary>
    /// Writes nothing to the writer.
    /// </summary>
    public override void ExportAPWsMetadata(XmlWriter writer, Dictionary<string, string> stringResourcesDictionary)
    {
    }
    /// <summary>
    /// This and GetCommandByName are inverse lookups between a command's short value and its name.
    /// </summary>
    public override string GetCommandName(short command) => UserAccessIdSE.FromValue(command).Name;
    public override short GetCommandByName(string name) => UserAccessIdSE.FromName(name).Value;
}
