/*
 * A move order that adds a supply date and a made flag to MTMoveBase. Each is mapped as a
 * ValueTypeOrString SmeObject to MTMoveOrderDbConstants columns, and because both are nullable,
 * null means unset.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;


public class MTMoveOrder : MTMoveBase
{
    [JsonConstructor]
    public MTMoveOrder() { }

    [SmeObject(ObjectType: SmeObjectType.ValueTypeOrString, IsDetail: false, FieldName: MTMoveOrderDbConstants.Fields.SUPPLYDATE)]
    public DateOnly? SupplyDate { get; set; }
    [SmeObject(ObjectType: SmeObjectType.ValueTypeOrString, IsDetail: false, FieldName: MTMoveOrderDbConstants.Fields.ISMADE)]
    public bool? IsMade { get; set; }
}
