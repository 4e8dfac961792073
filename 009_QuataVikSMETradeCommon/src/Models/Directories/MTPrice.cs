namespace QuataVik.SME.Trade.Common.Models.Directories;
/// <summary>
/// Интерфейс <code>MTPrice</code> определяет свойства, используемые
/// в справочнике <code>Цены товаров</code>
/// </summary>
public class MTPrice : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// ID товара
    /// </summary>
    public int MTId { get; set; }

    /// <summary>
    /// Цена
    /// </summary>
    public decimal Price { get; set; }

    /// <summary>
    /// Единица измерения
    /// </summary>
    public string Unit { get; set; }

    /// <summary>
    /// Код типа Цены
    /// </summary>
    public string PriceType { get; set; }
    /// <summary>
    /// Дата установки
    /// </summary>
    public DateOnly Date { get; set; }
    /// <summary>
    /// Есть тип цен
    /// </summary>
    public bool HasPriceType { get; set; }
    /// <summary>
    /// Код валюты
    /// </summary>
    public string Curr { get; set; }
    #endregion
}
