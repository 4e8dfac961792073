namespace QuataVik.SME.Trade.Common.Documents.Definition;

/// <summary>
/// Lengths of the text fields of the document definitions, by the number of characters each holds.
/// </summary>
internal static class Constraints
{
    public const short String1 = 1;
    public const short String2 = 2;
    public const short String20 = 20;
    public const short String22 = 22;
    public const short String50 = 50;
    public const short String100 = 100;
    public const short String255 = 255;
}
