/*
 * Builds the static definitions for two warehouse documents, a goods move and a move order, each
 * returned as a TradeDocDefinition typed as DocDefinition. Each method sets flags, a numbering
 * parameter id, a help id and the sets of linked types in an object initializer. It then adds
 * header fields one at a time, fills an item grid named MTList, and attaches that grid with
 * AddGridDefinition just before returning. The two definitions point at each other: the move names
 * the order among its base types, and the order names the move among its child types. The methods
 * share no state, and every call builds a new object.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using UserAccessIdSE = QuataVik.SME.Trade.Common.SmartEnums.UserAccessIdSE;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

public static partial class TradeDefinitionCreation
{
    /// <summary>
    /// Returns a new move definition on each call, so callers can change the result without
    /// affecting other callers.
    /// </summary>
    public static DocDefinition CreateMTMove()
    {
        // BaseDocTypes includes MTMoveOrder, and CreateMTMoveOrder lists MTMove in its
        // ChildDocTypes, so editing either set alone leaves that link one-sided. Grids and Fields
        // start empty with OrdinalIgnoreCase, so names that differ only in letter case are the
        // same key in them.
        var doc = new TradeDocDefinition(DocumentTypeSE.MTMove)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 72,
            BaseDocTypes = new HashSet<short>
            {
                DocumentTypeSE.MTIncome,
                DocumentTypeSE.MTIncomeImport,
                DocumentTypeSE.MTIncomeRetail,
                DocumentTypeSE.MTMoveOrder,
                DocumentTypeSE.MTMoveWithConfirmation
            },
            RelatedProvidersAccessIds = new HashSet<short>
            {
                UserAccessIdSE.DocumentsJournal,
                UserAccessIdSE.WarehouseDocumentsJournal,
                UserAccessIdSE.TransportationDocumentsJournal,
                UserAccessIdSE.MatRepOperationsJournal,
                UserAccessIdSE.MatRepTAccount,
                UserAccessIdSE.MatRepOperationsRetail
            },
            ChildDocTypes = new HashSet<short>
            {
                DocumentTypeSE.MTInvoice,
                DocumentTypeSE.MTBill,
                DocumentTypeSE.MTSaleRetail,
                DocumentTypeSE.MTRevaluation,
                DocumentTypeSE.MTRevaluationRetail
            },
            HelpId = "Warehouse_Documents_Movement",
            IsExchangeable = true,
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
        };
        // Labels are lambdas, so each resource is read when the delegate is invoked rather than
        // here. Every call in this method also passes a trailing null and a second name string,
        // which CreateMTMoveOrder leaves out.
        doc.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord, true, true, null, "Date"));
        doc.AddFieldDefinition(new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, 12, true, true, null, "DocumentNumber"));
        doc.AddFieldDefinition(new StringFieldDefinition("BaseISN", () => CommonResources.BaseDoc, 50, false, true, null, "BaseDocumentISN"));
        doc.AddFieldDefinition(new StringFieldDefinition("StorageExpense", () => Resources.OutStorage, 5, true, true, null, "StorageOutput"));
        doc.AddFieldDefinition(new StringFieldDefinition("StorageIncome", () => Resources.InStorage, 5, true, true, null, "StorageInput"));
        doc.AddFieldDefinition(new StringFieldDefinition("PriceType", () => Resources.PriceType, 2, false, true, null, "PriceType"));
        doc.AddFieldDefinition(new StringFieldDefinition("Comment", () => CommonResources.Comment, 255, false, true, null, "Comment"));
        doc.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner, 50, false, true, null, "Owner"));

        // The grid is built here but attached only at the end, so its columns are all in place
        // before AddGridDefinition sees it.
        var list = new GridDefinition("MTList", () => Resources.MTLIST, true, true, null, "ProductsList");
        // The width comes from the digit count of int.MaxValue: 2147483647 has 10 digits, so the
        // cast gives 10. That is enough for any int row id, which matches the typeof(int) passed
        // here.
        list.AddFieldDefinition(new NumberFieldDefinition("RowID", () => Resources.RowID, (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int), true, null, "RowId"));
        list.AddFieldDefinition(new StringFieldDefinition("MTCode", () => CommonResources.Code, 20, true, true, null, "Code"));
        list.AddFieldDefinition(new StringFieldDefinition("MTName", () => CommonResources.Name, 200, false, true, null, "Name"));
        list.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => CommonResources.Unit, 3, true, true, null, "Unit"));
        list.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => CommonResources.Brief, 6, false, true, null, "UnitAbbreviation"));
        // Quantity and the two sum fields take no width argument, unlike the string and number
        // fields around them.
        list.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => CommonResources.Quantity, true, true, true, null, "Quantity"));
        list.AddFieldDefinition(new SumFieldDefinition("Price", () => CommonResources.MTTAccSalePrice, false, true, true, null, "SalePrice"));
        list.AddFieldDefinition(new SumFieldDefinition("Summa", () => Resources.SaleSum, false, true, true, null, "SaleAmount"));
        list.AddFieldDefinition(new StringFieldDefinition("RowDescription", () => CommonResources.Description, 50, false, true, null, "Description"));
        // Header fields resume after the grid columns. They go through doc, not list, so they
        // belong to the document even though they are declared between the grid's creation and its
        // attachment.
        doc.AddFieldDefinition(new StringFieldDefinition("Mediator", () => CommonResources.Mediator, 50, false, true, null, "Mediator"));
        doc.AddFieldDefinition(new StringFieldDefinition("Chief", () => CommonResources.ChAccPost1, 100, false, true, null, "ChiefAccount"));
        doc.AddFieldDefinition(new StringFieldDefinition("Allower", () => CommonResources.Allower, 50, false, true, null, "Allowed"));
        doc.AddFieldDefinition(new StringFieldDefinition("BookNum", () => CommonResources.SupBookN, 10, false, true, null, "BookNumber"));
        // BookPage and BookLine use width 6 with 0 decimals, and pass null where RowID passes
        // typeof(int).
        doc.AddFieldDefinition(new NumberFieldDefinition("BookPage", () => CommonResources.PageN, 6, 0, true, false, null, true, null, "BookPage"));
        doc.AddFieldDefinition(new NumberFieldDefinition("BookLine", () => CommonResources.RowN, 6, 0, true, false, null, true, null, "BookLine"));
        // Values for this field come from TaxInvoicesWriteTypesSE, matched by ValueMember.Code.
        doc.AddFieldDefinition(new SmartEnumFieldDefinition("ExportedType", () => CommonResources.TaxInvoiceExportForm, typeof(TaxInvoicesWriteTypesSE), false, true, ValueMember.Code, null, null, "TaxExportType", false, '0'));
        doc.AddFieldDefinition(new StringFieldDefinition("TaxInvoiceSeries", () => CommonResources.Serial, 1, false, true, null, "TaxInvoiceSeries"));
        doc.AddFieldDefinition(new StringFieldDefinition("TaxInvoiceNumber", () => CommonResources.Number, 10, false, true, null, "TaxInvoiceNumber"));
        doc.AddFieldDefinition(new DateFieldDefinition("InvoiceDate", () => CommonResources.SubmissionDate, false, true, null, "SubmissionDate"));
        doc.AddFieldDefinition(new StringFieldDefinition("TransportationMethod", () => CommonResources.TransportationMethod, 255, false, true, null, "TransportationMethod"));
        doc.AddFieldDefinition(new BoolFieldDefinition("MotorVehicle", () => CommonResources.MotorVehicle, false, true, null, "Vehicle"));
        doc.AddFieldDefinition(new StringFieldDefinition("Brand", () => Resources.Brand, 256, false, true, null, "Brand"));
        doc.AddFieldDefinition(new StringFieldDefinition("LicensePlate", () => CommonResources.LicensePlate, 20, false, true, null, "LicensePlate"));
        // Attaching the grid last keeps the column list complete when the document receives it.
        // Any column added to list after this line would depend on how AddGridDefinition stores
        // the grid.
        doc.AddGridDefinition(list);
        return doc;
    }

    /// <summary>
    /// Builds the order that a move can name as its base. It turns off ChangingActualnessDate and
    /// uses a different NextDocNumParamId than the move.
    /// </summary>
    public static DocDefinition CreateMTMoveOrder()
    {
        // BaseDocTypes is an empty set rather than null, so code that reads it can enumerate it
        // without a null check. ChildDocTypes lists MTMove, which mirrors the MTMoveOrder entry in
        // the move's BaseDocTypes.
        var doc = new TradeDocDefinition(DocumentTypeSE.MTMoveOrder)
        {
            ChangingActualnessDate = false,
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 10080,
            HelpId = "Warehouse_Documents_GoodsTransferOrder",
            IsExchangeable = true,
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
            BaseDocTypes = new HashSet<short>(),
            RelatedProvidersAccessIds = new HashSet<short>
            {
                UserAccessIdSE.DocumentsJournal, UserAccessIdSE.WarehouseDocumentsJournal, UserAccessIdSE.TransportationDocumentsJournal
            },
            ChildDocTypes = new HashSet<short>
            {
                DocumentTypeSE.MTMove, DocumentTypeSE.MTMoveWithConfirmation, DocumentTypeSE.MTPurchaseOrder
            }
        };
        // These field calls use the shorter constructor forms, without the trailing null and name
        // string used in CreateMTMove.
        doc.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord, true, true));
        doc.AddFieldDefinition(new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, 12, true, true));
        // SupplyDate appears only on the order, not on the move.
        doc.AddFieldDefinition(new DateFieldDefinition("SupplyDate", () => CommonResources.SupplyDate, true, true));

        doc.AddFieldDefinition(new StringFieldDefinition("BaseISN", () => CommonResources.BaseDoc, 50, false, true));
        doc.AddFieldDefinition(new StringFieldDefinition("StorageExpense", () => Resources.OutStorage, 5, true, true));
        doc.AddFieldDefinition(new StringFieldDefinition("StorageIncome", () => Resources.InStorage, 5, true, true));
        doc.AddFieldDefinition(new StringFieldDefinition("Comment", () => CommonResources.Comment, 255, false, true));
        doc.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner, 50, false, true));
        // IsMade is a header flag that exists only on the order.
        doc.AddFieldDefinition(new BoolFieldDefinition("IsMade", () => Resources.IsDone, false, true));

        var list = new GridDefinition("MTList", () => Resources.MTLIST, true, true);
        // Same width rule as in the move grid: the digit count of int.MaxValue, which is 10.
        list.AddFieldDefinition(new NumberFieldDefinition("RowID", () => Resources.RowID, (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int), true));
        list.AddFieldDefinition(new StringFieldDefinition("MTCode", () => CommonResources.Code, 20, true, true));
        list.AddFieldDefinition(new StringFieldDefinition("MTName", () => CommonResources.Name, 200, false, true));
        list.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => CommonResources.Unit, 3, true, true));
        list.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => CommonResources.Brief, 6, false, true));
        // The order grid ends at quantity and description, with no Price or Summa columns like the
        // move grid has.
        list.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => CommonResources.Quantity, true, true, true));
        list.AddFieldDefinition(new StringFieldDefinition("RowDescription", () => CommonResources.Description, 50, false, true));
        // The grid is attached after its last column, the same order of steps used in
        // CreateMTMove.
        doc.AddGridDefinition(list);

        return doc;
    }
}
