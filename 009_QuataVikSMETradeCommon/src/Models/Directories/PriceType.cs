namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>PriceType</code> определяет свойства, используемые
/// в справочнике <code>Типы цен</code>
/// </summary>
public class PriceType : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Код валюты
    /// </summary>
    public string Curr { get; set; }
    /// <summary>
    /// Округление цен
    /// </summary>
    public string RoundDegree { get; set; }
    /// <summary>
    /// Цены с НДС
    /// </summary>
    public bool IsWithInVAT { get; set; }
    /// <summary>
    /// Использование типа цен в договорах
    /// </summary>
    public bool PriceTypeExistenceIntoContracts { get; set; }
    /// <summary>
    /// Использование типа цен в прайсе
    /// </summary>
    public bool PriceTypeExistenceIntoPrices { get; set; }
    #endregion
}
