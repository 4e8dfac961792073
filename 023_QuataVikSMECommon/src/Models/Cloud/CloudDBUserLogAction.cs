namespace QuataVik.SME.Common.Models.Cloud;

/// <summary>
/// Stored as short, so keep the numbers when adding actions.
/// </summary>
public enum CloudDBUserLogAction : short{
  /// <summary>
  /// Вход в систему
  /// </summary>
  Login = 0,

  /// <summary>
  /// Выбор базы данных
  /// </summary>
  SelectDatabase = 1,

  /// <summary>
  /// Выход из системы
  /// </summary>
  Logout = 2,

  /// <summary>
  /// Вход через учётную запись Microsoft (AD)
  /// </summary>
  ADUserLogIn = 3
}
