/*
 * Row of goods data: line number, id, code, name, barcode, units and an optional quantity.
 */
namespace QuataVik.SME.Trade.Common.Models;

public class TerminalRow
{
    public int LineNumber { get; set; }
    public int Id { get; set; }
    /// <summary>
    /// null! only silences the nullable warning; Code and Name are actually null until set.
    /// </summary>
    public string Code { get; set; } = null!;
    public string Name { get; set; } = null!;
    public string? BarCode { get; set; }
    public string? Unit { get; set; }
    public string? AlternativeUnit { get; set; }
    public decimal? Quantity { get; set; }
}
