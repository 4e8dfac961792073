/*
 * Holds one material's price, discount price and discount for a unit code, together with a
 * MaterialHasPrice flag.
 */
namespace QuataVik.SME.Trade.Common.CustomTypes
{
    public class MaterialIncomeDiscountPrices
    {
        public bool MaterialHasPrice { get; set; }
        public string UnitCode { get; set; }
        public decimal Price { get; set; }
        public decimal DiscountPrice { get; set; }
        public decimal Discount { get; set; }
        public int MaterialID { get; set; }
    }
}
