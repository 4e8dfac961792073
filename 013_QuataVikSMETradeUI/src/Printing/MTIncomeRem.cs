/*
 * Describes the data printed for an incoming remainder document: header, supplier, currency,
 * invoice number, creation type, totals and item rows. Each value is exposed under its
 * PrintDataMember key, and PrintModel binds the class to its template type. Unlike the other
 * incoming models, it has no storage or signatory fields.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Printing;
using System.ComponentModel;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    [PrintModel(PrintTemplateDocumentTypeSE.MTIncomeRemConst)]
    public class MTIncomeRem : TradeDocumentPrintWrapper
    {
        [PrintDataMember("Formula")]
        public FormulaEngine Formulas { get; set; } = null!;

        [PrintDataMember("Company")]
        public CompanyRequisites Company { get; set; } = null!;

        [PrintDataMember("DocNumber")]
        public string DocNum { get; set; } = null!;

        [PrintDataMember("DocumentState")]
        public string DocState { get; set; } = null!;

        [PrintDataMember("DocOwner")]
        public string Owner { get; set; } = null!;

        [PrintDataMember("DateWord")]
        public DateOnly DocDate { get; set; }

        [PrintDataMember("Supplier")]
        public PartnerInfo Supplier { get; set; } = null!;

        [PrintDataMember("Curr")]
        public string Curr { get; set; } = null!;

        [PrintDataMember("InvoiceNumber")]
        public string InvoiceNumber { get; set; } = null!;

        [PrintDataMember("CreateType")]
        public string CreateType { get; set; } = null!;

        /// <summary>
        /// This is the only member in this class whose attribute passes no key.
        /// </summary>
        [PrintDataMember]
        public decimal SummaCurr { get; set; }

        /// <summary>
        /// Quantity precision applies only to TotalQty, not to the cost and sum totals.
        /// </summary>
        [PrintDataMember("TotalQty", DecimalPrecisionType.Quantity)]
        public decimal TotalQty { get; set; }

        [PrintDataMember("TotalCost")]
        public decimal TotalCost { get; set; }

        [PrintDataMember("TotalSum")]
        public decimal TotalSumm { get; set; }


        [PrintDataMember("MTLIST", typeof(MTIncomeRemGridRow))]
        public BindingList<MTIncomeRemGridRow> MTList { get; set; } = null!;
    }
}
