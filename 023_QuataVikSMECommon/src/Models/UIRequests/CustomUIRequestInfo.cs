/*
 * UI request source whose payload is an arbitrary JsonElement.
 */
using System.Text.Json;

namespace QuataVik.SME.Common.Models.UIRequests;

public class CustomUIRequestInfo : UIRequestSourceBase
{
    public JsonElement Data { get; set; }
}
