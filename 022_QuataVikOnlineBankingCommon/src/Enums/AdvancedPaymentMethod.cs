/*
 * Byte enum marked for data contract serialization. Every member carries EnumMember, and a new
 * member would also need it in order to be serialized.
 */
using System.Runtime.Serialization;

namespace QuataVik.OnlineBanking.Common.Enums
{
    [DataContract(Name = "AdvancedPaymentMethod")]
    public enum AdvancedPaymentMethod : byte
    {
        [EnumMember]
        NotSet = 0,

        [EnumMember]
        ToAccount = 1,

        [EnumMember]
        NoAccount = 2,
    }
}
