namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>Property</code> определяет свойства, используемые
/// в справочнике <code>Свойства</code>
/// </summary>
public class Property : TradeDirectory
{
    #region Public Properties  
    /// <summary>

    /// Следующее свойство
    /// </summary>
    public string NextProperty { get; set; }
    #endregion
}
