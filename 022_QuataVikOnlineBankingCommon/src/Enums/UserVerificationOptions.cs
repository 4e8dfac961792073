/*
 * Byte flags for who gets verification; True is 3, the same as TrueForClients | TrueForOperators.
 */
using System;

namespace QuataVik.OnlineBanking.Common.Enums
{
    [Flags]
    public enum UserVerificationOptions : byte
    {
        False = 0,

        TrueForClients = 1,

        TrueForOperators = 2,

        True = 3
    }
}
