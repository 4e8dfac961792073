/*
 * Reports whether imported transactions exist, and for which account.
 */
namespace QuataVik.SME.Common.Models.InternetBank
{
    public class ImportedTransactionsResponse
    {
        public bool Exists { get; set; }
        public string Account { get; set; }
    }
}
