using QuataVik.SME.Common.Models.Directories;

namespace QuataVik.SME.Trade.Common.Models.Directories;
/// <summary>
/// Интерфейс <code>Employee</code> определяет свойства, используемые
/// в справочнике <code>Сотрудники</code>
/// </summary>
public class Employee : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Адрес
    /// </summary>
    public string Address { get; set; }
    /// <summary>
    /// Телефон
    /// </summary>
    public string Phone { get; set; }
    /// <summary>
    /// Паспорт
    /// </summary>
    public string Passport { get; set; }
    /// <summary>
    /// Карта сотрудника
    /// </summary>
    public string EmployeeCard { get; set; }
    /// <summary>
    /// Консультант по продажам
    /// </summary>
    public bool IsSalesConsultant { get; set; }
    #endregion
}
