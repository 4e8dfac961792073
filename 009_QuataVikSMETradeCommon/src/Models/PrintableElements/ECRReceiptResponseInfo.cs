/*
 * Data of a printed ECR receipt: register and company details, fiscal and lottery numbers, check
 * numbers, time, totals, e-mark count, verification number and the operator.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class ECRReceiptResponseInfo
    {
        public string? Address { get; set; }
        /// <summary>
        /// ChangeSum and Total are double, unlike the decimal sums on the documents.
        /// </summary>
        public double ChangeSum { get; set; }
        public string? ECRCRN { get; set; }
        public string? ECRSN { get; set; }
        public string? FiscalNum { get; set; }
        public string? LotteryNum { get; set; }
        public int Prize { get; set; }
        public string? ECRCheckNum { get; set; }
        public string? PrePaymentECRCheckNum { get; set; }
        public string? CompanyName { get; set; }
        public string? Time { get; set; } // HH:mm
        public string? TaxCode { get; set; }
        public double Total { get; set; }
        public string? EMarksCount { get; set; }
        public string? VerificationNumber { get; set; }
        public CodeName ECROperator { get; set; } = new();
    }
}
