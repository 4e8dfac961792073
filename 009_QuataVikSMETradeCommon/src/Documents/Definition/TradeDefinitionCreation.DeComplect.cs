/*
 * Builds the definition of a decomplectation warehouse document: the header names the complect,
 * its unit and quantity, and the grid lists the parts. MTDecomplectation sets every header
 * property in one object initializer, including the case-insensitive Fields and Grids collections
 * and the related access ids. It then adds the header fields, builds the parts grid and attaches
 * it. Per-part attributes such as UseLife, Country, Producer and the two properties live on the
 * grid rows here, each property with a caption column, and each row also carries PricePart and
 * SummaPart values.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Documents.Definition;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.Constants;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

public static partial class TradeDefinitionCreation
{
    /// <summary>
    /// Creates a new definition on each call, so every caller gets its own collections.
    /// </summary>
    public static DocDefinition MTDecomplectation()
    {
        // The object initializer runs after the constructor and before the AddFieldDefinition
        // calls below, so Fields and Grids are already assigned when fields are added.
        TradeDocDefinition result = new(DocumentTypeSE.MTDeComplectation)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 125,
            HelpId = "Warehouse_Documents_UnComplectation",
            Fields = new(StringComparer.OrdinalIgnoreCase),
            Grids = new(StringComparer.OrdinalIgnoreCase),
            IsExchangeable = true,
            RelatedProvidersAccessIds = new()
            {
                UserAccessIdSE.WarehouseDocumentsJournal.Value,
                UserAccessIdSE.MatRepOperationsJournal.Value,
                UserAccessIdSE.MatRepTAccount.Value,
                UserAccessIdSE.DocumentsJournal.Value
            }
        };

        // The date label here is the common DateWord text, not the DocumentDate label used by the
        // complectation definition.
        result.AddFieldDefinition(new DateFieldDefinition("Docdate", () => QuataVik.SME.Common.Resources.DateWord));

        result.AddFieldDefinition(new StringFieldDefinition("DocNum", () => QuataVik.SME.Common.Resources.DocNumber, 12));
        // Unlike the complectation definition, StorageExpense passes no trailing false here.
        result.AddFieldDefinition(new StringFieldDefinition("StorageExpense", () => Resources.OutStorage, 5));
        result.AddFieldDefinition(new StringFieldDefinition("StorageIncome", () => Resources.InStorage, 5));

        result.AddFieldDefinition(new StringFieldDefinition("MTComplectCode", () => QuataVik.SME.Common.Resources.Complect, 20));
        result.AddFieldDefinition(new StringFieldDefinition("QuantityUnit", () => QuataVik.SME.Common.Resources.Unit, 13));
        result.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => QuataVik.SME.Common.Resources.Quantity));
        result.AddFieldDefinition(new StringFieldDefinition("Comment", () => QuataVik.SME.Common.Resources.Comment, 255, false));
        result.AddFieldDefinition(new StringFieldDefinition("Owner", () => QuataVik.SME.Common.Resources.DocOwner, 50, false));

        // This grid has the same name as the complectation grid but no ItemType or Summa columns.
        GridDefinition partList = new("ComplectPartsList", () => Resources.MTComplectsParts);
        partList.AddFieldDefinition(new StringFieldDefinition("ItemCode", () => QuataVik.SME.Common.Resources.Code, 20));
        partList.AddFieldDefinition(new StringFieldDefinition("ItemName", () => QuataVik.SME.Common.Resources.Name, 200, false));
        partList.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => QuataVik.SME.Common.Resources.Quantity));
        partList.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => QuataVik.SME.Common.Resources.Unit, 3));
        partList.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => QuataVik.SME.Common.Resources.Brief, 6, false));
        // PricePart and SummaPart both pass 16 and 3 as their numeric arguments.
        partList.AddFieldDefinition(new NumberFieldDefinition("PricePart", () => Resources.SummaPart,16,3));
        partList.AddFieldDefinition(new NumberFieldDefinition("SummaPart", () => Resources.SummPart, 16, 3));
        // The item attributes start here as row columns, so each part can carry its own UseLife,
        // Country, Producer and properties.
        partList.AddFieldDefinition(new DateFieldDefinition("UseLife", () => Resources.UseLife, false));
        partList.AddFieldDefinition(new StringFieldDefinition("Country", () => QuataVik.SME.Common.Resources.Country, 3, false));
        partList.AddFieldDefinition(new StringFieldDefinition("Producer", () => QuataVik.SME.Common.Resources.Producer, 4, false));
        partList.AddFieldDefinition(new StringFieldDefinition("Property1", () => Resources.Attribute1, 20, false));
        // Property1Caption shares the Attribute1 label with Property1 but passes 50 instead of 20;
        // Property2Caption repeats this pattern for Attribute2.
        partList.AddFieldDefinition(new StringFieldDefinition("Property1Caption", () => Resources.Attribute1, 50, false));
        partList.AddFieldDefinition(new StringFieldDefinition("Property2", () => Resources.Attribute2, 20, false));
        partList.AddFieldDefinition(new StringFieldDefinition("Property2Caption", () => Resources.Attribute2, 50, false));
        // RowID takes its numeric argument from the digit count of int.MaxValue, as in the
        // complectation grid: "2147483647" gives 10.
        partList.AddFieldDefinition(new NumberFieldDefinition("RowID", () => Resources.RowID,
            (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int)));

        // Attached after all columns are added, this is the only grid in the definition.
        result.AddGridDefinition(partList);

        return result;
    }

}
