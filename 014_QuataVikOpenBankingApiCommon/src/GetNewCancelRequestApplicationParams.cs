namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Parameter model for the method ApiServices.GetNewCancelRequestApplication.
/// </summary>
public class GetNewCancelRequestApplicationParams : GetNewSignableObjectParams
{
    /// <summary>
    /// Document that is to be canceled.
    /// </summary>
    public Guid TargetId { get; set; }
}
