/*
 * A concrete retail income document type that adds only a JSON constructor to MTIncomeBase.
 */
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTIncomeRetail : MTIncomeBase
{
    [JsonConstructor]
    public MTIncomeRetail() { }
    
}
