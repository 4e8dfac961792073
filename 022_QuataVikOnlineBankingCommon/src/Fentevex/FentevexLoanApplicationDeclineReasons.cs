/*
 * Reasons a loan application was declined; NotSet is 0, the enum's default value.
 */
namespace QuataVik.OnlineBanking.Common.Fentevex;

public enum FentevexLoanApplicationDeclineReasons
{
    NotSet,

    RejectedDueToIneligibility,
    VisitBank
}
