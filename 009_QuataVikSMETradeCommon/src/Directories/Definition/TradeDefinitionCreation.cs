/*
 * Builds the bank-account directory definition in the same way as the cash one. It sets the type,
 * next-code parameter, help id and exchange flag, then one access id and one cache id, and then
 * adds the fields in a fixed order.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common.SmartEnums;
using CacheIdSE = QuataVik.SME.Trade.Common.SmartEnums.CacheIdSE;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;
using UserAccessIdSE = QuataVik.SME.Trade.Common.SmartEnums.UserAccessIdSE;

namespace QuataVik.SME.Trade.Common.Directories.Definition;

public static partial class TradeDefinitionCreation
{
    public static TradeDirectoryDefinition CreateAccountInBank()
    {
        TradeDirectoryDefinition definition = new TradeDirectoryDefinition(DirectoryTypeSE.AccountInBank)
        {
            NextCodeParamId = 89,
            HelpId = "Purchases_Lists_Otherlists_AccountsInBank",
            IsExchangeable = true,
            Fields = new(StringComparer.OrdinalIgnoreCase)
        };
        definition.RelatedProvidersAccessIds = [UserAccessIdSE.AccountsInBank.Value];
        definition.RelatedCacheIds = [CacheIdSE.AccountInBank.Value];

        // Code, SettlementAccount, Name and Curr are required; the next payment-order number,
        // default flag and banking mode are optional.
        definition.AddFieldDefinition(new StringFieldDefinition(
            "Code",
            () => QuataVik.SME.Common.Resources.Code,
            8,
            isRequired: true));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "SettlementAccount",
            () => QuataVik.SME.Common.Resources.SettlementAccount,
            22,
            isRequired: true));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "Name",
            () => QuataVik.SME.Common.Resources.Name,
            50,
            isRequired: true));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "Curr",
            () => QuataVik.SME.Common.Resources.Curr,
            3,
            isRequired: true));

        // Common.Resources is resolved through the enclosing namespaces, so it can bind to a
        // different Resources class than the fully qualified QuataVik.SME.Common.Resources used on
        // the neighbouring fields.
        definition.AddFieldDefinition(new StringFieldDefinition(
            "NextPayOrdNumber",
            () => Common.Resources.NextPONum,
            12,
            isRequired: false));

        definition.AddFieldDefinition(new BoolFieldDefinition(
            "IsDefault",
            () => QuataVik.SME.Common.Resources.Default,
            isRequired: false));

        // BankingMode takes its allowed values from BankingModesSE and, unlike the cash-limit
        // field, names isRequired explicitly.
        definition.AddFieldDefinition(new SmartEnumFieldDefinition(
               "BankingMode",
                () => QuataVik.SME.Common.Resources.ElSupportSystem,
               typeof(BankingModesSE), isRequired: false));

        return definition;
    }
}
