/*
 * Signature slots as byte bit flags that can be combined: First | Third gives 5.
 */
using System;

namespace QuataVik.OnlineBanking.Common.Enums
{
    [Flags]
    public enum SignatureTypes : byte
    {
        NotSet = 0,
        First = 1,
        Second = 2,
        Third = 4
    }
}
