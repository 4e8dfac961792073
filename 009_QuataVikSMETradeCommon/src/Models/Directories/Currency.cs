using QuataVik.SME.Common.Models.Directories;

namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>ICurrency</code> определяет свойства, используемые
/// в справочнике <code>Валюты</code>
/// </summary>
public class Currency : CurrencyBase
{

}
