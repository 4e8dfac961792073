/*
 * Holds the tabular data behind grid substitutions. A PrintTemplateSubstitutionGrid<T> owns a
 * case-insensitive column dictionary and a list of rows, plus a parallel list of style rows when
 * UseStyles is set. AddColumn gives each new column the next Index, up to 100 columns. AddRow
 * builds a row of type T through its (columns, maxCount) constructor, handing the row the grid's
 * own column dictionary. Each GridRow<T> keeps raw cell values in Row and, for columns with a
 * Formatter, the formatter's output in FormattedElements. Columns and images sort with the longest
 * name first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using QuataVik.EVVOVEX.Common.Language.Extensions;
using QuataVik.PrintTemplates.Text;
using Quatavik.PrintTemplates2.Helper;
using Microsoft.VisualBasic;
using Resource = Quatavik.PrintTemplates2.Resources.Resource;

namespace QuataVik.PrintTemplates;

public sealed class GridSubstitutions : GridSubstitutions<PrintTemplateSubstitutionGrid>
{
    public GridSubstitutions() : base()
    {
    }
}

/// <summary>
/// Keeps cell values typed as object, while GridRow keeps them as string.
/// </summary>
public sealed class GridRowEx(Dictionary<string, GridColumn> columns, int columnMaxCount) : GridRow<object>(columns, columnMaxCount)
{
}

public abstract class GridRow<T> : IGridRow
{
    public object[] Row { get; private set; }
    internal string[] FormattedElements { get; private set; }

    protected Dictionary<string, GridColumn> Columns { get; set; }

    #region [ Constructors ]

    /// <summary>
    /// Both arrays get columnMaxCount slots up front. Because the column dictionary is shared with
    /// the grid by reference, a column added after this row was created still finds a slot.
    /// </summary>
    public GridRow(Dictionary<string, GridColumn> columns, int columnMaxCount)
    {
        Row = new object[columnMaxCount];
        FormattedElements = new string[columnMaxCount];
        for (var i = 0; i < columnMaxCount; i++)
        {
            Row[i] = null;
            FormattedElements[i] = string.Empty;
        }
        Columns = columns;
    }

    #endregion

    #region [ Properties ]

    /// <summary>
    /// Looking up an unknown column name throws KeyNotFoundException from the dictionary indexer.
    /// The setter stores the raw value and then refreshes the formatted string.
    /// </summary>
    public T this[string columnName]
    {
        get => Row[Columns[columnName].Index].ToGeneric<T>();
        set
        {
            Row[Columns[columnName].Index] = value;
            SetFormatted(Columns[columnName].Index, value);
        }
    }

    public T this[int index]
    {
        get => Row[index].ToGeneric<T>();
        set
        {
            Row[index] = value;
            SetFormatted(index, value);
        }
    }

    object IGridRow.this[string columnName]
    {
        get => Row[Columns[columnName].Index];
        set
        {
            Row[Columns[columnName].Index] = value;
            SetFormatted(Columns[columnName].Index, value);
        }
    }
    object IGridRow.this[int index]
    {
        get => Row[index];
        set
        {
            Row[index] = value;
            SetFormatted(index, value);
        }
    }

    #endregion

    #region [ Methods ]

    string IGridRow.GetFormattedValue(GridColumn gridColumn) => FormattedElements[gridColumn.Index];

    void IGridRow.ConvertToArmenianUnicode()
    {
        for (var i = 0; i < Row.Length; i++)
        {
            if (Row[i] is string elem)
            {
                Row[i] = elem.ToArmenianUnicode();
            }
            // Only non-blank formatted strings are converted. Raw values are converted only when
            // they are strings.
            if (!string.IsNullOrWhiteSpace(FormattedElements[i]))
            {
                FormattedElements[i] = FormattedElements[i].ToArmenianUnicode();
            }
            
        }
    }

    /// <summary>
    /// The column is taken as the columnIndex-th entry in the dictionary's enumeration, and the
    /// result is written at that column's Index. Without a formatter, FormattedElements keeps its
    /// earlier value, which starts as an empty string.
    /// </summary>
    private void SetFormatted(int columnIndex, object value)
    {
        var column = Columns.ElementAt(columnIndex).Value;        
        var formatter = column.Formatter;
        if (formatter != null)
        {
            FormattedElements[column.Index] = formatter(value);
        }
    }

    #endregion
}

public class GridColumn : IComparable<GridColumn>
{
    #region [ Properties ]

    public string Name { get; internal set; }
    public string Caption { get; internal set; }
    public int Index { get; internal set; }

    public Func<object, string> Formatter { get; private set; }
    #endregion

    #region [ Constructors ]

    public GridColumn(string name, string caption, int index, Func<object, string> formtter = null)
    {
        Name = name;
        Caption = caption;
        Index = index;
        Formatter = formtter;
    }

    #endregion

    #region [ Methods ]

    /// <summary>
    /// Sorts longer names first and breaks ties with string CompareTo. For example, "PriceVat" (8)
    /// comes before "Price" (5), and "Price" comes before "Total". A null other, or one with a null
    /// Name, returns -1.
    /// </summary>
    public int CompareTo(GridColumn other)
    {
        if (other == null || other.Name == null)
        {
            return -1;
        }
        var result = -Name.Length.CompareTo(other.Name.Length);
        return result == 0 ? Name.CompareTo(other.Name) : result;
    }

    #endregion
}

public class GridRow(Dictionary<string, GridColumn> columns, int columnMaxCount) : GridRow<string>(columns, columnMaxCount)
{
}

public class ImageSubstitutions
{
    private readonly Dictionary<string, PrintTemplateSubstitutionImage> mSubstitutions;

    #region [ Constructors ]

    /// <summary>
    /// Image names are matched ignoring case, unlike the grid dictionary in GridSubstitutions.
    /// </summary>
    public ImageSubstitutions() => mSubstitutions = new Dictionary<string, PrintTemplateSubstitutionImage>(StringComparer.OrdinalIgnoreCase);

    #endregion

    #region [ Properties ]

    public Dictionary<string, PrintTemplateSubstitutionImage> Substitutions => mSubstitutions;

    #endregion

    #region [ Methods ]

    #region [ Primary ]

    public int Count()
    {
        return mSubstitutions.Count;
    }
    
    public bool Contains(string name)
    {
        return mSubstitutions.ContainsKey(name);
    }
    
    public PrintTemplateSubstitutionImage Value(string name)
    {
        return mSubstitutions[name];
    } 
    
    /// <summary>
    /// Dictionary.Add throws ArgumentException when the name, compared ignoring case, is already
    /// present.
    /// </summary>
    public PrintTemplateSubstitutionImage Add(string name, string fileName = "", byte[] file = null, decimal width = 0, decimal height = 0)
    {
        var imageSubstitution = new PrintTemplateSubstitutionImage(name, fileName, file, width, height);
        mSubstitutions.Add(name, imageSubstitution);
        return imageSubstitution;
    }
    public PrintTemplateSubstitutionImage Add(string name)
    {
        var imageSubstitution = new PrintTemplateSubstitutionImage(name, "", null, 0, 0);
        mSubstitutions.Add(name, imageSubstitution);
        return imageSubstitution;
    }

    #endregion
    
    /// <summary>
    /// Copies the images into an array and sorts them with
    /// PrintTemplateSubstitutionImage.CompareTo, longest name first. With no images the result is
    /// an empty list.
    /// </summary>
    internal List<PrintTemplateSubstitutionImage> GetSortedByLengthSubstitutions()
    {
        var list = new List<PrintTemplateSubstitutionImage>();
        if (mSubstitutions.Count > 0)
        {
            var subsArray = new PrintTemplateSubstitutionImage[mSubstitutions.Count];
            mSubstitutions.Values.CopyTo(subsArray, 0);
            Array.Sort(subsArray);
            list.AddRange(subsArray);
        }
        return list;
    }

    #endregion
}

public sealed class PrintTemplateSubstitution : PrintTemplateSubstitution<AtomicSubstitutions, GridSubstitutions>;

public sealed class PrintTemplateSubstitutionGrid(string name) : PrintTemplateSubstitutionGrid<GridRow>(name)
{
    public string GetValue(int row, string column) => InnerGetValue<string>(row, column);

    /// <summary>
    /// The value goes through StringConverter.RemoveXMLRestrictedCharacters before it is stored.
    /// </summary>
    public void SetValue(int row, string column, string value) => SetValue<string>(row, column, StringConverter.RemoveXMLRestrictedCharacters(value));
}

public abstract class PrintTemplateSubstitutionGrid<T> : IEnumerable<T>, IPrintTemplateSubstitutionGrid where T : IGridRow
{
    internal Dictionary<string, GridColumn> Columns { get; private set; } = new(StringComparer.OrdinalIgnoreCase);

    protected List<T> Rows { get; set; } = [];
    /// <summary>
    /// One array of colMaxCount styles per row, filled only while UseStyles is true. Its positions
    /// line up with Rows only if UseStyles stays the same across every AddRow and RemoveRow call.
    /// </summary>
    private List<Spread.SheetCellStyle.SpreadSheetCellStyle[]> Styles { get; set; } = [];
    private const int colMaxCount = 100;

    public T this[int index] => Rows[index];

    public string Name { get; }

    /// <summary>
    /// Index of the last added column, starting at -1, so the first column gets Index 0.
    /// </summary>
    private int LastIndex { get; set; }

    public int RowCount
    {
        get
        {
            if (Rows == null)
            {
                return 0;
            }
            return Rows.Count;
        }
    }

    public bool UseStyles { get; set; }

    #region [ Constructors ]

    public PrintTemplateSubstitutionGrid(string name)
    {
        Name = name;
        LastIndex = -1;
    }

    #endregion

    #region [ Methods ]

    #region [ Grid Mathods ]

    public ReadOnlyDictionary<string, GridColumn> GetColumns()
    {
        return new ReadOnlyDictionary<string, GridColumn>(Columns);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    protected R InnerGetValue<R>(int row, string column)
    {
        if (Columns.ContainsKey(column))
        {
            return Rows[row][column].ToGeneric<R>();
        }
        throw new InvalidOperationException(string.Format(Resource.InvalidColumn, Name, column));
    }

    /// <summary>
    /// Goes through the row's indexer, so a column with a Formatter gets its FormattedElements
    /// entry refreshed here as well.
    /// </summary>
    public void SetValue<R>(int row, string column, R value)
    {
        CheckColumn(column);
        T currentRow = Rows[row];
        currentRow[column] = value;
    }

    /// <summary>
    /// Styles[row] exists only for rows added while UseStyles was true. With UseStyles off, Styles
    /// is empty and any row index throws.
    /// </summary>
    public Spread.SheetCellStyle.SpreadSheetCellStyle GetStyle(int row, string column)
    {
        if (Columns.ContainsKey(column))
        {
            return Styles[row][Columns[column].Index];
        }
        throw new InvalidOperationException(string.Format(Resource.InvalidColumn, Name, column));
    }
    
    public void SetStyle(int row, string column, Spread.SheetCellStyle.SpreadSheetCellStyle value)
    {
        if (Columns.ContainsKey(column))
        {
            Styles[row][Columns[column].Index] = value;
        }
        else
        {
            throw new InvalidOperationException(string.Format(Resource.InvalidColumn, Name, column));
        }
    }
    
    /// <summary>
    /// Accepts any index up to LastIndex without checking for a name. With three columns added,
    /// indices 0 to 2 pass and 3 throws.
    /// </summary>
    public void SetStyle(int row, int colIndex, Spread.SheetCellStyle.SpreadSheetCellStyle value)
    {
        if (colIndex <= LastIndex)
        {
            Styles[row][colIndex] = value;
        }
        else
        {
            throw new InvalidOperationException(string.Format(Resource.InvalidColumn, Name, colIndex));
        }
    }
    public void SetRowStyle(int row, Spread.SheetCellStyle.SpreadSheetCellStyle styleValue)
    {
        // LBound and UBound span the whole style array, from 0 to 99, so slots for columns not yet
        // added are set too.
        for (int i = Information.LBound(Styles[row], 1); i <= Information.UBound(Styles[row], 1); i++)
        {
            Styles[row][i] = styleValue;
        }
    }

    public void SetColumnStyle(string column, Spread.SheetCellStyle.SpreadSheetCellStyle styleValue)
    {
        int colIndex;
        if (Columns.ContainsKey(column))
        {
            colIndex = Columns[column].Index;
        }
        else
        {
            throw new InvalidOperationException(string.Format(Resource.InvalidColumn, Name, column));
        }
        // Sets the column's style in every style row. With no style rows it changes nothing.
        for (int i = 0; i <= Styles.Count - 1; i++)
        {
            Styles[i][colIndex] = styleValue;
        }
    }

    public void AddColumn(string name, string caption, Func<object, string> formtter = null)
    {
        if (string.IsNullOrEmpty(name))
        {
            throw new InvalidOperationException(Resource.ColumnNameEmpty);
        }
        if (Columns.ContainsKey(name))
        {
            throw new InvalidOperationException(string.Format(Resource.ColumnExists, name));
        }
        // At 100 columns, LastIndex is 99, so the next add throws. This cap matches the 100 slots
        // each row holds.
        if (LastIndex >= colMaxCount - 1)
        {
            throw new InvalidOperationException(string.Format(Resource.AdditionalColumnExceed, colMaxCount));
        }
        LastIndex = LastIndex + 1;
        Columns.Add(name, new GridColumn(name, caption, LastIndex, formtter));
    }
    
    public void AddRow()
    {
        // T must have a constructor taking (Dictionary<string, GridColumn>, int). The row receives
        // the live column dictionary, not a copy.
        T row = (T) System.Activator.CreateInstance(typeof(T), [Columns, colMaxCount]);
        Rows.Add(row);
        if (UseStyles)
        {
            Spread.SheetCellStyle.SpreadSheetCellStyle[] stylesRow = new Spread.SheetCellStyle.SpreadSheetCellStyle[colMaxCount];
            Styles.Add(stylesRow);
        }
    }

    public void RemoveRow(int index)
    {
        Rows.RemoveAt(index);
        if (UseStyles)
        {
            Styles.RemoveAt(index);
        }
    }

    private void CheckColumn(string column)
    {
        if (!Columns.ContainsKey(column))
        {
            throw new InvalidOperationException(string.Format(Resource.InvalidColumn, Name, column));
        }
    }

    #endregion

    #region [ Enummerable Methmods ]

    public IEnumerator<T> GetEnumerator() => Rows.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => Rows.GetEnumerator();
    
    #endregion

    #region [ Other Mathods ]

    /// <summary>
    /// Only Rows is replaced; Styles keeps its previous order.
    /// </summary>
    public void SetOrderedRows(IOrderedEnumerable<T> gridRows) => Rows = gridRows.ToList();
    
    #endregion

    #region [ Interface Methods ]
    
    object IPrintTemplateSubstitutionGrid.this[int index] => this[index];

    object IPrintTemplateSubstitutionGrid.GetValue(int row, string column)
    {
        return InnerGetValue<object>(row, column);
    }

    void IPrintTemplateSubstitutionGrid.ConvertToArmenianUnicode()
    {
        foreach (var column in Columns)
        {
            column.Value.Caption = column.Value.Caption.ToArmenianUnicode();
        }
        for (int i = 0; i < Rows.Count; i++)
        {
            Rows[i].ConvertToArmenianUnicode();
        }
    }

    List<GridColumn> IPrintTemplateSubstitutionGrid.GetSortedByLengthColums()
    {
        List<GridColumn> list = [];
        if (Columns.Count > 0)
        {
            GridColumn[] colsArray = new GridColumn[Columns.Count];
            Columns.Values.CopyTo(colsArray, 0);
            Array.Sort(colsArray);
            list.AddRange(colsArray);
        }
        return list;
    }

    /// <summary>
    /// An unknown column throws KeyNotFoundException here, before any check. Columns with a
    /// Formatter return the stored formatted string, and all others return the raw value.
    /// </summary>
    object IPrintTemplateSubstitutionGrid.GetValueConsideringFormatter(int row, string column) 
    {
        if (Columns[column].Formatter != null)
        {
            return this[row].GetFormattedValue(Columns[column]);
        }
        return InnerGetValue<object>(row, column);
    }

    Dictionary<string, GridColumn> IPrintTemplateSubstitutionGrid.Columns => Columns;
    #endregion

    #endregion
}
