namespace QuataVik.SME.Common.Models.Exchange;

/// <summary>
/// Zero means the imported document keeps its own state.
/// </summary>
public enum ImportMode{
  /// <summary>
  /// Состояние документа - такое, какое есть в импортируемом объекте
  /// </summary>
  PreserveState = 0,

  /// <summary>
  /// Документ переводится в состояние Черновик
  /// </summary>
  MakeDraft = 1,

  /// <summary>
  /// Документ переводится в состояние Проведено
  /// </summary>
  MakeRegistered = 2
}
