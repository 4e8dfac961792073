namespace QuataVik.SME.Trade.Common.Models.Directories;
/// <summary>
/// Интерфейс <code>MTQntUnit</code> определяет свойства, используемые
/// в табличной части справочника <code>Товары</code>
/// </summary>
public class MTQntUnit : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Number of the good's main units in this unit. For example, 6 means one of this unit equals 6
    /// main units.
    /// </summary>
    public decimal Coef { get; set; }
    /// <summary>
    /// ID товара
    /// </summary>
    public int MTID { get; set; } = -1;
    /// <summary>
    /// Код товара
    /// </summary>
    public string MTCode { get; set; } = string.Empty;
    /// <summary>
    /// Наименование товара
    /// </summary>
    public string MTCaption { get; set; } = string.Empty;
    /// <summary>
    /// Краткое наименование единицы измерения
    /// </summary>
    public string QntUnitBrief { get; set; } = string.Empty;
    /// <summary>
    /// Сегмент по умолчанию
    /// </summary>
    public bool IsDefault { get; set; }
    /// <summary>
    /// Изображение
    /// </summary>
    public byte[] Image { get; set; }
    /// <summary>
    /// Изображение было отредактировано
    /// </summary>
    public bool ImageEdited { get; set; }
    #endregion
}
