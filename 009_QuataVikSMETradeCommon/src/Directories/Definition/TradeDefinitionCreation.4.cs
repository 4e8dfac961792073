/*
 * Builds the cashier-shift directory definition with a cash-desk code, shift number, start and end
 * dates and an initial remainder, linked to one access id and two cache ids.
 */
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Directories.Definition;

public static partial class TradeDefinitionCreation
{
    public static TradeDirectoryDefinition CreateCashierShift()
    {
        // IsExchangeable and NextCodeParamId are left unset here, unlike in the cash and
        // bank-account definitions.
        TradeDirectoryDefinition definition = new TradeDirectoryDefinition(DirectoryTypeSE.CashierShift)
        {
            HelpId = "Purchases_Lists_Otherlists_Shifts",
            Fields = new(StringComparer.OrdinalIgnoreCase)
        };
        definition.RelatedProvidersAccessIds = [UserAccessIdSE.CashierShift.Value];
        // Listing both the CashierShift and Cashes cache ids ties this directory to the cash-desk
        // cache as well, which matches the CashDesk field below.
        definition.RelatedCacheIds = [CacheIdSE.CashierShift.Value, CacheIdSE.Cashes.Value];

        definition.AddFieldDefinition(new StringFieldDefinition(
            "CashDesk",
            () => QuataVik.SME.Common.Resources.Cash,
            8,
            isRequired: true));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "ShiftNumber",
            () => Resources.CashierShiftNum,
            12,
            isRequired: true));

        definition.AddFieldDefinition(new DateFieldDefinition(
            "StartDate",
            () => Resources.CashierShiftStart,
            isRequired: true));

        // Only StartDate is required; EndDate may stay empty.
        definition.AddFieldDefinition(new DateFieldDefinition(
            "EndDate",
            () => Resources.CashierShiftEnd,
            isRequired: false));

        definition.AddFieldDefinition(new SumFieldDefinition(
            "InitialRemain",
            () => Resources.InitRem,
            isRequired: false));

        return definition;
    }
}
