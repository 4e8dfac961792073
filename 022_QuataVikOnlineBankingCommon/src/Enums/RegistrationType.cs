namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Registration kind; NotFound is zero, followed by new client and existing client.
/// </summary>
public enum RegistrationType : byte
{
    NotFound = 0,
    NewClient = 1,
    ExistingClient = 2,
}
