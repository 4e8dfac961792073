/*
 * Task reward kinds: NoReward 0, which is the default, and Money 1.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum UserTaskRewardType : byte
    {
        NoReward = 0,
        Money
    }
}
