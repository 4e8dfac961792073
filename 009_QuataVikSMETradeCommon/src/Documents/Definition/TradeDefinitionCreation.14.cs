/*
 * Builds the definition of the document type MTMoveWithConfirmation as a new TradeDocDefinition on
 * every call: header settings, the document types it links to, related access ids, header fields
 * and one product grid. The product grid is built as its own GridDefinition, filled with row
 * fields, and attached with AddGridDefinition only just before the return. Labels are passed as
 * lambdas, so resource text is read whenever a caller invokes them rather than while the
 * definition is built. The two aliases below make DocumentTypeSE and UserAccessIdSE mean the Trade
 * types even though both SmartEnums namespaces are imported.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Documents.Definition;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common.SmartEnums;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using UserAccessIdSE = QuataVik.SME.Trade.Common.SmartEnums.UserAccessIdSE;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

public static partial class TradeDefinitionCreation
{
    /// <summary>
    /// Returns the result typed as the base DocDefinition, so callers only see the trade-specific
    /// members if they cast.
    /// </summary>
    public static DocDefinition CreateMTMoveWithConfirmation()
    {
        // Both dictionaries use OrdinalIgnoreCase, so keys that differ only in letter case, such
        // as "docnum" and "DocNum", refer to the same entry.
        var result = new TradeDocDefinition(DocumentTypeSE.MTMoveWithConfirmation)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 10212,
            HelpId = "Warehouse_Documents_MovementWithConfirmation",
            IsExchangeable = true,
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
        };

        // The collection initializers call Add(short), so each smart-enum member must convert to
        // short; a repeated value would simply be ignored by the HashSet.
        result.BaseDocTypes = new HashSet<short>
        {
            DocumentTypeSE.MTIncome,
            DocumentTypeSE.MTIncomeImport,
            DocumentTypeSE.MTIncomeRetail,
            DocumentTypeSE.MTMoveOrder
        };

        // Uses the Trade UserAccessIdSE through the alias, not the one in
        // QuataVik.SME.Common.SmartEnums.
        result.RelatedProvidersAccessIds = new HashSet<short>
        {
            UserAccessIdSE.DocumentsJournal,
            UserAccessIdSE.WarehouseDocumentsJournal,
            UserAccessIdSE.TransportationDocumentsJournal,
            UserAccessIdSE.MatRepOperationsJournal,
            UserAccessIdSE.MatRepTAccount,
            UserAccessIdSE.MatRepOperationsRetail
        };

        // Kept separate from BaseDocTypes: one set lists types this document is created from, the
        // other types that can be created from it, so MTMove appearing here says nothing about the
        // base direction.
        result.ChildDocTypes = new HashSet<short>
        {
            DocumentTypeSE.MTInvoice,
            DocumentTypeSE.MTBill,
            DocumentTypeSE.MTSaleRetail,
            DocumentTypeSE.MTRevaluation,
            DocumentTypeSE.MTRevaluationRetail,
            DocumentTypeSE.MTMove
        };

        // DocDate and DocNum are the only header fields marked with the named argument isRequired:
        // true before the storage fields; the other header fields rely on the constructor default.
        result.AddFieldDefinition(new DateFieldDefinition(
            "DocDate",
            () => QuataVik.SME.Common.Resources.DateWord,
            isRequired: true));
        // The third positional argument differs per field (12 here, 50 for BaseISN, 255 for
        // Comment), so changing it affects only this field's definition.
        result.AddFieldDefinition(new StringFieldDefinition(
            "DocNum",
            () => QuataVik.SME.Common.Resources.DocNumber,
            12,
            isRequired: true));
        result.AddFieldDefinition(new StringFieldDefinition(
            "BaseISN",
            () => QuataVik.SME.Common.Resources.BaseDoc,
            50));
        // Both storage fields share the same third argument of 5 and are both required, keeping
        // the outgoing and incoming storage definitions symmetric.
        result.AddFieldDefinition(new StringFieldDefinition(
            "StorageExpense",
            () => Resources.OutStorage,
            5,
            isRequired: true));
        result.AddFieldDefinition(new StringFieldDefinition(
            "StorageIncome",
            () => Resources.InStorage,
            5,
            isRequired: true));
        result.AddFieldDefinition(new StringFieldDefinition(
            "PriceType",
            () => Resources.PriceType,
            2));
        result.AddFieldDefinition(new StringFieldDefinition(
            "Comment",
            () => QuataVik.SME.Common.Resources.Comment,
            255));
        result.AddFieldDefinition(new StringFieldDefinition(
            "Owner",
            () => QuataVik.SME.Common.Resources.DocOwner,
            50));
        result.AddFieldDefinition(new BoolFieldDefinition(
            "Confirmed",
            () => Resources.EntryConfirmation));

        // The grid is created here but only added to result at the end; fields added to
        // productGrid in between still land in it because the same object is attached.
        var productGrid = new GridDefinition(
            "MTList",
            () => Resources.MTLIST,
            true,
            true,
            null,
            "ProductsList");

        // The third argument is computed from int.MaxValue: "2147483647" has 10 characters, so the
        // cast yields 10, matching the int type passed as the last argument.
        productGrid.AddFieldDefinition(new NumberFieldDefinition(
            "RowID",
            () => Resources.RowID,
            (short)int.MaxValue.ToString().Length,
            0,
            true,
            false,
            typeof(int)));
        // Unlike MTName and the later text fields, MTCode passes two extra boolean arguments, so
        // it is configured differently from the plain row fields.
        productGrid.AddFieldDefinition(new StringFieldDefinition(
            "MTCode",
            () => QuataVik.SME.Common.Resources.Code,
            20,
            true,
            true));
        productGrid.AddFieldDefinition(new StringFieldDefinition(
            "MTName",
            () => QuataVik.SME.Common.Resources.Name,
            200));
        productGrid.AddFieldDefinition(new StringFieldDefinition(
            "UnitCode",
            () => QuataVik.SME.Common.Resources.Unit,
            3,
            true));
        productGrid.AddFieldDefinition(new StringFieldDefinition(
            "UnitBrief",
            () => QuataVik.SME.Common.Resources.Brief,
            6));
        // Quantity and ActualQuantity take different leading booleans (true versus false), which
        // is the only thing separating their configuration apart from names and labels.
        productGrid.AddFieldDefinition(new QuantityFieldDefinition(
            "Quantity",
            () => QuataVik.SME.Common.Resources.Quantity,
            true,
            true,
            true,
            null));
        productGrid.AddFieldDefinition(new QuantityFieldDefinition(
            "ActualQuantity",
            () => QuataVik.SME.Common.Resources.ActualQTY,
            false,
            true));
        productGrid.AddFieldDefinition(new SumFieldDefinition(
            "Price",
            () => QuataVik.SME.Common.Resources.MTTAccSalePrice,
            false,
            true));
        productGrid.AddFieldDefinition(new SumFieldDefinition(
            "Summa",
            () => Resources.SaleSum,
            false,
            true));
        productGrid.AddFieldDefinition(new StringFieldDefinition(
            "RowDescription",
            () => QuataVik.SME.Common.Resources.Description,
            50));

        // These header fields are added after the grid has been filled; they still go to result,
        // not productGrid, because each call names its target.
        result.AddFieldDefinition(new StringFieldDefinition(
            "Mediator",
            () => QuataVik.SME.Common.Resources.Mediator,
            50));
        result.AddFieldDefinition(new StringFieldDefinition(
            "Chief",
            () => QuataVik.SME.Common.Resources.ChAccPost1,
            100));
        result.AddFieldDefinition(new StringFieldDefinition(
            "Allower",
            () => QuataVik.SME.Common.Resources.Allower,
            50));
        result.AddFieldDefinition(new StringFieldDefinition(
            "BookNum",
            () => QuataVik.SME.Common.Resources.SupBookN,
            10));
        result.AddFieldDefinition(new NumberFieldDefinition(
            "BookPage",
            () => QuataVik.SME.Common.Resources.PageN,
            6,
            0));
        result.AddFieldDefinition(new NumberFieldDefinition(
            "BookLine",
            () => QuataVik.SME.Common.Resources.RowN,
            6,
            0));
        // Its values come from the TaxInvoicesWriteTypesSE type passed in, not from a free string
        // like the neighbouring tax invoice fields.
        result.AddFieldDefinition(new SmartEnumFieldDefinition(
            "ExportedType",
            () => QuataVik.SME.Common.Resources.TaxInvoiceExportForm,
            typeof(TaxInvoicesWriteTypesSE)));
        result.AddFieldDefinition(new StringFieldDefinition(
            "TaxInvoiceSeries",
            () => QuataVik.SME.Common.Resources.Serial,
            1));
        result.AddFieldDefinition(new StringFieldDefinition(
            "TaxInvoiceNumber",
            () => QuataVik.SME.Common.Resources.Number,
            10));
        result.AddFieldDefinition(new DateFieldDefinition(
            "InvoiceDate",
            () => QuataVik.SME.Common.Resources.SubmissionDate));
        result.AddFieldDefinition(new StringFieldDefinition(
            "TransportationMethod",
            () => QuataVik.SME.Common.Resources.TransportationMethod,
            255));
        result.AddFieldDefinition(new BoolFieldDefinition(
            "MotorVehicle",
            () => QuataVik.SME.Common.Resources.MotorVehicle));
        result.AddFieldDefinition(new StringFieldDefinition(
            "Brand",
            () => Resources.Brand,
            256));
        result.AddFieldDefinition(new StringFieldDefinition(
            "LicensePlate",
            () => QuataVik.SME.Common.Resources.LicensePlate,
            20));
        // Without this call the product grid and all of its row fields would be left out of the
        // returned definition.
        result.AddGridDefinition(productGrid);

        // A fresh definition is returned on each call, so a caller changing it does not affect
        // later calls.
        return result;
    }
}
