/*
 * Request to import IB transactions for a StartDate to EndDate range and a list of accounts,
 * carrying the online transactions themselves.
 */
using QuataVik.SME.Common.Models.InternetBank;

namespace QuataVik.SME.Common.Models.DPR
{
    public class ImportIBTransactionsRequestModel
    {
        public DateOnly StartDate { get; set; }
        public DateOnly EndDate { get; set; }  
        public List<string> Accounts { get; set; }  
        public List<IBImportTransactionData> OnlineTransactions { get; set; }
    }
}
