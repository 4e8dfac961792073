using QuataVik.SME.Trade.Common.Models.Directories;

namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>QntUnits</code> определяет свойства, используемые
/// в справочнике <code>Единицы измерения</code>
/// </summary>
public class QntUnits : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Краткое наименование
    /// </summary>
    public string Brief { get; set; }
    #endregion
}
