namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Failure result of creating a user from a template; ClientNotFound has the value zero.
/// </summary>
public enum CreateUserFromTemplateFailedResult : byte
{
    ClientNotFound
}
