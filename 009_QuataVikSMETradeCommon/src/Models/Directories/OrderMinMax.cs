namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>OrderMinMax</code> определяет свойства, используемые
/// в справочнике <code>Сегменты для расчета заказа</code>
/// </summary>
public class OrderMinMax : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Код склада
    /// </summary>
    public string StorageCode { get; set; }
    /// <summary>
    /// Минимальный
    /// </summary>
    public decimal MinQty { get; set; }
    /// <summary>
    /// Максимальный
    /// </summary>
    public decimal MaxQty { get; set; }
    /// <summary>
    /// Код склада старый
    /// </summary>
    public string StorageCodeOld { get; set; }
    /// <summary>
    /// Код старый
    /// </summary>
    public string OldCode { get; set; }
    #endregion
}
