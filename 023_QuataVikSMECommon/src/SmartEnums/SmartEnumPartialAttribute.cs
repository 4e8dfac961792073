namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Атрибут помечает частичный класс, показывая, что это не основная часть, и не требуется
/// отдельная регистрация данного класса.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
public class SmartEnumPartialAttribute(SmartEnumType smartEnumType) : Attribute
{
    /// <summary>
    /// The attribute is not inherited and may be applied more than once, so each class must carry
    /// its own marker.
    /// </summary>
    public SmartEnumType SmartEnumType { get; } = smartEnumType;
}
