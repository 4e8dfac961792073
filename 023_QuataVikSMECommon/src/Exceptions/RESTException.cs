/*
 * An exception carrying HTTP error details: an optional numeric Code, a Title, a FieldName, and a
 * StatusCode that stays BadRequest unless a constructor sets it.
 */
using System.Net;

namespace QuataVik.SME.Common.Exceptions;

public class RESTException : Exception
{
    public int? Code { get; set; } = null;
    public string Title { get; set; } = null;
    public string FieldName { get; set; } = null;
    public HttpStatusCode StatusCode { get; set; } = HttpStatusCode.BadRequest;

    public RESTException()
        : base()
    {
    }

    public RESTException(string message)
        : base(message)
    {
    }

    public RESTException(string message, string fieldName)
        : this(message)
    {
        FieldName = fieldName;
    }

    public RESTException(string message, HttpStatusCode statusCode)
        : this(message)
    {
        StatusCode = statusCode;
    }

    /// <summary>
    /// Chains through the status constructor and then the message constructor, so the message,
    /// status and code are all set.
    /// </summary>
    public RESTException(string message, HttpStatusCode statusCode, int? code)
        : this(message, statusCode)
    {
        Code = code;
    }

    /// <summary>
    /// This constructor keeps the BadRequest default status.
    /// </summary>
    public RESTException(string message, Exception inner)
        : base(message, inner)
    {
    }
}
