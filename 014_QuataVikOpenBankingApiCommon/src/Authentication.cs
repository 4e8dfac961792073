/*
 * Request and reply shapes for signing in. Client credentials and an authentication code go in,
 * and the reply carries a status, access and refresh tokens, second-factor setup and the signed-in
 * Identity. Username on the reply is read through Identity rather than stored, so it is null until
 * Identity is set. Refreshing trades a refresh token and login mode for a new access token. A
 * separate pair of shapes asks for a password hash count by username. None of the types holds
 * logic beyond derived read-only properties.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;

namespace QuataVik.OpenBanking.Api.Common;

public class AuthenticationParams
{
    public required string ClientId { get; set; }
    public required string Secret { get; set; }
    public required string AuthenticationCode { get; set; }
}

public class AuthenticationResult
{
    public AuthenticationStatus Status { get; set; }
    public string AccessToken { get; set; } = string.Empty;
    public string RefreshToken { get; set; } = string.Empty;
    public string SecurityProvider { get; set; }
    public int SecurityProviderCodeLength { get; set; }
    /// <summary>
    /// A null-conditional read: it yields null when Identity is null and otherwise the identity's
    /// Username. It has no setter, so it cannot differ from Identity.Username.
    /// </summary>
    public string Username => Identity?.Username;
    public string AuthenticationMode { get; set; }
    public string TokenSerial { get; set; }
    public string Challenge { get; set; }
    public string OtpDescription { get; set; }
    /// <summary>
    /// Separate from Identity.ChangePasswordReason; nothing here copies one into the other.
    /// </summary>
    public ChangePasswordReason ChangePasswordReason { get; set; }
    public SystemVerification SystemVerification { get; set; }
    public Identity Identity { get; set; }
}

public class Identity
{
    public int UserId { get; set; }
    public string Username { get; set; } = string.Empty;
    public string ClientCode { get; set; }
    public string ClientName { get; set; }
    public ClientStatus ClientStatus { get; set; }
    public string ClientGroup { get; set; }
    public string FullName { get; set; } = string.Empty;
    public DateTime? LastLoginDate { get; set; }
    public string LastIpAddress { get; set; } = string.Empty;
    public DateTime? LastPasswordChangeDate { get; set; }
    public bool MustChangePassword { get; set; }
    public ChangePasswordReason ChangePasswordReason { get; set; }
    public bool MustActivateSecurityProvider { get; set; }
    /// <summary>
    /// Kept for older clients; it is true whenever UpdateContactData is anything other than Disabled.
    /// </summary>
    [Obsolete("Use UpdateContactData instead, when mobile min version is 8.9.0.")]
    public bool MustUpdateContactData => UpdateContactData != ClientDataUpdateType.Disabled;
    /// <summary>
    /// Follows the same rule as MustUpdateContactData: it is true for any UpdatePassportData value
    /// other than Disabled. Because it is get-only, Newtonsoft writes it to JSON but skips it when
    /// reading, so only UpdatePassportData carries the state.
    /// </summary>
    [Obsolete("Use UpdatePassportData instead, when mobile min version is 8.9.0.")]
    public bool MustUpdatePassportData => UpdatePassportData != ClientDataUpdateType.Disabled;
    /// <summary>
    /// These two enum values are the stored state behind the two derived flags above; set these,
    /// not the flags.
    /// </summary>
    [JsonProperty]
    public ClientDataUpdateType UpdateContactData { get; set; }
    [JsonProperty]
    public ClientDataUpdateType UpdatePassportData { get; set; }
    public string SecurityProvider { get; set; } = string.Empty;
    public bool ActivateSecurityProviderOnLogin { get; set; }
    /// <summary>
    /// Starts as an empty list, as Permissions does, so both can be enumerated without a null check
    /// when nothing is assigned.
    /// </summary>
    public List<string> AllowedSecurityProviders { get; set; } = new List<string>();
    public string PhoneNumber { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public string Passport { get; set; } = string.Empty;
    public string ClientPhoneNumber { get; set; } = string.Empty;
    public string ClientEmail { get; set; } = string.Empty;
    public string TaxCode { get; set; }
    public string SocialCard { get; set; }
    public DateTime BirthDate { get; set; }
    public bool AllowUserVerificationBySMS { get; set; }
    public bool AllowUserVerificationByEmail { get; set; }
    public bool IsSecurityProviderRequired { get; set; }
    public bool CanChangeSecurityProvider { get; set; }
    public bool IsSubuser { get; set; }
    public IList<string> Permissions { get; set; } = new List<string>();
    public string TokenSerial { get; set; } = string.Empty;
    public DevicePushAuthenticationStatus DevicePushAuthenticationStatus { get; set; }
    public bool IsLimited { get; set; }
    public bool IsClientViewOnly { get; set; }
    public string PartnershipStatus { get; set; } = string.Empty;
}

public class AuthenticateWithSecondFactorParams : UserProcessActionParams
{
    public string OTP { get; set; } = string.Empty;
    public bool IsOtpGeneratorIntegrated { get; set; }
}

public class PasswordHashCountParams
{
    public string Username { get; set; } = string.Empty;
}

public class RefreshParams
{
    public string RefreshToken { get; set; } = string.Empty;
    public EasyLoginMode LoginMode { get; set; }
}

public class PasswordHashCountData
{
    public int PasswordHashCount { get; set; }
}

public class RefreshData
{
    public string AccessToken { get; set; } = string.Empty;
    /// <summary>
    /// Unlike AccessToken, it has no initializer, so it stays null unless a new refresh token is
    /// supplied.
    /// </summary>
    public string RefreshToken { get; set; }
}
