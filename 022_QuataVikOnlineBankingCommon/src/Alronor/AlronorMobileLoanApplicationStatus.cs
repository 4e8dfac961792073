/*
 * Loan application statuses as bytes, numbered implicitly from New = 0, so ReCreate is 8.
 */
namespace QuataVik.OnlineBanking.Common.Alronor;

/// <summary> DB value - [BND_TO_STR].[EVC_MobileLoanApplicationStatus] </summary>
public enum AlronorMobileLoanApplicationStatus : byte
{
    New = 0,

    Pending,

    ScoreApproved,

    Confirmed,

    ClientRejected,

    OTPApproved,

    Approved,

    Rejected,

    ReCreate
}
