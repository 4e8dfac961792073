/*
 * Request bodies for report login and token refresh, plus password policy constants. Members
 * combine data annotations with the required modifier, so they must be set at construction and are
 * also checked by annotation validation.
 */
using System.ComponentModel.DataAnnotations;

namespace QuataVik.OpenBanking.Api.Common
{
    public class ReportLoginParams
    {
        [Required, MaxLength(200)] public required string Username { get; set; }
        [Required, MaxLength(200)] public required string Password { get; set; }
    }

    public class ReportRefreshTokenParams
    {
        [Required] public required string RefreshToken { get; set; }
    }

    public static class ReportPasswordPolicyConstants
    {
        /// <summary>
        /// MaxLength 200 matches the 200 cap on the login fields.
        /// </summary>
        public const int MinLength = 8;
        public const int MaxLength = 200;
        public const bool RequireUppercase = true;
        public const bool RequireLowercase = true;
        public const bool RequireDigit = true;
        public const bool MustDifferFromCurrentPassword = true;
    }
}
