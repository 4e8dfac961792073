/*
 * Describes the data printed for a retail sale invoice. PrintModel binds it to the
 * MTSaleRetailConst template type. It shares MTInvoice's keys for supplier, buyer, header,
 * storage, totals and both item lists. It drops the consultant, supplier book and partner balance
 * members, and adds payer, user description and two amounts in words. Each property is exposed
 * under its PrintDataMember key.
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    [PrintModel(PrintTemplateDocumentTypeSE.MTSaleRetailConst)]
    public class MTInvoiceRetail : TradeDocumentPrintWrapper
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

        [PrintDataMember("DocumentState")]
        public string DocState { get; set; } = null!;

        [PrintDataMember("DateInWords")]
        public string DocDateToSymbol { get; set; } = null!;

        [PrintDataMember("Curr")]
        public string Curr { get; set; } = null!;

        [PrintDataMember("Comment")]
        public string Comment { get; set; } = null!;

        [PrintDataMember("DocOwner")]
        public string Owner { get; set; } = null!;

        [PrintDataMember("Storage")]
        public StorageRow Storage { get; set; } = null!;

        /// <summary>
        /// This total is text, while the numeric amount is held in Summ; nothing here derives one
        /// from the other.
        /// </summary>
        [PrintDataMember("TotalSum")]
        public string TotalSumm { get; set; } = null!;

        [PrintDataMember("Summa")]
        public decimal Summ { get; set; }

        [PrintDataMember("DocumentsTotalLabel")]
        public string DocumentsTotalLabel { get; set; } = null!;

        [PrintDataMember("Payer")]
        public string Payer { get; set; } = null!;

        [PrintDataMember("UserDescription")]
        public string UserDescription { get; set; } = null!;

        [PrintDataMember("ItemList", typeof(MTInvoiceRetailGridRow))]
        public BindingList<MTInvoiceRetailGridRow> ItemList { get; set; } = null!;

        [PrintDataMember("ItemListWithParty", typeof(MTInvoiceRetailGridRow))]
        public BindingList<MTInvoiceRetailGridRow> PartyList { get; set; } = null!;

        /// <summary>
        /// Neither this nor SummInWordsAMD passes a key to PrintDataMember, and nothing in the
        /// class fills them from Summ.
        /// </summary>
        [PrintDataMember]
        public string SummInWords { get; set; } = null!;

        [PrintDataMember]
        public string SummInWordsAMD { get; set; } = null!;
    }
}
