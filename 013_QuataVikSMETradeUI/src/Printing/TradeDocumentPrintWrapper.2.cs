/*
 * Print models for three document templates: ID cards, invoices for payment and product labels.
 * Each derives from TradeDocumentPrintWrapper and is linked by PrintModel to a
 * PrintTemplateDocumentTypeSE constant. Their tagged properties hold the header values and row
 * lists a template reads, and nothing here fills or checks them.
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    [PrintModel(PrintTemplateDocumentTypeSE.IDCardConst)]
    public class IDCard : TradeDocumentPrintWrapper
    {
        /// <summary>
        /// One entry per ID card, each with its own bar code, contract, partner and company.
        /// </summary>
        [PrintDataMember("List")]
        public BindingList<IDCardRow> List { get; set; }

        public class IDCardRow : CodeCaption
        {
            [PrintDataMember("BarCode")]
            public string BarCode { get; set; }
            [PrintDataMember("Contract")]
            public ContractInfo Contract { get; set; }
            [PrintDataMember("Partner")]
            public PartnerInfo Partner { get; set; }
            [PrintDataMember("Company")]
            public CompanyRequisites Company { get; set; }
        }
    }

    [PrintModel(PrintTemplateDocumentTypeSE.InvoiceForPayConst)]
    public class InvoiceForPay : TradeDocumentPrintWrapper
    {
        /// <summary>
        /// Formula engine exposed to the template under "Formula".
        /// </summary>
        [PrintDataMember("Formula")]
        public FormulaEngine Formulas { get; set; }
        [PrintDataMember("Supplier")]
        public InvSupplierInfo Supplier { get; set; }
        [PrintDataMember("Storage")]
        public StorageRow Storage { get; set; }
        [PrintDataMember("Curr")]
        public string Curr { get; set; }
        [PrintDataMember("Buyer")]
        public InvBuyerInfo Buyer { get; set; }
        [PrintDataMember("DocNumber")]
        public string DocNum { get; set; }
        [PrintDataMember("DocumentState")]
        public string DocState { get; set; }
        /// <summary>
        /// The date is held twice: as a DateOnly under "DateWord" and as text under "DateInWords".
        /// Both are set separately and must agree.
        /// </summary>
        [PrintDataMember("DateWord")]
        public DateOnly DocDate { get; set; }
        [PrintDataMember("DateInWords")]
        public string DocDateToSymbol { get; set; }
        [PrintDataMember("UserDescription")]
        public string UserDescription { get; set; }
        [PrintDataMember("Comment")]
        public string Comment { get; set; }
        [PrintDataMember("DocOwner")]
        public string Owner { get; set; }
        /// <summary>
        /// The total also appears twice, as text under "TotalSum" and as a decimal under "Summa".
        /// </summary>
        [PrintDataMember("TotalSum")]
        public string TotalSumm { get; set; }
        [PrintDataMember("Summa")]
        public decimal Summ { get; set; }
        [PrintDataMember("DocumentsTotalLabel")]
        public string DocumentsTotalLabel { get; set; }
        [PrintDataMember("Payer")]
        public string Payer { get; set; }
        /// <summary>
        /// The element type is given to the attribute as well, and matches the list's element type.
        /// </summary>
        [PrintDataMember("ItemList", typeof(MTInvoiceRetailGridRow))]
        public BindingList<MTInvoiceRetailGridRow> ItemList { get; set; }
        [PrintDataMember("SummaInWordsCur")]
        public string SummInWords { get; set; }
        [PrintDataMember("SummaInWordsAMD")]
        public string SumInWordsAMD { get; set; }
    }

    [PrintModel(PrintTemplateDocumentTypeSE.LabelConst)]
    public class Label : TradeDocumentPrintWrapper
    {
        /// <summary>
        /// The tag names the element type LabelRow. InnerRow adds nothing to LabelRow.
        /// </summary>
        [PrintDataMember("MTLIST", typeof(LabelRow))]
        public BindingList<LabelRow> MTList { get; set; }

        public class InnerRow : LabelRow
        {
        }
    }
}
