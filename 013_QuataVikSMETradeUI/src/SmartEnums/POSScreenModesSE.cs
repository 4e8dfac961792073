/*
 * Defines the point-of-sale screen layouts as string-valued smart enum instances "1" to "5". Each
 * pairs a name with a caption delegate that reads resources on demand, plus a ShowInDropDown flag
 * that the constructor stores.
 */
using System;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI.SmartEnums;

[SmartEnumProviderSupport(1, nameof(Type))]
public class POSScreenModesSE: ASSmartEnum<POSScreenModesSE, string>
{
    /// <summary>
    /// Keyboard is the only mode created with ShowInDropDown false, so a list filtered on that flag
    /// offers just the four touch and sample layouts.
    /// </summary>
    public static readonly POSScreenModesSE Keyboard = new(nameof(Keyboard), "1", () => Resources.KeyboardMode,
        false);

    public static readonly POSScreenModesSE TouchScreen = new(nameof(TouchScreen), "2",
        () => Resources.TouchScreenMode, true);

    public static readonly POSScreenModesSE TouchScreenWithFavorites = new(
        nameof(TouchScreenWithFavorites), "3", () => Resources.TouchScreenWithFavoritesMode, true);

    public static readonly POSScreenModesSE SampleScreen = new(nameof(SampleScreen), "4", () => Resources.SampleScreenMode,
        true);

    public static readonly POSScreenModesSE SampleScreenWithFavorites = new(
        nameof(SampleScreenWithFavorites), "5", () => Resources.SampleScreenWithFavoritesMode, true);

    public bool ShowInDropDown;

    public POSScreenModesSE(string name, string value, Func<string> caption, bool showInDropDown) : base(name,
        value, caption)
    {
        ShowInDropDown = showInDropDown;
    }
}
