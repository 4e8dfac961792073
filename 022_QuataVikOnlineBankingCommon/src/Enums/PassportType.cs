/*
 * Identity document kinds, published as the PassportType data contract with every member marked
 * EnumMember.
 */
using System.Runtime.Serialization;

namespace QuataVik.OnlineBanking.Common.Enums;

[DataContract(Name = "PassportType")]
public enum PassportType : byte
{
    [EnumMember]
    NotSet = 0,
    [EnumMember]
    RA,
    [EnumMember]
    Foreign,
    [EnumMember]
    DeathCertificate,
}
