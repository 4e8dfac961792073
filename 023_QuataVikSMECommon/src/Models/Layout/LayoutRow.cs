/*
 * Holds one layout record: a nullable UserId, a name, a caption, a byte-sized type code and body
 * text.
 */
namespace QuataVik.SME.Common.Models.Layout;

public class LayoutRow
{
    public int? UserId { get; set; }

    public string Name { get; set; }

    public string Caption { get; set; }

    public byte LayoutType { get; set; }

    public string Body { get; set; }
}
