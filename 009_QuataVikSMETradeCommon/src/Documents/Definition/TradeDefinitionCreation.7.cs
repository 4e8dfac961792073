/*
 * Builds the definition of the MTIncome document type: one TradeDocDefinition with its numbering,
 * attachment, exchange and document-link settings, then its header fields, then one grid for its
 * item rows. Each field definition pairs a field name with a lambda that reads a resource
 * property, so the caption is looked up when the lambda runs rather than when the definition is
 * built. The finished object is returned as a DocDefinition, so callers must cast it back to
 * TradeDocDefinition to reach the trade-specific members.
 */
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Documents.Definition;
public static partial class TradeDefinitionCreation
{
    /// <summary>
    /// Each call constructs a new definition object, so changes a caller makes to one returned
    /// definition do not reach the result of a later call.
    /// </summary>
    public static DocDefinition MTIncome()
    {
        // Grids and Fields are keyed with StringComparer.OrdinalIgnoreCase, so a lookup for
        // "docnum" finds "DocNum", and two names differing only in case map to the same key. The
        // link lists hold the Value of each smart-enum entry, not the entry itself.
        // MTReturnToSupplier and MTPurchaseOrder appear both as base types and as child types.
        TradeDocDefinition docDef = new (DocumentTypeSE.MTIncome)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 70,
            HelpId = "Purchases_Documents_Income",
            AttachmentsTypes = AttachType.File | AttachType.Link,
            Grids = new (StringComparer.OrdinalIgnoreCase),
            Fields = new (StringComparer.OrdinalIgnoreCase),
            IsExchangeable = true,
            BaseDocTypes = new() { DocumentTypeSE.MTStockTaking.Value, DocumentTypeSE.MTPurchaseOrder.Value, DocumentTypeSE.MTReturnToSupplier.Value, DocumentTypeSE.MTBill.Value },
            ChildDocTypes = new() { DocumentTypeSE.PayOrd.Value, DocumentTypeSE.CashOut.Value, DocumentTypeSE.BankOut.Value, DocumentTypeSE.MTInvoice.Value, DocumentTypeSE.MTMove.Value, DocumentTypeSE.MTMoveWithConfirmation.Value, DocumentTypeSE.MTOverheadExp.Value, DocumentTypeSE.MTReturnToSupplier.Value, DocumentTypeSE.MTPurchaseOrder.Value },
            RelatedProvidersAccessIds = new() { UserAccessIdSE.DocumentsJournal.Value, UserAccessIdSE.PurchaseDocumentsJournal.Value, UserAccessIdSE.MatRepOperationsJournal.Value, UserAccessIdSE.PartOpJournal.Value, UserAccessIdSE.PartRepCard.Value, UserAccessIdSE.MatRepTAccount.Value, UserAccessIdSE.WarehouseDocumentsJournal.Value }
        };
        // Header fields are registered in this order, one AddFieldDefinition call each, all into
        // the case-insensitive Fields dictionary.
        docDef.AddFieldDefinition(new DateFieldDefinition("DocDate", () => QuataVik.SME.Common.Resources.DateWord));
        // The integer passed to StringFieldDefinition differs per field, for example 12 here, 5
        // for Storage, 3 for CurrCode and 255 for Comment.
        docDef.AddFieldDefinition(new StringFieldDefinition("DocNum", () => QuataVik.SME.Common.Resources.DocNumber, 12));
        docDef.AddFieldDefinition(new StringFieldDefinition("Storage", () => QuataVik.SME.Common.Resources.Storage, 5));

