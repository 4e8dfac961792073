using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Common.Tests;

public class DocumentDefinitionTests
{
    [Fact]
    public void TaxDocumentDefinitionIsBuiltForItsDocumentType()
    {
        var definition = AllDocDefinitions.TaxDocument;

        Assert.Equal(DocumentTypeSE.TaxDocument.Value, definition.POType);
        Assert.False(definition.AllowStoreAsDraft);
        // Field names are looked up case-insensitively.
        Assert.IsType<StringFieldDefinition>(definition.Fields["suppliername"]);
        Assert.True(definition.Grids.ContainsKey("Items"));
        // The eight tax-service rights it is related to are all different.
        Assert.Equal(8, definition.RelatedProvidersAccessIds.Count);
    }
}
