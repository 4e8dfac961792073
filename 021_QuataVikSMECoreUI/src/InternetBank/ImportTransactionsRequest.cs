/*
 * Two requests for transactions over a list of accounts and an optional date range; the import
 * request also carries a bank code. AccountList has no default and stays null until set.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class ImportTransactionsRequest
    {
        public string BankCode { get; set; }
        public List<string> AccountList { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }

    public class GetTransactionsRequest
    {
        public List<string> AccountList { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
