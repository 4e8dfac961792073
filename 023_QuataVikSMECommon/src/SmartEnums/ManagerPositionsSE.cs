/*
 * Lists manager positions as a string-valued smart enum with the two-digit, zero-padded codes "01"
 * to "03". Each code is paired with a caption read from Resources on every call.
 */
namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Պաշտոնատար անձ
/// </summary>
[SmartEnumProviderSupport(1, "ManagerPost")]
public class ManagerPositionsSE : ASSmartEnum<ManagerPositionsSE, string>
{
    /// <summary>
    /// Passes all three arguments to the base unchanged; because it is public, other code can also
    /// create positions beyond these three.
    /// </summary>
    public ManagerPositionsSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }

    /// <summary>
    /// 01  Ղեկավար
    /// </summary>
    public static readonly ManagerPositionsSE ManagerPost1 = new(name: nameof(ManagerPost1),
        value: "01",
        caption: () => Resources.ManagerPost1
    );

    /// <summary>
    /// 02  Գլխավոր հաշվապահ
    /// </summary>
    public static readonly ManagerPositionsSE ManagerPost2 = new(name: nameof(ManagerPost2),
        value: "02",
        caption: () => Resources.ManagerPost2
    );

    /// <summary>
    /// 03  Փորձագետ հաշվապահ
    /// </summary>
    public static readonly ManagerPositionsSE ManagerPost3 = new(name: nameof(ManagerPost3),
        value: "03",
        caption: () => Resources.ManagerPost3
    );
}
