/*
 * Treats the generic WebApiClient system type and the listed AS-prefixed system types as Web API
 * clients.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Extensions;

public static class SystemTypeExtension
{
    public static bool IsWebApiClient(this SystemType systemType)
    {
        // Every other SystemType value returns false, so a newly added client type must be listed
        // here to be recognized.
        return systemType == SystemType.WebApiClient
            || systemType == SystemType.ASBank
            || systemType == SystemType.ASEnterprise
            || systemType == SystemType.ASHumanResourceManagement
            || systemType == SystemType.ASAccountantApplication
            || systemType == SystemType.ASBookkeeper
            || systemType == SystemType.ASSalesManagement
            || systemType == SystemType.ASOrderApplication
            || systemType == SystemType.ASTrade
            || systemType == SystemType.ASShop
            || systemType == SystemType.ASMarketPlace
            || systemType == SystemType.ASFinMobile;
    }
}
