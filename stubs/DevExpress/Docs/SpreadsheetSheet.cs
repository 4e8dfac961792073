// Stand-in for DevExpress.Spreadsheet (not served), continued: the cell formats, sheet print settings,
// protection, hidden rows and selection that the report spreadsheet sets on the in-memory workbook.
// Settings are kept as values; nothing is laid out, calculated or printed.
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.Spreadsheet
{
    public enum SpreadsheetVerticalAlignment { Top, Center, Bottom }

    public enum PageOrientation { Default, Portrait, Landscape }

    public enum PageOrder { DownThenOver, OverThenDown }

    public enum CellValueType { None, Boolean, Numeric, DateTime, Text }

    public enum CalculationMode { Automatic, Manual }

    public enum MergeCellsMode { Default, IgnoreIntersections }

    public partial class RangeProvider
    {
        internal const int MaxRowIndex = 1048575;

        /// <summary>The range named in A1 notation, with or without $: "B3", "A1:C4", or whole columns such as "$A:$XFD".</summary>
        public CellRange this[string reference]
        {
            get
            {
                // This stub reads only A1 references. DevExpress also accepts defined names and
                // references that name a sheet, such as "Sheet1!A1", and this parser does not
                // handle those.
                var parts = reference.Replace("$", string.Empty).Split(':');
                var (left, top) = Parse(parts[0], 0);
                var (right, bottom) = Parse(parts.Length > 1 ? parts[1] : parts[0], MaxRowIndex);
                return FromLTRB(left, top, right, bottom);
            }
        }

        private static (int Column, int Row) Parse(string a1, int rowWhenMissing)
        {
            var letters = new string(a1.TakeWhile(char.IsLetter).ToArray()).ToUpperInvariant();
            var digits = a1.Substring(letters.Length);
            var column = letters.Aggregate(0, (n, ch) => n * 26 + (ch - 'A' + 1)) - 1;
            return (column, digits.Length == 0 ? rowWhenMissing : int.Parse(digits) - 1);
        }
    }

    public partial class Alignment
    {
        public virtual SpreadsheetVerticalAlignment Vertical { get; set; }
        public virtual bool WrapText { get; set; }
    }

    public class Border
    {
        public virtual Color Color { get; set; }
        public virtual BorderLineStyle LineStyle { get; set; }
    }

    public partial class Borders
    {
        private Border left, top, right, bottom;
        public virtual Border LeftBorder => left ??= new Border();
        public virtual Border TopBorder => top ??= new Border();
        public virtual Border RightBorder => right ??= new Border();
        public virtual Border BottomBorder => bottom ??= new Border();
    }

    public class Protection
    {
        public virtual bool Locked { get; set; } = true;
    }

    public partial class CellValue
    {
        public CellValueType Type => value switch
        {
            null => CellValueType.None,
            bool => CellValueType.Boolean,
            double => CellValueType.Numeric,
            DateTime => CellValueType.DateTime,
            _ => CellValueType.Text
        };

        public static implicit operator CellValue(DateTime value) => FromObject(value);
        public static implicit operator CellValue(bool value) => FromObject(value);
    }

    public partial class CellRange
    {
        private Cell First => Worksheet[TopRowIndex, LeftColumnIndex];

        public virtual Alignment Alignment => new RangeAlignment(this);
        public Protection Protection => new RangeProtection(this);

        public Color FillColor
        {
            get => First.Fill.BackgroundColor;
            set
            {
                foreach (var cell in AllCells())
                {
                    (cell.Fill.PatternType, cell.Fill.BackgroundColor) = (PatternType.Solid, value);
                }
            }
        }

        public string NumberFormat
        {
            get => First.numberFormat;
            set { foreach (var cell in AllCells()) cell.numberFormat = value; }
        }

        /// <summary>The range in A1 notation: "B3" for one cell, "A1:C4" for several.</summary>
        public string GetReferenceA1()
        {
            var first = CellReferenceParser.ColumnIndexToString(LeftColumnIndex) + (TopRowIndex + 1);
            return LeftColumnIndex == RightColumnIndex && TopRowIndex == BottomRowIndex
                ? first
                : first + ":" + CellReferenceParser.ColumnIndexToString(RightColumnIndex) + (BottomRowIndex + 1);
        }

        /// <summary>The cells both ranges hold, or null when they do not overlap.</summary>
        public CellRange Intersect(CellRange other)
        {
            var (left, top) = (Math.Max(LeftColumnIndex, other.LeftColumnIndex), Math.Max(TopRowIndex, other.TopRowIndex));
            var (right, bottom) = (Math.Min(RightColumnIndex, other.RightColumnIndex), Math.Min(BottomRowIndex, other.BottomRowIndex));
            return left > right || top > bottom ? null : new CellRange(Worksheet, left, top, right, bottom);
        }

        internal void Unmerge() => IsMerged = false;

        /// <summary>
        /// This stub ignores the mode and always does a plain merge. In DevExpress, the mode
        /// decides how merged cells already in the sheet that overlap the range are handled.
        /// </summary>
        public void Merge(MergeCellsMode mode) => Merge();

        private sealed class RangeAlignment(CellRange range) : Alignment
        {
            public override SpreadsheetHorizontalAlignment Horizontal
            {
                get => range.First.Alignment.Horizontal;
                set { foreach (var c in range.AllCells()) c.Alignment.Horizontal = value; }
            }

            public override SpreadsheetVerticalAlignment Vertical
            {
                get => range.First.Alignment.Vertical;
                set { foreach (var c in range.AllCells()) c.Alignment.Vertical = value; }
            }

            public override bool WrapText
            {
                get => range.First.Alignment.WrapText;
                set { foreach (var c in range.AllCells()) c.Alignment.WrapText = value; }
            }
        }

        private sealed class RangeBorder(CellRange range, Func<Borders, Border> side) : Border
        {
            public override Color Color
            {
                get => side(range.First.Borders).Color;
                set { foreach (var c in range.AllCells()) side(c.Borders).Color = value; }
            }

            public override BorderLineStyle LineStyle
            {
                get => side(range.First.Borders).LineStyle;
                set { foreach (var c in range.AllCells()) side(c.Borders).LineStyle = value; }
            }
        }

        /// <summary>Locks or unlocks the range: the cells there now, and those made there later.</summary>
        private sealed class RangeProtection(CellRange range) : Protection
        {
            public override bool Locked
            {
                get => range.First.protection.Locked;
                set
                {
                    range.Worksheet.lockRules.Add((range, value));
                    foreach (var c in range.ExistingCellsInRange()) c.protection.Locked = value;
                }
            }
        }
    }

    public partial class Cell
    {
        internal string numberFormat = "General";
        internal readonly Protection protection = new Protection();

        public double ColumnWidthInCharacters
        {
            get => Worksheet.Columns[ColumnIndex].WidthInCharacters;
            set => Worksheet.Columns[ColumnIndex].WidthInCharacters = value;
        }
    }

    /// <summary>What the program calls on a workbook, the spreadsheet control's document or a workbook of its own.</summary>
    public interface IWorkbook
    {
        WorksheetCollection Worksheets { get; }
        void SaveDocument(string fileName);
    }

    public partial class Workbook : IWorkbook
    {
        /// <summary>
        /// This stub always throws NotSupportedException. DevExpress writes the workbook to the
        /// named file, picking the format from the file's extension.
        /// </summary>
        public void SaveDocument(string fileName) => throw StandIn.NotSupported("saving a workbook");
    }

    public partial class RowCollection
    {
        public void Insert(int index) => worksheet.ShiftRows(index, 1);

        public void Hide(int firstIndex, int lastIndex)
        {
            for (var i = firstIndex; i <= lastIndex; i++) worksheet.hiddenRows.Add(i);
        }

        public void Unhide(int firstIndex, int lastIndex)
        {
            for (var i = firstIndex; i <= lastIndex; i++) worksheet.hiddenRows.Remove(i);
        }
    }

    public class Column
    {
        public double Width { get; set; }
        public double WidthInCharacters { get; set; }
    }

    public class ColumnCollection
    {
        private readonly Dictionary<int, Column> columns = new();
        public Column this[int index] => columns.TryGetValue(index, out var c) ? c : columns[index] = new Column();
    }

    public class PageMargins
    {
        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }
        public float Header { get; set; }
    }

    public class WorksheetView
    {
        public bool ShowGridlines { get; set; } = true;
        public PageMargins Margins { get; } = new PageMargins();
        public PageOrientation Orientation { get; set; }
        public DevExpress.Drawing.Printing.DXPaperKind PaperKind { get; set; } = DevExpress.Drawing.Printing.DXPaperKind.A4;
    }

    public class WorksheetPrintOptions
    {
        public bool AutoPageBreaks { get; set; } = true;
        public bool PrintGridlines { get; set; }
        public PageOrder PageOrder { get; set; }
        public int Scale { get; set; } = 100;
    }

    public class HeaderFooterSection
    {
        public string Left { get; set; }
        public string Center { get; set; }
        public string Right { get; set; }
    }

    public class WorksheetHeaderFooterOptions
    {
        public bool AlignWithMargins { get; set; }
        public HeaderFooterSection OddFooter { get; } = new HeaderFooterSection();
        public HeaderFooterSection EvenFooter { get; } = new HeaderFooterSection();
        public HeaderFooterSection FirstFooter { get; } = new HeaderFooterSection();
    }

    public class SheetAutoFilter
    {
        public CellRange Range { get; private set; }
        public void Apply(CellRange range) => Range = range;
    }

    public partial class Worksheet
    {
        internal readonly HashSet<int> hiddenRows = new();
        internal readonly List<(CellRange Range, bool Locked)> lockRules = new();

        private void ApplyLockRules(Cell cell)
        {
            foreach (var (range, locked) in lockRules.Where(r => r.Range.Intersect(cell) != null))
            {
                cell.protection.Locked = locked;
            }
        }
        private readonly List<CellRange> printRanges = new();

        public ColumnCollection Columns { get; } = new ColumnCollection();
        public WorksheetView ActiveView { get; } = new WorksheetView();
        public WorksheetPrintOptions PrintOptions { get; } = new WorksheetPrintOptions();
        public WorksheetHeaderFooterOptions HeaderFooterOptions { get; } = new WorksheetHeaderFooterOptions();
        public SheetAutoFilter AutoFilter { get; } = new SheetAutoFilter();
        public List<int> HorizontalPageBreaks { get; } = new List<int>();
        public int FrozenRows { get; private set; }
        public bool IsProtected => ProtectionPassword != null;
        public int Index => Workbook?.Worksheets.IndexOf(this) ?? -1;

        private CellRange selectedCell;

        /// <summary>The cell the user is on: A1 until another is selected.</summary>
        public CellRange SelectedCell { get => selectedCell ??= this[0, 0]; set => selectedCell = value; }

        /// <summary>
        /// This stub keeps no multi-range selection, so the list always holds just the one selected
        /// cell. DevExpress returns every range the user has selected.
        /// </summary>
        public IList<CellRange> GetSelectedRanges() => new List<CellRange> { SelectedCell };

        /// <summary>The smallest range holding every cell with a value; A1 on an empty sheet.</summary>
        public CellRange GetUsedRange()
        {
            var used = cells.Values.Where(c => !c.Value.IsEmpty).ToList();
            return used.Count == 0
                ? Range.FromLTRB(0, 0, 0, 0)
                : Range.FromLTRB(used.Min(c => c.ColumnIndex), used.Min(c => c.RowIndex), used.Max(c => c.ColumnIndex), used.Max(c => c.RowIndex));
        }

        public void SetPrintRange(CellRange range)
        {
            printRanges.Clear();
            printRanges.Add(range);
        }

        public void AddPrintRange(CellRange range) => printRanges.Add(range);
        public void ClearPrintRange() => printRanges.Clear();
        public void FreezeRows(int rowOffset) => FrozenRows = rowOffset + 1;

        /// <summary>Removes the protection when the password is the one it was set with.</summary>
        public bool Unprotect(string password)
        {
            if (ProtectionPassword != password) return false;
            (ProtectionPassword, ProtectionPermissions) = (null, WorksheetProtectionPermissions.Default);
            return true;
        }

        public void ClearContents(CellRange range)
        {
            foreach (var cell in range.ExistingCellsInRange()) cell.Value = CellValue.Empty;
        }

        /// <summary>Puts the range's cells back to the default look; values stay.</summary>
        public void ClearFormats(CellRange range)
        {
            foreach (var cell in range.ExistingCellsInRange())
            {
                cell.Font.CopyFrom(new SpreadsheetFont());
                (cell.Font.Name, cell.Font.Size) = (null, 11);
                (cell.Fill.PatternType, cell.Fill.BackgroundColor) = (PatternType.None, Color.Empty);
                (cell.Alignment.Horizontal, cell.Alignment.Vertical, cell.Alignment.WrapText) = (SpreadsheetHorizontalAlignment.General, SpreadsheetVerticalAlignment.Top, false);
                cell.numberFormat = "General";
            }
        }

        public void UnMergeCells(CellRange range) => range.Unmerge();
    }

    public partial class WorksheetCollection
    {
        internal Workbook Owner { get; set; }

        public Worksheet ActiveWorksheet
        {
            get => Owner?.ActiveWorksheet ?? this.FirstOrDefault();
            set { if (Owner != null) Owner.ActiveWorksheet = value; }
        }
    }

    public class WorkbookOptions
    {
        public System.Globalization.CultureInfo Culture { get; set; } = System.Globalization.CultureInfo.CurrentCulture;
    }

    public partial class Workbook
    {
        public WorkbookOptions Options { get; } = new WorkbookOptions();
    }

    public class CalculationOptions
    {
        public CalculationMode Mode { get; set; }
    }

    public partial class DocumentSettings
    {
        public CalculationOptions Calculation { get; } = new CalculationOptions();
    }
}
