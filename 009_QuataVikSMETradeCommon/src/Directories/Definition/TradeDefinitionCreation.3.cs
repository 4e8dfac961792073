/*
 * Builds the cash-desk directory definition, covering identity, document numbering and the ECR
 * settings. The definition is created with its type, help id and field collection, then linked to
 * one access id and one cache id. Field definitions are then added in a fixed order: identity
 * fields, next-number fields, flags, ECR connection data and finally the cash limit. Labels are
 * passed as lambdas, so resource text is read only when a caller invokes them, not when the
 * definition is built.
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
    public static TradeDirectoryDefinition CreateCash()
    {
        // Fields is assigned in the initializer, so it already exists before the first
        // AddFieldDefinition call below; NextCodeParamId is set here but not in the bonus-scale or
        // cashier-shift definitions.
        TradeDirectoryDefinition definition = new TradeDirectoryDefinition(DirectoryTypeSE.Cash)
        {
            NextCodeParamId = 90,
            HelpId = "Purchases_Lists_Otherlists_Cash",
            IsExchangeable = true,
            Fields = new(StringComparer.OrdinalIgnoreCase)
        };
        // Collection expressions build one-element collections from the smart enums' Value; the
        // cashier-shift definition also lists Cashes, so both directories refer to that cache id.
        definition.RelatedProvidersAccessIds = [UserAccessIdSE.CashDesks.Value];
        definition.RelatedCacheIds = [CacheIdSE.Cashes.Value];

        // Code and Name are the only string fields marked isRequired: true; every next-number and
        // ECR string field below is optional.
        definition.AddFieldDefinition(new StringFieldDefinition(
            "Code",
            () => QuataVik.SME.Common.Resources.Code,
            8,
            isRequired: true));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "Name",
            () => QuataVik.SME.Common.Resources.Name,
            50,
            isRequired: true));

        // The five next-number fields are string fields rather than numeric ones, so the values
        // are handled as text, each with the same 12 passed to the constructor.
        definition.AddFieldDefinition(new StringFieldDefinition(
            "NextNumIn",
            () => QuataVik.SME.Common.Resources.DocNextCashInNumbers,
            12,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "NextNumOut",
            () => QuataVik.SME.Common.Resources.DocNextCashOutNumbers,
            12,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "NextMTBillNum",
            () => Resources.DocNextMTBillNumber,
            12,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "NextMTBillReturnNum",
            () => Resources.DocNextMTBillReturnNumber,
            12,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "NextCashierShiftNum",
            () => Resources.CashierShiftNextNum,
            12,
            isRequired: false));

        // IsDefault and IsECR are optional booleans; the ECR fields after them are added whatever
        // IsECR holds, because this method has no conditional steps.
        definition.AddFieldDefinition(new BoolFieldDefinition(
            "IsDefault",
            () => QuataVik.SME.Common.Resources.Default,
            isRequired: false));

        definition.AddFieldDefinition(new BoolFieldDefinition(
            "IsECR",
            () => QuataVik.SME.Common.Resources.ECR,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "ECRSN",
            () => Resources.ECRSN,
            20,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "ECRCrn",
            () => QuataVik.SME.Common.Resources.ECRCrn,
            12,
            isRequired: false));

        // The ECRIP label joins two resources with a space, and the interpolation runs on every
        // invocation, so it follows changes to either resource.
        definition.AddFieldDefinition(new StringFieldDefinition(
            "ECRIP",
            () => $"{QuataVik.SME.Common.Resources.ECR} {QuataVik.SME.Common.Resources.IPAddress}",
            15,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "ECRPort",
            () => QuataVik.SME.Common.Resources.TCPPort,
            5,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "ECRMacAddress",
            () => QuataVik.SME.Common.Resources.ECRMacAddress,
            17,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "ECRPassword",
            () => QuataVik.SME.Common.Resources.Password,
            20,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "ECROperator",
            () => QuataVik.SME.Common.Resources.ECROperator,
            12,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "ECROperatorPassword",
            () => QuataVik.SME.Common.Resources.ECROperatorPassword,
            16,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "ECRDepWithVAT",
            () => Resources.ECRDepWithVAT,
            20,
            isRequired: false));

        definition.AddFieldDefinition(new StringFieldDefinition(
            "ECRDepWithOutVAT",
            () => Resources.ECRDepWithOutVAT,
            20,
            isRequired: false));

        definition.AddFieldDefinition(new BoolFieldDefinition(
            "ShowECRTracking",
            () => QuataVik.SME.Common.Resources.ShowPrintTrackingWindow,
            isRequired: false));

        // Unlike the other fields, the two trailing booleans are passed positionally, so their
        // meaning follows SmartEnumFieldDefinition's parameter order; the allowed values come from
        // CashLimitsSE.
        definition.AddFieldDefinition(new SmartEnumFieldDefinition(
            "CashSummLimitType",
                () => QuataVik.SME.Common.Resources.CashLimit,
            typeof(CashLimitsSE),
            true,
            true));

        return definition;
    }
}
