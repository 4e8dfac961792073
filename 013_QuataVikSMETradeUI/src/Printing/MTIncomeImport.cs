/*
 * Describes the data printed for an imported incoming document. It uses the same keys as the
 * ordinary incoming model for the header, supplier, storage, totals and signatories. It has no
 * Formula, DiscountPercent or PartnerRem members, and its rows are MTIncomeImportGridRow. Each
 * property is exposed under its PrintDataMember key, PrintModel binds the class to its template
 * type, and reference properties stay null until assigned.
 */
using System.ComponentModel;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    [PrintModel(PrintTemplateDocumentTypeSE.MTIncomeImportConst)] 
    public class MTIncomeImport : TradeDocumentPrintWrapper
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
        /// This total is marked with quantity precision, unlike the two money totals below it.
        /// </summary>
        [PrintDataMember("TotalQty", DecimalPrecisionType.Quantity)]
        public decimal TotalQty { get; set; }

        [PrintDataMember("TotalCost")]
        public decimal TotalCost { get; set; }

        [PrintDataMember("TotalSum")]
        public decimal TotalSumm { get; set; }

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

        /// <summary>
        /// Rows are exposed under MTLIST, the same key the other incoming models use for their own
        /// row types.
        /// </summary>
        [PrintDataMember("MTLIST", typeof(MTIncomeImportGridRow))]
        public BindingList<MTIncomeImportGridRow> MTList { get; set; } = null!;
    }
}
