/*
 * Classifies a device platform string by its first whitespace-separated word, compared
 * case-insensitively. A null platform makes both checks return false.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class DevicePlatform
{
    private const string Android = "Android";
    private const string Ios = "iOS";
    private const string IPad = "iPadOS";

    /// <summary>
    /// Checks if platform is ios
    /// </summary>
    public static bool IsIOS(string platform)
    {
        var isIos = false;
        if (platform != null)
        {
            // Example: platform=iPadOS
            var platformBase = platform.Split()[0].ToLower();
            // Split() with no arguments splits on whitespace, so "iPadOS 17" gives "ipados" and
            // matches. An empty string gives "" and returns false.
            isIos = platformBase == Ios.ToLower() || platformBase == IPad.ToLower();
        }
        return isIos;
    }

    public static bool IsAndroid(string platform)
    {
        var isAndroid = false;
        if (platform != null)
        {
            // Example: platform=Android
            isAndroid = platform.Split()[0].ToLower() == Android.ToLower();
        }
        return isAndroid;
    }
}
