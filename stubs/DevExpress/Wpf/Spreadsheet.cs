// Stand-in for DevExpress.Xpf.Spreadsheet (not served): the spreadsheet control and its formula bar
// as WPF controls over the in-memory workbook of the office stand-in. Nothing is drawn; no commands
// of its own are placed in the bar manager; its print commands throw NotSupportedException.
using System.Windows;
using System.Windows.Controls;
using DevExpress.Spreadsheet;

namespace DevExpress.Xpf.Spreadsheet
{
    /// <summary>
    /// The options, events and command types only carry values. The control does no editing of its
    /// own.
    /// </summary>
    public enum CommandBarStyle { Empty, Ribbon }

    public enum ShowCellToolTipMode { None, PointedCell }

    public enum SpreadsheetMenuType { CellGeneral }

    public class SpreadsheetUnhandledExceptionEventArgs : EventArgs
    {
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    public class SpreadsheetSaveOptions
    {
        public string CurrentFileName { get; set; } = string.Empty;
    }

    public class SpreadsheetSelectionOptions
    {
        public bool AllowMultiSelection { get; set; }
    }

    public class SpreadsheetBehaviorOptions
    {
        public SpreadsheetSelectionOptions Selection { get; } = new SpreadsheetSelectionOptions();
    }

    public class SpreadsheetControlOptions
    {
        public SpreadsheetSaveOptions Save { get; } = new SpreadsheetSaveOptions();
        public SpreadsheetBehaviorOptions Behavior { get; } = new SpreadsheetBehaviorOptions();
    }

    public class SpreadsheetControl : Control, IServiceProvider
    {
        public CommandBarStyle CommandBarStyle { get; set; }
        public bool ReadOnly { get; set; }
        public DevExpress.Xpf.Bars.BarManager BarManager { get; set; }
        public Workbook Document { get; } = new Workbook();
        public Worksheet ActiveWorksheet => Document.ActiveWorksheet;
        public SpreadsheetControlOptions Options { get; } = new SpreadsheetControlOptions();
        public ShowCellToolTipMode ShowCellToolTipMode { get; set; }

        public event EventHandler SelectionChanged;
        public event EventHandler<SpreadsheetUnhandledExceptionEventArgs> UnhandledException;
        /// <summary>
        /// In this stub only LoadDocument raises SelectionChanged, and UnhandledException and
        /// PopupMenuShowing are never raised. The library raises them when the user changes the
        /// selection, when an error is unhandled and when a context menu opens.
        /// </summary>
        public event EventHandler<Menu.PopupMenuShowingEventArgs> PopupMenuShowing;

        public IList<CellRange> GetSelectedRanges() => ActiveWorksheet.GetSelectedRanges();

        /// <summary>Loads the file into the workbook and remembers its name.</summary>
        public bool LoadDocument(string fileName, DocumentFormat format)
        {
            var loaded = Document.LoadDocument(fileName, format);
            Options.Save.CurrentFileName = fileName;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            return loaded;
        }

        /// <summary>
        /// Only the command factory service is served here, and any other service type gives null.
        /// The library's control answers many more service types.
        /// </summary>
        public object GetService(Type serviceType) =>
            serviceType == typeof(DevExpress.XtraSpreadsheet.Services.ISpreadsheetCommandFactoryService)
                ? new DevExpress.XtraSpreadsheet.Services.SpreadsheetCommandFactoryService(this)
                : null;
    }

    public class SpreadsheetFormulaBarControl : Control
    {
        public bool IsExpanded { get; set; }
        public SpreadsheetControl SpreadsheetControl { get; set; }
    }
}

namespace DevExpress.Xpf.Spreadsheet.Menu
{
    public class PopupMenuShowingEventArgs : RoutedEventArgs
    {
        public SpreadsheetMenuType MenuType { get; }
        public DevExpress.Xpf.Bars.PopupMenu Menu { get; }
    }
}

namespace DevExpress.Xpf.Spreadsheet.Internal
{
    /// <summary>The element that shows a cell.</summary>
    public class CellControl : Control { }
}

namespace DevExpress.XtraSpreadsheet.Commands
{
    public enum SpreadsheetCommandId { FilePrint, FilePrintPreview }

    public class SpreadsheetCommandUIState { }

    /// <summary>A command of the spreadsheet control. The print commands need a printer the stand-in does not have.</summary>
    public class SpreadsheetCommand
    {
        internal SpreadsheetCommand(SpreadsheetCommandId id) => Id = id;
        public SpreadsheetCommandId Id { get; }
        public SpreadsheetCommandUIState CreateDefaultCommandUIState() => new SpreadsheetCommandUIState();
        public void ForceExecute(SpreadsheetCommandUIState state) =>
            throw new NotSupportedException($"DevExpress stand-in: {Id} is not available in this build.");
    }
}

namespace DevExpress.XtraSpreadsheet.Services
{
    using DevExpress.XtraSpreadsheet.Commands;

    public interface ISpreadsheetCommandFactoryService
    {
        SpreadsheetCommand CreateCommand(SpreadsheetCommandId id);
    }

    internal sealed class SpreadsheetCommandFactoryService(object control) : ISpreadsheetCommandFactoryService
    {
        public object Control { get; } = control;
        public SpreadsheetCommand CreateCommand(SpreadsheetCommandId id) => new SpreadsheetCommand(id);
    }
}
