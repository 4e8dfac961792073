/*
 * String keys for dialog parameters, each equal to its own constant name, so code that sets a
 * parameter and code that reads it share one spelling.
 */
namespace QuataVik.SME.Core.UI.Constants;

public sealed class DialogParamNames
{
    public const string UserName = "UserName";
    public const string DocDate = "DocDate";
    public const string DocType = "DocType";
    public const string DocNum = "DocNum";
    public const string PrintTemplate = "PrintTemplate";
    public const string DateCurrent = "DateCurrent";
    public const string DateStart = "DateStart";
    public const string DateEnd = "DateEnd";
    public const string Barcode = "Barcode";
    public const string PreservePreviousSelection = "PreservePreviousSelection";
}
