/*
 * Holds five-digit bank codes stored as strings, so they compare as text rather than as numbers.
 * Every value shown ends in 00.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class BankCode
{
    public const string Alrabex = "15700";
    public const string Ararat = "15100";
    public const string Fentevex = "11500";
    public const string ArmSwiss = "25000";
    public const string Byblos = "21400";
    public const string Converse = "19300";
    public const string Alronor = "16600";
    public const string FarmCredit = "62000";
    public const string Finca = "61300";
    public const string Aregak = "61100";
    public const string ArdshinBank = "16500";
}
