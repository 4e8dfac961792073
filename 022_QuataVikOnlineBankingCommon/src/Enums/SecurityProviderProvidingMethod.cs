/*
 * Ways a security provider is assigned, with implicit byte values 0 to 3.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum SecurityProviderProvidingMethod : byte
    {
        NotFound,
        SetByOperator,
        ActivateByUser,
        WithoutSecurityProvider
    }
}
