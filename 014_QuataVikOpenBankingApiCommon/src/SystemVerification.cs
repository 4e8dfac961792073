/*
 * Verification request data: its purpose, process type and a code that starts empty.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Common
{
    public class SystemVerification
    {
        public SystemVerificationPurposes Purpose { get; set; }
        public VerificationProcessType ProcessType { get; set; }
        public string Code { get; set; } = string.Empty;
    }
}
