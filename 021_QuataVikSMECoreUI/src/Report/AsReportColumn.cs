/*
 * Describes one report column: its caption, length, bound field name, column type and a float
 * width.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Core.UI.Report;

public class AsReportColumn
{
    public string Caption { get; set; }
    public int Length { get; set; }
    public string BindingField { get; set; }
    public bool AllowDecreaseWidth { get; set; }
    public ColumnsType ColType { get; set; }
    public float WidthF { get; set; }
}
