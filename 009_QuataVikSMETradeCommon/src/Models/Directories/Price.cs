namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>Price</code> определяет свойства, используемые
/// в справочнике <code>Цены товаров</code>
/// </summary>
public class Price : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Дата
    /// </summary>
    public DateOnly PriceDate { get; set; }
    /// <summary>
    /// Код типа цены
    /// </summary>
    public string PriceType { get; set; }
    /// <summary>
    /// Код ед. измерения
    /// </summary>
    public string QntUnit { get; set; }
    /// <summary>
    /// Код валюты
    /// </summary>
    public string Curr { get; set; }
    /// <summary>
    /// Цена
    /// </summary>
    public decimal ItemPrice { get; set; }
    /// <summary>
    /// Описание
    /// </summary>
    public string Comment { get; set; }
    /// <summary>
    /// Код товара старый
    /// </summary>
    public string GoodCodeOld { get; set; }
    /// <summary>
    /// Тип цен старый
    /// </summary>
    public string PriceTypeOld { get; set; }
    /// <summary>
    /// Код ед. измерения старый
    /// </summary>
    public string UnitCodeOld { get; set; }
    /// <summary>
    /// Дата установки старая
    /// </summary>
    public DateOnly PriceDateOld { get; set; }
    #endregion
}
