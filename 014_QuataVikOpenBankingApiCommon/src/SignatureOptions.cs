namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Available signature methods.
/// </summary>
public class SignatureOptions
{
    /// <summary>
    /// Signature method description.
    /// </summary>
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// To be comprehensive, this data also has to be provided if the type is 'None'. <br />
    /// If the type is challenge-response as is OTP, then the challenge in plain text has to be returned as well. <br />
    /// If the type is challenge-response as is Token, the challenge will contain base64-encoded concatenation of X.509 certificate-thumbprint and a one-time challenge. The latter has to be saved in the session for concurrency control - as mentioned in the "Sign a document" method requirement. <br />
    /// </summary>
    public string Challenge { get; set; } = string.Empty;

    /// <summary>
    /// If defined, then the payment/payments will be confirmed by the selected method instead of the default one (defined in <see cref="UserCardValidationHashAlgorithmIntegration.SecureValidationMethod(OnlineBanking.Common.Enums.UserSignatureMode, string)"/>).
    /// </summary>
    public string SecurityProvider { get; set; } = string.Empty;

    /// <summary>
    /// Hash for a local PKI token, preselected by <see cref="UserCardValidationHashAlgorithmIntegration.SecureValidationMethod(OnlineBanking.Common.Enums.UserSignatureMode, string)"/>, <see cref="UserCardValidationHashAlgorithmIntegration.GetModulusHash(string)"/>
    /// </summary>
    public string TokenSerial { get; set; } = string.Empty;

    /// <summary>
    /// E.g. "Sign", "Secure", "None".
    /// </summary>
    public string SignatureMode { get; set; } = string.Empty;

    /// <summary>
    /// Model for <see cref="ApiServices.GetDocumentSignatureOptions"/>.
    /// </summary>
    public int SecurityProviderCodeLength { get; set; } = 0;
}
