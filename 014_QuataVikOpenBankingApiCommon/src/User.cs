/*
 * Parameters that carry a verification code as text and expose a parsed Guid view of it, and a
 * user info record.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.OpenBanking.Api.Common
{
    public class UserProcessActionParams
    {
        public string SystemVerificationCode { get; set; } = string.Empty;

        /// <summary>
        /// Parses the code on every read. Text that does not parse as a Guid yields Guid.Empty; for
        /// example "abc" returns the all-zero Guid.
        /// </summary>
        internal Guid SystemVerificationCodeGuid
        {
            get
            {
                if (!Guid.TryParse(SystemVerificationCode, out var code))
                {
                    code = Guid.Empty;
                }
                return code;
            }
        }
    }

    public class UserInfo
    {
        public Guid Id { get; set; }

        public string? Email { get; set; }

        public string? Name { get; set; }

        public bool IsIntegrationService { get; set; }

        public bool IsQuataVikMobileApp { get; set; }

        /// <summary>
        /// Starts as an empty list, not null.
        /// </summary>
        public List<int> AcsRoles { get; set; } = new List<int>();
    }
}
