/*
 * Builds the metadata for a retail sale document (DocumentTypeSE.MTSaleRetail) as one new
 * TradeDocDefinition per call. It first sets document-level options and three lists of related
 * document types and access ids. It then registers header fields, a partner/contract group, tax
 * invoice, supplier, buyer and shipping fields on the definition, and one item grid. The method
 * reads no shared state and returns a fresh object each time, so callers may change the result
 * without affecting later calls.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using UserAccessIdSE = QuataVik.SME.Trade.Common.SmartEnums.UserAccessIdSE;
using System;
using ParenetAppResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    public static partial class TradeDefinitionCreation
    {
        /// <summary>
        /// Returns the concrete TradeDocDefinition through its DocDefinition base type, so callers
        /// see only the base API unless they cast.
        /// </summary>
        public static DocDefinition CreateMTInvoiceRetail()
        {
            // Fields and Grids are created with OrdinalIgnoreCase comparers, so a lookup for
            // "docdate" finds the field registered as "DocDate". NextDocNumParamId is a numeric id
            // used as given; its meaning is defined outside this method.
            TradeDocDefinition definition = new TradeDocDefinition(DocumentTypeSE.MTSaleRetail)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = true,
                NextDocNumParamId = 172,
                HelpId = "Sales_Documents_RetailSale",
                IsExchangeable = true,
                Fields = new(StringComparer.OrdinalIgnoreCase),
                Grids = new(StringComparer.OrdinalIgnoreCase)
            };

            // Stores the underlying .Value of each smart enum instead of the enum instance, so any
            // code checking membership must compare values. The types listed here are the ones a
            // sale can be based on.
            definition.BaseDocTypes = new()
            {
                DocumentTypeSE.CashIn.Value,
                DocumentTypeSE.BankIn.Value,
                DocumentTypeSE.MTStockTakingRetail.Value
                , DocumentTypeSE.MTMove.Value
            };

            // Uses UserAccessIdSE, the trade alias imported above, rather than the common
            // namespace's type of the same name. It holds values in the same way as the document
            // type lists.
            definition.RelatedProvidersAccessIds = new()
            {
                UserAccessIdSE.DocumentsJournal.Value,
                UserAccessIdSE.WrittenOffInvoicesForPay.Value,
                UserAccessIdSE.SaleDocumentsJournal.Value
            };

            // CashIn and BankIn appear both here and in BaseDocTypes, so a payment can be the
            // source of a sale or be created from one.
            definition.ChildDocTypes = new()
            {
                DocumentTypeSE.CashIn.Value,
                DocumentTypeSE.BankIn.Value,
                DocumentTypeSE.MTReturnFromCustomer.Value,
                DocumentTypeSE.MTIncomeRetail.Value
            };

            #region Шапка
            // Each label is a lambda, so the resource is read only when the definition invokes it
            // and not while this method runs. The boolean arguments differ from field to field and
            // are passed to constructors defined elsewhere.
            definition.AddFieldDefinition(new DateFieldDefinition("DocDate", () => ParenetAppResources.DateWord, true, true));
            definition.AddFieldDefinition(new StringFieldDefinition("DocNum", () => ParenetAppResources.DocNumber, 12, true, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BaseISN", () => ParenetAppResources.BaseDoc, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("Storage", () => ParenetAppResources.Storage, 5, true, true));

            // Bundles the buyer, contract and partial-sum definitions into one group object, which
            // is then registered as a single header field under the name "PartnerContractGroup".
            PartnerContractGroupDefinition partnerContractGroup = new PartnerContractGroupDefinition("PartnerContractGroup", () => Resources.PartnerContracts, false)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => ParenetAppResources.Buyer, false, true, false),
                ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => ParenetAppResources.Contract, false, false),
                SummaPartFieldDefinition = new SumFieldDefinition("SummaPart", () => ParenetAppResources.Summa, false, true, true)
            };
            // Only the group is added. The three definitions inside it are not added to Fields
            // separately by this method.
            definition.AddFieldDefinition(partnerContractGroup);

            // Passes the TaxInvoicesWriteTypesSE type so the field's allowed values come from that
            // smart enum.
            definition.AddFieldDefinition(new SmartEnumFieldDefinition("ExportedType", () => ParenetAppResources.TaxInvoiceExportForm, typeof(TaxInvoicesWriteTypesSE), false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("TaxInvoiceSeries", () => ParenetAppResources.Serial, 1, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("TaxInvoiceNumber", () => ParenetAppResources.Number, 10, false, true));
            definition.AddFieldDefinition(new DateFieldDefinition("InvoiceDate", () => ParenetAppResources.SubmissionDate, false, true));

            definition.AddFieldDefinition(new StringFieldDefinition("SalesConsultant", () => Resources.SalesConsultant, 12, false, true));

            definition.AddFieldDefinition(new StringFieldDefinition("Comment", () => ParenetAppResources.Comment, 255, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("Owner", () => ParenetAppResources.DocOwner, 50, false, true));
            // CurrCode and the ExchangeRate field after it are defined next to each other, and
            // IsExchangeable is set on the definition above.
            definition.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => ParenetAppResources.Curr, 3, true, true));
            definition.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => ParenetAppResources.ExchangeRateShort, false, true, true));
            definition.AddFieldDefinition(new StringFieldDefinition("VATType", () => ParenetAppResources.VATCalculationType, 1, true, true));
            definition.AddFieldDefinition(new StringFieldDefinition("DealType", () => ParenetAppResources.DealType, 1, false, true));
            definition.AddFieldDefinition(new PercentFieldDefinition("Discount", () => Resources.DiscountPercentSymbol, false, false, true));
            definition.AddFieldDefinition(new SumFieldDefinition("SummVAT", () => ParenetAppResources.SummaVAT, false, true, true));
            definition.AddFieldDefinition(new SumFieldDefinition("Summ", () => ParenetAppResources.TotalSum, false, true, true));
            #endregion

            #region Строки товары
            // The grid is built here but added to the definition only near the end, after all the
            // supplier, buyer and shipping header fields.
            GridDefinition roGrid = new GridDefinition("MTList", () => ParenetAppResources.ItemList, true, true);
            // Fills the grid with the columns shared by invoice grids before the retail-specific
            // columns below are added to the same grid.
            InvoiceBase.AddDefinitionsToMTInvoiceGrid(roGrid);
            roGrid.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => ParenetAppResources.Quantity, true, true, true));
            // "DealType" is also a header field. The grid has its own field collection, so both
            // definitions exist side by side, one for the document header and one for each row.
            roGrid.AddFieldDefinition(new StringFieldDefinition("DealType", () => ParenetAppResources.DealType, 1, false, true));
            roGrid.AddFieldDefinition(new PriceFieldDefinition("Price", () => ParenetAppResources.Price, true, true));
            roGrid.AddFieldDefinition(new PercentFieldDefinition("EnvFeePercent", () => ParenetAppResources.EnvFeePercent, false, true, true));
            roGrid.AddFieldDefinition(new SumFieldDefinition("EnvFeeSumma", () => ParenetAppResources.EnvFeeSumma, false, true, true));
            roGrid.AddFieldDefinition(new StringFieldDefinition("RowDescription", () => ParenetAppResources.Description, 50, false, true));
            #endregion

            #region Сведения о поставщике
            // The supplier block pairs with the buyer block below under the same label resources.
            // The integer arguments differ between the two: for example, 100 for SupplierName and
            // 50 for BuyerName, and 22 for SupplierSettlAcc and 50 for BuyerSettlAcc.
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierName", () => ParenetAppResources.Name, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierLegalAddress", () => ParenetAppResources.LegalAddresses, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierBusinessAddress", () => ParenetAppResources.BusinessAddresses, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierSettlAcc", () => ParenetAppResources.SettlementAccount, 22, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierTaxCode", () => ParenetAppResources.OptionsTaxCode, 20, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierMngPost", () => ParenetAppResources.ManagerPost, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierMngName", () => ParenetAppResources.ManagerFIO, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierChiefAccPost", () => ParenetAppResources.AccountantPost, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierChiefAccName", () => ParenetAppResources.ChAccFIO, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierAdditionalData", () => ParenetAppResources.AdditionalData, 50, false, true));
            #endregion

            #region Сведения о покупателе
            // Buyer fields reuse the label resources of the matching supplier fields, so the field
            // name, not the label, tells the two apart.
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerName", () => ParenetAppResources.Name, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerLegalAddress", () => ParenetAppResources.LegalAddresses, 255, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerBusinessAddress", () => ParenetAppResources.BusinessAddresses, 255, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerSettlAcc", () => ParenetAppResources.SettlementAccount, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerTaxCode", () => ParenetAppResources.OptionsTaxCode, 20, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerMngPost", () => ParenetAppResources.ManagerPost, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerMngName", () => ParenetAppResources.ManagerFIO, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerChiefAccPost", () => ParenetAppResources.AccountantPost, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerChiefAccName", () => ParenetAppResources.ChAccFIO, 50, false, true));
            // These three buyer fields take their labels from Resources rather than from
            // ParenetAppResources, as do SalesConsultant and Discount above.
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerStateRegNum", () => Resources.PartStateRegister, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerIDDocType", () => Resources.IDDocType, 1, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerPassport", () => ParenetAppResources.PassportNum, 32, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerAdditionalData", () => ParenetAppResources.AdditionalData, 50, false, true));
            #endregion

            #region Сведения о перевозке
            // The shipping fields are stored in the header's Fields collection like the other
            // header fields and are not grouped separately.
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerShippingMethod", () => ParenetAppResources.ShippingMethod, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("ByWhomFio", () => ParenetAppResources.FIO, 255, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("AuthorizationNumber", () => ParenetAppResources.CredentialNumber, 50, false, true));
            definition.AddFieldDefinition(new DateFieldDefinition("AuthorizationDate", () => ParenetAppResources.CredentialDate, false, true));
            #endregion

            // The only grid this definition gets. Its columns must all be added before this point,
            // because this method adds nothing to roGrid afterwards.
            definition.AddGridDefinition(roGrid);

            // Nothing else holds the built definition, so the caller owns the returned object.
            return definition;

        }
    }
}
