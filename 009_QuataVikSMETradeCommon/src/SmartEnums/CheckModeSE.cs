using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

/// <summary>
/// Режим проверки
/// </summary>
[SmartEnumProviderSupport(1, "CheckMode")]
public class CheckModeSE : ASSmartEnum<CheckModeSE, string>
{
    /// <summary>
    /// Режим проверки
    /// </summary>
    /// <param name="name">Имя элемента перечисления</param>
	/// <param name="value">Значение </param>
	/// <param name="captionDelegate">Метод получения текста элемента перечисления</param>
	public CheckModeSE(string name, string value, Func<string> captionDelegate) : base(name, value, captionDelegate)
    {
    }

    /// <summary>
    /// Не проверять
    /// </summary>
    public static readonly CheckModeSE DontCheck = new(nameof(DontCheck), "1",
        () => QuataVik.SME.Common.Resources.NoCheck);

    /// <summary>
    /// Проверять с предупреждением
    /// </summary>
    public static readonly CheckModeSE Warning = new(nameof(Warning), "2",
        () => QuataVik.SME.Common.Resources.CheckOnlyAsking);

    /// <summary>
    /// Проверять без предупреждения
    /// </summary>
    public static readonly CheckModeSE Check = new(nameof(Check), "3",
        () => QuataVik.SME.Common.Resources.StrictCheck);
}
