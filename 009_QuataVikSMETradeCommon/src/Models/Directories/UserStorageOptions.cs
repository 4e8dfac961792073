namespace QuataVik.SME.Trade.Common.Models.Directories;
/// <summary>
/// Интерфейс <code>UserStorageOptions</code> определяет свойства, используемые
/// в справочнике <code>Склады пользователя</code>
/// </summary>
public class UserStorageOptions : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Код пользователя
    /// </summary>
    public int UserId { get; set; }
    /// <summary>
    /// Разрешить проводить операции со складом
    /// </summary>
    public bool AllowOper { get; set; }
    /// <summary>
    /// Разрешить просматривать отчеты по складу
    /// </summary>
    public bool AllowReportView { get; set; }
    /// <summary>
    /// Разрешить отрицательные остатки
    /// </summary>
    public bool AllowNegExp { get; set; }
    /// <summary>
    /// Разрешить проводить продажи с нулевой себестоимостью
    /// </summary>
    public bool SalesWithZeroCost { get; set; }
    #endregion
}
