/*
 * Row describing one document, identified by its ISN Guid, with number, date, type, state, audit
 * fields and body text.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data;

public class DocumentsDataRow : ExtendableRow, IMatchedUpdateKey, IRowWithISN
{
    public Guid ISN { get; set; }
    public string DocNum { get; set; }
    public DateOnly DocDate { get; set; }
    public string Comment { get; set; }
    public short DocType { get; set; }
    public string DocTypeName { get; set; }
    public byte DocState { get; set; }
    public string DocStateName { get; set; }
    public string Creator { get; set; } = "";
    public string LastModifier { get; set; } = "";
    public DateTime CreationDate { get; set; }
    public DateTime LastModifyDate { get; set; }
    public string Body { get; set; } = "";

    public string ExtensionBody { get; set; }

    public Guid GetDocISN()
    {
        return ISN;
    }

    public virtual short GetDocType()
    {
        return DocType;
    }

    /// <summary>
    /// Unboxes the key as a Guid, so a key of any other type throws.
    /// </summary>
    public bool Matched(object key)
    {
        return (Guid)key == ISN;
    }

    /// <summary>
    /// Returns the extension value at that index from Values, or null when Values is null or too
    /// short.
    /// </summary>
    private protected override object GetExtensionValue(int index)
    {
        if (Values?.Length > index)
            return Values[index];
        return null;
    }
}
