/*
 * Shows a UI request for a Guid and returns its result. The optional customUIRequest maps int keys
 * to JsonElement transforms and defaults to null.
 */
using QuataVik.SME.Common.Models.UIRequests;
using System.Text.Json;

namespace QuataVik.SME.Core.UI.Services;

public interface IUIRequestService
{
    UIRequestResult ShowAndGetResult(UIRequestData uiRequestData, Guid guid, Dictionary<int, Func<JsonElement, JsonElement>> customUIRequest = null);
}
