namespace QuataVik.SME.Common.Enums;

/// <summary>
/// Implicit values starting at None = 0.
/// </summary>
public enum DocNumOfferSource : short
{
  /// <summary>
  /// Нет предложения
  /// </summary>
	None,
  
  /// <summary>
  /// Предлагать из параметра
  /// </summary>
	FromParam,

  /// <summary>
  /// Предлагать по пользовательской логике
  /// </summary>
	Custom
}
