/*
 * Enums describing report rows, column styles, borders, search direction and column types, plus a
 * delegate for context menu actions that receives row information as an object.
 */
using System.Windows;
using System.Windows.Documents;
using DevExpress.Xpf.Docking;

namespace QuataVik.SME.Core.UI.Report
{
    public enum AsRepRowStyle
    {
        StringRow,
        CaptionRow,
        SubCaptionRow,
        TableCaption,
        TableColumnsHeader,
        TableRow
    }
    public enum AsRepColStyle
    {
        TextStyle,
        CurrencyStyle,
        DateStyle,
        BooleanStyle,
        NumericStyle
    }
    public enum BorderType
    {
        /// <summary>
        /// The four single sides come first, so AllBorders is 4 and None is 5.
        /// </summary>
        LeftBorder, RightBorder, TopBorder, BottomBorder, AllBorders, None
    }
    public enum FindDirection
    {
        Forward, Back
    }


    public enum ColumnsType
    {
        DateType,
        StringType,
        SummaType,
        BooleanType
    }
    public enum AsRepRowType
    {
        Text,
        Cells
    }

    public delegate void ContextMenuFunction(object rowInfo);
}
