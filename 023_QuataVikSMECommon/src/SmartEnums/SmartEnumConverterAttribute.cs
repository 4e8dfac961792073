namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Атрибут показывает, что для данного класса будет сгенерирован Конвертор и его регистрация
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class SmartEnumConverterAttribute: Attribute
{
    /// <summary>
    /// Left at the default value of SmartEnumConverterMode when the parameterless constructor is
    /// used.
    /// </summary>
    public SmartEnumConverterMode Mode { get; set; }
    public SmartEnumConverterAttribute()
    {
    }
    public SmartEnumConverterAttribute(SmartEnumConverterMode mode)
    {
        Mode = mode;
    }
}
