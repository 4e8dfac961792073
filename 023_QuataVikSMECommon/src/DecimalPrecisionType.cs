namespace QuataVik.SME.Common;

/// <summary>
/// Stored as short; each value picks where the number of decimal digits comes from.
/// </summary>
public enum DecimalPrecisionType : short
{
  /// <summary>
  /// Точность суммы по умолчанию (2 знака после запятой)
  /// </summary>
  TwoDigits = 0,

  /// <summary>
  /// Настраиваемая точность суммы (значение берется из параметра программы с типом "Целое")
  /// </summary>
  Sum = 1,

  /// <summary>
  /// Настраиваемая точность суммы (значение определяется пользовательским параметром)
  /// </summary>
  SumFromParam = 2,

  /// <summary>
  /// Настраиваемая точность цены
  /// </summary>
  Price = 3,

  /// <summary>
  /// Настраиваемая точность цены (значение определяется пользовательским параметром)
  /// </summary>
  PriceFromParam = 4,

  /// <summary>
  /// Настраиваемая точность количества (значение определяется пользовательским параметром)
  /// </summary>
  Quantity = 5,

  /// <summary>
  /// Наибольшая сумма (13 знаков, 3 после запятой)
  /// </summary>
  MaximumSum = 6
}
