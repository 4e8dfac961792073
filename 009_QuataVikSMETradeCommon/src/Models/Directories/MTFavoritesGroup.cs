namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>MTFavoritesGroup</code> определяет свойства, используемые
/// в справочнике <code>Избранные товары</code>
/// </summary>
public class MTFavoritesGroup : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Горячая клавиша
    /// </summary>
    public string HotKey { get; set; }
    /// <summary>
    /// Горячая клавиша, значение старое, для отслеживания изменения 
    /// аналогичной клавиши у других групп
    /// </summary>
    public string HotKeyOld { get; set; }
    /// <summary>
    /// Пользователь, к которому относится селекция
    /// </summary>
    public int UserId { get; set; }
    /// <summary>
    /// Position of the group among the user's favorites groups when shown.
    /// </summary>
    public int OrderNum { get; set; }
    /// <summary>
    /// Изображение
    /// </summary>
    public byte[] Img { get; set; }
    /// <summary>
    /// Изображение было отредактировано
    /// </summary>
    public bool ImageEdited { get; set; }
    #endregion
}
