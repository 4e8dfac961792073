/*
 * Records and requests for managing bank operator accounts. They cover the operator row with its
 * login and lockout timestamps, audit log entries, and create, update and reset shapes; the create
 * and reset replies return a temporary password. Create and update requests share one set of
 * rules. Attributes check presence and length, and Validate checks the format of the IP and the
 * bank code.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Text.RegularExpressions;

namespace QuataVik.OpenBanking.Api.Common;

public class BankOperator
{
    public int Id { get; set; }
    public string Username { get; set; } = string.Empty;
    public string Ip { get; set; } = string.Empty;
    public string BankCode { get; set; } = string.Empty;
    public bool IsPasswordTemporary { get; set; }
    public bool IsDeleted { get; set; }
    public int FailedLoginAttempts { get; set; }
    /// <summary>
    /// All timestamps here are nullable, so an operator with no lockout, failed login, login or
    /// password change holds null rather than a minimum date.
    /// </summary>
    public DateTime? LockoutEndUtc { get; set; }
    public DateTime? LastFailedLoginUtc { get; set; }
    public DateTime? LastLoginUtc { get; set; }
    public DateTime? LastPasswordChangedUtc { get; set; }
}

public sealed class BankOperatorAuditLogItem
{
    public long Id { get; set; }
    public int? UserId { get; set; }
    public Guid? SessionId { get; set; }
    public ReportAuditActorType ActorType { get; set; }
    public string ActorId { get; set; }
    public string EventType { get; set; } = string.Empty;
    public bool Success { get; set; }
    public string IpAddress { get; set; }
    public string Details { get; set; }
    public DateTime DateUtc { get; set; }
}

public class CreateBankOperatorResponse
{
    public required BankOperator User { get; set; }
    public required string TemporaryPassword { get; set; }
}

public class CreateBankOperatorParams : IValidatableObject
{
    [Required]
    [MaxLength(200)]
    public required string Username { get; set; }

    [Required]
    [MaxLength(45)]
    public required string Ip { get; set; }

    [Required]
    [MaxLength(3)]
    public required string BankCode { get; set; }

    public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext)
    {
        if (!IPAddress.TryParse(Ip, out _))
        {
            yield return new System.ComponentModel.DataAnnotations.ValidationResult("Ip must be a valid IPv4 or IPv6 address.", new[] { nameof(Ip) });
        }

        // Requires exactly three ASCII digits: "042" passes, while "42" and "04a" fail with the
        // message below.
        if (!Regex.IsMatch(BankCode, "^[0-9]{3}$"))
        {
            yield return new System.ComponentModel.DataAnnotations.ValidationResult("BankCode must consist of 3 digits.", new[] { nameof(BankCode) });
        }
    }
}

public class UpdateBankOperatorParams : IValidatableObject
{
    [Required]
    [MaxLength(200)]
    public required string Username { get; set; }

    [Required]
    [MaxLength(45)]
    public required string Ip { get; set; }

    [Required]
    [MaxLength(3)]
    public required string BankCode { get; set; }

    /// <summary>
    /// These are the same checks as in CreateBankOperatorParams.Validate, so a change to one rule
    /// set needs the same change here.
    /// </summary>
    public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext)
    {
        if (!IPAddress.TryParse(Ip, out _))
        {
            yield return new System.ComponentModel.DataAnnotations.ValidationResult("Ip must be a valid IPv4 or IPv6 address.", new[] { nameof(Ip) });
        }

        if (!Regex.IsMatch(BankCode, "^[0-9]{3}$"))
        {
            yield return new System.ComponentModel.DataAnnotations.ValidationResult("BankCode must consist of 3 digits.", new[] { nameof(BankCode) });
        }
    }
}

public class ResetBankOperatorResponse
{
    public int UserId { get; set; }
    public required string TemporaryPassword { get; set; }
}
