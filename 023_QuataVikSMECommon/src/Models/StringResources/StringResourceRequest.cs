/*
 * Asks for a string resource by its caption id.
 */
namespace QuataVik.SME.Common.Models.StringResources;

public class StringResourceRequest
{
    public string CaptionId { get; set; }
}
