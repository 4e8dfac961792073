/*
 * Loan application states numbered 0 to 8 explicitly; New (0) is the enum's default value.
 */
namespace QuataVik.OnlineBanking.Common.Fentevex;

public enum FentevexLoanApplicationStatus
{
    New = 0,

    Pending = 1,

    SetConditions = 2,

    ActualPercentCheck = 3,

    Sign = 4,

    InProcess = 5,

    Confirmed = 6,

    Rejected = 7,

    ClientCanceled = 8,
}
