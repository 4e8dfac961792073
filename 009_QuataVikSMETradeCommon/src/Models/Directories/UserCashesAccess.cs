namespace QuataVik.SME.Trade.Common.Models.Directories;
/// <summary>
/// Интерфейс <code>Property</code> определяет свойства, используемые
/// в справочнике <code>Доступ к кассам</code>
/// </summary>
public class UserCashesAccess : TradeDirectory
{
    #region Public Properties  
    /// <summary>
    /// Id Пользователя
    /// </summary> 
    public int UserId { get; set; }
    /// <summary>
    /// Разрешить
    /// </summary> 
    public bool Allow { get; set; }
    #endregion
}
