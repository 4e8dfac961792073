/*
 * Whether a bond bears interest. NotSet is the default value 0.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum BondIssuanceType : byte
    {
        NotSet = 0,
        NonInterestBearing = 1,
        InterestBearing = 2
    }
}
