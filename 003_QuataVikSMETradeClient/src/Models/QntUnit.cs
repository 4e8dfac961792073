/*
 * Plain data for a quantity unit: code, caption, brief form and a numeric UnitID.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class QntUnit
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public string Brief { get; set; }
        public int UnitID { get; set; }
    }
}
