/*
 * Builds the document definitions for two warehouse revaluation document types, one plain and one
 * retail. Each factory creates a TradeDocDefinition with its header flags and case-insensitive
 * field and grid dictionaries. It then records the document types it can be based on and the
 * related access ids, adds the header fields, and fills one "MTList" line grid before attaching it
 * and returning the definition. Labels are passed as lambdas, so each resource text is looked up
 * when the delegate is invoked, not when the definition is built.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;


namespace QuataVik.SME.Trade.Common.Documents.Definition;

public static partial class TradeDefinitionCreation
{
    /// <summary>
    /// Returns a new definition on every call, so callers never share field or grid instances
    /// between the two revaluation types.
    /// </summary>
    public static DocDefinition CreateMTRevaluation()
    {
        // Fields and Grids use StringComparer.OrdinalIgnoreCase, so a lookup such as "docnum"
        // finds the "DocNum" entry; both dictionaries are set in the initializer, before any
        // AddFieldDefinition or AddGridDefinition call below.
        var definition = new TradeDocDefinition(DocumentTypeSE.MTRevaluation)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            IsDocNumRequired = false,
            NextDocNumParamId = 10029,
            HelpId = "Warehouse_Documents_Revaluation",
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase)
        };

        // Only MTMove documents are listed as a base here, while the retail variant also accepts
        // MTIncomeRetail.
        definition.BaseDocTypes = new HashSet<short> { DocumentTypeSE.MTMove };
        definition.RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.DocumentsJournal, UserAccessIdSE.WarehouseDocumentsJournal, UserAccessIdSE.MatRepOperationsJournal, UserAccessIdSE.MatRepTAccount };

        definition.AddFieldDefinition(new DateFieldDefinition("DocDate", () => SME.Common.Resources.DateWord));
        // The third argument is false here, while the retail DocNum passes true; this sits
        // alongside IsDocNumRequired = false and IsDocNumberUnique = false above.
        definition.AddFieldDefinition(new StringFieldDefinition("DocNum", () => SME.Common.Resources.DocNumber, 12, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("BaseISN", () => SME.Common.Resources.BaseDoc, 50, false, true));
        // Each SmartEnumFieldDefinition is given the smart enum type whose values it holds; this
        // one and DistrSumBy are the enum fields whose fourth argument is true.
        definition.AddFieldDefinition(new SmartEnumFieldDefinition("PriceFormationOpType", () => SME.Trade.Common.Resources.NewPriceFormationMethod, typeof(MTRvlNewPriceFormationTypesSE), true, true));
        definition.AddFieldDefinition(new SmartEnumFieldDefinition("GridViewColsType", () => Resources.DisplayableCols, typeof(MTRvlGridColsViewMethodsSE), false, true));
        definition.AddFieldDefinition(new NumberFieldDefinition("Coefficient", () => SME.Common.Resources.Coefficient, 12, 4));
        // DistrSum and the DistrSumBy field below are both marked required through the named
        // isRequired argument.
        definition.AddFieldDefinition(new SumFieldDefinition("DistrSum", () => SME.Common.Resources.Summa, isRequired: true));
        definition.AddFieldDefinition(new SmartEnumFieldDefinition("DistrSumBy", () => SME.Common.Resources.DistributionBase, typeof(MTRvlDistrSumByTypesSE), isRequired: true));
        definition.AddFieldDefinition(new StringFieldDefinition("PriceType", () => SME.Trade.Common.Resources.PriceType, 2, false, true));
        definition.AddFieldDefinition(new NumberFieldDefinition("Price", () => SME.Common.Resources.Price, 16, 2, true, false));
        definition.AddFieldDefinition(new StringFieldDefinition("Comment", () => SME.Common.Resources.Comment, 255, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Owner", () => SME.Common.Resources.DocOwner, 50, false, true));


        //#Grid
        var grid = new GridDefinition("MTList", () => SME.Trade.Common.Resources.MTLIST, true, true);
        // In this type Storage is a per-row grid column, whereas the retail definition puts
        // Storage in the document header.
        grid.AddFieldDefinition(new StringFieldDefinition("Storage", () => SME.Common.Resources.Storage, 5, true, true));
        grid.AddFieldDefinition(new StringFieldDefinition("MTCode", () => SME.Common.Resources.Code, 20, true, true));
        grid.AddFieldDefinition(new StringFieldDefinition("MTName", () => SME.Common.Resources.Name, 200, false, true));
        grid.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => SME.Common.Resources.Unit, 3, true, true));
        grid.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => SME.Common.Resources.Brief, 6, false, true));
        // isNonNegative: false lets a row carry a negative quantity.
        grid.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => SME.Common.Resources.Quantity, isNonNegative: false));
        // The label joins two resource strings with no separator, for example the current-cost
        // text followed by the without-VAT suffix, so any spacing must come from the resource text
        // itself.
        grid.AddFieldDefinition(new PriceFieldDefinition("Cost", () => $"{SME.Trade.Common.Resources.MatRepCurrentCost}{SME.Trade.Common.Resources.WithoutNDS}"));
        grid.AddFieldDefinition(new PriceFieldDefinition("CostWithVAT", () => $"{SME.Trade.Common.Resources.MatRepCurrentCost}{SME.Trade.Common.Resources.WithNDS}"));
        grid.AddFieldDefinition(new PriceFieldDefinition("CurCostWithVAT", () => SME.Trade.Common.Resources.CurrPrice));
        // The three new-price columns mirror the three current-cost columns above: without VAT,
        // with VAT and in currency.
        grid.AddFieldDefinition(new PriceFieldDefinition("NewCost", () => $"{SME.Common.Resources.NewPrice}{SME.Trade.Common.Resources.WithoutNDS}"));
        grid.AddFieldDefinition(new PriceFieldDefinition("NewCostWithVAT", () => $"{SME.Common.Resources.NewPrice}{SME.Trade.Common.Resources.WithNDS}"));
        grid.AddFieldDefinition(new PriceFieldDefinition("NewCurCostWithVAT", () => $"{SME.Common.Resources.NewPrice}{SME.Trade.Common.Resources.WithCurr}"));
        // IncomeDate and UseLife are the only date columns in the grid, and both are required.
        grid.AddFieldDefinition(new DateFieldDefinition("IncomeDate", () => SME.Common.Resources.IncomeDate, isRequired: true));
        grid.AddFieldDefinition(new StringFieldDefinition("IncomeDocDescr", () => SME.Common.Resources.IncomeDoc, 50, false, true));
        grid.AddFieldDefinition(new StringFieldDefinition("PartnerName", () => SME.Common.Resources.Partner, 50, false, true));
        grid.AddFieldDefinition(new StringFieldDefinition("ContractName", () => SME.Common.Resources.Contract, 50, false, true));
        grid.AddFieldDefinition(new DateFieldDefinition("UseLife", () => Resources.UseLife, isRequired: true));
        grid.AddFieldDefinition(new StringFieldDefinition("CountryName", () => SME.Common.Resources.Country, 50, false, true));
        grid.AddFieldDefinition(new StringFieldDefinition("ProducerName", () => SME.Common.Resources.Producer, 50, false, true));
        grid.AddFieldDefinition(new StringFieldDefinition("Property1Value", () => Resources.Attribute1, 50, false, true));
        grid.AddFieldDefinition(new StringFieldDefinition("Property2Value", () => Resources.Attribute2, 50, false, true));
        // The length argument is the digit count of int.MaxValue: 2147483647 has 10 characters, so
        // the cast gives (short)10. With 0 as the fourth argument and typeof(int) as the column
        // type, the column covers any non-negative int row id.
        grid.AddFieldDefinition(new NumberFieldDefinition("RowID", () => Resources.RowID, (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int), true));


        // The grid is attached only after all its columns have been added.
        definition.AddGridDefinition(grid);

        return definition;
    }

    /// <summary>
    /// This builds the retail variant. It has a shorter header with storage and currency, and a
    /// grid that holds only the old and new cost.
    /// </summary>
    public static DocDefinition CreateMTRevaluationRetail()
    {
        // IsExchangeable is set only here. IsDocNumRequired is not set, so this definition keeps
        // whatever default TradeDocDefinition gives it.
        var definition = new TradeDocDefinition(DocumentTypeSE.MTRevaluationRetail)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 173,
            HelpId = "Warehouse_Documents_RevaluationRetail",
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
            IsExchangeable = true
        };

        // Retail revaluation can be based on either a move or a retail income document.
        definition.BaseDocTypes = new HashSet<short> { DocumentTypeSE.MTMove, DocumentTypeSE.MTIncomeRetail };
        // The access set swaps MatRepOperationsJournal for MatRepOperationsRetail but otherwise
        // matches the plain revaluation.
        definition.RelatedProvidersAccessIds = new HashSet<short> { UserAccessIdSE.DocumentsJournal, UserAccessIdSE.WarehouseDocumentsJournal, UserAccessIdSE.MatRepOperationsRetail, UserAccessIdSE.MatRepTAccount };

        definition.AddFieldDefinition(new DateFieldDefinition("DocDate", () => SME.Common.Resources.DateWord));
        definition.AddFieldDefinition(new StringFieldDefinition("DocNum", () => SME.Common.Resources.DocNumber, 12, true, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Storage", () => SME.Common.Resources.Storage, 5, true, true));
        definition.AddFieldDefinition(new StringFieldDefinition("BaseISN", () => SME.Common.Resources.BaseDoc, 50, false, true));
        // CurrCode takes a three-character currency code and passes true as its third argument.
        definition.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => SME.Common.Resources.Curr, 3, true, true));
        definition.AddFieldDefinition(new StringFieldDefinition("PriceType", () => SME.Trade.Common.Resources.PriceType, 2, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Comment", () => SME.Common.Resources.Comment, 255, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Owner", () => SME.Common.Resources.DocOwner, 50, false, true));


        //#Grid
        var grid = new GridDefinition("MTList", () => SME.Trade.Common.Resources.MTLIST, true, true);
        grid.AddFieldDefinition(new StringFieldDefinition("MTCode", () => SME.Common.Resources.Code, 20, true, true));
        grid.AddFieldDefinition(new StringFieldDefinition("MTName", () => SME.Common.Resources.Name, 200, false, true));
        grid.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => SME.Common.Resources.Unit, 3, true, true));
        grid.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => SME.Common.Resources.Unit, 6, false, true));
        grid.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => SME.Common.Resources.Quantity, isNonNegative: false));
        // Unlike the plain revaluation, there are no with-VAT or currency cost columns, only Cost
        // and NewCost.
        grid.AddFieldDefinition(new PriceFieldDefinition("Cost", () => SME.Trade.Common.Resources.OldCost));

        grid.AddFieldDefinition(new PriceFieldDefinition("NewCost", () => SME.Common.Resources.NewPrice));
        // RowID is built the same way as in the plain revaluation, with a digit length of 10 and
        // int as its type.
        grid.AddFieldDefinition(new NumberFieldDefinition("RowID", () => Resources.RowID, (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int), true));

        definition.AddGridDefinition(grid);
        // The grid was added just above, so the definition is returned complete.
        return definition;
    }
}
