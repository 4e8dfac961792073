namespace QuataVik.SME.Trade.Common.Models.Directories;
/// <summary>
/// Интерфейс <code>Favorites</code> определяет свойства, используемые
/// в табличной части справочника <code>Избранные товары</code>
/// </summary>
public class MTFavoriteMaterial : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// ID товара
    /// </summary>
    public int MTIDOld { get; set; }
    /// <summary>
    /// Код группы
    /// </summary>
    public string GroupCode { get; set; }
    /// <summary>
    /// Наименование группы
    /// </summary>
    public string GroupCaption { get; set; }
    /// <summary>
    /// Код Ед. измерения
    /// </summary>
    public string QntUnit { get; set; }
    /// <summary>
    /// Код Ед. измерения старый
    /// </summary>
    public string QntUnitOld { get; set; }
    /// <summary>
    /// Краткое наименование Ед. измерения
    /// </summary>
    public string QntUnitBrief { get; set; }
    /// <summary>
    /// Горячая клавиша
    /// </summary>
    public string HotKey { get; set; }
    /// <summary>
    /// Горячая клавиша старая
    /// </summary>
    public string HotKeyOld { get; set; }
    /// <summary>
    /// Пользователь, к которому относится селекция
    /// </summary>
    public int UserId { get; set; }
    /// <summary>
    /// Position of the item within its favorites group when shown.
    /// </summary>
    public int OrderNum { get; set; }
    #endregion
}
