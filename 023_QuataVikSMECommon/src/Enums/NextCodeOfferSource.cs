namespace QuataVik.SME.Common.Enums;

/// <summary>
/// Implicit values starting at None = 0.
/// </summary>
public enum NextCodeOfferSource : short
{
  /// <summary>
  /// Нет предложения
  /// </summary>
	None,
  
  /// <summary>
	/// Настраивается отдельным параметром программы
  /// </summary>
	FromParam,

  /// <summary>
	/// Определяется максимальным статистическим кодом 
  /// </summary>
	MaxCode
}
