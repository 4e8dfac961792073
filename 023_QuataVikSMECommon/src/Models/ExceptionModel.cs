/*
 * Bundles an error's HTTP status, message, optional numeric code and stack trace with field and
 * detail information, so the error can be passed on as data.
 */
using QuataVik.SME.Common.Models.Error;
using System.Net;

namespace QuataVik.SME.Common.Models;

public class ExceptionModel
{
    public int? Code { get; set; }

    public HttpStatusCode StatusCode { get; set; }

    public string Message { get; set; }

    public string FieldName { get; set; }

    public bool IsRestException { get; set; }

    public string StackTrace { get; set; }

    public List<ErrorDetail> ErrorDetails { get; set; }
}
