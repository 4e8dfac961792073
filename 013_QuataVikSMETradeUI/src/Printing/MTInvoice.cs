/*
 * Describes the data printed for an invoice: supplier and buyer details, the document header,
 * storage, sales consultant, totals, supplier book references and two item lists. Each property is
 * exposed under its PrintDataMember key, and PrintModel binds the class to its template type.
 * Several values are held in two forms that the class keeps side by side without linking them. The
 * code that fills the class must therefore keep each pair consistent.
 */
using System.ComponentModel;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    [PrintModel(PrintTemplateDocumentTypeSE.MTInvoiceConst)]
    public class MTInvoice : TradeDocumentPrintWrapper
    {
        [PrintDataMember("Formula")]
        public FormulaEngine Formulas { get; set; } = null!;

        [PrintDataMember("Supplier")]
        public InvSupplierInfo Supplier { get; set; } = null!;

        [PrintDataMember("Buyer")]
        public InvBuyerInfo Buyer { get; set; } = null!;

        [PrintDataMember("DocNumber")]
        public string DocNum { get; set; } = null!;

        [PrintDataMember("DateWord")]
        public DateOnly DocDate { get; set; }

        /// <summary>
        /// This is the date in text form. It is a separate string that the class does not compute
        /// from DocDate.
        /// </summary>
        [PrintDataMember("DateInWords")]
        public string DocDateToSymbol { get; set; } = null!;

        [PrintDataMember("Curr")]
        public string Curr { get; set; } = null!;

        [PrintDataMember("Comment")]
        public string Comment { get; set; } = null!;

        [PrintDataMember("DocOwner")]
        public string Owner { get; set; } = null!;

        [PrintDataMember("DocumentState")]
        public string DocState { get; set; } = null!;

        [PrintDataMember("Storage")]
        public StorageRow Storage { get; set; } = null!;

        [PrintDataMember("SalesConsultant")]
        public string SalesConsultant { get; set; } = null!;

        /// <summary>
        /// This total is a string here, whereas the income models hold TotalSum as a decimal. The
        /// numeric amount is Summ, under the key Summa.
        /// </summary>
        [PrintDataMember("TotalSum")]
        public string TotalSumm { get; set; } = null!;

        [PrintDataMember("Summa")]
        public decimal Summ { get; set; }

        [PrintDataMember("DocumentsTotalLabel")]
        public string DocumentsTotalLabel { get; set; } = null!;

        /// <summary>
        /// This combined book, page and row value is stored separately from SupBookN, PageN and
        /// RowN. Nothing here joins or splits them.
        /// </summary>
        [PrintDataMember("SupBookNPageNRowN")]
        public string SupBookNPageNRowN { get; set; } = null!;

        [PrintDataMember("SupBookN")]
        public string SupBookN { get; set; } = null!;

        [PrintDataMember("PageN")]
        public string SupBookPageN { get; set; } = null!;

        [PrintDataMember("RowN")]
        public string SupBookRowN { get; set; } = null!;

        [PrintDataMember("ItemList", typeof(MTInvoiceRetailGridRow))]
        public BindingList<MTInvoiceRetailGridRow> ItemList { get; set; } = null!;

        [PrintDataMember("PartnerRem")]
        public decimal PartnerDebt { get; set; }

        /// <summary>
        /// This uses the same row type as ItemList, so both lists accept the same rows.
        /// </summary>
        [PrintDataMember("ItemListWithParty", typeof(MTInvoiceRetailGridRow))]
        public BindingList<MTInvoiceRetailGridRow> PartyList { get; set; } = null!;
    }
}
