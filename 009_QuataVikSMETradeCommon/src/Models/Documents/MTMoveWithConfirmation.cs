/*
 * A move-with-confirmation document that adds one Confirmed flag, mapped by the literal column
 * name CONFIRMED with the flag passed false.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTMoveWithConfirmation : MTMoveWithConfirmationBase
{
    [JsonConstructor]
    public MTMoveWithConfirmation() { }

    [SmeMasterDetailProperty("CONFIRMED", false)]
    public bool Confirmed { get; set; }

}
