/*
 * Describes the data printed for an incoming document: supplier, currency, invoice number, target
 * storage, totals, the people named on the form, item rows and the partner balance. Properties are
 * exposed under their PrintDataMember keys, and PrintModel binds the class to its template type.
 * The totals are stored as given. Nothing here derives TotalQty, TotalCost or TotalSumm from the
 * rows in MTList, so whoever fills the model must keep them in step.
 */
using System.ComponentModel;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    [PrintModel(PrintTemplateDocumentTypeSE.MTIncomeConst)]
    public class MTIncome : TradeDocumentPrintWrapper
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

        [PrintDataMember("Storage")]
        public StorageRow Storage { get; set; } = null!;

        /// <summary>
        /// This is the only total passed DecimalPrecisionType.Quantity; TotalCost and TotalSumm
        /// carry no precision argument.
        /// </summary>
        [PrintDataMember("TotalQty", DecimalPrecisionType.Quantity)]
        public decimal TotalQty { get; set; }

        [PrintDataMember("TotalCost")]
        public decimal TotalCost { get; set; }

        [PrintDataMember("TotalSum")]
        public decimal TotalSumm { get; set; }

        /// <summary>
        /// This is a bare decimal; the class does not apply it to any of the totals.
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

        [PrintDataMember("MTLIST", typeof(MTIncomeGridRow))]
        public BindingList<MTIncomeGridRow> MTList { get; set; } = null!;
        
        /// <summary>
        /// The balance is exposed under the key PartnerRem. Being a decimal, it defaults to zero if
        /// never assigned.
        /// </summary>
        [PrintDataMember("PartnerRem")]
        public decimal PartnerDebt { get; set; }
    }
}
