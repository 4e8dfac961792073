// Stand-in for Excel (Microsoft.Office.Interop.Excel), which is not served: only the members the
// add-in calls, plus the cell access a host example needs. Workbooks keep their cells in memory;
// nothing is drawn, saved or recalculated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlCalculation { xlCalculationAutomatic = -4105, xlCalculationManual = -4135, xlCalculationSemiautomatic = 2 }

    public enum XlFindLookIn { xlFormulas = -4123, xlValues = -4163, xlComments = -4144 }

    public enum XlLinkType { xlLinkTypeExcelLinks = 1, xlLinkTypeOLELinks = 2 }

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

        /// <summary>
        /// The smallest rectangle holding both ranges of one sheet.
        /// </summary>
        public Range Union(Range Arg1, Range Arg2)
        {
            return new Range(Arg1.Worksheet, Math.Min(Arg1.Row, Arg2.Row), Math.Min(Arg1.Column, Arg2.Column),
                Math.Max(Arg1.LastRow, Arg2.LastRow), Math.Max(Arg1.LastColumn, Arg2.LastColumn));
        }
    }

    public class AddIn
    {
        public string Name { get; internal set; }
        public string FullName { get; internal set; }
        public bool Installed { get; set; }
    }

    /// <summary>
    /// Add-ins by title (the file name without extension).
    /// </summary>
    public class AddIns : IEnumerable
    {
        protected readonly List<AddIn> _items;

        internal AddIns(List<AddIn> items) { _items = items; }

        public int Count => _items.Count;

        public AddIn this[object Index] => Index is int i ? _items[i - 1]
            : _items.FirstOrDefault(a => string.Equals(System.IO.Path.GetFileNameWithoutExtension(a.Name), Index.ToString(), StringComparison.OrdinalIgnoreCase))
              ?? throw new ArgumentException("No add-in named " + Index);

        public AddIn Add(string Filename, object CopyFile)
        {
            var addIn = new AddIn { Name = System.IO.Path.GetFileName(Filename.Replace('\\', '/')), FullName = Filename };
            _items.Add(addIn);
            return addIn;
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class AddIns2 : AddIns
    {
        internal AddIns2(List<AddIn> items) : base(items) { }
    }

    public class Workbooks : IEnumerable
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
            var workbook = new Workbook(_application, "Book" + (_items.Count + 1));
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

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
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

    public class Sheets : IEnumerable
    {
        private readonly Workbook _workbook;
        private readonly List<Worksheet> _items = new List<Worksheet>();

        internal Sheets(Workbook workbook) { _workbook = workbook; }

        public int Count => _items.Count;

        public Worksheet this[object Index] => Index is string name ? _items.First(s => s.Name == name) : _items[Convert.ToInt32(Index) - 1];

        public Worksheet Add()
        {
            var sheet = new Worksheet(_workbook, "Sheet" + (_items.Count + 1));
            _items.Add(sheet);
            return sheet;
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class Worksheet
    {
        internal readonly Dictionary<(int Row, int Column), Cell> Cells = new Dictionary<(int, int), Cell>();

        internal Worksheet(Workbook workbook, string name)
        {
            Parent = workbook;
            Name = name;
        }

        public Workbook Parent { get; }
        public string Name { get; set; }
        public bool ProtectContents { get; set; }

        public void Activate()
        {
            Parent.ActiveSheet = this;
        }

        /// <summary>
        /// A cell or rectangle by address, e.g. "B2" or "A1:C3".
        /// </summary>
        public Range get_Range(string address)
        {
            var parts = address.Replace("$", "").Split(':');
            var first = Range.ParseCell(parts[0]);
            var last = parts.Length > 1 ? Range.ParseCell(parts[1]) : first;
            return new Range(this, first.Row, first.Column, last.Row, last.Column);
        }

        /// <summary>
        /// The rectangle from the first to the last cell that holds anything; A1 on an empty sheet.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                var used = Cells.Where(c => !c.Value.IsEmpty).Select(c => c.Key).ToList();
                if (used.Count == 0)
                    return new Range(this, 1, 1, 1, 1);
                return new Range(this, used.Min(c => c.Row), used.Min(c => c.Column), used.Max(c => c.Row), used.Max(c => c.Column));
            }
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
        internal Range(Worksheet worksheet, int row, int column, int lastRow, int lastColumn)
        {
            Worksheet = worksheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        public Worksheet Worksheet { get; }
        public int Row { get; }
        public int Column { get; }
        internal int LastRow { get; }
        internal int LastColumn { get; }

        private Cell FirstCell
        {
            get
            {
                if (!Worksheet.Cells.TryGetValue((Row, Column), out var cell))
                    Worksheet.Cells[(Row, Column)] = cell = new Cell();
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

        public object Value
        {
            get => Value2;
            set => Value2 = value;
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
        public Range Cells => this;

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
                if (!Worksheet.Cells.TryGetValue((cell.Row, cell.Column), out var data) || data.IsEmpty)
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
