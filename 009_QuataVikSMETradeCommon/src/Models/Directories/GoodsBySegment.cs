namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>GoodsBySegment</code> определяет свойства, используемые
/// в справочнике <code>Товары</code>
/// </summary>
public class GoodsBySegment : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// ID товара
    /// </summary>
    public int MTID { get; set; } = -1;
    /// <summary>
    /// Код товара
    /// </summary>
    public string MTCode { get; set; } = string.Empty;
    /// <summary>
    /// Код старый
    /// </summary>
    public string OldCode { get; set; } = string.Empty;
    /// <summary>
    /// Old код товара
    /// </summary>
    public string OldMTCode { get; set; } = string.Empty;
    /// <summary>
    /// Наименование товара
    /// </summary>
    public string MTCaption { get; set; } = string.Empty;
    #endregion
}
