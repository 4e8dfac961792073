/*
 * Query for imported IB payment data over a StartDate to EndDate range and a list of account
 * numbers.
 */
namespace QuataVik.SME.Common.Models.InternetBank
{
    public class ImportedIBPaymentDataGetRequest
    {
        public DateOnly StartDate { get; set; }
        public DateOnly EndDate { get; set; }
        public List<string> AccountNumbers { get; set; }
    }
}
