/*
 * Default selections held as strings: storage, supplier, customer, three price settings, cash,
 * MTBill currency, sales consultant and scanner mode. Each stays null until set.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class UsersGeneralOptions
    {
        public string DefaultStorage { get; set; }
        public string DefaultSupplier { get; set; }
        public string DefaultCustomer { get; set; }
        public string DefaultBuyingPrice { get; set; }
        public string DefaultSalePrice { get; set; }
        public string DefaultDiscountPrice { get; set; }
        public string DefaultCash { get; set; }
        public string DefaultMTBillCurr { get; set; }
        public string DefaultSalesConsultant { get; set; }
        public string ScannerMode { get; set; }
    }
}
