/*
 * Residence of a client, serialized by data contract under the name ResidenceType, each member by
 * its own name.
 */
using System.Runtime.Serialization;

namespace QuataVik.OnlineBanking.Common.Enums
{
    [DataContract(Name="ResidenceType")]
    public enum ResidenceType : byte
    {
        [EnumMember]
        NotSet,
        
        [EnumMember]
        Resident,
        
        [EnumMember]
        NonResident
    }
}
