/*
 * Plain holder for a company's name, addresses, phone, email and tax code, and for the posts and
 * names of its manager and accountant. It has no behaviour, and every property starts null.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class CompanyDetails
    {
        public string CompanyName { get; set; }
        public string CompanyAddr { get; set; }
        public string CompanyBusAddr { get; set; }
        public string CompanyPhone { get; set; }
        public string CompanyEmail { get; set; }
        public string TaxCode { get; set; }
        public string ManagerPost { get; set; }
        public string ManagerName { get; set; }
        public string AcctntPost { get; set; }
        public string AcctntName { get; set; }
    }
}
