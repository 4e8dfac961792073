/*
 * Enums naming implementation kinds, one of them for authentication; in each, NotSet equals zero
 * and so is the default value.
 */
namespace QuataVik.OpenBanking.Api.Common
{
    public enum AuthImplementationType
    {
        NotSet,
        MainApi,
        DemoBank,
        MelvaTor,
        LanreZo
    }

    public enum ImplementationType
    {
        NotSet,
        MainApi,
        OtherBank
    }
}
