namespace QuataVik.SME.Trade.Common.Models.Directories;
/// <summary>
/// Интерфейс <code>DiscountGroup</code> определяет свойства, используемые
/// в справочнике <code>Группы акционных скидок</code>
/// </summary>
public class DiscountGroup : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Приоритет
    /// </summary>
    public byte Priority { get; set; }
    /// <summary>
    /// Тип скидки
    /// </summary>
    public string Type { get; set; } = string.Empty;
    /// <summary>
    /// Тип скидки
    /// </summary>
    public string TypeCaption { get; set; } = string.Empty;
    #endregion
}
