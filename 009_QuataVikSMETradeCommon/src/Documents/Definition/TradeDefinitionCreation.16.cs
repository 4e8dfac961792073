/*
 * Builds the definition of the MTReturnFromCustomer trade document. One factory method creates a
 * TradeDocDefinition with draft, numbering, attachment and exchange settings. It then lists the
 * base and child document types and the access ids of related providers. Header and informational
 * fields go straight into the definition through AddFieldDefinition, while row fields go into a
 * separate MTList GridDefinition that is attached with AddGridDefinition just before the method
 * returns. Every caption is passed as a lambda over a resource string, so its text is read when
 * the delegate is called rather than when the field is built.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common.SmartEnums;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using UserAccessIdSE = QuataVik.SME.Trade.Common.SmartEnums.UserAccessIdSE;
using CommonResources = QuataVik.SME.Common.Resources;
using ContractFieldDefinition = QuataVik.SME.Trade.Common.PersistableObject.ContractFieldDefinition;
using PartnerContractGroupDefinition = QuataVik.SME.Trade.Common.PersistableObject.PartnerContractGroupDefinition;
using PartnerFieldDefinition = QuataVik.SME.Trade.Common.PersistableObject.PartnerFieldDefinition;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

public static partial class TradeDefinitionCreation
{
    /// <summary>
    /// Each call builds a new TradeDocDefinition and every field object from scratch and returns it
    /// typed as the base DocDefinition; nothing is cached between calls.
    /// </summary>
    public static DocDefinition CreateMTReturnFromCustomer()
    {
        // Fields and Grids are created with StringComparer.OrdinalIgnoreCase, so keys that differ
        // only in letter case, such as "DocNum" and "docnum", compare as equal in those
        // collections. AttachmentsTypes combines File and Link as bit flags, so both attachment
        // kinds are set at once.
        var definition = new TradeDocDefinition(DocumentTypeSE.MTReturnFromCustomer)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = true,
            SetDuplicateDocNumAutomatic = true,
            NextDocNumParamId = 135,
            HelpId = "Sales_Documents_Returnfrombuyer",
            AttachmentsTypes = AttachType.File | AttachType.Link,
            Fields = new (StringComparer.OrdinalIgnoreCase),
            Grids = new (StringComparer.OrdinalIgnoreCase),
            IsExchangeable = true
        };

        // The three base types are set in one collection initializer and keep the order written
        // here. The BaseISN header field below, captioned with the base-document resource, allows
        // 50 characters.
        definition.BaseDocTypes = new()
        {
            DocumentTypeSE.MTInvoice,
            DocumentTypeSE.MTSaleRetail,
            DocumentTypeSE.MTBill
        };

        // Child types are kept in a list separate from BaseDocTypes, and none of the three child
        // types listed here also appears as a base type.
        definition.ChildDocTypes = new()
        {
            DocumentTypeSE.PayOrd,
            DocumentTypeSE.CashOut,
            DocumentTypeSE.BankOut
        };
        

        // Ten access ids are registered, split by blank lines into a group of three, a single ECR
        // check journal id and a group of six. The list keeps the initializer order.
        definition.RelatedProvidersAccessIds = new()
        {
            UserAccessIdSE.DocumentsJournal,
            UserAccessIdSE.SaleDocumentsJournal,
            UserAccessIdSE.TaxInvoicesJournal,
            
            UserAccessIdSE.ECRCheckDocumentsJournal,
            
            UserAccessIdSE.MatRepSalesAnalysis,
            UserAccessIdSE.MatRepOperationsJournal,
            UserAccessIdSE.MatRepOperationsRetail,
            UserAccessIdSE.PartOpJournal, 
            UserAccessIdSE.BonusOpJournal, 
            UserAccessIdSE.CashOpJournal
        };

        #region Поля шапки

        // Header fields start here. DocDate and DocNum both pass two trailing true arguments, the
        // same pattern used by ItemCode and UnitCode in the grid, and DocNum is limited to 12
        // characters.
        definition.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord, true, true));
        definition.AddFieldDefinition(new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, 12, true,true));
        definition.AddFieldDefinition(new StringFieldDefinition("BaseISN", () => CommonResources.BaseDoc, 50));
        
        // The partner group has nested PartnerCode, ContractCode and SummaPart fields. It differs
        // from the BankAcquiring group only in its group name and in the fourth argument of its
        // partner field, which is true here and false there.
        definition.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup", () => Resources.PartnerContracts, false)
        {
            PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => CommonResources.Buyer, false, true, false),
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => CommonResources.Contract, false, false),
            
            SummaPartFieldDefinition = new SumFieldDefinition("SummaPart", () => CommonResources.Summa)
        });
        
        // The base document's tax invoice fields mirror TaxInvoiceSeries, TaxInvoiceNumber and
        // InvoiceDate below: a 1-character series, a 10-character number and a date.
        definition.AddFieldDefinition( new StringFieldDefinition("BaseDocTaxInvoiceSeries", () => CommonResources.BaseSerial, 1));
        definition.AddFieldDefinition( new StringFieldDefinition("BaseDocTaxInvoiceNumber", () => CommonResources.Number, 10));
        definition.AddFieldDefinition( new DateFieldDefinition("BaseDocTaxInvoiceDate", () => CommonResources.BaseSubmissionDate));

        // ExportedType holds a TaxInvoicesWriteTypesSE smart enum. Unlike ItemType and
        // BuyerIDDocType it passes no ValueMember argument, so whatever default the
        // SmartEnumFieldDefinition constructor has applies.
        definition.AddFieldDefinition(new SmartEnumFieldDefinition("ExportedType", () => CommonResources.TaxInvoiceExportForm, typeof(TaxInvoicesWriteTypesSE)));
        definition.AddFieldDefinition( new StringFieldDefinition("TaxInvoiceSeries", () => CommonResources.Serial, 1));
        definition.AddFieldDefinition( new StringFieldDefinition("TaxInvoiceNumber", () => CommonResources.Number, 10));
        definition.AddFieldDefinition( new DateFieldDefinition("InvoiceDate", () => CommonResources.SubmissionDate));
        
        
        definition.AddFieldDefinition( new StringFieldDefinition("SalesConsultant", () => Resources.SalesConsultant, 12));
        definition.AddFieldDefinition( new StringFieldDefinition("Comment", () => CommonResources.Comment, 255));
        definition.AddFieldDefinition( new StringFieldDefinition("Owner", () => CommonResources.DocOwner, 50));

        // CurrCode takes 3 characters, and ExchangeRate uses its own field type instead of a price
        // or sum field.
        definition.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => CommonResources.Curr, 3, true));
        definition.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => CommonResources.ExchangeRate, true, true));

        // VATType and DealType are single characters and PriceType takes two. This header DealType
        // is separate from the grid column of the same name, because grid fields go into the
        // GridDefinition's own collection.
        definition.AddFieldDefinition(new StringFieldDefinition("VATType", () => CommonResources.VATCalculationType, 1, true));
        definition.AddFieldDefinition(new StringFieldDefinition("DealType", () => CommonResources.DealType, 1));
        definition.AddFieldDefinition(new StringFieldDefinition("PriceType", () => Resources.PriceType, 2));
        definition.AddFieldDefinition(new StringFieldDefinition("Storage", () => CommonResources.Storage, 5));
        
        // The header totals SummVAT and Summ are declared on their own, and nothing in this method
        // links them to the grid's Summa column.
        definition.AddFieldDefinition( new SumFieldDefinition("SummVAT", () => CommonResources.SummaVAT));
        definition.AddFieldDefinition( new SumFieldDefinition("Summ", () => CommonResources.TotalSum));

        #endregion

        
        #region Поля строки
        // The MTList grid is filled here but is only attached to the definition at the end, after
        // the informational header fields have been added.
        var grid = new GridDefinition("MTList", () => Resources.MTLIST, true, true);
        // ItemType stores a GoodsTypesSE value through ValueMember.Code, the same choice the
        // existing comment describes for BuyerIDDocType.
        grid.AddFieldDefinition(new SmartEnumFieldDefinition("ItemType", () => CommonResources.TypeWord, typeof(GoodsTypesSE), true,true,ValueMember.Code));
        grid.AddFieldDefinition(new StringFieldDefinition("Storage", () => CommonResources.Storage, 5));
        grid.AddFieldDefinition(new StringFieldDefinition("ItemCode", () => CommonResources.Code, 20, true,true));
        grid.AddFieldDefinition(new StringFieldDefinition("ItemName", () => CommonResources.Name, 200));
        grid.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => CommonResources.Unit, 3, true,true));
        grid.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => CommonResources.Brief, 6));

        // Numeric columns use dedicated quantity, price, percent and sum field types rather than
        // StringFieldDefinition with a length.
        grid.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => CommonResources.Quantity));
        grid.AddFieldDefinition(new PriceFieldDefinition("Price", () => CommonResources.Price));
        grid.AddFieldDefinition(new PercentFieldDefinition("Discount", () => CommonResources.DiscountPercent));
        grid.AddFieldDefinition(new PriceFieldDefinition("DiscountPrice", () => CommonResources.DiscountedPrice));
        grid.AddFieldDefinition(new SumFieldDefinition("Summa", () => CommonResources.Summa));
            
        // Both bonus columns, UsedBonus and AccumulatedBonus, are declared as price fields, not
        // sum fields.
        grid.AddFieldDefinition(new PriceFieldDefinition("UsedBonus", () => Resources.BonusUse));
            
        grid.AddFieldDefinition(new PriceFieldDefinition("AccumulatedBonus", () => Resources.AccumulatedBonus));
        
        grid.AddFieldDefinition(new BoolFieldDefinition("VAT", () => CommonResources.OptionsVAT));
        grid.AddFieldDefinition(new StringFieldDefinition("DealType", () => CommonResources.DealType, 1));

        grid.AddFieldDefinition(new StringFieldDefinition("RowDescription", () => CommonResources.Description, 50));

        // The caption joins two resources with a space, for example CostSummaNCC, then " ", then
        // WithoutNDS. Because the join sits inside the lambda, it runs again on every caption
        // request.
        grid.AddFieldDefinition(new PriceFieldDefinition("CostPrice", () => Resources.CostSummaNCC + " " + Resources.WithoutNDS));
        grid.AddFieldDefinition(new PriceFieldDefinition("CostPriceVAT", () => Resources.CostSummaNCC + " " + Resources.WithNDS));
        grid.AddFieldDefinition(new PriceFieldDefinition("CurrCostPrice", () => Resources.CostSummaCurr));
            
        grid.AddFieldDefinition(new DateFieldDefinition("UseLife", () => Resources.UseLife));
        grid.AddFieldDefinition(new StringFieldDefinition("Country", () => CommonResources.Country, 3));

        // Producer and ProducerCaption share one caption but differ in length, 4 against 50. The
        // Property1 and Property2 pairs follow the same code-plus-caption shape with lengths 20
        // and 50.
        grid.AddFieldDefinition(new StringFieldDefinition("Producer", () => CommonResources.Producer, 4));
        grid.AddFieldDefinition(new StringFieldDefinition("ProducerCaption", () => CommonResources.Producer, 50));
            
        grid.AddFieldDefinition(new StringFieldDefinition("Property1", () => Resources.Attribute1, 20));
        grid.AddFieldDefinition(new StringFieldDefinition("Property1Caption", () => Resources.Attribute1, 50));
        grid.AddFieldDefinition(new StringFieldDefinition("Property2", () => Resources.Attribute2, 20));
        grid.AddFieldDefinition(new StringFieldDefinition("Property2Caption", () => Resources.Attribute2, 50));

        #endregion
        
        #region Информационные поля
        // Informational supplier fields mostly allow 100 characters. The exceptions are
        // SupplierSettlAcc at 22 and SupplierTaxCode at 20.
        definition.AddFieldDefinition(new StringFieldDefinition("SupplierName", () => CommonResources.Name, 100));
        definition.AddFieldDefinition(new StringFieldDefinition("SupplierLegalAddress", () => CommonResources.LegalAddresses, 100));
        definition.AddFieldDefinition(new StringFieldDefinition("SupplierBusinessAddress", () => CommonResources.BusinessAddresses, 100));
        definition.AddFieldDefinition(new StringFieldDefinition("SupplierSettlAcc", () => CommonResources.SettlementAccount, 22));
        definition.AddFieldDefinition(new StringFieldDefinition("SupplierTaxCode", () => CommonResources.OptionsTaxCode, 20));
        definition.AddFieldDefinition(new StringFieldDefinition("SupplierMngPost", () => CommonResources.ManagerPost, 100));
        definition.AddFieldDefinition(new StringFieldDefinition("SupplierMngName", () => CommonResources.ManagerFIO, 100));
        definition.AddFieldDefinition(new StringFieldDefinition("SupplierChiefAccPost", () => CommonResources.AccountantPost, 100));
        definition.AddFieldDefinition(new StringFieldDefinition("SupplierChiefAccName", () => CommonResources.ChAccFIO, 100));

        // Buyer limits differ from their supplier counterparts. BuyerName is 50 against 100, and
        // the manager and accountant fields are 50, while both buyer addresses allow 255 and
        // BuyerSettlAcc allows 50.
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerName", () => CommonResources.Name, 50));
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerLegalAddress", () => CommonResources.LegalAddresses, 255));
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerBusinessAddress", () => CommonResources.BusinessAddresses, 255));
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerSettlAcc", () => CommonResources.SettlementAccount, 50));
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerTaxCode", () => CommonResources.OptionsTaxCode, 20));
        
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerMngPost", () => CommonResources.ManagerPost, 50));
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerMngName", () => CommonResources.ManagerFIO, 50));
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerChiefAccPost", () => CommonResources.AccountantPost, 50));
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerChiefAccName", () => CommonResources.ChAccFIO, 50));
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerStateRegNum", () => Resources.PartStateRegister, 50));
            
        // The ID document type is stored through ValueMember.Code, the same way as ItemType in
        // the grid.
        definition.AddFieldDefinition(new SmartEnumFieldDefinition("BuyerIDDocType", () => Resources.IDDocType, typeof(IdentityTypeSE), false, true, ValueMember.Code));
        // BuyerPassport allows 32 characters and sits next to the ID document type it goes with.
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerPassport", () => CommonResources.PassportNum, 32));
            
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerAdditionalData", () => CommonResources.AdditionalData, 255));
        definition.AddFieldDefinition(new StringFieldDefinition("BuyerShippingMethod", () => CommonResources.ShippingMethod, 255));

        // ByWhomFio allows 255 characters, while the authorization fields pair a 50-character
        // number with a date.
        definition.AddFieldDefinition(new StringFieldDefinition("ByWhomFio", () => CommonResources.FIO, 255));
        definition.AddFieldDefinition(new StringFieldDefinition("AuthorizationNumber", () => CommonResources.CredentialNumber, 50));
        definition.AddFieldDefinition(new DateFieldDefinition("AuthorizationDate", () => CommonResources.CredentialDate));
        definition.AddFieldDefinition(new StringFieldDefinition("Trust", () => CommonResources.Trust, 6));
        definition.AddFieldDefinition(new StringFieldDefinition("Mediator", () => CommonResources.Mediator, 50));
        definition.AddFieldDefinition(new StringFieldDefinition("Machine", () => CommonResources.Machine, 9));
        definition.AddFieldDefinition(new StringFieldDefinition("Chief", () => CommonResources.ChAccPost1, 100));
        definition.AddFieldDefinition(new StringFieldDefinition("Allower", () => CommonResources.Allower, 50));
        definition.AddFieldDefinition(new StringFieldDefinition("Response", () => CommonResources.Respons, 50));

        // CashDesk takes 8 characters and CashierShiftNumber takes 12.
        definition.AddFieldDefinition(new StringFieldDefinition("CashDesk", () => CommonResources.Cash, 8));
        definition.AddFieldDefinition(new StringFieldDefinition("CashierShiftNumber", () => Resources.CashierShiftNum, 12));
        
        // BankAcquiring reuses the nested names PartnerCode, ContractCode and SummaPart and the
        // same PartnerContracts group caption as PartnerContractGroup. Only the group name and the
        // partner field's fourth argument tell the two apart.
        definition.AddFieldDefinition(new PartnerContractGroupDefinition("BankAcquiring", () => Resources.PartnerContracts, false)
        {
            PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => CommonResources.Buyer, false, false, false),
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => CommonResources.Contract, false, false),
            
            SummaPartFieldDefinition = new SumFieldDefinition("SummaPart", () => CommonResources.Summa)
        });
        
        // The three ECR check numbers, ECRCheckNum, ECRReturnCheckNum and ECRBaseCheckNum, are
        // each limited to 8 characters.
        definition.AddFieldDefinition(new StringFieldDefinition("ECRCheckNum", () => CommonResources.ECRCheckNum, 8));
        
        definition.AddFieldDefinition(new StringFieldDefinition("ECRReturnCheckNum", () => Resources.ECRReturnCheckNum, 8));
        // The return payment split and the base check split below use the same three captions for
        // cash, card and prepayment. Only the field names, ECRReturnBy… versus BaseECRBy…,
        // distinguish them.
        definition.AddFieldDefinition(new SumFieldDefinition("ECRReturnByCashSum"
        ,
            () => Resources.CashPaymentForPrint));
        definition.AddFieldDefinition(new SumFieldDefinition("ECRReturnByCardSum", () => Resources.PlasticCartPaymentDialog));
        definition.AddFieldDefinition(new SumFieldDefinition("ECRReturnByPrePaymentSum", () => Resources.PrePayment));
        
        definition.AddFieldDefinition(new StringFieldDefinition("ECRBaseCheckNum", () => Resources.ECRBaseCheckNum, 8));
        definition.AddFieldDefinition(new SumFieldDefinition("BaseECRByCashSum"
            ,
            () => Resources.CashPaymentForPrint));
        definition.AddFieldDefinition(new SumFieldDefinition("BaseECRByCardSum", () => Resources.PlasticCartPaymentDialog));
        definition.AddFieldDefinition(new SumFieldDefinition("BaseECRByPrePaymentSum", () => Resources.PrePayment));

        
        #endregion
        
        // The grid now holds all 27 row fields and is attached as the definition's only grid
        // before the definition is returned.
        definition.AddGridDefinition(grid);
        return definition;
    }
}
