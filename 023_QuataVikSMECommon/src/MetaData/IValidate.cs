namespace QuataVik.SME.Common.MetaData;

/// <summary>
/// Интерфейс для валидации грида (наследуется в конкретном приложении)
/// </summary>
public interface IValidate {
  /// <summary>
  /// Returns false together with a message to show the user.
  /// </summary>
  bool Validate(object value, DataItem di, out string message);
}
