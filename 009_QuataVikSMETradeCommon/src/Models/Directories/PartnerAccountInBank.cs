namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>PartnerAccountInBank</code> определяет свойства, используемые
/// в справочнике <code>Счета в банках контрагентов</code>
/// </summary>
public class PartnerAccountInBank : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Расчетный счет
    /// </summary>
    public string SettlementAccount { get; set; }
    /// <summary>
    /// Расчетный счет наименование
    /// </summary>
    public string SettlementAccountCaption { get; set; }
    /// <summary>
    /// Основной
    /// </summary>
    public bool IsDefault { get; set; }
    /// <summary>
    /// Расчетный счет старый
    /// </summary>
    public string OldSettlementAccount { get; set; }
    #endregion
}
