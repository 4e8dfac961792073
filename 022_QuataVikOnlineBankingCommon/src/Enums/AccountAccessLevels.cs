/*
 * Bit flags for account access. FullControl is 7, the union of View (1), MakeOperation (2) and
 * ViewDocument (4). Outcome (8) is a separate bit outside FullControl.
 */
using System;

namespace QuataVik.OnlineBanking.Common.Enums
{
    [Flags]
    public enum AccountAccessLevels : byte
    {
        None = 0,
        View = 1,
        MakeOperation = 2,
        ViewDocument = 4,
        FullControl = 7,
        Outcome = 8
    }
}
