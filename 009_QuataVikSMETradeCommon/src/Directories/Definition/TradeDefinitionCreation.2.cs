/*
 * Builds the bonus-scale directory definition: a TradeDirectoryDefinition of type BonusScale,
 * linked to the bonus-scale access id, with four fields added in a fixed order. Each call creates
 * a new instance, so a caller can change the result without affecting later calls.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Directories.Definition;

public static partial class TradeDefinitionCreation
{
    public static TradeDirectoryDefinition CreateBonusScale()
    {
        // Fields gets a case-insensitive ordinal comparer, so its string keys match without regard
        // to letter case, for example "EndSumma" and "endsumma".
        TradeDirectoryDefinition definition = new TradeDirectoryDefinition(DirectoryTypeSE.BonusScale)
        {
            HelpId = "Sales_Lists_BonusScale",
            IsExchangeable = true,
            Fields = new(StringComparer.OrdinalIgnoreCase)
        };

        definition.RelatedProvidersAccessIds = [UserAccessIdSE.BonusScale.Value];

        definition.AddFieldDefinition(new SumFieldDefinition(
            "BeginSumma",
            () => Resources.StartingSumm,
            isRequired: false));

        // EndSumma is the only required field in this definition; the starting sum, percent and
        // point may be left empty.
        definition.AddFieldDefinition(new SumFieldDefinition(
            "EndSumma",
            () => Resources.EndSumma,
            isRequired: true));

        definition.AddFieldDefinition(new PercentFieldDefinition(
            "Percent",
            () => QuataVik.SME.Common.Resources.Percent,
            isRequired: false));

        definition.AddFieldDefinition(new SumFieldDefinition(
            "Point",
            () => Resources.Point,
            isRequired: false));

        return definition;
    }
}
