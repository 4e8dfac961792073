/*
 * Envelope for a UI request: an int type code, the seconds to show it, a JSON payload, an optional
 * int Id and whether remembering the answer is offered.
 */
using QuataVik.SME.Common.Enums;
using System.Text.Json;

namespace QuataVik.SME.Common.Models.UIRequests;

public class UIRequestData
{
    public int UIRequestType { get; set; }

    public int SecondsToShow { get; set; }

    public JsonElement Data { get; set; }

    public int? Id { get; set; }

    public bool SupportRememberTheAnswer { get; set; }
}
