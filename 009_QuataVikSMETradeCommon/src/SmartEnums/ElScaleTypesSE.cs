/*
 * Lists ten device types, as string-valued smart-enum instances with resource captions. The last
 * four entries use captions separate from those of similarly named earlier entries, and they have
 * their own values.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "ScaleTypes")]
public class ElScaleTypesSE : ASSmartEnum<ElScaleTypesSE, string>
{
    /// <summary>
    /// The values are numeric text from "1" to "10". Sorting them as strings puts "10" between "1"
    /// and "2", so order by the parsed number when numeric order is needed.
    /// </summary>
    public const string DIGIConst = "1";
    public const string TM_AConst = "2";
    public const string CASConst = "3";
    public const string Shtrih_Slim_POS2Const = "4";
    public const string CASNewConst = "5";
    public const string MassaKConst = "6";
    public const string CasDirectConst = "7";
    public const string DigiDirectConst = "8";
    public const string TMADirectConst = "9";
    public const string MertechDirectConst = "10";

    public ElScaleTypesSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }
    public static readonly ElScaleTypesSE DIGI = new(nameof(DIGI), DIGIConst, () => Resources.Digi);
    public static readonly ElScaleTypesSE TM_A = new(nameof(TM_A), TM_AConst, () => Resources.TMA);
    public static readonly ElScaleTypesSE CAS = new(nameof(CAS), CASConst, () => Resources.Cas);
    public static readonly ElScaleTypesSE Shtrih_Slim_POS2 = new(nameof(Shtrih_Slim_POS2), Shtrih_Slim_POS2Const, () => Resources.ShtrihPrint);
    public static readonly ElScaleTypesSE CASNew = new(nameof(CASNew), CASNewConst, () => Resources.CasNew);
    public static readonly ElScaleTypesSE MassaK = new(nameof(MassaK), MassaKConst, () => Resources.MassaK);
    /// <summary>
    /// CasDirect ("7") is a separate instance from CAS ("3") and CASNew ("5"). Matching any one of
    /// these values never selects the others.
    /// </summary>
    public static readonly ElScaleTypesSE CasDirect = new(nameof(CasDirect), CasDirectConst, () => Resources.CasDirectConnection);
    public static readonly ElScaleTypesSE DigiDirect = new(nameof(DigiDirect), DigiDirectConst, () => Resources.DigiDirectConnection);
    public static readonly ElScaleTypesSE TMADirect = new(nameof(TMADirect), TMADirectConst, () => Resources.TMADirectConnection);
    public static readonly ElScaleTypesSE MertechDirect = new(nameof(MertechDirect), MertechDirectConst, () => Resources.MertechDirectConnection);
}
