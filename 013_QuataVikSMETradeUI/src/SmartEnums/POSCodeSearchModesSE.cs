/*
 * Defines the three code-search modes for the point-of-sale screen as string-valued smart enum
 * instances "1" to "3". Each has a caption delegate that reads its localized text on demand, and
 * all three are created with ShowInDropDown true.
 */
using System;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI.SmartEnums;

public class POSCodeSearchModesSE : ASSmartEnum<POSCodeSearchModesSE, string>
{
    public static readonly POSCodeSearchModesSE ViaBarCode = new(nameof(ViaBarCode), "1",
        () => Resources.SearchViaBarcode, true);

    public static readonly POSCodeSearchModesSE ViaProductCode = new(nameof(ViaProductCode), "2",
        () => Resources.SearchViaProductCode, true);

    public static readonly POSCodeSearchModesSE MixedSearch = new(nameof(MixedSearch), "3",
        () => Resources.SearchViaBarcodeAndProductCode, true);

    /// <summary>
    /// Set only by the constructor, so it is fixed per instance. A list filtered on it would
    /// include every mode declared here.
    /// </summary>
    public bool ShowInDropDown;
    public POSCodeSearchModesSE(string name, string value, Func<string> caption, bool showInDropDown) : base(name,
        value, caption)
    {
        ShowInDropDown = showInDropDown;
    }
}
