using System.ComponentModel;
namespace QuataVik.OpenBanking.Api.Common;
/// <summary>
/// Parameter model for the method ApiServices.GetDocumentSignatureOptions.
/// </summary>
public class GetDocumentSignatureOptionsParams
{
    /// <summary>
    /// Payments IDs.
    /// </summary>
    [DefaultValue("")]
    public List<Guid> Ids { get; set; }
}
