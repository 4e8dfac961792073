/*
 * Flag enum in which View and FullControl both equal 1, so the two cannot be told apart at
 * runtime. Outcome is the bit 2.
 */
using System;

namespace QuataVik.OnlineBanking.Common.Enums
{
    [Flags]
    public enum BondAccessLevels : byte
    {
        None = 0,
        View = 1,
        FullControl = 1,
        Outcome = 2
    }
}
