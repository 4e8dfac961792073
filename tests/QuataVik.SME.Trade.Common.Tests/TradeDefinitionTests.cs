using System.Reflection;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.Directories.Definition;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Tests;

public class TradeDefinitionTests
{
    private static IEnumerable<(string Name, DocDefinition Definition)> AllDocuments() =>
        typeof(TradeAllDocDefinitions).GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
            .Where(p => p.PropertyType == typeof(DocDefinition))
            .Select(p => (p.Name, (DocDefinition)p.GetValue(null)!));

    [Fact]
    public void EveryTradeDocumentDefinitionIsBuiltForItsOwnDocumentType()
    {
        var documents = AllDocuments().ToList();

        Assert.True(documents.Count > 30);
        foreach (var (name, definition) in documents)
        {
            Assert.True(DocumentTypeSE.TryFromValue(definition.POType, out _), name);
            Assert.NotEmpty(definition.Fields);
        }
        Assert.Equal(documents.Count, documents.Select(d => d.Definition.POType).Distinct().Count());
    }

    [Fact]
    public void SaleDocumentHasItsRowsAndAmounts()
    {
        var bill = TradeAllDocDefinitions.MTBill;

        Assert.Equal(DocumentTypeSE.MTBill.Value, bill.POType);
        Assert.IsType<SumFieldDefinition>(bill.Fields["SummaCash"]);
        Assert.Equal(12, ((StringFieldDefinition)bill.Fields["docnum"]).Length);
    }

    [Fact]
    public void CashOperationTypesAreOfferedFromTheirSmartEnum()
    {
        var opType = (SmartEnumFieldDefinition)TradeAllDocDefinitions.CashOut.Fields["OpType"];

        Assert.Equal(typeof(CashOutOpTypesSE), opType.SmartEnumType);
        Assert.True(opType.IsRequired);
    }

    [Fact]
    public void ScaleCardFieldsAreTheModelsPropertiesWithTheirTypes()
    {
        var definition = TradeAllDirectoryDefinitions.ElScaleOrTerminal;

        Assert.Contains("ExportFile", definition.Fields.Keys);
        foreach (var field in definition.Fields.Values)
        {
            var type = typeof(ElScaleOrTerminal).GetProperty(field.Name)!.PropertyType;
            Assert.True(type == typeof(bool) == field is BoolFieldDefinition, field.Name);
            if (field is NumberFieldDefinition number) Assert.Equal(type, number.Type);
        }
    }

    [Fact]
    public void ExchangeSkipsTheDirectoriesThatAreNotExchanged()
    {
        var types = new TradePODefinitionHelper().GetExchangableDirectoryTypes();

        Assert.DoesNotContain(TradeAllDirectoryDefinitions.Discount.POType, types);
        Assert.Equal(types.Count, types.Distinct().Count());
    }
}
