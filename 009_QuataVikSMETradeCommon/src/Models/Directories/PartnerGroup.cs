namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>PartnerGroup</code> определяет свойства, используемые
/// в справочнике <code>Группы партнеров</code>
/// </summary>
public class PartnerGroup : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Новый код группы
    /// </summary>
    public string NewCode { get; set; }
    /// <summary>
    /// Код для дерева
    /// </summary>
    public string CodeForTree { get; set; }
    /// <summary>
    /// Родительская группа
    /// </summary>
    public string Parent { get; set; }
    /// <summary>
    /// Путь к группе
    /// </summary>
    public string Path { get; set; }
    #endregion
}
