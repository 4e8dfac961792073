/*
 * Turns a boolean into the Resources Yes or No text.
 */
namespace QuataVik.SME.Common.Extensions;

public static class BooleanExtensions
{
    public static string ToYesNo(this bool value)
    {
        if (!value) return Resources.No;
        return Resources.Yes;
    }
}
