/*
 * Holds a service error body and turns it into an exception that keeps the HTTP status together
 * with the error's user code and severity.
 */
using Newtonsoft.Json;

namespace QuataVik.b2b.V2;

public class ErrorResponse
{
    public string UserMessage { get; set; }

    public string InternalMessage { get; set; }

    /// <summary>
    /// The JSON field is named UserErrorCode but is exposed here as UserCode.
    /// </summary>
    [JsonProperty("UserErrorCode")]
    public int UserCode { get; set; }

    public int Severity { get; set; }

    /// <summary>
    /// Prefers the user-facing text and falls back to InternalMessage when UserMessage is null or
    /// empty.
    /// </summary>
    public override string ToString()
    {
        if (!string.IsNullOrEmpty(this.UserMessage))
            return UserMessage;
        return InternalMessage;
    }
}

public class B2BException : System.Exception
{
    public int StatusCode { get; private set; }
    public int UserCode { get; private set; }
    public int Severity { get; private set; }

    public B2BException(string message, System.Net.HttpStatusCode statusCode, System.Exception innerException)
        : base(message, innerException)
    {
        StatusCode = (int)statusCode;
        UserCode = 0;
        Severity = 0;
    }

    /// <summary>
    /// When a user message exists, it becomes Message and the internal text is wrapped as
    /// InnerException. Otherwise the internal text becomes Message and there is no inner exception.
    /// </summary>
    public B2BException(ErrorResponse error, System.Net.HttpStatusCode statusCode) :
        base(string.IsNullOrEmpty(error.UserMessage) ? error.InternalMessage : error.UserMessage,
            !string.IsNullOrEmpty(error.UserMessage) ?
            new System.Exception(error.InternalMessage) : null)
    {
        StatusCode = (int)statusCode;
        UserCode = error.UserCode;
        Severity = error.Severity;
    }
}
