/*
 * A concrete income document type that adds nothing to MTIncomeBase beyond its JSON constructor.
 */
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class MTIncome : MTIncomeBase
    {
        [JsonConstructor]
        public MTIncome() { }

    }

}
