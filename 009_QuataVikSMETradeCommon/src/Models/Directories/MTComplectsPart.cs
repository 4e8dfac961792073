namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>MTComplectsPart</code> определяет свойства, используемые
/// в табличной части справочника <code>Товары</code>
/// </summary>
public class MTComplectsPart : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Id товара
    /// </summary>
    public int MTID { get; set; } = -1;
    /// <summary>
    /// Код товара
    /// </summary>
    public string MTCode { get; set; } = string.Empty;
    /// <summary>
    /// Количество
    /// </summary>
    public decimal Quantity { get; set; }
    /// <summary>
    /// Количество в комплекте
    /// </summary>
    public decimal ComplectQuantity { get; set; }
    /// <summary>
    /// Сумма компонента
    /// </summary>
    public decimal SummaPart { get; set; }
    /// <summary>
    /// Сумма
    /// </summary>
    public decimal Summa { get; set; }
    /// <summary>
    /// НДС
    /// </summary>
    public bool VAT { get; set; }
    /// <summary>
    /// Наименование
    /// </summary>
    public string MTCaption { get; set; } = string.Empty;
    /// <summary>
    /// Тип номенклатуры
    /// </summary>
    public string ItemType { get; set; } = string.Empty;

    /// <summary>
    /// Наименование типа номенклатуры
    /// </summary>
    public string ItemTypeCaption { get; set; } = string.Empty;

    /// <summary>
    /// Единица измерения
    /// </summary>
    public string QntUnit { get; set; } = string.Empty;

    /// <summary>
    /// Короткое наименование единицы измерения
    /// </summary>
    public string QntUnitBrief { get; set; } = string.Empty;
    #endregion
}
