/*
 * Plain holder for a named report parameter with a caption, a value and a separate text form.
 */
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI.DataViews;

namespace QuataVik.SME.Core.UI.Report;

public class AsReportParam
{
    public string Name { get; set; }
    public string Caption { get; set; }
    public object Value { get; set; }
    public string ValueToString { get; set; }
}
