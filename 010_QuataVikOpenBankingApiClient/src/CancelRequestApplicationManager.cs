/*
 * Adds a GetNew overload for cancel request applications on top of the typed document manager,
 * which supplies the details, edit and save calls.
 */
using System;
using System.Threading.Tasks;
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client;

public class CancelRequestApplicationManager : DocumentManager<CancelRequestApplication, CancelRequestApplicationDetails,
    CancelRequestApplicationForEdit>
{
    private ApiClient _client;

    public CancelRequestApplicationManager(ApiClient client) : base(client)
    {
        this._client = client;
    }

    public async Task<CancelRequestApplicationForEdit> GetNew(GetNewCancelRequestApplicationParams requestParams)
    {
        // Only TemplateId and TargetId are copied into a fresh params object, and a null
        // requestParams throws before any request is made. The route resolves to
        // cancel-request-application/v2/get-new.
        return await _client.Post<CancelRequestApplicationForEdit>($"{GetControllerName()}/v2/get-new", true,
            requestBody: new GetNewCancelRequestApplicationParams
            {
                TemplateId = requestParams.TemplateId,
                TargetId = requestParams.TargetId
            });
    }
}
