namespace QuataVik.SME.Trade.Host;

/// <summary>
/// Contract types of the key that is logged in, as LoginService.ContractType holds them. 1 is the
/// shop contract: the options window tests the same value, and the main window titles it with the
/// shop's program name.
/// </summary>
internal static class ContractType
{
    public const byte Trial = 1;
    public const byte StoreTrial = 2;
}
