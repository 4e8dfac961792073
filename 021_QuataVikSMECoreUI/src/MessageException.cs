/*
 * ASException is the exception type used to show a message box. Besides the message it can carry a
 * field name, a row number, an icon code, an error code and a title; ErrorWindow uses the icon
 * code and the title. InvisibleException derives from it and takes only a message and a field
 * name.
 */
namespace QuataVik.SME.Core.UI;

using System;
using System.Windows;

/// <summary>
/// მიმართულია MessageBox-ის გამოძახებისთვის
/// </summary>
public class ASException : Exception
{
    public string FieldName { get; set; }
    /// <summary>
    /// RowNum and Icon stay -1 unless a constructor that takes them sets them; ErrorWindow shows
    /// its error icon for -1.
    /// </summary>
    public int RowNum { get; set; } = -1;
    public int Icon { get; set; } = -1;
    public int? ErrorCode { get; set; }
    public string Title { get; set; } = string.Empty;

    public ASException()
    {
    }

    public ASException(string message)
        : base(message)
    {
    }

    // Công chung thêm icon để dùng message box
    public ASException(string message, int icon)
        : base(message)
    {
        Icon = icon;
    }

    public ASException(string message, string fieldName)
        : base(message)
    {
        FieldName = fieldName;
    }

    public ASException(string message, string list, int rowNum)
        : base(message)
    {
        // The list argument is stored in FieldName; the class has no separate member for it.
        FieldName = list;
        RowNum = rowNum;
    }

    public ASException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}

/// <summary>
/// UI Invisible ეროორი რომელიც ითვლება დამუშავებულად და არ იძლევა შეტყობინების გამოტანას
/// </summary>
public class InvisibleException : ASException
{
    public InvisibleException()
    {
    }

    public InvisibleException(string message)
        : base(message)
    {
    }

    public InvisibleException(string message, string field)
        : base(message, field)
    {
    }
}
