/*
 * Builds calendar icon names from a date's two-digit day, adding a 32 or 16 suffix for large or
 * small, e.g. the 5th gives Date_05_32.svg.
 */
namespace QuataVik.SME.Core.UI.Helpers;

public class ASImageHelper
{
    private static string CombineDayDateCalendarImageUri(DateOnly currentDate)
    {
        return $"Date_{currentDate:dd}";
    }

    public static string CombineDayDateCalendarLargeImageUri(DateOnly currentDate)
    {
        return CombineDayDateCalendarImageUri(currentDate) + "_32.svg";
    }

    public static string CombineDayDateCalendarSmallImageUri(DateOnly currentDate)
    {
        return CombineDayDateCalendarImageUri(currentDate) + "_16.svg";
    }
}
