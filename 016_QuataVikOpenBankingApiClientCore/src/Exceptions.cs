/*
 * Defines the exceptions raised for failed API calls and the JSON shapes used to read response
 * bodies. ApiException carries the HTTP status, the raw body text and the API's response code.
 * Each subclass fixes the status, so callers can catch by a specific status or by the base type.
 * Response<T> is the envelope replies are read into, and ValidationProblemDetails is the fallback
 * shape tried for 400 replies that lack a response code.
 */
using System.Net;
using System.Text.Json;
using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client.Core;

public class ApiException : Exception
{
    public ApiException(HttpStatusCode statusCode, string content, string responseCode, string message, Exception? innerException = null)
        : base(message, innerException)
    {
		StatusCode = statusCode;
        Content = content;
        ResponseCode = responseCode;
    }

    /// <summary>
    /// Leaves ResponseCode and Message empty; BaseClient uses it when no typed exception applies or
    /// no envelope could be read.
    /// </summary>
    public ApiException(HttpStatusCode statusCode, string content)
        : this(statusCode, content, string.Empty, string.Empty)
    {
    }

    public HttpStatusCode StatusCode { get; private set; }

    public string Content { get; private set; }

    public string ResponseCode { get; private set; } = "";
}

public class BadRequestException : ApiException
{
    public BadRequestException(string content)
        : base(HttpStatusCode.BadRequest, content)
    {
    }

    public BadRequestException(string responseCode, string content, string message)
        : base(HttpStatusCode.BadRequest, content, responseCode, message)
    {
    }    
}

public class UnauthorizedException : ApiException
{
    public UnauthorizedException(string content)
        : base(HttpStatusCode.Unauthorized, content)
    {
    }

    public UnauthorizedException(string responseCode, string content,string message)
        : base(HttpStatusCode.Unauthorized, content, responseCode, message)
    {
    }
}

public class NotFoundException : ApiException
{
    public NotFoundException(string content)
        : base(HttpStatusCode.NotFound, content)
    {
    }

    public NotFoundException(string responseCode, string content, string message)
        : base(HttpStatusCode.NotFound, content, responseCode, message)
    {
    }
}

/// <summary>
/// Derives from NotFoundException, so it reports status 404 and is caught by handlers for
/// NotFoundException.
/// </summary>
public class ActionNotSupportedException : NotFoundException
{
    public ActionNotSupportedException(string content)
        : base(content)
    {

    }

    public ActionNotSupportedException(string responseCode, string content, string message)
        : base(responseCode, content, message)
    {

    }
}

public class ForbiddenException : ApiException
{
    public ForbiddenException(string content)
        : base(HttpStatusCode.Forbidden, content)
    {
    }

    public ForbiddenException(string responseCode, string content, string message)
        : base(HttpStatusCode.Forbidden, content, responseCode, message)
    {
    }
}


public class ValidationException : BadRequestException
{
    public ValidationException(ValidationResult validationResult, string responseCode, string content, string message)
        : base(responseCode, content, message)
    {
        ValidationResult = validationResult;
    }
    public ValidationResult ValidationResult { get; private set; }

    /// <summary>
    /// Builds one line per field error in the form "Field -&gt; Reason (Message)"; an empty error
    /// list gives an empty string.
    /// </summary>
    public string GetDetails()
    {
        var sb = new System.Text.StringBuilder();
        foreach (var item in ValidationResult.FieldErrors)
        {
            sb.AppendLine($"{item.Field} -> {item.Reason} ({item.Message})");
        }

        return sb.ToString();
    }
}


public class UnexpectedException : ApiException
{
    public UnexpectedException(HttpStatusCode statusCode, string content)
        : base(statusCode, content)
    {

    }

    public UnexpectedException(HttpStatusCode statusCode, string content, string message)
        : base(statusCode, content, string.Empty, message)
    {
    }
}

   
/// <summary>
/// ResponseCode and Message describe the outcome and Value holds the payload; any of the three may
/// be absent in the JSON and then stays null.
/// </summary>
public class Response<T>
{
    public string? ResponseCode { get; set; }

    public string? Message { get; set; }

    public T? Value { get; set; }
}

public class ValidationProblemDetails
{
    public string? Title { get; set; }

    /// <summary>
    /// Title has no attribute and is matched through the case-insensitive options BaseClient uses
    /// when deserializing this type.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("errors")]
    public IDictionary<string, string[]>? Errors { get; set; }
}

public class ClientVersionException : ForbiddenException
{
    /// <summary>
    /// Fixes the response code unsupported_version and status 403, taking only the raw body.
    /// </summary>
    public ClientVersionException(string content) : base("unsupported_version", content, "The installed version of the client is outdated")
    {
    }
}
