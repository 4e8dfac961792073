/*
 * Options for a store, given as independent boolean flags that are all false by default, plus a
 * LogComment that starts as an empty string instead of null; TreeNodeStoreRequestModel embeds it.
 */
namespace QuataVik.SME.Common.Models;

public class POStoreRequest
{
    public bool WithoutValidation { get; set; }

    public bool WithoutRequiredCheck { get; set; }

    public bool WithoutAccessCheck { get; set; }

    public bool WithoutGrids { get; set; }

    public bool IsGroupEdited { get; set; }

    public bool IsImported { get; set; }

    public bool IgnoreWarnings { get; set; }

    public bool CheckActive { get; set; }

    public bool AfterStoreInTrans { get; set; }

    public string LogComment { get; set; } = string.Empty;
}
