/*
 * One line of a BonusGroupCorrect specification, pairing a partner code and a contract code with a
 * decimal bonus that defaults to zero.
 */
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    [Guid("B324BAFB-5B20-4590-AE7C-65B8C1161602")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class BonusSpecificationRow
    {
        public string PartnerCode { get; set; } = string.Empty;

        public string ContractCode { get; set; } = string.Empty;

        public decimal Bonus { get; set; }
    }
}
