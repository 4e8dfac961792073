// Stand-in for DevExpress.Xpf.Spreadsheet (not served): the spreadsheet control and its formula bar
// as WPF controls over the in-memory workbook of the office stand-in. Nothing is drawn; no commands
// of its own are placed in the bar manager.
using System.Windows.Controls;
using DevExpress.Spreadsheet;

namespace DevExpress.Xpf.Spreadsheet
{
    public enum CommandBarStyle { Empty, Bars, Ribbon }

    public class SpreadsheetControl : Control
    {
        public CommandBarStyle CommandBarStyle { get; set; }
        public bool ReadOnly { get; set; }
        public DevExpress.Xpf.Bars.BarManager BarManager { get; set; }
        public Workbook Document { get; } = new Workbook();
    }

    public class SpreadsheetFormulaBarControl : Control
    {
        public bool IsExpanded { get; set; }
        public SpreadsheetControl SpreadsheetControl { get; set; }
    }
}
