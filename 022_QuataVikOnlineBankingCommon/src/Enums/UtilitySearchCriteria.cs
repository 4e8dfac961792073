/*
 * Search criteria as byte flags, Id 0x02 and Phone 0x04, so both together give 6.
 */
using System;

namespace QuataVik.OnlineBanking.Common.Enums
{
    [Flags]
    public enum UtilitySearchCriteria : byte
    {
        None = 0x00,

        Id = 0x02,

        Phone = 0x04,
    }
}
