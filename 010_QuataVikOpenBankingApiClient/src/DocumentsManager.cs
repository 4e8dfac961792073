/*
 * Works on documents of any type: it lists them by filters, reads signature options and history,
 * and signs or deletes one or many by id. Each method wraps its arguments in a params object and
 * posts it to a documents/v1 route through the stored ApiClient. Only Sign reads the raw response
 * envelope; the others return a typed body or nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client;

public class DocumentsManager : BaseManager
{
    private ApiClient _client;

    public DocumentsManager(ApiClient client) : base(client)
    {
        this._client = client;
    }

    /// <summary>
    /// Only the date range is required. Every other filter defaults to null, or to false for
    /// includeCreatorNames, and is copied into the request unchanged.
    /// </summary>
    public async Task<List<DocumentListItem>> GetDocuments(DateTime dateFrom, DateTime dateTo, string number = default,
        string type = default, int? count = default, DocumentState? state = default, decimal? amountFrom = default,
        decimal? amountTo = default, string currency = default, string payerAccount = default,
        string receiver = default, bool includeCreatorNames = false, string category = default)
    {
        var requestParams = new DocumentListItemParams
        {
            Number = number,
            Type = type,
            DateFrom = dateFrom,
            DateTo = dateTo,
            Count = count,
            State = state,
            AmountFrom = amountFrom,
            AmountTo = amountTo,
            Currency = currency,
            PayerAccount = payerAccount,
            Receiver = receiver,
            IncludeCreatorNames = includeCreatorNames,
            Category = category
        };

        return await _client.Post<List<DocumentListItem>>("documents/v1/get-list", true, requestBody: requestParams);
    }

    /// <summary>
    /// The ids list is sent whole, and the options come back as one SignatureOptions object for the
    /// set.
    /// </summary>
    public async Task<SignatureOptions> GetSignatureOptions(List<Guid> ids)
    {
        var requestParams = new GetDocumentSignatureOptionsParams
        {
            Ids = ids
        };

        return await _client.Post<SignatureOptions>("documents/v1/get-signature-options", true,
            requestBody: requestParams);
    }

    /// <summary>
    /// userSignatureMode defaults to Cryptographic, and the challenge and signature strings are
    /// passed through without checks.
    /// </summary>
    public async Task<(string responseCode, string responseMessage)> Sign(Guid docId, string securityProviderChallenge, string signature, byte[] version, UserSignatureMode userSignatureMode = UserSignatureMode.Cryptographic)
    {
         // PostResponse is used so that the response code and message can be returned, while the
         // body itself is typed as object and ignored.
         var response = await _client.PostResponse<object>("documents/v1/sign", true, requestBody: new SignDocumentParams()
        {
            Id = docId,
            SecurityProviderChallenge = securityProviderChallenge,
            Signature = signature,
            Version = version,
            UserSignatureMode = userSignatureMode
        });
        
         return (responseCode: response.ResponseCode, responseMessage: response.Message);
    }

    /// <summary>
    /// Unlike Sign, the group call takes no version bytes and returns the server's
    /// SignedDocumentsResult rather than a code and a message.
    /// </summary>
    public async Task<SignedDocumentsResult> GroupSign(List<Guid> ids, string securityProviderChallenge, string signature, UserSignatureMode userSignatureMode = UserSignatureMode.Cryptographic)
    {
        var requestParams = new SignDocumentsParams
        {
            Ids = ids,
            Signature = signature,
            SecurityProviderChallenge = securityProviderChallenge,
            UserSignatureMode = userSignatureMode
        };
        
        return await _client.Post<SignedDocumentsResult>("documents/v1/group-sign", true,
            requestBody: requestParams);
    }

    public async Task GroupDelete(List<Guid> ids)
    {
        var requestParams = new DeleteDocumentsParams
        {
            Ids = ids
        };
        // The response is read as Object and discarded.
        await _client.Post<Object>("documents/v1/group-delete", true,
            requestBody: requestParams);
    }
    
    public async Task<IEnumerable<DocumentHistory>> GetHistory(Guid id)
    {
        var requestParams = new GetDocumentHistoryParams
        {
            Id = id
        };
        
        return await _client.Post<IEnumerable<DocumentHistory>>("documents/v1/get-history", true, requestBody: requestParams);
    }
}
