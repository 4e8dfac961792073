/*
 * Thirteen statistic categories built directly on Ardalis SmartEnum rather than ASSmartEnum, so
 * they carry no caption and no provider attribute. Each value is its own member name via nameof,
 * so FromName and FromValue accept the same string. Renaming a field also changes the value it
 * stores or sends.
 */
using Ardalis.SmartEnum;

namespace  QuataVik.SME.Common.SmartEnums;

public class StatisticTypeSE : SmartEnum<StatisticTypeSE, string>
{
    public StatisticTypeSE(string name, string value) : base(name, value)
    {
    }

    /// <summary>
    /// The value "DataView" equals the name "DataView"; these members have no numeric code.
    /// </summary>
    public static readonly StatisticTypeSE DataView = new (nameof(DataView), nameof(DataView));
    public static readonly StatisticTypeSE Document = new (nameof(Document), nameof(Document));
    public static readonly StatisticTypeSE DPR = new (nameof(DPR), nameof(DPR));
    public static readonly StatisticTypeSE Navigator = new (nameof(Navigator), nameof(Navigator));
    public static readonly StatisticTypeSE MainRibbon = new (nameof(MainRibbon), nameof(MainRibbon));
    public static readonly StatisticTypeSE PORibbon = new (nameof(PORibbon), nameof(PORibbon));
    public static readonly StatisticTypeSE ContextFunction = new (nameof(ContextFunction), nameof(ContextFunction));
    public static readonly StatisticTypeSE HotKey = new (nameof(HotKey), nameof(HotKey));
    public static readonly StatisticTypeSE Dialog = new (nameof(Dialog), nameof(Dialog));
    public static readonly StatisticTypeSE Button = new (nameof(Button), nameof(Button));
    public static readonly StatisticTypeSE ServiceCaches = new (nameof(ServiceCaches), nameof(ServiceCaches));
    public static readonly StatisticTypeSE UICaches = new (nameof(UICaches), nameof(UICaches));
    public static readonly StatisticTypeSE Images = new (nameof(Images), nameof(Images));
}
