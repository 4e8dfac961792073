namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Systems a client may use, numbered implicitly from 1 after NotSet, so inserting a member shifts
/// every later value.
/// </summary>
public enum ClientSystemType : byte
{
    NotSet = 0,
    ASBank,
    ASEnterprise,
    ASHumanResourceManagement,
    ASAccountant,
    ASBookkeeper,
    ASSalesManagement,
    ASOrderApplication,
    ASTrade,
    ASShop,
    ASMarketPlace,
    ASFinMobile,
}
