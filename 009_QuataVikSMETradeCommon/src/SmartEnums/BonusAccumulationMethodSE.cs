using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

/// <summary>
/// Способ начисления
/// </summary>
[SmartEnumProviderSupport(1, "BonusAccumulationMethods")]
public class BonusAccumulationMethodSE : ASSmartEnum<BonusAccumulationMethodSE, string>
{
    /// <summary>
    /// Each constant must equal the value given to the matching static instance below. Constants
    /// allow use in switch cases and attributes, where the instances cannot appear. Values are
    /// strings "1" to "3", not numbers, so comparisons are ordinal text comparisons.
    /// </summary>
    public const string SimpleConst = "1";
    public const string ScaleConst = "2";
    public const string PartnerCardConst = "3";
    
    /// <summary>
    /// Способ начисления
    /// </summary>
    /// <param name="name">Имя элемента перечисления</param>
	/// <param name="value">Значение </param>
	/// <param name="caption">Метод получения текста элемента перечисления</param>
    public BonusAccumulationMethodSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }
    
    /// <summary>
    /// Простой
    /// </summary>
    public static readonly BonusAccumulationMethodSE Simple = new(nameof(Simple), "1", 
        () => Resources.BonusAccumulationMethodSimple);

    /// <summary>
    /// По шкале
    /// </summary>
    public static readonly BonusAccumulationMethodSE Scale = new(nameof(Scale), "2", 
        () => Resources.BonusAccumulationMethodScale);

    /// <summary>
    /// По карте партнера
    /// </summary>
    public static readonly BonusAccumulationMethodSE PartnerCard = new(nameof(PartnerCard), "3", 
        () => Resources.BonusAccumulationMethodPartnerCard);
}
