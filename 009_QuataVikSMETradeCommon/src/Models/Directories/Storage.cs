namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>Storage</code> определяет свойства, используемые
/// в справочнике <code>Склады</code>
/// </summary>
public class Storage : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Ответственное лицо
    /// </summary>
    public string Response { get; set; }
    /// <summary>
    /// Адрес
    /// </summary>
    public string Address { get; set; }
    /// <summary>
    /// Розничный склад
    /// </summary>
    public bool IsRetail { get; set; }
    /// <summary>
    /// Склад по умолчанию
    /// </summary>
    public bool IsDefault { get; set; }
    /// <summary>
    /// Профайл
    /// </summary>
    public string Body { get; set; }
    /// <summary>
    /// Склад находится в других документах
    /// </summary>
    public bool StorageExistsInOtherDocs { get; set; }
    #endregion
}
