namespace QuataVik.SME.Trade.Common.Models.Directories;
/// <summary>
/// Интерфейс <code>MTGroup</code> определяет свойства, используемые
/// в справочнике <code>Группы товаров</code>
/// </summary>
public class MTGroup : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Код новый
    /// </summary>
    public string NewCode { get; set; } = string.Empty;
    /// <summary>
    /// Код для дерева
    /// </summary>
    public string CodeForTree { get; set; } = string.Empty;
    /// <summary>
    /// Наименование на английском
    /// </summary>
    public string CaptionEn { get; set; } = string.Empty;
    /// <summary>
    /// Наименование на русском
    /// </summary>
    public string CaptionRu { get; set; } = string.Empty;
    /// <summary>
    /// Тело группы профайл
    /// </summary>
    public string Body { get; set; }
    /// <summary>
    /// Путь к группе
    /// </summary>
    public string Path { get; set; } = string.Empty;
    /// <summary>
    /// Родительская группа
    /// </summary>
    public string Parent { get; set; } = string.Empty;
    /// <summary>
    /// Является последним потомком дерева
    /// </summary>
    public bool IsLeaf { get; set; }
    #endregion
}
