/*
 * Builds and returns the definition of the return-to-supplier document type. It creates a
 * TradeDocDefinition with its flags and two empty case-insensitive dictionaries, then fills in the
 * sets of related document types and access ids. It then registers the header fields one by one:
 * general ones, the buyer and supplier details, a partner/contract group and two more. Last comes
 * a single line grid that carries its own fields. Every label is passed as a lambda over a
 * resource property, so the text is read each time the lambda is called, not while the definition
 * is built.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.Common.Documents.Definition
{
    public static partial class TradeDefinitionCreation
    {
        /// <summary>
        /// Each call builds a new definition with new collections, and nothing here caches the
        /// result, so two calls never hand back the same instance.
        /// </summary>
        public static DocDefinition CreateMTReturnToSupplier()
        {
            // Object initializer assignments run after the constructor, so these values replace
            // any the constructor gave these properties. Fields and Grids use OrdinalIgnoreCase,
            // so keys that differ only in case, such as "DocNum" and "docnum", count as one key.
            // Both dictionaries exist before any Add call below runs.
            TradeDocDefinition definition = new TradeDocDefinition(DocumentTypeSE.MTReturnToSupplier)
            {
                AllowStoreAsDraft = true,
                IsDocNumberUnique = true,
                NextDocNumParamId = 127,
                HelpId = "Purchases_Documents_Returntovendor",
                Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
                Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
                IsExchangeable = true
            };

            // Three income types are listed as bases, but the import variant is left out of the
            // child set below, so the two sets differ by exactly that one type. As these are
            // HashSets, a repeated entry would be stored only once.
            definition.BaseDocTypes = new HashSet<short>()
            {
                DocumentTypeSE.MTIncome.Value,
                DocumentTypeSE.MTIncomeImport.Value,
                DocumentTypeSE.MTIncomeRetail.Value,
            };

            definition.ChildDocTypes = new HashSet<short>()
            {
                DocumentTypeSE.MTIncome.Value,
                DocumentTypeSE.MTIncomeRetail.Value,
            };

            // Five access ids, each taken as a short through the Value of its smart-enum item.
            definition.RelatedProvidersAccessIds = new HashSet<short>()
            {
                UserAccessIdSE.DocumentsJournal.Value,
                UserAccessIdSE.PurchaseDocumentsJournal.Value,
                UserAccessIdSE.MatRepOperationsRetail.Value,
                UserAccessIdSE.MatRepOperationsJournal.Value,
                UserAccessIdSE.PartOpJournal.Value
            };

            #region Fields
            // Header fields start here. The integer passed to each StringFieldDefinition varies by
            // field: 12 for DocNum, 3 for CurrCode, 255 for Comment.
            definition.AddFieldDefinition(new DateFieldDefinition("DocDate", () => QuataVik.SME.Common.Resources.DateWord, true, true));
            definition.AddFieldDefinition(new StringFieldDefinition("DocNum", () => QuataVik.SME.Common.Resources.DocNumber, 12, true, true));
            // The base invoice pair and the tax invoice pair use the same integers, 1 for the
            // series and 10 for the number. The base series uses the BaseSerial label and the tax
            // series uses Serial, while both numbers share the Number label.
            definition.AddFieldDefinition(new StringFieldDefinition("BaseDocInvoiceSeries", () => QuataVik.SME.Common.Resources.BaseSerial, 1, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BaseDocInvoiceNumber", () => QuataVik.SME.Common.Resources.Number, 10, false, true));
            definition.AddFieldDefinition(new DateFieldDefinition("BaseDocInvoiceDate", () => QuataVik.SME.Common.Resources.BaseSubmissionDate, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("TaxInvoiceSeries", () => QuataVik.SME.Common.Resources.Serial, 1, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("TaxInvoiceNumber", () => QuataVik.SME.Common.Resources.Number, 10, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("Comment", () => QuataVik.SME.Common.Resources.Comment, 255, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("Owner", () => QuataVik.SME.Common.Resources.DocOwner, 50, false, true));
            definition.AddFieldDefinition(new PercentFieldDefinition("Discount", () => QuataVik.SME.Common.Resources.DiscountPercent, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => QuataVik.SME.Common.Resources.Curr, 3, true, true));
            // ExchangeRate sits beside CurrCode, and the definition is marked IsExchangeable in
            // its initializer above.
            definition.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => QuataVik.SME.Common.Resources.ExchangeRate, true, true));
            definition.AddFieldDefinition(new StringFieldDefinition("PriceListType", () => QuataVik.SME.Trade.Common.Resources.PriceType, 2, false, true));
            definition.AddFieldDefinition(new SumFieldDefinition("SummVAT", () => QuataVik.SME.Common.Resources.SummaVAT, false, true));
            definition.AddFieldDefinition(new SumFieldDefinition("Summ", () => QuataVik.SME.Common.Resources.Summa, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BookNum", () => QuataVik.SME.Common.Resources.SupBookN, 10, false, true));
            // BookPage and BookLine use the NumberFieldDefinition overload that takes two integers
            // and no boolean flags. The grid's RowID field uses a longer overload.
            definition.AddFieldDefinition(new NumberFieldDefinition("BookPage", () => QuataVik.SME.Common.Resources.PageN, 6, 0));
            definition.AddFieldDefinition(new NumberFieldDefinition("BookLine", () => QuataVik.SME.Common.Resources.RowN, 6, 0));
            definition.AddFieldDefinition(new StringFieldDefinition("SalesConsultant", () => QuataVik.SME.Trade.Common.Resources.SalesConsultant, 12, false, true));


            #region Payer fields
            // The buyer integers differ from the matching supplier ones: 50 against 100 for the
            // name, 50 against 22 for the settlement account. A line copied between these regions
            // needs its integer checked.
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerName", () => QuataVik.SME.Common.Resources.Name, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerLegalAddress", () => QuataVik.SME.Common.Resources.LegalAddresses, 255, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerBusinessAddress", () => QuataVik.SME.Common.Resources.BusinessAddresses, 255, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerSettlAcc", () => QuataVik.SME.Common.Resources.SettlementAccount, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerTaxCode", () => QuataVik.SME.Common.Resources.OptionsTaxCode, 20, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerMngPost", () => QuataVik.SME.Common.Resources.ManagerPost, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerMngName", () => QuataVik.SME.Common.Resources.ManagerFIO, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerChiefAccPost", () => QuataVik.SME.Common.Resources.AccountantPost, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerChiefAccName", () => QuataVik.SME.Common.Resources.ChAccFIO, 50, false, true));
            // State registration number and passport exist only for the buyer; the supplier region
            // has no counterpart.
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerStateRegNum", () => QuataVik.SME.Trade.Common.Resources.PartStateRegister, 50, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("BuyerPassport", () => QuataVik.SME.Common.Resources.PassportNum, 32, false, true));
            #endregion

            #region Payee fields
            // Supplier fields reuse the buyer's resource labels, so only the field name tells the
            // two parties apart.
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierName", () => QuataVik.SME.Common.Resources.Name, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierLegalAddress", () => QuataVik.SME.Common.Resources.LegalAddresses, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierBusinessAddress", () => QuataVik.SME.Common.Resources.BusinessAddresses, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierSettlAcc", () => QuataVik.SME.Common.Resources.SettlementAccount, 22, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierTaxCode", () => QuataVik.SME.Common.Resources.OptionsTaxCode, 20, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierMngPost", () => QuataVik.SME.Common.Resources.ManagerPost, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierMngName", () => QuataVik.SME.Common.Resources.ManagerFIO, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierChiefAccPost", () => QuataVik.SME.Common.Resources.AccountantPost, 100, false, true));
            definition.AddFieldDefinition(new StringFieldDefinition("SupplierChiefAccName", () => QuataVik.SME.Common.Resources.ChAccFIO, 100, false, true));
            #endregion

            #region PartnerContract
            // The group's three sub-definitions are set in its initializer before the group is
            // registered below, so the whole group goes in through one AddFieldDefinition call.
            // The group and its partner field share the Supplier label.
            var partnerContractGroup = new PartnerContractGroupDefinition("PartnerContractGroup", () => QuataVik.SME.Common.Resources.Supplier, false)
            {
                PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => QuataVik.SME.Common.Resources.Supplier, true, false, false),
                ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => QuataVik.SME.Common.Resources.Contract, false, false),
                SummaPartFieldDefinition = new SumFieldDefinition("SummaPart", () => QuataVik.SME.Common.Resources.Summa, false, true, true)
            };
            definition.AddFieldDefinition(partnerContractGroup);
            #endregion
            // VATType and Storage are registered after the group and are still header fields. The
            // grid declares its own Storage field separately.
            definition.AddFieldDefinition(new StringFieldDefinition("VATType", () => QuataVik.SME.Common.Resources.VATCalculationType, 1, true, true));
            definition.AddFieldDefinition(new StringFieldDefinition("Storage", () => QuataVik.SME.Common.Resources.Storage, 5, false, true));
            #endregion

            #region MTList


            // The grid is built on its own, fields first, and is attached to the document only
            // after its last field is added.
            var mtList = new GridDefinition("MTList", () => QuataVik.SME.Common.Resources.List, true, true);
            #region MTList fields
            mtList.AddFieldDefinition(new StringFieldDefinition("Storage", () => QuataVik.SME.Common.Resources.Storage, 5, true, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("MTCode", () => QuataVik.SME.Common.Resources.Code, 20, true, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("MTName", () => QuataVik.SME.Common.Resources.Name, 200, false, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => QuataVik.SME.Common.Resources.Unit, 3, true, true));
            mtList.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => QuataVik.SME.Common.Resources.Brief, 6, false, true));
            mtList.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => QuataVik.SME.Common.Resources.Quantity, true, true, true));
            // Discount also exists as a header field. This one is added to the grid, so the two go
            // to different definitions.
            mtList.AddFieldDefinition(new PercentFieldDefinition("Discount", () => QuataVik.SME.Common.Resources.DiscountPercent, false, false, true));
            mtList.AddFieldDefinition(new PriceFieldDefinition("DiscountPrice", () => QuataVik.SME.Common.Resources.DiscountedPrice, false, true));
            mtList.AddFieldDefinition(new PriceFieldDefinition("Price", () => QuataVik.SME.Common.Resources.Price, false, true));
            // The grid field is named "Summa", while the header total is named "Summ", so the two
            // keys do not match even ignoring case.
            mtList.AddFieldDefinition(new SumFieldDefinition("Summa", () => QuataVik.SME.Common.Resources.Summa, false, true, true));
            mtList.AddFieldDefinition(new PriceFieldDefinition("SalePrice", () => QuataVik.SME.Common.Resources.MTTAccSalePrice, false, true));
            mtList.AddFieldDefinition(new SumFieldDefinition("SaleSumma", () => QuataVik.SME.Trade.Common.Resources.SaleSum, false, true, true));
            mtList.AddFieldDefinition(new BoolFieldDefinition("VAT", () => QuataVik.SME.Common.Resources.OptionsVAT, false, true));
            // Member access binds tighter than the cast, so int.MaxValue (2147483647) is turned
            // into text, its Length of 10 is taken, and only that int is cast to short. RowID is
            // the only field in this method that passes its value type, typeof(int).
            mtList.AddFieldDefinition(new NumberFieldDefinition("RowID", () => QuataVik.SME.Trade.Common.Resources.RowID, (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int)));
            #endregion
            // Adding the grid earlier would still work by reference, but here it is attached once
            // all its fields are in place.
            definition.AddGridDefinition(mtList);
            #endregion

            // The TradeDocDefinition is handed back through its DocDefinition base type.
            return definition;
        }
    }
}
