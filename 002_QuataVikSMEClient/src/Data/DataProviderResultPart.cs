/*
 * A slice of typed rows with the start and last indexes it covers.
 */
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Client.Data;

public class DataProviderResultPart<R> where R : ExtendableRow, new()
{
    public List<R> Rows { get; set; }
    public int StartIndex { get; set; }
    public int LastIndex { get; set; }
}
