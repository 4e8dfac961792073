using QuataVik.SME.Common.Models.InternetBank;

namespace QuataVik.SME.Trade.Common.Models.Documents
{
    /// <summary>
    /// Shared fields of bank receipt and payment documents.
    /// </summary>
    public class BankInOutBase : TradeDocument
    {
        public string? AccountInBankCode { get; set; }
        public string? PartnerName { get; set; }
        public string? OperType { get; set; }
        public string? SecondAcc { get; set; } //номер счета контрагента (вместо обычного в шапке использ. т.к. контрагенотов может б-ть несколько)
        /// <summary>
        /// Key that links the document to an internet bank transaction.
        /// </summary>
        public IBTransactionMappingRequest? IBKey { get; set; } //InternetBank Key
    }
}
