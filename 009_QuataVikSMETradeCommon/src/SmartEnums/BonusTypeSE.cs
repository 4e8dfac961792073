using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

/// <summary>
/// Тип размера бонусов
/// </summary>
/// <remarks>
/// Следует учитывать, что при добавлении значений сюда необходимо добавить соответствующие значения 
/// в SmartEnum BonusTypesProvider
/// </remarks>
[SmartEnumProviderSupport(1, "BonusTypes")]
public class BonusTypeSE: ASSmartEnum<BonusTypeSE, string>
{
    /// <summary>
    /// Constants mirror the values of ByPercent and BySum so they can be used in switch cases. Any
    /// new bonus type must be added both here and in BonusTypesProvider. Keep the two in step.
    /// </summary>
    public const string ByPercentConst = "1";
    public const string BySumConst = "2";
    
    /// <summary>
    /// Тип размера бонусов
    /// </summary>
    /// <param name="name">Имя элемента перечисления</param>
	/// <param name="value">Значение</param>
	/// <param name="caption">Метод получения текста элемента перечисления</param>
    public BonusTypeSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }

    /// <summary>
    ///  В процентах
    /// </summary>
    public static readonly BonusTypeSE ByPercent = new(nameof(ByPercent), "1",
        () => Resources.BonusTypeByPercent);

    /// <summary>
    ///  В денежных единицах
    /// </summary>
    public static readonly BonusTypeSE BySum = new(nameof(BySum), "2",
        () => Resources.BonusTypeBySum);
}
