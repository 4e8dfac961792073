/*
 * Handles messages over the web API: listing, fetching a new draft, creating, updating, deleting,
 * signing and reading them, along with attachments, history, required signatures and an unread
 * count. All of it runs asynchronously through the shared Client. Update, delete and sign each
 * send a byte-array timestamp Base64-encoded in the X-TimeStamp header. The caller therefore
 * supplies those bytes, and for an update they come from message.TimeStamp.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;
using System.Text;

namespace QuataVik.InternetBank.APIClient;

public class MessageManager : BaseManager
{
    internal MessageManager(Client client) : base(client) {}

    public async Task<List<Message>> GetMessagesAsync(DateTime? dateFrom = null, DateTime? dateTo = null, MessageType type = MessageType.Incoming, string searchText = null)
    {
        // Period is always sent as default(Period), the enum's zero value, whatever the dates are.
        // Null dates and a null search text are still added to the dictionary, and how the client
        // serializes them decides what the server sees.
        var query = new Dictionary<string, object>()
        {
            { "Type", type },
            { "DateFrom", dateFrom },
            { "DateTo", dateTo },
            { "Period", default(Period) },
            { "SearchText", searchText }
        };

        return await client.GetAsync<List<Message>>("messages", true, queryParams: query);
    }

    public async Task<Message> GetNewMessageAsync(Guid? baseMessageId)
    {
        // baseMessageId is passed as a query value, null when there is none. A GET on
        // messages/create returns a Message, while CreateMessageAsync posts to the same path.
        var query = new Dictionary<string, object>() { { "baseMessageId", baseMessageId }};

        return await client.GetAsync<Message>("messages/create", true, queryParams: query);
    }

    public async Task CreateMessageAsync(Message message)
    {
        await client.PostAsync("messages/create", true, postBody: message);
    }

    public async Task UpdateMessageAsync(Message message, bool updateAttachment = true)
    {
        var query = new Dictionary<string, object>()
        {
            { "updateAttachment", updateAttachment }
        };

        // Convert.ToBase64String throws ArgumentNullException if message.TimeStamp is null, before
        // any request is made.
        var headers = new Dictionary<string, string>
        {
            { "X-TimeStamp", Convert.ToBase64String(message.TimeStamp) }
        };

        // The whole message goes in the body, while updateAttachment travels in the query string.
        await client.PostAsync($"messages/{message.MessageId}/update", true, queryParams: query, postBody: message, headers: headers);
    }

    public async Task DeleteMessageAsync(Guid id, byte[] timestamp)
    {
        var headers = new Dictionary<string, string>
        {
            { "X-TimeStamp", Convert.ToBase64String(timestamp) }
        };

        await client.PostAsync($"messages/{id}/delete", true, headers: headers);
    }

    public async Task SignMessageAsync(Guid messageId, byte[] timestamp, string securityProviderChallenge = null, string securityProviderResponse = null)
    {
        // The challenge and token headers are added only when non-empty. X-TimeStamp is always
        // set, so a call without security values still carries the timestamp.
        var headers = new Dictionary<string, string>();

        if (!string.IsNullOrEmpty(securityProviderChallenge))
        {
            headers["X-Challenge"] = securityProviderChallenge;
        }

        if (!string.IsNullOrEmpty(securityProviderResponse))
        {
            headers["X-Token"] = securityProviderResponse;
        }

        headers["X-TimeStamp"] = Convert.ToBase64String(timestamp);

        await client.PostAsync($"messages/{messageId}/sign", true, headers: headers);
    }
        
    public async Task<Challenge> GetSignatureOptionsAsync(List<Guid> messageIds)
    {
        // The id list itself is posted as the body, with no wrapper object.
        return await client.PostAsync<Challenge>("messages/signatureoptions", true, postBody: messageIds);
    }

    public async Task<Message> GetMessageAsync(Guid messageId)
    {
        return await client.GetAsync<Message>($"messages/{messageId}/details", true);
    }
        
    public async Task<List<RequiredSignaturesGroup>> GetRequiredSignaturesForMessageAsync(Guid id)
    {
        return await client.GetAsync<List<RequiredSignaturesGroup>>($"messages/{id}/requiredSignatures", true);
    }

    public async Task<byte[]> GetMessageAttachmentAsync(Guid id)
    {
        // The client returns the attachment as a string, and the bytes handed back are its UTF-8
        // encoding.
        var fileContents = await client.GetAsync($"messages/{id}/attachment", true);
        return Encoding.UTF8.GetBytes(fileContents);
    }

    public async Task<List<MessageHistory>> GetMessageHistoryAsync(Guid id)
    {
        return await client.GetAsync<List<MessageHistory>>($"messages/{id}/history", true);
    }

    public async Task MarkAsReadAsync(Guid id)
    {
        await client.PostAsync($"messages/{id}/markread", true);
    }
        
    public async Task<int> GetUnreadMessagesCountAsync()
    {
        return await client.GetAsync<int>("unreadmessagescount", true);
    }
}
