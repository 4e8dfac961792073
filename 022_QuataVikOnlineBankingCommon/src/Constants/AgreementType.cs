/*
 * Holds short string codes for agreement kinds. A prefix test on D matches both Deposit and Bond,
 * and one on C matches Credit and every other C code.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class AgreementType
{
    public const string Credit = "C";
    public const string Deposit = "D";
    public const string Bond = "DP";
    public const string Overdraft = "C3";
    public const string Leasing = "C4";
    public const string Factoring = "C5";
    public const string Line = "C1";
    public const string Letter = "CL";
    public const string Guarantee = "M2";
}
