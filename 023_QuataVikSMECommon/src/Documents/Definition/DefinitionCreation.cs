/*
 * Builds document definitions in code. CreateTaxDocument sets the tax document's flags, its empty
 * case-insensitive field and grid dictionaries and its related access ids in an object
 * initializer. It then hands the object to CreateDocDefinition, which adds the header fields,
 * builds the Items grid with its columns, adds the two document totals and attaches the grid. Each
 * call of CreateTaxDocument starts from a new DocDefinition, so two reads of
 * AllDocDefinitions.TaxDocument give two separate objects.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Common.Documents.Definition
{
    public static class DefinitionCreation
    {
        public static DocDefinition CreateTaxDocument()
        {
            // The initializer completes before CreateDocDefinition runs, so the object it receives
            // already holds these flags and both dictionaries. Their OrdinalIgnoreCase comparers
            // make keys that differ only in case, such as TotalSum and totalsum, the same key. The
            // eight access ids are stored as their short Value in a HashSet, where a repeated id
            // would be kept once.
            var docDef = CreateDocDefinition(new DocDefinition(DocumentTypeSE.TaxDocument)
                {
                    AllowStoreAsDraft = false, // Draft is stored in the Tax document itself
                    IsDocNumberUnique = false, // Doc number may be duplicated because there is no parentId,as there is for Child documents, to identify caption. BaseNumber is not enough
                    HelpId = "",
                    Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                    Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
                    RelatedProvidersAccessIds = new HashSet<short>()
                    {
                            UserAccessIdSE.TaxServiceAccDocsDraft.Value,
                            UserAccessIdSE.TaxServiceAccDocsReceived.Value,
                            UserAccessIdSE.TaxServiceAccDocsSubmitted.Value,
                            UserAccessIdSE.TaxServiceAccDocsCancelled.Value,
                            UserAccessIdSE.TaxServiceTaxInvoicesDraft.Value,
                            UserAccessIdSE.TaxServiceTaxInvoicesReceived.Value,
                            UserAccessIdSE.TaxServiceTaxInvoicesSubmitted.Value,
                            UserAccessIdSE.TaxServiceTaxInvoicesCancelled.Value
                    }
                }
            );
            return docDef;
        }

        /// <summary>
        /// Mutates the passed definition in place and returns the same reference, so the argument
        /// and the result are one object, and a null argument fails at the first AddFieldDefinition
        /// call. Fields are added in the order written: header fields first, then the grid and its
        /// columns, then the two document totals.
        /// </summary>
        public static DocDefinition CreateDocDefinition(DocDefinition docDef)
        {
            // Captions are passed as lambdas, so Resources is read each time a caption delegate is
            // invoked, not once when the definition is built.
            docDef.AddFieldDefinition(new StringFieldDefinition("SupplierName", () => Resources.SupplierName, 512));
            // Several fields share one caption resource: SupplierTIN and BuyerTIN both use
            // OptionsTaxCode, BaseNumber and TaxNumber both use Number, and three fields use
            // Comment. A caption alone therefore does not identify a field; the name does.
            docDef.AddFieldDefinition(new StringFieldDefinition("SupplierTIN", () => Resources.OptionsTaxCode, 20));
            docDef.AddFieldDefinition(new DateFieldDefinition("BaseDate", () => Resources.BaseSubmissionDate));
            docDef.AddFieldDefinition(new StringFieldDefinition("BaseSeries", () => Resources.BaseSerial, 1));
            docDef.AddFieldDefinition(new StringFieldDefinition("BaseNumber", () => Resources.Number, 10));
            docDef.AddFieldDefinition(new DateFieldDefinition("SubMissionDate", () => Resources.DateWord));
            docDef.AddFieldDefinition(new NumberFieldDefinition("BehalfOf", () => Resources.TaxInvoicesForm, 2, 0));
            docDef.AddFieldDefinition(new StringFieldDefinition("Series", () => Resources.Serial, 1));
            docDef.AddFieldDefinition(new StringFieldDefinition("TaxNumber", () => Resources.Number, 10));
            docDef.AddFieldDefinition(new StringFieldDefinition("AdditionalInfo", () => Resources.Comment, 255));
            docDef.AddFieldDefinition(new StringFieldDefinition("DealNumber", () => Resources.Contract, 255));
            docDef.AddFieldDefinition(new DateFieldDefinition("DealDate", () => Resources.ContractDate));
            docDef.AddFieldDefinition(new BoolFieldDefinition("IsSigned",() => Resources.Signed));
            docDef.AddFieldDefinition(new StringFieldDefinition("SupplierAddress", () => Resources.LegalAddresses, 255));
            docDef.AddFieldDefinition(new StringFieldDefinition("SupplierBusinessAddress", () => Resources.BusinessAddresses, 255));
            docDef.AddFieldDefinition(new StringFieldDefinition("SupplierBankAccountNumber", () => Resources.SettlementAccount, 34));
            docDef.AddFieldDefinition(new StringFieldDefinition("SupplierBankName", () => Resources.Bank, 255));
            docDef.AddFieldDefinition(new StringFieldDefinition("SupplierAdditionalData", () => Resources.Comment, 256));
            docDef.AddFieldDefinition(new StringFieldDefinition("BuyerTIN", () => Resources.OptionsTaxCode, 20));
            docDef.AddFieldDefinition(new StringFieldDefinition("BuyerIdentityNo", () => Resources.PassportNum, 32));
            docDef.AddFieldDefinition(new StringFieldDefinition("BuyerName", () => Resources.Name, 512));
            docDef.AddFieldDefinition(new StringFieldDefinition("BuyerAddress", () => Resources.LegalAddresses, 255));
            docDef.AddFieldDefinition(new StringFieldDefinition("BuyerBusinessAddress", () => Resources.BusinessAddresses, 255));
            docDef.AddFieldDefinition(new StringFieldDefinition("BuyerBankAccountNumber", () => Resources.SettlementAccount, 34));
            docDef.AddFieldDefinition(new StringFieldDefinition("BuyerBankName", () => Resources.Bank, 255));
            docDef.AddFieldDefinition(new StringFieldDefinition("BuyerAdditionalData", () => Resources.Comment, 256));
            docDef.AddFieldDefinition(new StringFieldDefinition("DeliveryMethod", () => Resources.ShippingMethod, 255));
            docDef.AddFieldDefinition(new StringFieldDefinition("MediatorName", () => Resources.Mediator, 255));
            docDef.AddFieldDefinition(new StringFieldDefinition("MediatorLicenseNumber", () => Resources.Trust, 255));
            docDef.AddFieldDefinition(new DateFieldDefinition("MediatorLicenseDate", () => Resources.MediatorLicenseDate));

            // The Items grid gets its own column set. Its columns are added to gridDef, not to
            // docDef, so the grid's TotalSum column and the document-level TotalSum added below
            // live in separate definitions.
            var gridDef = new GridDefinition("Items", () => Resources.ItemList);
            // This caption is a fixed string rather than a Resources entry, so it stays the same
            // whatever resource culture is in effect.
            gridDef.AddFieldDefinition(new StringFieldDefinition("ItemType", () => "Type", 1));
            gridDef.AddFieldDefinition(new StringFieldDefinition("ItemTypeName", () => Resources.TypeWord, 255));
            gridDef.AddFieldDefinition(new StringFieldDefinition("ItemCode", () => Resources.InternalCode, 20));
            gridDef.AddFieldDefinition(new StringFieldDefinition("ItemNameFromDirectory", () => Resources.InternalName, 255));
            gridDef.AddFieldDefinition(new StringFieldDefinition("UnitBriefFromDirectory", () => Resources.InternalUnit, 6));
            gridDef.AddFieldDefinition(new StringFieldDefinition("ItemExternalCode", () => Resources.ExternalCode, 60));
            gridDef.AddFieldDefinition(new StringFieldDefinition("ItemName", () => Resources.ExternalName, 256));
            gridDef.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => Resources.ExternalUnit, 6));
            gridDef.AddFieldDefinition(new QuantityFieldDefinition("Volume", () => Resources.TotalVolumeInLiter));
            gridDef.AddFieldDefinition(new NumberFieldDefinition("Quantity", () => Resources.Quantity, 17, 4));
            gridDef.AddFieldDefinition(new NumberFieldDefinition("Price", () => Resources.Price, 18, 5));
            gridDef.AddFieldDefinition(new NumberFieldDefinition("Discount", () => Resources.DiscountPercent, 7, 4));
            gridDef.AddFieldDefinition(new SumFieldDefinition("Sum", () => Resources.Summa));
            gridDef.AddFieldDefinition(new NumberFieldDefinition("TarePrice", () => Resources.TarePrice, 18, 5));
            gridDef.AddFieldDefinition(new SumFieldDefinition("ExciseRate", () => Resources.ExciseRate));
            gridDef.AddFieldDefinition(new NumberFieldDefinition("Excise", () => Resources.Excise, 16, 3));
            gridDef.AddFieldDefinition(new SumFieldDefinition("VAT", () => Resources.VATPercent));
            gridDef.AddFieldDefinition(new SumFieldDefinition("SumVAT", () => Resources.SummaVAT));
            gridDef.AddFieldDefinition(new StringFieldDefinition("DealType", () => Resources.DealType, 1));
            gridDef.AddFieldDefinition(new SumFieldDefinition("TotalSum", () => Resources.Total));
            gridDef.AddFieldDefinition(new StringFieldDefinition("CPACode", () => Resources.ADGGAAClassification, 12));
            // The caption joins two resource strings with a space each time the delegate runs, so
            // both parts follow the resource culture current at that call.
            gridDef.AddFieldDefinition(new StringFieldDefinition("CPACodeFromDirectory", () => $"{Resources.Internal} {Resources.CPAClassification}", 12));
            gridDef.AddFieldDefinition(new StringFieldDefinition("RowISN", () => Resources.RowISN, 36));

            // Document totals are added after the grid columns are built, and TotalVAT reuses the
            // SummaVAT caption of the grid's SumVAT column.
            docDef.AddFieldDefinition(new SumFieldDefinition("TotalVAT", () => Resources.SummaVAT));
            docDef.AddFieldDefinition(new SumFieldDefinition("TotalSum", () => Resources.TotalSum));
            // The grid is attached only after every one of its columns has been added.
            docDef.AddGridDefinition(gridDef);

            return docDef;
        }
    }
}
