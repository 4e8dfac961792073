/*
 * Builds the definition of the MT invoice document type and returns it as a DocDefinition. The
 * object initializer sets the document-level flags and gives the definition empty case-insensitive
 * field and grid dictionaries. The code then sets the base and child document types, the help id
 * and the related access ids, and registers the header fields. An item grid is created partway
 * through. It is filled first by InvoiceBase.AddDefinitionsToMTInvoiceGrid and then by fields
 * added here, and it is attached to the document only at the end. Every caption is passed as a
 * lambda, so its resource property is read only when that delegate runs.
 */
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Documents.Definition;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using UserAccessIdSE = QuataVik.SME.Trade.Common.SmartEnums.UserAccessIdSE;
using CoreResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    public static partial class TradeDefinitionCreation
    {
        /// <summary>
        /// Each call builds a new TradeDocDefinition, with new dictionaries and new field objects
        /// created in this method, so changes made to one result do not touch the objects created
        /// here for another call.
        /// </summary>
        public static DocDefinition CreateMTInvoice()
        {
            // The initializer replaces Fields and Grids with dictionaries that use
            // StringComparer.OrdinalIgnoreCase. Keys that differ only by letter case, such as
            // "DocDate" and "docdate", count as the same key, and matching does not depend on the
            // current culture.
            TradeDocDefinition res = new TradeDocDefinition(DocumentTypeSE.MTInvoice)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = true,
                NextDocNumParamId = 69,
                IsExchangeable = true,
                AttachmentsTypes = AttachType.All,
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase)
            };
            // CashIn and BankIn appear in this list and in ChildDocTypes. The lists are separate
            // arrays, so removing a type from one leaves it in the other.
            res.BaseDocTypes = [
                DocumentTypeSE.CashIn,
                DocumentTypeSE.BankIn,
                DocumentTypeSE.MTStockTaking,
                DocumentTypeSE.MTMove,
                DocumentTypeSE.InvoiceForPay,
                DocumentTypeSE.MTIncome,
                DocumentTypeSE.MTIncomeRetail,
            ];
            // The list of child document types is set on its own, with no reference to
            // BaseDocTypes, so each list must be kept up to date separately.
            res.ChildDocTypes = [
                DocumentTypeSE.CashIn,
                DocumentTypeSE.BankIn,
                DocumentTypeSE.MTReturnFromCustomer];
            // HelpId is a plain string literal, so a typo here is not caught when the code
            // compiles.
            res.HelpId = "Sales_Documents_InvoiceSale";
			// Eight access ids are listed. Adding or removing an entry only changes this
			// collection expression.
			res.RelatedProvidersAccessIds = [
            UserAccessIdSE.DocumentsJournal,
            UserAccessIdSE.SaleDocumentsJournal,
            UserAccessIdSE.TaxInvoicesJournal,
            UserAccessIdSE.MatRepSalesAnalysis,
            UserAccessIdSE.MatRepOperationsJournal,
            UserAccessIdSE.PartOpJournal,
            UserAccessIdSE.PartRepCard,
            UserAccessIdSE.MatRepTAccount];                            
            // Header fields start here. Each AddFieldDefinition call registers one definition on
            // res, and the calls run in source order.
            res.AddFieldDefinition(
                new DateFieldDefinition(
                    "DocDate",
                    () => CoreResources.DateWord,
                    true));
            // The third argument sits in the same position where other StringFieldDefinition calls
            // pass Constraints.String255 or Constraints.String50, so 12 is this field's length
            // constraint. The isRequired argument is named here, unlike the positional booleans on
            // most other fields.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "DocNum",
                    () => CoreResources.DocNumber,
                    12,
                    isRequired: true));
            // BaseISN takes 50 as its length constraint and false as its unnamed fourth argument.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BaseISN",
                    () => CoreResources.BaseDoc,
                    50,
                    false));            

            // The partner, contract and summa definitions are assigned through an object
            // initializer. The PartnerContractGroupDefinition constructor has already run when
            // they are set, so the constructor cannot use them.
            res.AddFieldDefinition(
                new PartnerContractGroupDefinition(
                    "PartnerContractGroup",
                    () => Resources.PartnerContracts,                    
                    false)
                {
                    PartnerFieldDefinition = new PartnerFieldDefinition(
                        "PartnerCode",
                        () => CoreResources.Buyer,
                        false),
                    ContractFieldDefinition = new ContractFieldDefinition(
                        "ContractCode",
                        () => CoreResources.Contract,
                        false),
                    SummaPartFieldDefinition = new SumFieldDefinition(
                        "SummaPart",
                        () => CoreResources.Summa,
                        false,
                        true,
                        true)
                });
            // Of the three book fields, only BookNum passes false positionally. BookPage and
            // BookLine both pass isRequired: true, so a maintainer comparing them should read the
            // argument names, not their positions.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BookNum",
                    () => CoreResources.SupBookN,
                    10,
                    false));
            res.AddFieldDefinition(
                new NumberFieldDefinition(
                    "BookPage",
                    () => CoreResources.PageN,
                    6,
                    isRequired: true));
            res.AddFieldDefinition(
                new NumberFieldDefinition(
                    "BookLine",
                    () => CoreResources.RowN,
                    6,
                    isRequired: true));
            // This field is bound to the TaxInvoicesWriteTypesSE smart enum through
            // ValueMember.Code, and null is passed as its last argument.
            res.AddFieldDefinition(
                new SmartEnumFieldDefinition(
                    "ExportedType",
                    () => CoreResources.TaxInvoiceExportForm,
                    typeof(TaxInvoicesWriteTypesSE),
                    false,
                    true,
                    ValueMember.Code,
                    null)
            );
            // The series takes a length constraint of 1, while TaxInvoiceNumber below takes 10.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "TaxInvoiceSeries",
                    () => CoreResources.Serial,
                    1,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "TaxInvoiceNumber",
                    () => CoreResources.Number,
                    10,
                    false));
            // InvoiceDate passes only false after the caption, the same shape as the DocDate call,
            // which passes true.
            res.AddFieldDefinition(
                new DateFieldDefinition(
                    "InvoiceDate",
                    () => CoreResources.SubmissionDate,
                    false));
            // SalesConsultant takes its caption from Resources rather than CoreResources, and a
            // length constraint of 12.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "SalesConsultant",
                    () => Resources.SalesConsultant,
                    12,
                    false));
            // Comment and Owner use named Constraints members rather than literal numbers, so
            // changing those constants changes every field that uses them.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "Comment",
                    () => CoreResources.Comment,
                    Constraints.String255,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "Owner",
                    () => CoreResources.DocOwner,
                    Constraints.String50,
                    false));
            // CurrCode takes a length constraint of 3. The ExchangeRate definition that follows
            // passes three true flags.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "CurrCode",
                    () => CoreResources.Curr,
                    3,
                    true));
            res.AddFieldDefinition(
                new ExchangeRateFieldDefinition(
                    "ExchangeRate",
                    () => CoreResources.ExchangeRate,
                    true,
                    true,
                    true));
            // VATType uses the literal 1 as its length, while DealType below uses
            // Constraints.String1.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "VATType",
                    () => CoreResources.VATCalculationType,
                    1,
                    true));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "DealType",
                    () => CoreResources.DealType,
                    Constraints.String1,
                    false));
            // PriceListType takes its caption from Resources and its length from
            // Constraints.String2.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "PriceListType",
                    () => Resources.PriceType,
                    Constraints.String2,
                    false));
             // Discount is a PercentFieldDefinition whose caption comes from
             // Resources.DiscountPercentSymbol.
             res.AddFieldDefinition(
                new PercentFieldDefinition(
                    "Discount",
                    () => Resources.DiscountPercentSymbol,
                    false,
                    false,
                    true));
            // Storage is defined here on the header and again on the grid below, with the same
            // name, caption and length constraint of 5.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "Storage",
                    () => CoreResources.Storage,
                    5,
                    false));                        
            // SummVAT and Summ pass the same flag pattern (false, true, true) as SummaPart inside
            // the partner group.
            res.AddFieldDefinition(
                new SumFieldDefinition(
                    "SummVAT",
                    () => CoreResources.SummaVAT,
                    false,
                    true,
                    true));
            res.AddFieldDefinition(
                new SumFieldDefinition(
                    "Summ",
                    () => CoreResources.TotalSum,
                    false,
                    true,
                    true));
            // The grid is created here but attached to res only near the end. The header fields
            // added between these two points go to res, not to the grid.
            var grid = new GridDefinition(
                "MTList",
                () => CoreResources.ItemList,
                true,
                true);
            // The shared definitions are added before the fields listed here, so they come first
            // in the grid's insertion order.
            InvoiceBase.AddDefinitionsToMTInvoiceGrid(grid);
			// Quantity is the first field this method adds to the grid itself. It passes three
			// true flags.
			grid.AddFieldDefinition(
                new QuantityFieldDefinition(
                    "Quantity",
                    () => CoreResources.Quantity,
                    true,
                    true,
                    true));
			// DealType is also defined at header level. This second definition goes to the grid
			// object, not to res, so the two names sit in different collections.
			grid.AddFieldDefinition(
                new StringFieldDefinition(
                    "DealType",
                    () => CoreResources.DealType,
                    Constraints.String1,
                    false));
            // Price passes two flags, where Quantity above passes three.
            grid.AddFieldDefinition(
                new PriceFieldDefinition(
                    "Price",
                    () => CoreResources.Price,
                    true,
                    true));
            // Storage on the grid matches the header definition: length constraint 5, not
            // required.
            grid.AddFieldDefinition(
                new StringFieldDefinition(
                    "Storage",
                    () => CoreResources.Storage,
                    5,
                    false));
            // Unlike the other NumberFieldDefinition calls, which pass one number, this call
            // passes two numeric arguments, 5 and 2, before its flag.
            grid.AddFieldDefinition(
                new NumberFieldDefinition(
                    "EnvFeePercent",
                    () => CoreResources.EnvFeePercent,
                    5,
                    2,
                    true));
            // EnvFeeSumma uses the same SumFieldDefinition flag pattern as the header sums.
            grid.AddFieldDefinition(
                new SumFieldDefinition(
                    "EnvFeeSumma",
                    () => CoreResources.EnvFeeSumma,
                    false,
                    true,
                    true));
            // RowDescription is limited by Constraints.String50.
            grid.AddFieldDefinition(
                new StringFieldDefinition(
                    "RowDescription",
                    () => CoreResources.Description,
                    Constraints.String50,
                    false));
            // IsRowMarkable is the only BoolFieldDefinition in the method.
            grid.AddFieldDefinition(
                new BoolFieldDefinition(
                    "IsRowMarkable",
                    () => CoreResources.Markable,
                    false,
                    true));
            // MarkingStatus passes a third argument after false, unlike the other string fields,
            // which stop after one boolean.
            grid.AddFieldDefinition(
                new StringFieldDefinition(
                    "MarkingStatus",
                    () => CoreResources.Marking,
                    19,
                    false,
                    true));
            
            // The supplier block begins here. Each field takes a length constant from Constraints
            // and passes false as its last argument.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "SupplierName",
                    () => CoreResources.Name,
                    Constraints.String100,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "SupplierLegalAddress",
                    () => CoreResources.LegalAddresses,
                    Constraints.String255,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "SupplierBusinessAddress",
                    () => CoreResources.BusinessAddresses,
                    Constraints.String255,
                    false));
            // The supplier settlement account uses Constraints.String22, while the buyer account
            // below uses Constraints.String50.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "SupplierSettlAcc",
                    () => CoreResources.SettlementAccount,
                    Constraints.String22,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "SupplierTaxCode",
                    () => CoreResources.OptionsTaxCode,
                    Constraints.String20,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "SupplierMngPost",
                    () => CoreResources.ManagerPost,
                    Constraints.String100,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "SupplierMngName",
                    () => CoreResources.ManagerFIO,
                    Constraints.String100,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "SupplierChiefAccPost",
                    () => CoreResources.AccountantPost,
                    Constraints.String100,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "SupplierChiefAccName",
                    () => CoreResources.ChAccFIO,
                    Constraints.String100,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "SupplierAdditionalData",
                    () => CoreResources.AdditionalData,
                    Constraints.String255,
                    false));

            // The buyer block reuses the supplier captions, such as Name and LegalAddresses, but
            // passes different Constraints members for name, account and manager fields. Limits
            // from one block cannot be assumed for the other.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerName",
                    () => CoreResources.Name,
                    Constraints.String50,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerLegalAddress",
                    () => CoreResources.LegalAddresses,
                    Constraints.String255,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerBusinessAddress",
                    () => CoreResources.BusinessAddresses,
                    Constraints.String255,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerSettlAcc",
                    () => CoreResources.SettlementAccount,
                    Constraints.String50,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerTaxCode",
                    () => CoreResources.OptionsTaxCode,
                    Constraints.String20,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerMngPost",
                    () => CoreResources.ManagerPost,
                    Constraints.String50,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerMngName",
                    () => CoreResources.ManagerFIO,
                    Constraints.String50,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerChiefAccPost",
                    () => CoreResources.AccountantPost,
                    Constraints.String50,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerChiefAccName",
                    () => CoreResources.ChAccFIO,
                    Constraints.String50,
                    false));
            // BuyerStateRegNum takes its caption from Resources, unlike the surrounding fields,
            // which use CoreResources.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerStateRegNum",
                    () => Resources.PartStateRegister,
                    Constraints.String50,
                    false));
            // BuyerIDDocType is bound to IdentityTypeSE through ValueMember.Code, with the same
            // argument shape as ExportedType.
            res.AddFieldDefinition(
                new SmartEnumFieldDefinition(
                    "BuyerIDDocType",
                    () => Resources.IDDocType,
                    typeof(IdentityTypeSE),
                    false,
                    true,
                    ValueMember.Code,
                    null));
            // BuyerPassport uses the literal 32 as its length, not a Constraints member.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerPassport",
                    () => CoreResources.PassportNum,
                    32,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerAdditionalData",
                    () => CoreResources.AdditionalData,
                    Constraints.String255,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "BuyerShippingMethod",
                    () => CoreResources.ShippingMethod,
                    Constraints.String255,
                    false));

            // The last header block, ByWhomFio, AuthorizationNumber and AuthorizationDate, has no
            // required fields.
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "ByWhomFio",
                    () => CoreResources.FIO,                    
                    Constraints.String255,
                    false));
            res.AddFieldDefinition(
                new StringFieldDefinition(
                    "AuthorizationNumber",
                    () => CoreResources.CredentialNumber,
                    Constraints.String255,
                    false));
            res.AddFieldDefinition(
                new DateFieldDefinition(
                    "AuthorizationDate",
                    () => CoreResources.CredentialDate,
                    false));
            // The grid is attached only here, after every grid field above has been added.
            res.AddGridDefinition(grid);

            // The TradeDocDefinition is returned through the DocDefinition return type. Callers
            // that need the trade-specific members must cast it back.
            return res;
        }        
    }
}