        // The group is registered under its own name and carries the partner, contract and
        // partial-sum definitions as properties rather than as separate entries. Its caption comes
        // from the Partner resource, while the partner field inside it uses the Supplier resource.
        docDef.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup", () => QuataVik.SME.Common.Resources.Partner, false)
        {
            PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => QuataVik.SME.Common.Resources.Supplier, true, false),
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => QuataVik.SME.Common.Resources.Contract),
            SummaPartFieldDefinition = new SumFieldDefinition("SummaPart", () => QuataVik.SME.Common.Resources.Summa, false, true, true)
        });
        // These two captions come from the trade resources (QuataVik.SME.Trade.Common.Resources)
        // and the shared resources (QuataVik.SME.Common.Resources) respectively; both namespaces
        // are used throughout.
        docDef.AddFieldDefinition(new StringFieldDefinition("InvoiceNumber", () => QuataVik.SME.Trade.Common.Resources.InvoiceNumber, 20));
        docDef.AddFieldDefinition(new DateFieldDefinition("InvoiceDate", () => QuataVik.SME.Common.Resources.DateShort));
        docDef.AddFieldDefinition(new StringFieldDefinition("Comment", () => QuataVik.SME.Common.Resources.Comment, 255));
        docDef.AddFieldDefinition(new StringFieldDefinition("Owner", () => QuataVik.SME.Common.Resources.DocOwner, 50));
        docDef.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => QuataVik.SME.Common.Resources.Curr, 3));
        // ExchangeRate is registered directly after CurrCode.
        docDef.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => QuataVik.SME.Common.Resources.ExchangeRate, true, true, true));
        docDef.AddFieldDefinition(new StringFieldDefinition("VATType", () => QuataVik.SME.Common.Resources.VATCalculationType, 1));
        docDef.AddFieldDefinition(new BoolFieldDefinition("IncludeVATInCost", () => QuataVik.SME.Trade.Common.Resources.IncludeVATInCost, false, true));
        docDef.AddFieldDefinition(new StringFieldDefinition("PriceType", () => QuataVik.SME.Common.Resources.PriceListType, 2));
        docDef.AddFieldDefinition(new StringFieldDefinition("Trust", () => QuataVik.SME.Common.Resources.Trust, 6));
        docDef.AddFieldDefinition(new StringFieldDefinition("Mediator", () => QuataVik.SME.Common.Resources.Mediator, 12));
        docDef.AddFieldDefinition(new StringFieldDefinition("Machine", () => QuataVik.SME.Common.Resources.Machine, 9));
        docDef.AddFieldDefinition(new StringFieldDefinition("Chief", () => QuataVik.SME.Common.Resources.ChAccPost1, 100));
        docDef.AddFieldDefinition(new StringFieldDefinition("Allower", () => QuataVik.SME.Common.Resources.Allower, 50));
        docDef.AddFieldDefinition(new StringFieldDefinition("Response", () => QuataVik.SME.Common.Resources.Respons, 50));
        // Discount is defined both here on the header and again in the grid; the two names live in
        // separate dictionaries, so they do not collide.
        docDef.AddFieldDefinition(new PercentFieldDefinition("Discount", () => QuataVik.SME.Common.Resources.DiscountPercent, false, true, true));
        docDef.AddFieldDefinition(new SumFieldDefinition("SummVAT", () => QuataVik.SME.Common.Resources.SummaVAT, false, true, true));
        docDef.AddFieldDefinition(new SumFieldDefinition("Summ", () => QuataVik.SME.Common.Resources.TotalSum, false, true, true));

        // The grid gets all its column definitions before it is attached at the end, so every
        // column added here is present by the time AddGridDefinition receives it.
        GridDefinition mtList = new ("MTList", () => QuataVik.SME.Trade.Common.Resources.MTLIST, true, true);
        mtList.AddFieldDefinition(new StringFieldDefinition("MTCode", () => QuataVik.SME.Common.Resources.Code, 20));
        mtList.AddFieldDefinition(new StringFieldDefinition("MTName", () => QuataVik.SME.Common.Resources.Name, 200));
        mtList.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => QuataVik.SME.Common.Resources.Unit, 3));
        mtList.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => QuataVik.SME.Common.Resources.Brief, 6));
        mtList.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => QuataVik.SME.Common.Resources.Quantity, true));
        mtList.AddFieldDefinition(new PriceFieldDefinition("LastPurchasePrice", () => QuataVik.SME.Trade.Common.Resources.LastPurchasePrice));
        // VariancePercent passes its options positionally, including a null between the flags,
        // whereas RowID below uses the named type argument.
        mtList.AddFieldDefinition(new NumberFieldDefinition("VariancePercent", () => QuataVik.SME.Trade.Common.Resources.VariancePercent, 6, 2, false, false, null, true));
        // Price and DiscountPrice are built with the same two flags, while LastPurchasePrice above
        // uses the constructor without them.
        mtList.AddFieldDefinition(new PriceFieldDefinition("Price", () => QuataVik.SME.Common.Resources.Price, false, true));
        mtList.AddFieldDefinition(new PercentFieldDefinition("Discount", () => QuataVik.SME.Common.Resources.DiscountPercent, false));
        mtList.AddFieldDefinition(new PriceFieldDefinition("DiscountPrice", () => QuataVik.SME.Common.Resources.DiscountedPrice, false, true));
        mtList.AddFieldDefinition(new SumFieldDefinition("Summa", () => QuataVik.SME.Common.Resources.Summa, false, true, true));
        mtList.AddFieldDefinition(new StringFieldDefinition("RowDescription", () => QuataVik.SME.Common.Resources.Description, 50));
        mtList.AddFieldDefinition(new BoolFieldDefinition("VAT", () => QuataVik.SME.Common.Resources.OptionsVAT, false, true));
        mtList.AddFieldDefinition(new DateFieldDefinition("UseLife", () => QuataVik.SME.Trade.Common.Resources.UseLife, false, true));
        mtList.AddFieldDefinition(new StringFieldDefinition("Country", () => QuataVik.SME.Common.Resources.Country, 3));
        mtList.AddFieldDefinition(new StringFieldDefinition("Producer", () => QuataVik.SME.Common.Resources.Producer, 4));
        // Each property has a value column of 20 and a caption column of 50 added as a pair.
        mtList.AddFieldDefinition(new StringFieldDefinition("Property1", () => QuataVik.SME.Trade.Common.Resources.Attribute1, 20));
        mtList.AddFieldDefinition(new StringFieldDefinition("Property1Caption", () => QuataVik.SME.Trade.Common.Resources.Attribute1, 50));
        mtList.AddFieldDefinition(new StringFieldDefinition("Property2", () => QuataVik.SME.Trade.Common.Resources.Attribute1, 20));
        mtList.AddFieldDefinition(new StringFieldDefinition("Property2Caption", () => QuataVik.SME.Trade.Common.Resources.Attribute2, 50));
        // RowID passes 10 and 0 where VariancePercent passes 6 and 2, and names typeof(int) as its
        // type.
        mtList.AddFieldDefinition(new NumberFieldDefinition("RowID", () => QuataVik.SME.Trade.Common.Resources.RowID, 10, 0, true, type: typeof(int)));
        // Attaching the grid is the last step before return, after all of its columns are in
        // place.
        docDef.AddGridDefinition(mtList);
        return docDef;
    }
}
