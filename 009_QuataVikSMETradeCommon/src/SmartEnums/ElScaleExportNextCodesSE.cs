/*
 * Lists three code sources for the next export step, as string-valued smart-enum instances with
 * lazily read resource captions.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "ASECRCheckNamesHeader")]
public class ElScaleExportNextCodesSE : ASSmartEnum<ElScaleExportNextCodesSE, string>
{
    /// <summary>
    /// The values are strings, so "2" selects PLUCode and any other text, such as " 2", matches
    /// nothing.
    /// </summary>
    public const string MaterialCodeConst = "1";
    public const string PLUCodeConst = "2";
    public const string BarCodeConst = "3";

    public ElScaleExportNextCodesSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }
    public static readonly ElScaleExportNextCodesSE MaterialCode = new(nameof(MaterialCode), MaterialCodeConst, () => Resources.TheMaterialCode);
    public static readonly ElScaleExportNextCodesSE PLUCode = new(nameof(PLUCode), PLUCodeConst, () => Resources.PLUCodeInElScale);
    public static readonly ElScaleExportNextCodesSE BarCode = new(nameof(BarCode), BarCodeConst, () => Resources.TheBarCode);
}
