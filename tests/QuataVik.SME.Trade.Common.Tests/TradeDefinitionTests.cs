/*
 * Uses reflection to check the trade document definitions exposed as static properties of
 * TradeAllDocDefinitions. Each must name a known document type and carry fields, and no two may
 * share a type. It also checks that the exchangeable directory list from TradePODefinitionHelper
 * leaves out discounts and holds no duplicates.
 */
using System.Reflection;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Trade.Common.Directories.Definition;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Tests;

public class TradeDefinitionTests
{
    /// <summary>
    /// FlattenHierarchy makes static properties declared on base classes count as well. Only
    /// properties typed exactly DocDefinition are taken, and each is read with a null target
    /// because it is static.
    /// </summary>
    private static IEnumerable<(string Name, DocDefinition Definition)> AllDocuments() =>
        typeof(TradeAllDocDefinitions).GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
            .Where(p => p.PropertyType == typeof(DocDefinition))
            .Select(p => (p.Name, (DocDefinition)p.GetValue(null)!));

    [Fact]
    public void EveryTradeDocumentDefinitionIsBuiltForItsOwnDocumentType()
    {
        var documents = AllDocuments().ToList();

        // Makes sure the reflection found definitions at all, since an empty list would let the
        // loop below pass without checking anything.
        Assert.True(documents.Count > 30);
        foreach (var (name, definition) in documents)
        {
            Assert.True(DocumentTypeSE.TryFromValue(definition.POType, out _), name);
            Assert.NotEmpty(definition.Fields);
        }
        // The distinct count equals the total only when no two definitions share a POType.
        Assert.Equal(documents.Count, documents.Select(d => d.Definition.POType).Distinct().Count());
    }

    [Fact]
    public void ExchangeSkipsTheDirectoriesThatAreNotExchanged()
    {
        var types = new TradePODefinitionHelper().GetExchangableDirectoryTypes();

        Assert.DoesNotContain(TradeAllDirectoryDefinitions.Discount.POType, types);
        Assert.Equal(types.Count, types.Distinct().Count());
    }
}
