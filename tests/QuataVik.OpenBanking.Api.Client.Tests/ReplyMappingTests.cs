/*
 * Checks how ApiClient turns HTTP replies into results and exceptions, using a handler that
 * answers every request with one fixed status and body. Error replies are mapped by status and by
 * the body's responseCode to typed exceptions that keep the raw body. The handler's request log
 * shows that each call went out once and to which route.
 */
using System.Net;
using System.Text;
using QuataVik.OpenBanking.Api.Client;
using QuataVik.OpenBanking.Api.Client.Core;
using QuataVik.OpenBanking.Api.Common;
using Xunit;

namespace QuataVik.OpenBanking.Api.Client.Tests;

public class ReplyMappingTests
{
    /// <summary>Answers every request with one status and body, and keeps the requests it saw.</summary>
    sealed class Reply(HttpStatusCode status, string body) : HttpMessageHandler
    {
        /// <summary>
        /// Path and body of each request in the order sent, with an empty body when the request has
        /// no content.
        /// </summary>
        public List<(string Path, string Body)> Requests { get; } = new();

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Requests.Add((request.RequestUri!.AbsolutePath, request.Content == null ? "" : await request.Content.ReadAsStringAsync(cancellationToken)));
            return new HttpResponseMessage(status) { Content = new StringContent(body, Encoding.UTF8, "application/json") };
        }
    }

    /// <summary>
    /// The handler sits inside the HttpClient the client uses, so every call gets the fixed reply
    /// without touching the network.
    /// </summary>
    static ApiClient Client(Reply reply) => new("http://127.0.0.1/auth/", "http://127.0.0.1/api", "id", "secret", new HttpClient(reply));

    /// <summary>
    /// The same code can map differently by status. not_supported under 404 and
    /// action_not_supported under 403 both give ActionNotSupportedException. operation_not_allowed
    /// gives BadRequestException under 400 and ForbiddenException under 403. A non-JSON gateway
    /// page falls back to the base ApiException.
    /// </summary>
    [Theory]
    [InlineData(HttpStatusCode.BadRequest, """{"responseCode":"operation_not_allowed","message":"No"}""", typeof(BadRequestException))]
    [InlineData(HttpStatusCode.BadRequest, """{"responseCode":"validation_failed","message":"No"}""", typeof(BadRequestException))]
    [InlineData(HttpStatusCode.Unauthorized, """{"responseCode":"unauthorized"}""", typeof(UnauthorizedException))]
    [InlineData(HttpStatusCode.NotFound, """{"responseCode":"not_supported"}""", typeof(ActionNotSupportedException))]
    [InlineData(HttpStatusCode.NotFound, """{"responseCode":"not_found"}""", typeof(NotFoundException))]
    [InlineData(HttpStatusCode.Forbidden, """{"responseCode":"unsupported_version"}""", typeof(ClientVersionException))]
    [InlineData(HttpStatusCode.Forbidden, """{"responseCode":"action_not_supported"}""", typeof(ActionNotSupportedException))]
    [InlineData(HttpStatusCode.Forbidden, """{"responseCode":"operation_not_allowed"}""", typeof(ForbiddenException))]
    [InlineData(HttpStatusCode.InternalServerError, """{"responseCode":"internal_server_error"}""", typeof(UnexpectedException))]
    [InlineData(HttpStatusCode.BadGateway, "<html>Bad gateway</html>", typeof(ApiException))]
    public async Task AnErrorReplyBecomesItsTypedExceptionWithoutARetry(HttpStatusCode status, string body, Type expected)
    {
        var reply = new Reply(status, body);

        // ThrowsAnyAsync accepts any ApiException subclass, so the exact type is checked
        // separately.
        var ex = await Assert.ThrowsAnyAsync<ApiException>(() => Client(reply).BankManager.GetBanks());

        Assert.Equal(expected, ex.GetType());
        Assert.Equal(body, ex.Content);
        // Only one request is logged, so an error reply is not retried.
        Assert.Single(reply.Requests);
    }

    [Fact]
    public async Task AValidationReplyCarriesItsFieldErrorsWithCapitalisedNames()
    {
        var reply = new Reply(HttpStatusCode.BadRequest, """
            {"responseCode":"validation_failed","message":"Check the payment","value":{"type":1,"fieldErrors":[
              {"collection":"rows","field":"amount","field2":"","reason":"required","message":"Amount is required"}]}}
            """);

        // The same validation_failed code that gives BadRequestException in the GetBanks case
        // arrives here with field errors in value, and surfaces as ValidationException.
        var ex = await Assert.ThrowsAsync<ValidationException>(() => Client(reply).LocalPaymentManager.Create(new LocalPayment()));

        Assert.Equal(("validation_failed", "Check the payment"), (ex.ResponseCode, ex.Message));
        var error = Assert.Single(ex.ValidationResult.FieldErrors);
        // Lower-case collection and field names come back capitalised, and an empty Field2 stays
        // empty.
        Assert.Equal(("Rows", "Amount", ""), (error.Collection, error.Field, error.Field2));
        // GetDetails writes each field error as Field -> reason (message), followed by a newline.
        Assert.Equal("Amount -> required (Amount is required)" + Environment.NewLine, ex.GetDetails());
    }

    [Fact]
    public async Task DocumentCallsGoToTheRouteNamedAfterTheModel()
    {
        var targetId = Guid.NewGuid();
        // One reply serves all three calls, and its model carries the target ID.
        var reply = new Reply(HttpStatusCode.OK, "{\"value\":{\"model\":{\"targetId\":\"" + targetId + "\"}}}");
        var client = Client(reply);

        var application = await client.CancelRequestApplicationManager.GetNew(new GetNewCancelRequestApplicationParams { TargetId = targetId });
        await client.CancelRequestApplicationManager.Create(application.Model);
        await client.LocalPaymentManager.GetDetails(targetId);

        // Each route is the api base path, then the model's name in kebab case, a version segment,
        // and the action, also in kebab case.
        Assert.Equal(new[] { "/api/cancel-request-application/v2/get-new", "/api/cancel-request-application/v2/create", "/api/local-payment/v1/get-details" },
            reply.Requests.Select(r => r.Path));
        // Create sends the model returned by GetNew, so its body carries the target ID.
        Assert.Contains(targetId.ToString(), reply.Requests[1].Body);
    }
}
