/*
 * Describes the data printed for a retail incoming document. Its members and keys match the
 * ordinary incoming model one for one, except that it has no Formula member and its rows are
 * MTIncomeRetailGridRow. Each property is exposed under its PrintDataMember key, and PrintModel
 * binds the class to its template type. Reference properties are null until assigned, while
 * decimal totals default to zero.
 */
using System.ComponentModel;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    [PrintModel(PrintTemplateDocumentTypeSE.MTIncomeRetailConst)]
    public class MTIncomeRetail : TradeDocumentPrintWrapper
    {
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

        [PrintDataMember("Storage")]
        public StorageRow Storage { get; set; } = null!;

        /// <summary>
        /// Quantity precision is set only here; TotalCost and TotalSumm take no precision argument.
        /// None of the three totals is computed from MTList in this class.
        /// </summary>
        [PrintDataMember("TotalQty", DecimalPrecisionType.Quantity)]
        public decimal TotalQty { get; set; }

        [PrintDataMember("TotalCost")]
        public decimal TotalCost { get; set; }

        [PrintDataMember("TotalSum")]
        public decimal TotalSumm { get; set; }

        /// <summary>
        /// This is kept apart from the totals; nothing in the class applies it to them.
        /// </summary>
        [PrintDataMember("DiscountPercent")]
        public decimal DiscountPercent { get; set; }

        [PrintDataMember("Mediator")]
        public string Mediator { get; set; } = null!;

        [PrintDataMember("Allower")]
        public string Allower { get; set; } = null!;

        [PrintDataMember("ChAccFIO")]
        public string ChiefAccountantFIO { get; set; } = null!;

        [PrintDataMember("Respons")]
        public string Respons { get; set; } = null!;

        [PrintDataMember("Trust")]
        public string Trust { get; set; } = null!;

        [PrintDataMember("Machine")]
        public string Machine { get; set; } = null!;

        [PrintDataMember("MTLIST", typeof(MTIncomeRetailGridRow))]
        public BindingList<MTIncomeRetailGridRow> MTList { get; set; } = null!;

        /// <summary>
        /// This is exposed under PartnerRem, matching the ordinary incoming model. It defaults to
        /// zero when not assigned.
        /// </summary>
        [PrintDataMember("PartnerRem")]
        public decimal PartnerDebt { get; set; }
    }
}
