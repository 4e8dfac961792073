// Stand-in for Excel (Microsoft.Office.Interop.Excel), which is not served: only the members the
// add-in and the trade UI's scale export and report templates call, plus the cell access a host
// example needs. Workbooks keep their cells in memory; nothing is drawn or recalculated, no macro
// is run, and a saved sheet is written as tab-separated text whatever the format asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlCalculation { xlCalculationAutomatic = -4105, xlCalculationManual = -4135 }

    public enum XlFindLookIn { xlFormulas = -4123, xlValues = -4163 }

    public enum XlLinkType { xlLinkTypeExcelLinks = 1 }

    public enum XlWindowState { xlMaximized = -4137 }

    public enum XlFileFormat { xlExcel8 = 56 }

    /// <summary>
    /// The class a caller creates to start Excel.
    /// </summary>
    public class ApplicationClass : Application
    {
    }

    public class Application
    {
        private readonly List<AddIn> _addIns = new List<AddIn>();

        public Application()
        {
            Workbooks = new Workbooks(this);
            AddIns = new AddIns(_addIns);
            AddIns2 = new AddIns2(_addIns);
        }

        public string Version { get; set; } = "16.0";
        public Workbooks Workbooks { get; }
        public AddIns AddIns { get; }
        public AddIns2 AddIns2 { get; }
        public Workbook ActiveWorkbook { get; internal set; }
        public object StatusBar { get; set; } = false;
        public bool DisplayAlerts { get; set; } = true;
        public bool ScreenUpdating { get; set; } = true;
        public XlCalculation Calculation { get; set; } = XlCalculation.xlCalculationAutomatic;
        public bool Visible { get; set; }

        /// <summary>
        /// The window of the active workbook; null when no workbook is open.
        /// </summary>
        public Window ActiveWindow => ActiveWorkbook?.Window;

        /// <summary>
        /// Stand-in: VBA is not rebuilt, so the macro ("Book!Module.Procedure") is not run.
        /// </summary>
        public object Run(object Macro, params object[] Args) => null;

        /// <summary>
        /// Closes every workbook without saving.
        /// </summary>
        public void Quit()
        {
            foreach (Workbook workbook in Workbooks.All.ToList())
                workbook.Close();
        }

        /// <summary>
        /// The smallest rectangle holding both ranges of one sheet.
        /// </summary>
        public Range Union(Range Arg1, Range Arg2)
        {
            return new Range(Arg1.Worksheet, Math.Min(Arg1.Row, Arg2.Row), Math.Min(Arg1.Column, Arg2.Column),
                Math.Max(Arg1.LastRow, Arg2.LastRow), Math.Max(Arg1.LastColumn, Arg2.LastColumn));
        }
    }

    public class Window
    {
        public XlWindowState WindowState { get; set; }
    }

    public class AddIn
    {
        public string Name { get; internal set; }
        public bool Installed { get; set; }
    }

    /// <summary>
    /// Add-ins by title (the file name without extension).
    /// </summary>
    public class AddIns : IEnumerable
    {
        protected readonly List<AddIn> _items;

        internal AddIns(List<AddIn> items) { _items = items; }

        public AddIn this[object Index] =>
            _items.FirstOrDefault(a => string.Equals(System.IO.Path.GetFileNameWithoutExtension(a.Name), Index.ToString(), StringComparison.OrdinalIgnoreCase))
              ?? throw new ArgumentException("No add-in named " + Index);

        public AddIn Add(string Filename, object CopyFile)
        {
            var addIn = new AddIn { Name = System.IO.Path.GetFileName(Filename.Replace('\\', '/')) };
            _items.Add(addIn);
            return addIn;
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class AddIns2 : AddIns
    {
        internal AddIns2(List<AddIn> items) : base(items) { }
    }

    public class Workbooks
    {
        private readonly Application _application;
        private readonly List<Workbook> _items = new List<Workbook>();

        internal Workbooks(Application application) { _application = application; }

        public int Count => _items.Count;

        public Workbook this[object Index] => _items[Convert.ToInt32(Index) - 1];

        /// <summary>
        /// A new workbook with one empty sheet; it becomes the active workbook.
        /// </summary>
        public Workbook Add(object Template = null)
        {
            return Opened(new Workbook(_application, "Book" + (_items.Count + 1)));
        }

        /// <summary>
        /// Opens a file as a workbook named after it, with one empty sheet: the stand-in reads no
        /// workbook format. It becomes the active workbook.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null,
            object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            if (!File.Exists(Filename))
                throw new FileNotFoundException("Excel cannot find the file", Filename);
            return Opened(new Workbook(_application, Path.GetFileName(Filename)));
        }

        private Workbook Opened(Workbook workbook)
        {
            _items.Add(workbook);
            _application.ActiveWorkbook = workbook;
            return workbook;
        }

        internal void Remove(Workbook workbook)
        {
            _items.Remove(workbook);
            if (_application.ActiveWorkbook == workbook)
                _application.ActiveWorkbook = _items.LastOrDefault();
        }

        internal IEnumerable<Workbook> All => _items;
    }

    public class Workbook
    {
        private readonly Application _application;
        private readonly List<string> _links = new List<string>();

        internal Workbook(Application application, string name)
        {
            _application = application;
            Name = name;
            Worksheets = new Sheets(this);
            ActiveSheet = Worksheets.Add();
        }

        public string Name { get; }
        public Application Application => _application;
        internal Window Window { get; } = new Window();
        public Sheets Worksheets { get; }
        public Worksheet ActiveSheet { get; internal set; }
        public bool IsAddin { get; set; }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            _application.Workbooks.Remove(this);
        }

        /// <summary>
        /// Null when the workbook links to no other workbook, else an array starting at 1.
        /// </summary>
        public object LinkSources(object Type = null)
        {
            if (_links.Count == 0)
                return null;
            Array result = Array.CreateInstance(typeof(object), new[] { _links.Count }, new[] { 1 });
            for (int i = 0; i < _links.Count; i++)
                result.SetValue(_links[i], i + 1);
            return result;
        }

        public void BreakLink(string Name, XlLinkType Type)
        {
            _links.Remove(Name);
        }
    }

    public class Sheets
    {
        private readonly Workbook _workbook;
        private readonly List<Worksheet> _items = new List<Worksheet>();

        internal Sheets(Workbook workbook) { _workbook = workbook; }

        public int Count => _items.Count;

        public Worksheet this[object Index] => _items[Convert.ToInt32(Index) - 1];

        public Worksheet Add()
        {
            var sheet = new Worksheet(_workbook, "Sheet" + (_items.Count + 1));
            _items.Add(sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        internal const int RowCount = 1048576, ColumnCount = 16384;

        internal readonly Dictionary<(int Row, int Column), Cell> CellData = new Dictionary<(int, int), Cell>();

        /// <summary>
        /// Formats set on rectangles, in the order they were set: the last one holding a cell wins.
        /// </summary>
        internal readonly List<(Range Area, string Name, object Value)> Formats = new List<(Range, string, object)>();

        internal Worksheet(Workbook workbook, string name)
        {
            Parent = workbook;
            Name = name;
        }

        internal Workbook Parent { get; }
        public string Name { get; set; }
        public bool ProtectContents { get; set; }

        public void Activate()
        {
            Parent.ActiveSheet = this;
        }

        /// <summary>
        /// A cell or rectangle by address, e.g. "B2" or "A1:C3"; with two cells or addresses, the
        /// rectangle spanning both.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            Range first = Cell1 as Range ?? ParseAddress((string)Cell1);
            Range last = Cell2 == null || Cell2 is System.Reflection.Missing ? first : Cell2 as Range ?? ParseAddress((string)Cell2);
            return new Range(this, Math.Min(first.Row, last.Row), Math.Min(first.Column, last.Column),
                Math.Max(first.LastRow, last.LastRow), Math.Max(first.LastColumn, last.LastColumn));
        }

        private Range ParseAddress(string address)
        {
            var parts = address.Replace("$", "").Split(':');
            var first = Interop.Excel.Range.ParseCell(parts[0]);
            var last = parts.Length > 1 ? Interop.Excel.Range.ParseCell(parts[1]) : first;
            return new Range(this, first.Row, first.Column, last.Row, last.Column);
        }

        /// <summary>
        /// The indexed property Range[Cell1, Cell2].
        /// </summary>
        public RangeIndexer Range => new RangeIndexer(this);

        public class RangeIndexer
        {
            private readonly Worksheet _sheet;
            internal RangeIndexer(Worksheet sheet) { _sheet = sheet; }
            public Range this[object Cell1, object Cell2 = null] => _sheet.get_Range(Cell1, Cell2);
        }

        /// <summary>
        /// Every cell of the sheet; Cells[row, column] is one cell.
        /// </summary>
        public Range Cells => new Range(this, 1, 1, RowCount, ColumnCount);

        public Range Columns => Cells.Columns;

        /// <summary>
        /// Puts the clipboard's text at Destination (A1 when none is given, as the stand-in keeps
        /// no selection): a line a row, a tab a column. Text that reads as a number becomes one,
        /// unless the cell's number format is text ("@").
        /// </summary>
        public void Paste(object Destination = null, object Link = null)
        {
            string text = ClipboardText();
            if (string.IsNullOrEmpty(text))
                return;
            Range start = Destination as Range ?? get_Range("A1");
            string[] lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            for (int r = 0; r < lines.Length; r++)
            {
                string[] fields = lines[r].Split('\t');
                for (int c = 0; c < fields.Length; c++)
                {
                    Range cell = start[r + 1, c + 1];
                    bool asText = Equals(cell.NumberFormat, "@");
                    string field = fields[c];
                    cell.Formula = field.Length == 0 || asText ? null : double.TryParse(field, out double number) ? number : (object)field;
                    if (asText && field.Length > 0)
                        cell.Value2 = field;
                }
            }
        }

        /// <summary>
        /// The host program's clipboard text: WPF's where it is loaded, else Windows Forms'.
        /// </summary>
        private static string ClipboardText()
        {
            Type clipboard = Type.GetType("System.Windows.Clipboard, PresentationCore") ?? Type.GetType("System.Windows.Forms.Clipboard, System.Windows.Forms");
            return clipboard?.GetMethod("GetText", Type.EmptyTypes)?.Invoke(null, null) as string;
        }

        /// <summary>
        /// Writes the used cells as tab-separated text, a line a row, whatever FileFormat asks for:
        /// the stand-in writes no workbook format.
        /// </summary>
        public void SaveAs(string Filename, object FileFormat = null)
        {
            Range used = UsedRange;
            var lines = new List<string>();
            for (int r = used.Row; r <= used.LastRow; r++)
                lines.Add(string.Join("\t", Enumerable.Range(used.Column, used.LastColumn - used.Column + 1)
                    .Select(c => CellData.TryGetValue((r, c), out var cell) ? Convert.ToString(cell.Value) : "")));
            File.WriteAllLines(Filename, lines);
        }

        /// <summary>
        /// The rectangle from the first to the last cell that holds anything; A1 on an empty sheet.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                var used = CellData.Where(c => !c.Value.IsEmpty).Select(c => c.Key).ToList();
                if (used.Count == 0)
                    return new Range(this, 1, 1, 1, 1);
                return new Range(this, used.Min(c => c.Row), used.Min(c => c.Column), used.Max(c => c.Row), used.Max(c => c.Column));
            }
        }
    }

    /// <summary>
    /// The font of a range: Bold sets the whole rectangle.
    /// </summary>
    public class Font
    {
        private readonly Range _range;

        internal Font(Range range) { _range = range; }

        public object Bold
        {
            set => _range.Worksheet.Formats.Add((_range, "Bold", value));
        }
    }

    /// <summary>
    /// One cell: a formula (text starting with "=") with the value last put there, or a constant.
    /// </summary>
    internal class Cell
    {
        public string Formula;
        public object Value;
        public bool Locked = true;
        public bool IsEmpty => Formula == null && Value == null;
    }

    public class Range : IEnumerable
    {
        private readonly bool _byColumns;

        internal Range(Worksheet worksheet, int row, int column, int lastRow, int lastColumn, bool byColumns = false)
        {
            Worksheet = worksheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
            _byColumns = byColumns;
        }

        internal Worksheet Worksheet { get; }
        internal int Row { get; }
        internal int Column { get; }
        internal int LastRow { get; }
        internal int LastColumn { get; }

        private Cell FirstCell
        {
            get
            {
                if (!Worksheet.CellData.TryGetValue((Row, Column), out var cell))
                    Worksheet.CellData[(Row, Column)] = cell = new Cell();
                return cell;
            }
        }

        /// <summary>
        /// Formula text of the first cell, or its constant; setting text that does not start with
        /// "=" stores a constant.
        /// </summary>
        public object Formula
        {
            get => FirstCell.Formula ?? Convert.ToString(FirstCell.Value) ?? "";
            set
            {
                string text = Convert.ToString(value);
                bool isFormula = text != null && text.StartsWith("=");
                FirstCell.Formula = isFormula ? text : null;
                FirstCell.Value = isFormula ? null : value;
            }
        }

        /// <summary>
        /// The value of the first cell; for a formula cell, the result last put there.
        /// </summary>
        public object Value2
        {
            get => FirstCell.Value;
            set => FirstCell.Value = value;
        }

        public bool Locked
        {
            get => FirstCell.Locked;
            set => FirstCell.Locked = value;
        }

        public bool HasArray => false;

        public Range CurrentArray => this;

        /// <summary>
        /// Every cell of the rectangle, row by row.
        /// </summary>
        public Range Cells => new Range(Worksheet, Row, Column, LastRow, LastColumn);

        /// <summary>
        /// The same rectangle, counted by columns.
        /// </summary>
        public Range Columns => new Range(Worksheet, Row, Column, LastRow, LastColumn, true);

        /// <summary>
        /// The number of cells, or of columns for a range taken through Columns.
        /// </summary>
        public int Count => _byColumns ? LastColumn - Column + 1 : checked((LastRow - Row + 1) * (LastColumn - Column + 1));

        /// <summary>
        /// The cell at this row and column, counted from the range's top-left cell (1, 1).
        /// </summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = Row + Convert.ToInt32(RowIndex) - 1, column = Column + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(Worksheet, row, column, row, column);
            }
        }

        /// <summary>
        /// The number format of the first cell ("General" unless one was set); setting it formats
        /// the whole rectangle.
        /// </summary>
        public object NumberFormat
        {
            get => GetFormat(nameof(NumberFormat)) ?? "General";
            set => Worksheet.Formats.Add((this, nameof(NumberFormat), value));
        }

        public Font Font => new Font(this);

        internal object GetFormat(string name)
        {
            var set = Worksheet.Formats.LastOrDefault(f => f.Name == name && f.Area.Row <= Row && Row <= f.Area.LastRow && f.Area.Column <= Column && Column <= f.Area.LastColumn);
            return set.Area == null ? null : set.Value;
        }

        /// <summary>
        /// Stand-in: nothing is drawn, so no column width is kept.
        /// </summary>
        public object AutoFit() => null;

        public string Address => "$" + ColumnName(Column) + "$" + Row + (LastRow != Row || LastColumn != Column ? ":$" + ColumnName(LastColumn) + "$" + LastRow : "");

        /// <summary>
        /// Late-bound calls to Excel ignore case; the add-in reads the address as "address" too.
        /// </summary>
        public string address => Address;

        public IEnumerator GetEnumerator()
        {
            for (int r = Row; r <= LastRow; r++)
                for (int c = Column; c <= LastColumn; c++)
                    yield return new Range(Worksheet, r, c, r, c);
        }

        /// <summary>
        /// Stand-in: Excel's recalculation is not rebuilt; formula cells keep the values put there.
        /// </summary>
        public object Calculate() => null;

        /// <summary>
        /// The first cell after After (or after the top-left cell) whose formula text or value
        /// contains What, wrapping round; null when none does.
        /// </summary>
        public Range Find(object What, object After = null, object LookIn = null, object LookAt = null, object SearchOrder = null,
            object SearchDirection = null, object MatchCase = null, object MatchByte = null, object SearchFormat = null)
        {
            _lastWhat = Convert.ToString(What);
            _lastLookIn = LookIn is XlFindLookIn l ? l : XlFindLookIn.xlFormulas;
            var cells = this.Cast<Range>().ToList();
            int start = After is Range a ? cells.FindIndex(c => c.Row == a.Row && c.Column == a.Column) : 0;
            for (int i = 1; i <= cells.Count; i++)
            {
                var cell = cells[(start + i) % cells.Count];
                if (!Worksheet.CellData.TryGetValue((cell.Row, cell.Column), out var data) || data.IsEmpty)
                    continue;
                string text = _lastLookIn == XlFindLookIn.xlValues ? Convert.ToString(data.Value) : data.Formula ?? Convert.ToString(data.Value);
                if (text != null && text.Contains(_lastWhat))
                    return cell;
            }
            return null;
        }

        private string _lastWhat;
        private XlFindLookIn _lastLookIn;

        public Range FindNext(object After = null)
        {
            return Find(_lastWhat, After, _lastLookIn);
        }

        internal static (int Row, int Column) ParseCell(string cell)
        {
            var m = Regex.Match(cell.ToUpperInvariant(), "^([A-Z]+)([0-9]+)$");
            if (!m.Success)
                throw new ArgumentException("Not a cell address: " + cell);
            int column = m.Groups[1].Value.Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1);
            return (int.Parse(m.Groups[2].Value), column);
        }

        private static string ColumnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }
    }
}
