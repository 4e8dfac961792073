/*
 * Recommendation with int backing; Fast is 0, so it is the default.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum StatementGenerationRecommendation
    {
        Fast = 0,
        Slow,
        AlreadyExists
    }
}
