/*
 * Holds the in-memory model of a tabular report: row-selection state with change notifications,
 * cells with display formatting, rows of cells with a text search, column defaults, and a named
 * list of columns. Cells, rows and columns keep most styling in a public string-keyed
 * StyleCollection dictionary rather than in fields. Each styling property reads its own key and
 * returns a fixed default when the key is absent, and writes by overwriting or adding that key.
 * ValueToString turns a cell's raw Value into display text according to its ValueStyle.
 * AsRepRow.FindText searches both the raw and the formatted text of each cell. Because styling
 * lives in the dictionary, code that copies StyleCollection copies all of these settings with it.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.Report
{
     /// <summary>
     /// Tracks the active row, the active cell and the number of selected rows, starting at -1, -1
     /// and 0. It also remembers the previous row and cell, so listeners can tell where the
     /// selection moved from. Every setter raises PropertyChanged even when the value is unchanged.
     /// The PropertyName it passes is an event-style string such as "ActiveRowChanged", not the
     /// property's own name, so subscribers must match on those strings.
     /// </summary>
     public class ReportActiveRow : INotifyPropertyChanged
     {
          private int _rowNum;
          /// <summary>
          /// Previous values of _rowNum and _cellNum; only the ActiveRow and ActiveCell setters
          /// update them.
          /// </summary>
          private int _oldRowNum;
          private int _selectedRows;
          private int _cellNum;
          private int _oldCellNum;

          public event PropertyChangedEventHandler PropertyChanged;

          public int SelectedCount
          {
               get { return _selectedRows; }
               set
               {
                    _selectedRows = value;
                    // PropertyName here is "SelectedCountChanged"; unlike the row and cell, the
                    // previous count is not kept.
                    PropertyChanged?.Invoke(this,
                         new PropertyChangedEventArgs("SelectedCountChanged"));
               }
          }

          public ReportActiveRow()
          {
               // -1 means no row or cell is active yet; OldRowValue and OldCellValue also read -1
               // until the first assignment.
               _rowNum = -1;
               _oldRowNum = -1;
               _cellNum = -1;
               _oldCellNum = -1;
               _selectedRows = 0;
          }

          public int OldRowValue
          {
               get { return _oldRowNum; }
          }

          public int OldCellValue
          {
               get { return _oldCellNum; }
          }

          public int ActiveRow
          {
               get { return _rowNum; }
               set
               {
                    // The old value must be saved before it is overwritten. Example: from the
                    // initial -1, setting 3 gives OldRowValue -1 and ActiveRow 3; setting 5 next
                    // gives OldRowValue 3. Setting the same value again still shifts it into
                    // OldRowValue, which makes old and new equal.
                    _oldRowNum = _rowNum;
                    _rowNum = value;
                    PropertyChanged?.Invoke(this,
                         new PropertyChangedEventArgs("ActiveRowChanged"));
               }
          }

          public int ActiveCell
          {
               get { return _cellNum; }
               set
               {
                    // Same old-then-new shift as ActiveRow, applied to the cell index, so a
                    // listener handling "ActiveCellChanged" can read both OldCellValue and
                    // ActiveCell.
                    _oldCellNum = _cellNum;
                    _cellNum = value;
                    PropertyChanged?.Invoke(this,
                         new PropertyChangedEventArgs("ActiveCellChanged"));
               }
          }
     }

     /// <summary>
     /// Plain holder for a total's colour, sum, average, count and comment; nothing here computes
     /// or checks the values, so Avg is not derived from Sum and Cnt.
     /// </summary>
     public class TotalDetails
     {
          public Color CellColor { get; set; }
          public decimal Sum { get; set; }
          public decimal Avg { get; set; }
          public int Cnt { get; set; }
          public string Comment { get; set; }
     }

     /// <summary>
     /// One report cell: a raw Value plus styling, most of which lives in StyleCollection under
     /// keys such as "BackgroundColor" and "CurrencyLen". Both constructors add an empty Borders
     /// collection, so a new cell always has the "Borders" key. The other style keys appear only
     /// once their setter runs.
     /// </summary>
     public class AsRepRowCell
     {
          public string Name { get; set; }
          public object Value { get; set; }
          public double WidthD { get; set; }
          public String XlsxFormatString { get; set; }
          /// <summary>
          /// Set to true by the ForeGround setter, and nothing in this class sets it back to false.
          /// It lets callers tell an explicitly set foreground from the default(Color) the getter
          /// returns when unset.
          /// </summary>
          public bool HasCustomForeGround { get; set; }

          public Color BackGround
          {
               get
               {
                    // Returns default(Color), with every channel including alpha at zero, when no
                    // background was set. The cast expects a Color under this key, so writing
                    // another type there directly through StyleCollection makes this getter throw
                    // InvalidCastException.
                    if (StyleCollection.TryGetValue("BackgroundColor", out var value))
                         return (Color) value;
                    return (Color) default;
               }
               set
               {
                    // ContainsKey then indexer-or-Add, because Add alone would throw
                    // ArgumentException on a second assignment; every StyleCollection setter in
                    // this file follows this pattern.
                    if (StyleCollection.ContainsKey("BackgroundColor"))
                         StyleCollection["BackgroundColor"] = value;
                    else
                         StyleCollection.Add("BackgroundColor", value);
               }
          }

          /// <summary>
          /// Builds display text from Value according to ValueStyle, falling back to
          /// Value.ToString() whenever the value does not fit the style. Value must not be null,
          /// since every branch calls Value.ToString(). Reading this property for a numeric or
          /// currency cell that holds a numeric value also writes Alignment = Right into
          /// StyleCollection.
          /// </summary>
          public string ValueToString
          {
               get
               {
                    var dRetVal = "";
                    switch (ValueStyle)
                    {
                         // TextStyle, and any style without its own case, prints the raw value.
                         default:
                              dRetVal = Value.ToString();
                              break;
                         case AsRepColStyle.BooleanStyle:
                              // Only these five texts count as boolean. Example: an int -1 gives
                              // "-1", and Convert.ToBoolean(-1) is true, so the text is
                              // Resources.Yes. An int 0 gives Resources.No. An int 2 gives "2"
                              // unchanged.
                              if (Value.ToString() == "0" || Value.ToString() == "1" ||
                                  Value.ToString() == "-1" || Value.ToString() == "True" ||
                                  Value.ToString() == "False")
                                   dRetVal = Convert.ToBoolean(Value)
                                                  ? Resources.Yes
                                                  : Resources.No;
                              else
                                   dRetVal = Value.ToString();
                              break;
                         case AsRepColStyle.DateStyle:
                              // Only a real DateTime goes through the FormatDDMMYY extension; a
                              // date stored as a string is shown as-is.
                              if (Value is DateTime date)
                                   dRetVal = date.FormatDDMMYY();
                              else
                                   dRetVal = Value.ToString();
                              break;
                         case AsRepColStyle.CurrencyStyle:
                         case AsRepColStyle.NumericStyle:
                              // The IsNumeric string extension decides whether to format.
                              // CurrencyLen and CurrencyPrecision come from StyleCollection and
                              // are 0 when unset. Non-numeric text in a numeric column keeps both
                              // its raw text and its current alignment.
                              if (Value.ToString().IsNumeric())
                              {
                                   // A side effect of reading: this right-aligns the cell by
                                   // writing the Alignment key.
                                   Alignment = TextAlignment.Right;
                                   dRetVal = Convert.ToDecimal(Value)
                                                    .CurrencyFormat(CurrencyLen, CurrencyPrecision);
                              }
                              else
                              {
                                   dRetVal = Value.ToString();
                              }
                              break;
                    }
                    return dRetVal;
               }
          }

          /// <summary>
          /// Stored under "ForeGroundColor"; unlike the other style setters, this one also sets
          /// HasCustomForeGround.
          /// </summary>
          public Color ForeGround
          {
               get
               {
                    if (StyleCollection.TryGetValue("ForeGroundColor", out var value))
                         return (Color) value;
                    return (Color) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("ForeGroundColor"))
                         StyleCollection["ForeGroundColor"] = value;
                    else
                         StyleCollection.Add("ForeGroundColor", value);

                    HasCustomForeGround = true;
               }
          }

          /// <summary>
          /// Uses a key separate from BackGround, so the two colours are stored independently and
          /// neither reads the other.
          /// </summary>
          public Color UserBackGround
          {
               get
               {
                    if (StyleCollection.TryGetValue("UserBackGround", out var value))
                         return (Color) value;
                    return (Color) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("UserBackGround"))
                         StyleCollection["UserBackGround"] = value;
                    else
                         StyleCollection.Add("UserBackGround", value);
               }
          }

          /// <summary>
          /// The getter goes through Convert.ToInt16, so any convertible numeric type stored under
          /// the key is accepted. A stored value outside the short range throws OverflowException.
          /// </summary>
          public short CurrencyLen
          {
               get
               {
                    if (StyleCollection.TryGetValue("CurrencyLen", out var value))
                         return Convert.ToInt16(value);
                    return 0;
               }
               set
               {
                    if (StyleCollection.ContainsKey("CurrencyLen"))
                         StyleCollection["CurrencyLen"] = value;
                    else
                         StyleCollection.Add("CurrencyLen", value);
               }
          }

          public short CurrencyPrecision
          {
               get
               {
                    if (StyleCollection.TryGetValue("CurrencyPrecision", out var value))
                         return Convert.ToInt16(value);
                    return 0;
               }
               set
               {
                    if (StyleCollection.ContainsKey("CurrencyPrecision"))
                         StyleCollection["CurrencyPrecision"] = value;
                    else
                         StyleCollection.Add("CurrencyPrecision", value);
               }
          }

          /// <summary>
          /// Left when unset; ValueToString may store Right here for numeric cells.
          /// </summary>
          public TextAlignment Alignment
          {
               get
               {
                    if (StyleCollection.TryGetValue("Alignment", out var value))
                         return (TextAlignment) value;
                    return TextAlignment.Left;
               }
               set
               {
                    if (StyleCollection.ContainsKey("Alignment"))
                         StyleCollection["Alignment"] = value;
                    else
                         StyleCollection.Add("Alignment", value);
               }
          }

          public AsRepColStyle ValueStyle { get; set; }

          /// <summary>
          /// 0 doubles as "unset", since the getter cannot tell a stored 0 from a missing key.
          /// </summary>
          public int FontSize
          {
               get
               {
                    if (StyleCollection.TryGetValue("FontSize", out var value))
                         return Convert.ToInt32(value);
                    return 0;
               }
               set
               {
                    if (StyleCollection.ContainsKey("FontSize"))
                         StyleCollection["FontSize"] = value;
                    else
                         StyleCollection.Add("FontSize", value);
               }
          }

          public FontStyle FontStyle
          {
               get
               {
                    if (StyleCollection.TryGetValue("FontStyle", out var value))
                         return (FontStyle) value;
                    return (FontStyle) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("FontStyle"))
                         StyleCollection["FontStyle"] = value;
                    else
                         StyleCollection.Add("FontStyle", value);
               }
          }

          public System.Windows.FontWeight FontWeight
          {
               get
               {
                    if (StyleCollection.TryGetValue("FontWeight", out var value))
                         return (System.Windows.FontWeight) value;
                    return (System.Windows.FontWeight) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("FontWeight"))
                         StyleCollection["FontWeight"] = value;
                    else
                         StyleCollection.Add("FontWeight", value);
               }
          }

          /// <summary>
          /// The getter uses `as` rather than a cast, so a missing key and a stored value of
          /// another type both yield null. Assigning null stores null under the key.
          /// </summary>
          public ObservableCollection<BorderType>?
               Borders
          {
               get
               {
                    if (StyleCollection.TryGetValue("Borders", out var value))
                         return value as ObservableCollection<BorderType>;
                    return null;
               }
               set
               {
                    if (StyleCollection.ContainsKey("Borders"))
                         StyleCollection["Borders"] = value;
                    else
                         StyleCollection.Add("Borders", value);
               }
          }

          /// <summary>
          /// New cells default to the CaptionRow style and a span of one column.
          /// </summary>
          public AsRepRowStyle CellType { get; set; } = AsRepRowStyle.CaptionRow;
          public int ColumnSpan { get; set; } = 1;
          /// <summary>
          /// Public field behind every style property above. Writing a key directly bypasses the
          /// setters, including the HasCustomForeGround flag.
          /// </summary>
          public Dictionary<string, object> StyleCollection = new Dictionary<string, object>();

          public AsRepRowCell()
          {
               // Gives freshly created cells a non-null Borders, so callers can add borders
               // without a null check.
               Borders = new ObservableCollection<BorderType>();
          }

          public AsRepRowCell(String text, double width)
          {
               Value = text;
               WidthD = width;
               Borders = new ObservableCollection<BorderType>();
          }
     }

     /// <summary>
     /// A report row: its kind, style, optional block name and payload, and a list of cells. The
     /// constructor does not create RowCells, so it must be assigned before FindText runs.
     /// Row-level font settings use their own StyleCollection with the same key-or-default scheme
     /// as cells, and nothing here copies them to the cells.
     /// </summary>
     public class AsRepRow
     {
          public AsRepRowType RowType { get; set; }

          public string BlockName { get; set; }

          public bool AllBorders { get; set; }

          public AsRepRowStyle RowStyle { get; set; }

          public List<AsRepRowCell> RowCells { get; set; }

          public string RowText { get; set; }

          /// <summary>
          /// An arbitrary object carried with the row; no member of this class reads it.
          /// </summary>
          public object? HiddenData { get; set; }

          /// <summary>
          /// Only stored here; no method in this class reads or sets it.
          /// </summary>
          public bool Rendered { get; set; }

          public int FontSize
          {
               get
               {
                    if (StyleCollection.TryGetValue("FontSize", out var value))
                         return Convert.ToInt32(value);
                    return 0;
               }
               set
               {
                    if (StyleCollection.ContainsKey("FontSize"))
                         StyleCollection["FontSize"] = value;
                    else
                         StyleCollection.Add("FontSize", value);
               }
          }

          public FontStyle FontStyle
          {
               get
               {
                    if (StyleCollection.TryGetValue("FontStyle", out var value))
                         return (FontStyle) value;
                    return (FontStyle) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("FontStyle"))
                         StyleCollection["FontStyle"] = value;
                    else
                         StyleCollection.Add("FontStyle", value);
               }
          }

          public System.Windows.FontWeight FontWeight
          {
               get
               {
                    if (StyleCollection.TryGetValue("FontWeight", out var value))
                         return (System.Windows.FontWeight) value;
                    return (System.Windows.FontWeight) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("FontWeight"))
                         StyleCollection["FontWeight"] = value;
                    else
                         StyleCollection.Add("FontWeight", value);
               }
          }

          public bool IsTableCaption { get; set; }

          public Dictionary<string, object> StyleCollection = new Dictionary<string, object>();

          /// <summary>
          /// The defaults make a plain table row with all borders shown; RowCells, RowText and
          /// BlockName stay null until set.
          /// </summary>
          public AsRepRow(AsRepRowType type, AsRepRowStyle style = AsRepRowStyle.TableRow,
                          bool showAllBorders = true)
          {
               RowType = type;
               RowStyle = style;
               AllBorders = showAllBorders;
          }

          /// <summary>
          /// Caption rows are 30 units tall; every other style, listed or not, is 20.
          /// </summary>
          public double GetHeight()
          {
               switch (RowStyle)
               {
                    case AsRepRowStyle.CaptionRow:
                         return 30;
                    case AsRepRowStyle.SubCaptionRow:
                    case AsRepRowStyle.TableCaption:
                    case AsRepRowStyle.TableRow:
                    case AsRepRowStyle.StringRow:
                    case AsRepRowStyle.TableColumnsHeader:
                         return 20;
                    default:
                         return 20;
               }
          }

          /// <summary>
          /// Returns the index of the first cell whose text matches the regular expression pattern.
          /// It returns -1 if no cell matches or the pattern is null or empty. Characters such as
          /// '.' or '(' keep their regex meaning, and an invalid pattern makes Regex.Matches throw
          /// ArgumentException.
          /// </summary>
          public int FindText(string pattern, bool ignoreCase)
          {
               if (pattern == null || string.IsNullOrEmpty(pattern))
                    return -1;
               for (int i = 0; i <= RowCells.Count - 1; i++)
               {
                    // Tries the raw value's text first. Example: a numeric cell holding 1234.5
                    // matches "34" here, before any formatting.
                    MatchCollection mc = Regex.Matches(RowCells[i].Value.ToString(), pattern,
                                                       ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
                    if (mc.Count > 0)
                    {
                         return i;
                    }

                    // Non-text cells are also searched in their displayed form, so a boolean cell
                    // can match its Yes/No resource text and a currency cell its formatted amount.
                    // This read of ValueToString can set Alignment on numeric cells.
                    if (RowCells[i].ValueStyle != AsRepColStyle.TextStyle)
                    {
                         mc = Regex.Matches(RowCells[i].ValueToString, pattern,
                                            ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
                         if (mc.Count > 0)
                         {
                              return i;
                         }
                    }
               }

               return -1;
          }
     }

     /// <summary>
     /// Column defaults with separate Data and Caption variants of alignment, font, borders and
     /// colours, all held in StyleCollection. Unlike cells, no constructor creates border
     /// collections, so DataBorders and CaptionBorders read null until assigned.
     /// </summary>
     public class AsRepColumn
     {
          public string Caption { get; set; }

          public double WidthD { get; set; }

          public TextAlignment DataAlignment
          {
               get
               {
                    if (StyleCollection.TryGetValue("DataAlignment", out var value))
                         return (TextAlignment) value;
                    return TextAlignment.Left;
               }
               set
               {
                    if (StyleCollection.ContainsKey("DataAlignment"))
                         StyleCollection["DataAlignment"] = value;
                    else
                         StyleCollection.Add("DataAlignment", value);
               }
          }

          public TextAlignment CaptionAlignment
          {
               get
               {
                    if (StyleCollection.TryGetValue("CaptionAlignment", out var value))
                         return (TextAlignment) value;
                    return TextAlignment.Left;
               }
               set
               {
                    if (StyleCollection.ContainsKey("CaptionAlignment"))
                         StyleCollection["CaptionAlignment"] = value;
                    else
                         StyleCollection.Add("CaptionAlignment", value);
               }
          }

          public string XlsxFormatString { get; set; }

          public int DataFontSize
          {
               get
               {
                    if (StyleCollection.TryGetValue("DataFontSize", out var value))
                         return Convert.ToInt32(value);
                    return 0;
               }
               set
               {
                    if (StyleCollection.ContainsKey("DataFontSize"))
                         StyleCollection["DataFontSize"] = value;
                    else
                         StyleCollection.Add("DataFontSize", value);
               }
          }

          public int CaptionFontSize
          {
               get
               {
                    if (StyleCollection.TryGetValue("CaptionFontSize", out var value))
                         return Convert.ToInt32(value);
                    return 0;
               }
               set
               {
                    if (StyleCollection.ContainsKey("CaptionFontSize"))
                         StyleCollection["CaptionFontSize"] = value;
                    else
                         StyleCollection.Add("CaptionFontSize", value);
               }
          }

          public FontStyle DataFontStyle
          {
               get
               {
                    if (StyleCollection.TryGetValue("DataFontStyle", out var value))
                         return (FontStyle) value;
                    return (FontStyle) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("DataFontStyle"))
                         StyleCollection["DataFontStyle"] = value;
                    else
                         StyleCollection.Add("DataFontStyle", value);
               }
          }

          public FontStyle CaptionFontStyle
          {
               get
               {
                    if (StyleCollection.TryGetValue("CaptionFontStyle", out var value))
                         return (FontStyle) value;
                    return (FontStyle) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("CaptionFontStyle"))
                         StyleCollection["CaptionFontStyle"] = value;
                    else
                         StyleCollection.Add("CaptionFontStyle", value);
               }
          }

          public System.Windows.FontWeight DataFontWeight
          {
               get
               {
                    if (StyleCollection.TryGetValue("DataFontWeight", out var value))
                         return (System.Windows.FontWeight) value;
                    return (System.Windows.FontWeight) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("DataFontWeight"))
                         StyleCollection["DataFontWeight"] = value;
                    else
                         StyleCollection.Add("DataFontWeight", value);
               }
          }

          public System.Windows.FontWeight CaptionFontWeight
          {
               get
               {
                    if (StyleCollection.TryGetValue("CaptionFontWeight", out var value))
                         return (System.Windows.FontWeight) value;
                    return (System.Windows.FontWeight) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("CaptionFontWeight"))
                         StyleCollection["CaptionFontWeight"] = value;
                    else
                         StyleCollection.Add("CaptionFontWeight", value);
               }
          }

          public short CurrencyLen
          {
               get
               {
                    if (StyleCollection.TryGetValue("CurrencyLen", out var value))
                         return Convert.ToInt16(value);
                    return 0;
               }
               set
               {
                    if (StyleCollection.ContainsKey("CurrencyLen"))
                         StyleCollection["CurrencyLen"] = value;
                    else
                         StyleCollection.Add("CurrencyLen", value);
               }
          }

          public short CurrencyPrecision
          {
               get
               {
                    if (StyleCollection.TryGetValue("CurrencyPrecision", out var value))
                         return Convert.ToInt16(value);
                    return 0;
               }
               set
               {
                    if (StyleCollection.ContainsKey("CurrencyPrecision"))
                         StyleCollection["CurrencyPrecision"] = value;
                    else
                         StyleCollection.Add("CurrencyPrecision", value);
               }
          }

          public ObservableCollection<BorderType>?
               DataBorders
          {
               get
               {
                    if (StyleCollection.TryGetValue("DataBorders", out var value))
                         return value as ObservableCollection<BorderType>;
                    return null;
               }
               set
               {
                    if (StyleCollection.ContainsKey("DataBorders"))
                         StyleCollection["DataBorders"] = value;
                    else
                         StyleCollection.Add("DataBorders", value);
               }
          }

          public ObservableCollection<BorderType>?
               CaptionBorders
          {
               get
               {
                    if (StyleCollection.TryGetValue("CaptionBorders", out var value))
                         return value as ObservableCollection<BorderType>;
                    return null;
               }
               set
               {
                    if (StyleCollection.ContainsKey("CaptionBorders"))
                         StyleCollection["CaptionBorders"] = value;
                    else
                         StyleCollection.Add("CaptionBorders", value);
               }
          }


          /// <summary>
          /// Read back via Convert.ToInt32 and a cast, so the stored value may be either the enum
          /// itself or an integer; TextStyle when unset.
          /// </summary>
          public AsRepColStyle ValuesStyle
          {
               get
               {
                    if (StyleCollection.TryGetValue("ValuesStyle", out var value))
                         return (AsRepColStyle) Convert.ToInt32(value);
                    return AsRepColStyle.TextStyle;
               }
               set
               {
                    if (StyleCollection.ContainsKey("ValuesStyle"))
                         StyleCollection["ValuesStyle"] = value;
                    else
                         StyleCollection.Add("ValuesStyle", value);
               }
          }

          public Color DataBackgroundColor
          {
               get
               {
                    if (StyleCollection.TryGetValue("DataBackgroundColor", out var value))
                         return (Color) value;
                    return (Color) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("DataBackgroundColor"))
                         StyleCollection["DataBackgroundColor"] = value;
                    else
                         StyleCollection.Add("DataBackgroundColor", value);
               }
          }

          public Color DataForegroundColor
          {
               get
               {
                    if (StyleCollection.TryGetValue("DataForegroundColor", out var value))
                         return (Color) value;
                    return (Color) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("DataForegroundColor"))
                         StyleCollection["DataForegroundColor"] = value;
                    else
                         StyleCollection.Add("DataForegroundColor", value);
               }
          }

          public Color CaptionBackgroundColor
          {
               get
               {
                    if (StyleCollection.TryGetValue("CaptionBackgroundColor", out var value))
                         return (Color) value;
                    return (Color) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("CaptionBackgroundColor"))
                         StyleCollection["CaptionBackgroundColor"] = value;
                    else
                         StyleCollection.Add("CaptionBackgroundColor", value);
               }
          }

          public Color CaptionForegroundColor
          {
               get
               {
                    if (StyleCollection.TryGetValue("CaptionForegroundColor", out var value))
                         return (Color) value;
                    return (Color) default;
               }
               set
               {
                    if (StyleCollection.ContainsKey("CaptionForegroundColor"))
                         StyleCollection["CaptionForegroundColor"] = value;
                    else
                         StyleCollection.Add("CaptionForegroundColor", value);
               }
          }

          /// <summary>
          /// Public field behind every styled property of the column. Its keys differ from a
          /// cell's, for example "DataBackgroundColor" rather than "BackgroundColor".
          /// </summary>
          public Dictionary<string, object> StyleCollection = new Dictionary<string, object>();

          public AsRepColumn()
          {
          }

          public AsRepColumn(double width)
          {
               WidthD = width;
          }

          public AsRepColumn(string caption, double width)
          {
               WidthD = width;
               Caption = caption;
          }
     }


     /// <summary>
     /// Names a table and lists its columns; ColumnDefinitions is not created here and stays null
     /// until assigned.
     /// </summary>
     public class AsRepTableDef
     {
          public string TableName { get; set; }

          public List<AsRepColumn> ColumnDefinitions { get; set; }

          public AsRepTableDef()
          {
          }
     }
}
