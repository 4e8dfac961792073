/*
 * Byte-backed system kinds with gaps at 4 and 7 and jumps to 99 and 100. Casting an unlisted byte
 * such as 4 gives a value with no name.
 */
namespace QuataVik.OpenBanking.Api.Common
{
    public enum SystemType : byte
    {
        NotSet = 0,
        ASAccountant = 1,
        ASBookkeeper = 2,
        ASTrade = 3,
        ASMarketPlace = 5,
        ASSalesManagement = 6,
        ASFinMobile = 8,
        ASEnterprise = 99,
        Other = 100,
    }
}
