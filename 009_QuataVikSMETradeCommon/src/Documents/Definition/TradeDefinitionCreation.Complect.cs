/*
 * Builds the definition of a complectation warehouse document, made of header settings, header
 * fields and one grid of part rows. MTComplectation creates a fresh TradeDocDefinition on each
 * call and fills its collections and access ids. It then registers the header fields, builds the
 * parts grid on its own and attaches it last. The header holds the complect code, its unit, its
 * quantity and per-complect attributes, while each grid row describes one part.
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
    /// Returns a new object on every call with nothing cached, so a caller that changes the result
    /// does not affect later calls.
    /// </summary>
    public static DocDefinition MTComplectation()
    {
        // Drafts may be stored and document numbers need not be unique for this type;
        // NextDocNumParamId 124 differs from the 125 used by the decomplectation definition.
        TradeDocDefinition result = new(DocumentTypeSE.MTComplectation)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 124,
            HelpId = "Warehouse_Documents_Complectation"
        };
        // Both collections use an ordinal case-insensitive comparer, so keys such as "Docdate" and
        // "DocDate" count as one. They are assigned after the initializer and before any
        // definition is added.
        result.Fields = new(StringComparer.OrdinalIgnoreCase);
        result.Grids = new(StringComparer.OrdinalIgnoreCase);
        result.IsExchangeable = true;
        // Collects the Value of four UserAccessIdSE entries, the same four that the
        // decomplectation definition lists.
        result.RelatedProvidersAccessIds = new()
        {
            UserAccessIdSE.WarehouseDocumentsJournal.Value,
            UserAccessIdSE.MatRepOperationsJournal.Value,
            UserAccessIdSE.MatRepTAccount.Value,
            UserAccessIdSE.DocumentsJournal.Value
        };
        // Each label is passed as a lambda, so the resource text is read whenever the lambda is
        // invoked, not once while the definition is built.
        result.AddFieldDefinition(new DateFieldDefinition("Docdate", () => Resources.DocumentDate));
        result.AddFieldDefinition(new StringFieldDefinition("DocNum", () => QuataVik.SME.Common.Resources.DocNumber, 12));
        // StorageExpense passes a trailing false that the matching field in the decomplectation
        // definition omits.
        result.AddFieldDefinition(new StringFieldDefinition("StorageExpense", () => Resources.OutStorage, 5, false));
        result.AddFieldDefinition(new StringFieldDefinition("StorageIncome", () => Resources.InStorage, 5));
        result.AddFieldDefinition(new StringFieldDefinition("MTComplectCode", () => QuataVik.SME.Common.Resources.Complect, 20));
        result.AddFieldDefinition(new StringFieldDefinition("QuantityUnit", () => QuataVik.SME.Common.Resources.Unit, 13));
        result.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => QuataVik.SME.Common.Resources.Quantity));
        // UseLife, Country, Producer and the two properties sit on the header here, whereas the
        // decomplectation definition puts them on each grid row.
        result.AddFieldDefinition(new DateFieldDefinition("UseLife", () => Resources.UseLife, false));
        result.AddFieldDefinition(new StringFieldDefinition("Country", () => QuataVik.SME.Common.Resources.Country, 3, false));
        result.AddFieldDefinition(new StringFieldDefinition("Producer", () => QuataVik.SME.Common.Resources.Producer, 4, false));
        result.AddFieldDefinition(new StringFieldDefinition("Property1", () => Resources.Attribute1, 20, false));
        result.AddFieldDefinition(new StringFieldDefinition("Property2", () => Resources.Attribute2, 20, false));
        result.AddFieldDefinition(new StringFieldDefinition("Comment", () => QuataVik.SME.Common.Resources.Comment, 255, false));
        result.AddFieldDefinition(new StringFieldDefinition("Owner", () => QuataVik.SME.Common.Resources.DocOwner, 50, false));

        GridDefinition partList = new("ComplectPartsList", () => Resources.MTComplectsParts);
        // ItemType takes its values from the GoodsTypesSE smart enum type.
        partList.AddFieldDefinition(new SmartEnumFieldDefinition("ItemType", () => QuataVik.SME.Common.Resources.TypeWord, typeof(GoodsTypesSE), false));
        partList.AddFieldDefinition(new StringFieldDefinition("ItemCode", () => QuataVik.SME.Common.Resources.Code, 20));
        partList.AddFieldDefinition(new StringFieldDefinition("ItemName", () => QuataVik.SME.Common.Resources.Name, 200, false));
        partList.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => QuataVik.SME.Common.Resources.Quantity));
        partList.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => QuataVik.SME.Common.Resources.Unit, 3));
        partList.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => QuataVik.SME.Common.Resources.Brief, 6, false));
        partList.AddFieldDefinition(new SumFieldDefinition("Summa", () => QuataVik.SME.Common.Resources.Summa, false, false));
        // The first numeric argument is the digit count of int.MaxValue: "2147483647" has 10
        // characters, so RowID gets 10, cast to short.
        partList.AddFieldDefinition(new NumberFieldDefinition("RowID", () => Resources.RowID,
            (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int)));
        // The grid is attached only after all of its columns are added, under the name
        // "ComplectPartsList", which the decomplectation definition also uses.
        result.AddGridDefinition(partList);
        return result;
    }
}
