/*
 * Options for a delete, given as independent boolean flags plus a log comment that defaults to an
 * empty string rather than null.
 */
namespace QuataVik.SME.Common.Models;

public class PODeleteRequest
{
    public bool WithoutValidation { get; set; }

    public bool IsGroupDelete { get; set; }

    public bool IsFullDelete { get; set; }

    public bool IgnoreWarnings { get; set; }

    public bool FromImport { get; set; }

    public string LogComment { get; set; } = string.Empty;
}
