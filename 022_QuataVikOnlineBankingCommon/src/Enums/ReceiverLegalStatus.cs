/*
 * Legal form of a receiver, a legal or a natural person, with NotSet as zero.
 */
using System.Runtime.Serialization;

namespace QuataVik.OnlineBanking.Common.Enums;

public enum ReceiverLegalStatus : byte
{
	[EnumMember]
	NotSet = 0,
	[EnumMember]
	Legal = 1,
	[EnumMember]
	Natural = 2,
}
