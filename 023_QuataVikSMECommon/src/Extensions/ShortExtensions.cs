/*
 * Passes a short and its candidate values to SettingsHelper.InList, returning its answer.
 */
namespace QuataVik.SME.Common.Extensions;

public static class ShortExtensions
{
    public static bool InList(this short sValue, params short[] lValues) {
        return SettingsHelper.InList(sValue, lValues);
    }
}
