/*
 * Writes MixedSearch's code "3" as POSCodeSearchButtonMode under Document Windows\POS through
 * RegistryHelper. Unlike the other change methods, this one is static.
 */
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.VersionManagement;
using QuataVik.SME.Trade.UI.SmartEnums;

namespace QuataVik.SME.Trade.UI.UIVersionManagement;

public class UpgradeTo90234 : UpgradeTo
{
    public UpgradeTo90234()
    {
    }

    [Change(1)]
    public static void AddPOSCodeSearchModeKey()
    {
        RegistryHelper.StoreToRegistry("POSCodeSearchButtonMode", POSCodeSearchModesSE.MixedSearch.Value,
            @"Document Windows\POS");
    }
}
