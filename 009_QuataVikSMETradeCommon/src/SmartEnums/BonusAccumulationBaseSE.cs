using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

/// <summary>
/// Основа начисления
/// </summary>
/// <remarks>
/// Следует учитывать, что при добавлении значений сюда необходимо добавить соответствующие значения 
/// в SmartEnum BonusAccumulationBasesProvider                                                           
/// </remarks>
[SmartEnumProviderSupport(1, "BonusAccumulationBases")]
public class BonusAccumulationBaseSE: ASSmartEnum<BonusAccumulationBaseSE, string>
{
    /// <summary>
    /// These constants repeat the values passed to the static instances below, so they can serve
    /// where a compile-time constant is required, such as a switch case or an attribute argument.
    /// Changing a value here or there alone breaks the match. A new value must also be added to
    /// BonusAccumulationBasesProvider.
    /// </summary>
    public const string OneTimeSaleSummaConst = "1";
    public const string AccumulativeSaleSummaConst = "2";
    public const string WithoutConditionConst = "3";
    
    /// <summary>
    /// Основа начисления
    /// </summary>
    /// <param name="name">Имя элемента перечисления</param>
	/// <param name="value">Значение </param>
	/// <param name="caption">Метод получения текста элемента перечисления</param>
    public BonusAccumulationBaseSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }

    /// <summary>
    ///  Однократная сумма покупки
    /// </summary>
    public static readonly BonusAccumulationBaseSE OneTimeSaleSumm = new(nameof(OneTimeSaleSumm), "1",
        () => Resources.BonusAccumulationBaseOneTimeSaleSum);

    /// <summary>
    ///  Накопительная сумма покупок
    /// </summary>
    public static readonly BonusAccumulationBaseSE AccumulativeSaleSumma = new(nameof(AccumulativeSaleSumma), "2",
        () => Resources.BonusAccumulationBaseAccumulatedSalesAmount);
    
    /// <summary>
    ///  Без условия
    /// </summary>
    public static readonly BonusAccumulationBaseSE WithoutCondition = new(nameof(WithoutCondition), "3",
        () => Resources.BonusAccumulationBaseWithoutCondition);
    
}
