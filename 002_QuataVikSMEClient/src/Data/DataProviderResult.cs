/*
 * Results of a provider call in two shapes: a generic one with typed rows, and an untyped one with
 * object rows plus their column list. Both carry a fetch ID, a total row count, an optional binary
 * row reader, an SQLite rows descriptor and error details with a message and title.
 */
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Models.Error;
using QuataVik.SME.Common.Models.Job;

namespace QuataVik.SME.Client.Data;

public class DataProviderResult<R> where R : ExtendableRow, new()
{
    /// <summary>
    /// Starts as an empty list, unlike the untyped Rows below, which starts null.
    /// </summary>
    public List<R> Rows { get; set; } = [];
    public Progress? Progress { get; set; }
    public string ErrorMessage { get; set; }
    public SQLiteRowsInfo RowsDb { get; set; }
    public R ErrorRow { get; set; }
    public Guid FetchID { get; set; }
    public int TotalRows { get; set; }
    public DataProviderRowsBinaryReader Reader { get; set; }
    public List<ErrorDetail> ErrorDetails { get; set; }
    public bool ErrorIsRestException { get; set; }
    public string? ErrorMessageTitle { get; set; }
}

public class DataProviderResult
{
    public List<object> Rows { get; set; }
    public DPProgress? Progress { get; set; }
    public string ErrorMessage { get; set; }
    public SQLiteRowsInfo RowsDb { get; set; }
    public List<Column> Columns { get; set; }
    public Guid FetchID { get; set; }
    public int TotalRows { get; set; }
    public DataProviderRowsBinaryReader Reader { get; set; }
    public List<ErrorDetail> ErrorDetails { get; set; }
    public bool ErrorIsRestException { get; set; }
    public string? ErrorMessageTitle { get; set; }
}
