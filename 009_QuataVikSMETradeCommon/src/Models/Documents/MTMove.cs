/*
 * A move document type whose members all come from MTMoveWithConfirmationBase; it adds only a JSON
 * constructor.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTMove : MTMoveWithConfirmationBase
{
    [JsonConstructor]
    public MTMove() { }

}
