// Stand-in for DevExpress.Spreadsheet (not served): a workbook of sheets of cells kept in memory,
// with the members 004's spreadsheet templates and Excel export call. It reads and writes no file
// format, calculates no formula and renders nothing: loading, saving, PDF export and Calculate throw
// NotSupportedException.
using System.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat { Xlsx, Xlsm, Xls, Csv, Text, XmlSpreadsheet2003 }

    [Flags]
    public enum PasteSpecial { Values = 1, NumberFormats = 4, Borders = 8, Formats = 16, ColumnWidths = 32, All = 63 }

    public enum RowFormatMode { FormatAsPrevious, FormatAsNext }

    [Flags]
    public enum WorksheetProtectionPermissions { Default = 0, Objects = 1, Scenarios = 2, InsertRows = 4 }

    public enum UnderlineType { None, Single }

    public enum PatternType { None, Solid }

    public enum BorderLineStyle { None, Thin, Medium }

    public enum SpreadsheetHorizontalAlignment { General, CenterContinuous, Left, Center, Right, Justify }

    public partial class Workbook : IDisposable
    {
        public Workbook()
        {
            Worksheets.Owner = this;
            Worksheets.Add(new Worksheet("Sheet1") { Workbook = this });
        }

        /// <summary>The functions the program adds to the formulas of this workbook.</summary>
        public DevExpress.Spreadsheet.Functions.CustomFunctionCollection CustomFunctions { get; } = new();

        private Worksheet activeWorksheet;

        /// <summary>The sheet the user works in: the first one until another is made active.</summary>
        public Worksheet ActiveWorksheet { get => activeWorksheet ?? Worksheets.FirstOrDefault(); set => activeWorksheet = value; }

        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();
        public IEnumerable<Worksheet> Sheets => Worksheets;
        public DocumentSettings DocumentSettings { get; } = new DocumentSettings();
        public StyleCollection Styles { get; } = new StyleCollection();
        public string ProtectionPassword { get; private set; }

        /// <summary>
        /// Every load, save and PDF export member from here down throws NotSupportedException in
        /// this stub, unlike DevExpress, which reads or writes the file or stream in the given
        /// format.
        /// </summary>
        public bool LoadDocument(string fileName, DocumentFormat format) => throw StandIn.NotSupported("loading a " + format + " workbook");
        public bool LoadDocument(byte[] buffer, DocumentFormat format) => throw StandIn.NotSupported("loading a " + format + " workbook");
        public void SaveDocument(string fileName, DocumentFormat format) => throw StandIn.NotSupported("saving a " + format + " workbook");
        public byte[] SaveDocument(DocumentFormat format) => throw StandIn.NotSupported("saving a " + format + " workbook");
        public Task SaveDocumentAsync(string fileName, DocumentFormat format) => throw StandIn.NotSupported("saving a " + format + " workbook");
        public Task<byte[]> SaveDocumentAsync(DocumentFormat format) => throw StandIn.NotSupported("saving a " + format + " workbook");
        public void ExportToPdf(string fileName) => throw StandIn.NotSupported("PDF export");
        public void ExportToPdf(string fileName, PdfExportOptions options) => throw StandIn.NotSupported("PDF export");
        public void ExportToPdf(Stream stream, PdfExportOptions options) => throw StandIn.NotSupported("PDF export");
        public Task ExportToPdfAsync(string fileName, PdfExportOptions options) => throw StandIn.NotSupported("PDF export");
        public Task ExportToPdfAsync(Stream stream, PdfExportOptions options) => throw StandIn.NotSupported("PDF export");

        /// <summary>
        /// This stub only keeps the password and ignores lockStructure and lockWindows, unlike
        /// DevExpress, which locks the workbook's structure or windows as asked.
        /// </summary>
        public void Protect(string password, bool lockStructure, bool lockWindows) => ProtectionPassword = password;
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, unlike DevExpress, which holds back
        /// updates made between them until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void Dispose() { }
    }

    public partial class WorksheetCollection : List<Worksheet>
    {
        public Worksheet this[string name] => this.First(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    public partial class DocumentSettings
    {
        public EncryptionSettings Encryption { get; } = new EncryptionSettings();
    }

    public class EncryptionSettings
    {
        public string Password { get; set; }
    }

    public class Style
    {
        public string Name { get; init; }
        public SpreadsheetFont Font { get; } = new SpreadsheetFont();
    }

    public class StyleCollection : List<Style>
    {
        public bool Contains(string name) => this.Any(s => s.Name == name);
        public Style Add(string name)
        {
            var style = new Style { Name = name };
            Add(style);
            return style;
        }
        public Style this[string name] => this.First(s => s.Name == name);
    }

    public partial class SpreadsheetFont
    {
        public virtual bool Bold { get; set; }
        public virtual bool Italic { get; set; }
        public virtual UnderlineType UnderlineType { get; set; }
        public virtual Color Color { get; set; }
        public virtual string Name { get; set; }
        public virtual double Size { get; set; } = 11;

        internal void CopyFrom(SpreadsheetFont source) =>
            (Bold, Italic, UnderlineType, Color) = (source.Bold, source.Italic, source.UnderlineType, source.Color);
    }

    public class RichTextRunFont : SpreadsheetFont { }

    public class Fill
    {
        public PatternType PatternType { get; set; }
        public Color BackgroundColor { get; set; }
    }

    public partial class Borders
    {
        public BorderLineStyle OutsideLineStyle { get; private set; }
        public Color OutsideColor { get; private set; }
        public BorderLineStyle InsideLineStyle { get; private set; }

        public virtual void SetOutsideBorders(Color color, BorderLineStyle style) => (OutsideColor, OutsideLineStyle) = (color, style);
        public virtual void SetAllBorders(Color color, BorderLineStyle style)
        {
            SetOutsideBorders(color, style);
            InsideLineStyle = style;
        }
    }

    public partial class Alignment
    {
        public virtual SpreadsheetHorizontalAlignment Horizontal { get; set; }
    }

    /// <summary>Formatting of a range, applied to its cells on EndUpdate.</summary>
    public class Formatting
    {
        private readonly CellRange range;
        internal Formatting(CellRange range) => this.range = range;
        public Alignment Alignment { get; } = new Alignment();
        public Borders Borders { get; } = new Borders();
        /// <summary>
        /// Each cell here gets all four borders in the outside style, so inner lines appear too,
        /// unlike DevExpress, where outside borders are drawn only around the edge of the range.
        /// </summary>
        public void EndUpdate()
        {
            foreach (var cell in range.AllCells())
            {
                cell.Alignment.Horizontal = Alignment.Horizontal;
                if (Borders.OutsideLineStyle != BorderLineStyle.None)
                {
                    cell.Borders.SetAllBorders(Borders.OutsideColor, Borders.OutsideLineStyle);
                }
            }
        }
    }

    /// <summary>A cell value: empty, text, number, boolean or date.</summary>
    public partial class CellValue
    {
        public static readonly CellValue Empty = new CellValue(null);

        private readonly object value;
        private CellValue(object value) => this.value = value;

        public bool IsEmpty => value == null;
        public bool IsText => value is string;
        public string TextValue => value as string;
        public double NumericValue => value is double d ? d : 0;

        public static CellValue FromObject(object value) => value switch
        {
            null or DBNull => Empty,
            CellValue cellValue => cellValue,
            string or bool or DateTime => new CellValue(value),
            IConvertible convertible => new CellValue(convertible.ToDouble(null)),
            _ => new CellValue(value.ToString())
        };

        public static implicit operator CellValue(string value) => FromObject(value);
        public static implicit operator CellValue(int value) => FromObject(value);
        public static implicit operator CellValue(double value) => FromObject(value);

        public override string ToString() => value is double d ? d.ToString(System.Globalization.CultureInfo.CurrentCulture) : value?.ToString() ?? string.Empty;
    }

    public class RichTextRun
    {
        public string Text { get; init; }
        public RichTextRunFont Font { get; init; }
    }

    public class RichTextString
    {
        private readonly List<RichTextRun> runs = new List<RichTextRun>();
        public IReadOnlyList<RichTextRun> Runs => runs;
        public string Text => string.Concat(runs.Select(r => r.Text));
        public void AddTextRun(string text, RichTextRunFont font) => runs.Add(new RichTextRun { Text = text, Font = font });
    }

    public class SpreadsheetImageSource
    {
        public byte[] Data { get; private init; }
        public static SpreadsheetImageSource FromStream(Stream stream)
        {
            using var copy = new MemoryStream();
            stream.CopyTo(copy);
            return new SpreadsheetImageSource { Data = copy.ToArray() };
        }
    }

    public class Picture
    {
        public SpreadsheetImageSource Image { get; init; }
        public Cell TopLeftCell { get; init; }
        public float Height { get; set; }
        public float Width { get; set; }
        public string Name { get; set; }
        public bool LockAspectRatio { get; set; }
    }

    public class PictureCollection : List<Picture>
    {
        /// <summary>
        /// The picture's Width and Height stay zero in this stub until they are set, unlike
        /// DevExpress, which sizes an added picture from its image.
        /// </summary>
        public Picture AddPicture(SpreadsheetImageSource source, Cell topLeftCell)
        {
            var picture = new Picture { Image = source, TopLeftCell = topLeftCell };
            Add(picture);
            return picture;
        }
    }

    /// <summary>A rectangle of cells, from left/top to right/bottom column and row indexes (zero-based).</summary>
    public partial class CellRange
    {
        internal CellRange(Worksheet worksheet, int left, int top, int right, int bottom) =>
            (Worksheet, LeftColumnIndex, TopRowIndex, RightColumnIndex, BottomRowIndex) = (worksheet, left, top, right, bottom);

        public Worksheet Worksheet { get; }
        public virtual int LeftColumnIndex { get; }
        public virtual int TopRowIndex { get; }
        public virtual int RightColumnIndex { get; }
        public virtual int BottomRowIndex { get; }
        public bool IsMerged { get; private set; }

        public virtual SpreadsheetFont Font => new RangeFont(this);
        public virtual Borders Borders => new RangeBorders(this);

        public virtual CellValue Value
        {
            get => Worksheet[TopRowIndex, LeftColumnIndex].Value;
            set
            {
                foreach (var cell in AllCells())
                {
                    cell.Value = value;
                }
            }
        }

        /// <summary>
        /// This stub only sets IsMerged, and the cells stay separate with their own values, unlike
        /// DevExpress, which joins the range into one merged cell.
        /// </summary>
        public void Merge() => IsMerged = true;

        public Formatting BeginUpdateFormatting() => new Formatting(this);

        /// <summary>Cells that hold something, in row then column order.</summary>
        internal IEnumerable<Cell> ExistingCellsInRange() =>
            Worksheet.ExistingCells
                .Where(c => c.RowIndex >= TopRowIndex && c.RowIndex <= BottomRowIndex && c.ColumnIndex >= LeftColumnIndex && c.ColumnIndex <= RightColumnIndex)
                .OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex).ToList();

        internal IEnumerable<Cell> AllCells()
        {
            for (var row = TopRowIndex; row <= BottomRowIndex; row++)
            {
                for (var column = LeftColumnIndex; column <= RightColumnIndex; column++)
                {
                    yield return Worksheet[row, column];
                }
            }
        }

        /// <summary>Repeats the source's existing cells over this range, copying what the paste mode names.</summary>
        public void CopyFrom(CellRange source, PasteSpecial pasteMode)
        {
            var height = source.BottomRowIndex - source.TopRowIndex + 1;
            var sourceCells = source.ExistingCellsInRange().ToList();
            for (var row = TopRowIndex; row <= BottomRowIndex; row++)
            {
                var sourceRow = source.TopRowIndex + (row - TopRowIndex) % height;
                foreach (var from in sourceCells.Where(c => c.RowIndex == sourceRow))
                {
                    var column = LeftColumnIndex + from.ColumnIndex - source.LeftColumnIndex;
                    if (column <= RightColumnIndex)
                    {
                        Worksheet[row, column].CopyCell(from, pasteMode);
                    }
                }
            }
        }

        /// <summary>
        /// Only the setters are overridden here. Reading a property of a range's font therefore
        /// gives this new object's defaults, not the cells' settings, unlike DevExpress, which
        /// reads the range's formatting back.
        /// </summary>
        private sealed class RangeFont(CellRange range) : SpreadsheetFont
        {
            public override bool Bold { set { foreach (var c in range.AllCells()) c.Font.Bold = value; } }
            public override bool Italic { set { foreach (var c in range.AllCells()) c.Font.Italic = value; } }
            public override UnderlineType UnderlineType { set { foreach (var c in range.AllCells()) c.Font.UnderlineType = value; } }
            public override Color Color { set { foreach (var c in range.AllCells()) c.Font.Color = value; } }
            public override string Name { set { foreach (var c in range.AllCells()) c.Font.Name = value; } }
            public override double Size { set { foreach (var c in range.AllCells()) c.Font.Size = value; } }
        }

        private sealed class RangeBorders(CellRange range) : Borders
        {
            /// <summary>
            /// Every cell in the range gets the outside border on all its sides in this stub,
            /// unlike DevExpress, which draws it only along the range's outer edge.
            /// </summary>
            public override void SetOutsideBorders(Color color, BorderLineStyle style)
            {
                foreach (var c in range.AllCells()) c.Borders.SetOutsideBorders(color, style);
            }

            public override void SetAllBorders(Color color, BorderLineStyle style)
            {
                foreach (var c in range.AllCells()) c.Borders.SetAllBorders(color, style);
            }

            public override Border LeftBorder => new RangeBorder(range, b => b.LeftBorder);
            public override Border TopBorder => new RangeBorder(range, b => b.TopBorder);
            public override Border RightBorder => new RangeBorder(range, b => b.RightBorder);
            public override Border BottomBorder => new RangeBorder(range, b => b.BottomBorder);
        }
    }

    public partial class Cell : CellRange
    {
        private RichTextString richText;

        internal Cell(Worksheet worksheet, int row, int column) : base(worksheet, column, row, column, row) =>
            (RowIndex, ColumnIndex) = (row, column);

        public int RowIndex { get; internal set; }
        public int ColumnIndex { get; }
        public override int TopRowIndex => RowIndex;
        public override int BottomRowIndex => RowIndex;

        private CellValue value = CellValue.Empty;
        public override CellValue Value
        {
            get => value;
            set
            {
                this.value = value ?? CellValue.Empty;
                richText = null;
            }
        }

        public override SpreadsheetFont Font { get; } = new SpreadsheetFont();
        public override Borders Borders { get; } = new Borders();
        public Fill Fill { get; } = new Fill();
        public override Alignment Alignment { get; } = new Alignment();
        /// <summary>
        /// Setting a formula in this stub only stores its text and leaves Value unchanged, unlike
        /// DevExpress, which evaluates the formula and gives the cell its result.
        /// </summary>
        public string Formula { get; set; }
        /// <summary>
        /// This stub shows the raw value, with numbers in the current culture, unlike DevExpress,
        /// which formats the text with the cell's number format.
        /// </summary>
        public string DisplayText => Value.ToString();
        public bool HasRichText => richText != null;

        public void SetValue(object value) => Value = CellValue.FromObject(value);

        public RichTextString GetRichText()
        {
            if (richText != null)
            {
                return richText;
            }
            var plain = new RichTextString();
            plain.AddTextRun(Value.TextValue ?? string.Empty, new RichTextRunFont());
            return plain;
        }

        public void SetRichText(RichTextString text)
        {
            value = text.Text;
            richText = text;
        }

        internal void CopyCell(Cell from, PasteSpecial pasteMode)
        {
            // The NumberFormats and ColumnWidths flags have no effect in this stub, unlike
            // DevExpress, which copies number formats and column widths when they are set.
            if (pasteMode.HasFlag(PasteSpecial.Formats))
            {
                Font.CopyFrom(from.Font);
                (Fill.PatternType, Fill.BackgroundColor) = (from.Fill.PatternType, from.Fill.BackgroundColor);
                Alignment.Horizontal = from.Alignment.Horizontal;
            }
            if (pasteMode.HasFlag(PasteSpecial.Borders) || pasteMode.HasFlag(PasteSpecial.Formats))
            {
                Borders.SetOutsideBorders(from.Borders.OutsideColor, from.Borders.OutsideLineStyle);
            }
            if (pasteMode.HasFlag(PasteSpecial.Values))
            {
                Value = from.Value;
                richText = from.richText;
                Formula = from.Formula;
            }
        }
    }

    public class Row : CellRange
    {
        internal Row(Worksheet worksheet, int index) : base(worksheet, 0, index, Worksheet.MaxColumnIndex, index) { }
        public IEnumerable<Cell> ExistingCells => ExistingCellsInRange();
    }

    public partial class RowCollection
    {
        private readonly Worksheet worksheet;
        internal RowCollection(Worksheet worksheet) => this.worksheet = worksheet;

        public Row this[int index] => new Row(worksheet, index);

        /// <summary>Index of the last row holding a cell, -1 on an empty sheet.</summary>
        public int LastUsedIndex => worksheet.ExistingCells.Select(c => c.RowIndex).DefaultIfEmpty(-1).Max();

        /// <summary>Inserts count empty rows at index; the rows below move down. Formats are copied with CopyFrom.</summary>
        public void Insert(int index, int count, RowFormatMode formatMode) => worksheet.ShiftRows(index, count);

        public void Remove(int index) => worksheet.RemoveRow(index);
    }

    public partial class RangeProvider
    {
        private readonly Worksheet worksheet;
        internal RangeProvider(Worksheet worksheet) => this.worksheet = worksheet;
        public CellRange FromLTRB(int left, int top, int right, int bottom) => new CellRange(worksheet, left, top, right, bottom);
    }

    public class CellCollection
    {
        private readonly Worksheet worksheet;
        internal CellCollection(Worksheet worksheet) => this.worksheet = worksheet;
        public Cell this[int row, int column] => worksheet[row, column];
    }

    public partial class Worksheet
    {
        internal const int MaxColumnIndex = 16383;
        private readonly Dictionary<(int Row, int Column), Cell> cells = new();

        public Workbook Workbook { get; internal set; }

        public Worksheet(string name)
        {
            Name = name;
            Rows = new RowCollection(this);
            Range = new RangeProvider(this);
            Cells = new CellCollection(this);
        }

        public string Name { get; set; }
        public RowCollection Rows { get; }
        public RangeProvider Range { get; }
        public CellCollection Cells { get; }
        public PictureCollection Pictures { get; } = new PictureCollection();
        public string ProtectionPassword { get; private set; }
        public WorksheetProtectionPermissions ProtectionPermissions { get; private set; }

        internal IEnumerable<Cell> ExistingCells => cells.Values;

        /// <summary>The cell at a zero-based row and column; it is kept from its first use.</summary>
        public Cell this[int row, int column]
        {
            get
            {
                if (!cells.TryGetValue((row, column), out var cell))
                {
                    cell = new Cell(this, row, column);
                    ApplyLockRules(cell);
                    cells.Add((row, column), cell);
                }
                return cell;
            }
        }

        /// <summary>Cells whose shown text contains the given text, ignoring case.</summary>
        public IEnumerable<Cell> Search(string text) =>
            cells.Values.Where(c => c.DisplayText.Contains(text, StringComparison.OrdinalIgnoreCase))
                .OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex).ToList();

        /// <summary>
        /// This stub only records the password and permissions and blocks no edit, unlike
        /// DevExpress, which stops changes to locked cells of a protected sheet.
        /// </summary>
        public void Protect(string password, WorksheetProtectionPermissions permissions) =>
            (ProtectionPassword, ProtectionPermissions) = (password, permissions);

        /// <summary>
        /// This throws in the stub, unlike DevExpress, which recalculates the sheet's formulas.
        /// Nothing here runs the workbook's CustomFunctions either.
        /// </summary>
        public void Calculate() => throw StandIn.NotSupported("formula calculation");

        internal void ShiftRows(int fromRow, int count) => Move(cells.Values.Where(c => c.RowIndex >= fromRow).ToList(), count);

        internal void RemoveRow(int row)
        {
            foreach (var cell in cells.Values.Where(c => c.RowIndex == row).ToList())
            {
                cells.Remove((cell.RowIndex, cell.ColumnIndex));
            }
            Move(cells.Values.Where(c => c.RowIndex > row).ToList(), -1);
        }

        private void Move(List<Cell> moving, int rows)
        {
            foreach (var cell in moving)
            {
                cells.Remove((cell.RowIndex, cell.ColumnIndex));
            }
            foreach (var cell in moving)
            {
                cell.RowIndex += rows;
                cells.Add((cell.RowIndex, cell.ColumnIndex), cell);
            }
        }
    }
}

namespace DevExpress.XtraSpreadsheet.Model
{
    public static class CellReferenceParser
    {
        /// <summary>Zero-based column index to its letters: 0 is A, 25 is Z, 26 is AA.</summary>
        public static string ColumnIndexToString(int columnIndex)
        {
            var name = string.Empty;
            for (var n = columnIndex + 1; n > 0; n = (n - 1) / 26)
            {
                name = (char)('A' + (n - 1) % 26) + name;
            }
            return name;
        }
    }
}

namespace DevExpress.Spreadsheet.Functions
{
    /// <summary>A function a workbook's formulas may call by name.</summary>
    public interface ICustomFunction
    {
        string Name { get; }
    }

    public class CustomFunctionCollection : List<ICustomFunction>
    {
        public bool Contains(string name) => this.Any(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}
