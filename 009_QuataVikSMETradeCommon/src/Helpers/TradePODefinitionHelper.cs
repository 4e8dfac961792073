/*
 * Extends the base definition helper with trade-specific lists of which PO types may be exchanged
 * and which are logged.
 */
using QuataVik.SME.Common.Directories;
using QuataVik.SME.Trade.Common.Directories.Definition;
using QuataVik.SME.Common.Helpers;
using static QuataVik.SME.Trade.Common.Directories.Definition.TradeAllDirectoryDefinitions;

namespace QuataVik.SME.Trade.Common.Helpers;
public class TradePODefinitionHelper : PODefinitionHelper
{
    public override List<short> GetExchangableDirectoryTypes()
    {
        // Adds the MTComplects directory type and the exchangeable types from
        // TradeAllDirectoryDefinitions, then drops the listed ones. Except also removes
        // duplicates, so the added value stays only if it matches no excluded type.
        List<short> result = base.GetExchangableDirectoryTypes();
        result.Add(SmartEnums.DirectoryTypeSE.MTComplects.Value);
        List<short> unExchangableTypes = new() {
        AllDirectoryDefinitions.CPAClassifier.POType,
        ItemBarCodes.POType,
        Discount.POType,
        BonusScale.POType,
        Segment.POType,
        SubstituteItemsGroups.POType,
        GoodsBySegment.POType,
        OrderMinMax.POType,
        PartnersGood.POType,
        MTComplects.POType
        };
        result = result.Concat(GetExchangablePOTypes<TradeAllDirectoryDefinitions>()).Except(unExchangableTypes).ToList();
        return result;
    }

    public override List<short> GetLoggablePOTypes()
    {
        List<short> result = base.GetLoggablePOTypes();
        List<short> unLoggableTypes = new() {
            Contract.POType
            };
        // Follows the same pattern for logging: trade definitions are appended to the base list
        // and Contract is removed.
        result = result.Concat(GetLoggablePOTypes<TradeAllDirectoryDefinitions>()).Except(unLoggableTypes).ToList();
        return result;
    }
}
