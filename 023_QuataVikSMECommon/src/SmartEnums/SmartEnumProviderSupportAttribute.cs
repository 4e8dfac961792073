namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Помечает класс, потомок <see cref="ASSmartEnum{TSmartEnum,TSmartEnumValue}"/>
/// что Провайдер должен регистрировать данный класс, как один из поддерживаемых
/// </summary>
/// <param name="valueMemberLength">Длина значения поля SmartEnumValue в таблице хранения (для сочетания с caption)</param>
/// <param name="captionResourceId">Идентификатор ресурса для получения описательного свойства. Чаще всего это caption, но может быть и любой</param>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public class SmartEnumProviderSupportAttribute(short valueMemberLength, string captionResourceId) : Attribute
{ /// <summary>
  /// Длина значения поля SmartEnumValue в таблице хранения (для сочетания с caption)
  /// </summary>
    public short ValueMemberLength { get; } = valueMemberLength;
    /// <summary>
    /// Идентификатор ресурса для получения описательного свойства. Чаще всего это caption, но может быть и любой
    /// </summary>
    public string CaptionResourceId { get; } = captionResourceId;
}
