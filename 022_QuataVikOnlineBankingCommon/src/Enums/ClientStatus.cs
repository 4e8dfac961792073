/*
 * Client legal form, published as the ClientStatus data contract; All (255) is the only member
 * without EnumMember.
 */
using System.Runtime.Serialization;

namespace QuataVik.OnlineBanking.Common.Enums;

[DataContract(Name = "ClientStatus")]
public enum ClientStatus : byte
{
    [EnumMember]
    NotSet = 0,
    [EnumMember]
    Legal = 1,
    [EnumMember]
    Natural = 2,
    [EnumMember]
    Entrepreneur = 3,
    All = 255,
}
