/*
 * Flags byte recording which signature checks passed; a value equals Valid (7) only when all three
 * bits 1, 2 and 4 are set.
 */
using System;

namespace QuataVik.OnlineBanking.Common;

/// <summary>
/// Document signature validity
/// </summary>
[Flags]
public enum FileSignatureValidity : byte
{
    NotSet = 0,
    SignatureIsValid = 1,
    TimeStampIsValid = 2,
    CertificateIsValid = 4,
    Valid = FileSignatureValidity.SignatureIsValid | FileSignatureValidity.TimeStampIsValid | FileSignatureValidity.CertificateIsValid
}
