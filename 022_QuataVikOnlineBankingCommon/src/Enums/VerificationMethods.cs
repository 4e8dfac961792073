/*
 * Verification methods as int bit flags from 0x1 to 0x100. Passport's value of 256 does not fit in
 * a byte, and Email | Sms gives 3.
 */
using System;

namespace QuataVik.OnlineBanking.Common.Enums
{
    [Flags]
    public enum VerificationMethods
    {
        NotSet = 0,
        Email = 0x1,
        Sms = 0x2,
        UserData = 0x4,
        SecurityProvider = 0x8,
        UsernamePassword = 0x10,
        PersonIdentification = 0x20,
        ClientRegistrationInformation = 0x40,
        PhoneNumberChecked = 0x80,
        Passport = 0x100
    }
}
