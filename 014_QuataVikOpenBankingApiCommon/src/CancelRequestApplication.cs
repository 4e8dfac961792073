namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Cancel request application.
/// </summary>
public class CancelRequestApplication : Application
{
    /// <summary>
    /// Application target (document) ID.
    /// </summary>
    public Guid TargetId { get; set; }
}
