/*
 * Internet bank response kinds, account access flags and account types.
 */
using System;

namespace QuataVik.SME.Core.UI.InternetBank
{
    public enum InternetBankResponseTypes
    {
        Succeeded = 1,
        NeedToLogin = 2,
        LoggedIn = 3,
        SecureAuthenticationRequired = 4
    }

    /// <summary>
    /// Flags combine by bitwise OR; FullControl is 1 | 2 | 4 = 7, so testing for it needs all three
    /// bits set.
    /// </summary>
    [Flags]
    public enum AccountAccessLevels : byte
    {
        None = 0,
        View = 1,
        MakeOperation = 2,
        ViewDocument = 4,
        FullControl = View | MakeOperation | ViewDocument
    }
    public enum AccountType : byte
    {
        NotSet = 0,
        Settlement = 1,
        Card = 2,
        /// <summary>
        /// Other takes the value after Card, namely 3.
        /// </summary>
        Other
    }
}
