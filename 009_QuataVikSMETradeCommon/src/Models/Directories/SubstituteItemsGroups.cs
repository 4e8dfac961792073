using QuataVik.SME.Trade.Common.Models.Directories;

namespace QuataVik.SME.Trade.Common.Models.Directories;
/// <summary>
/// Интерфейс <code>SubstituteItemsGroups</code> определяет свойства, используемые
/// в справочнике <code>Группы заменяемых товаров</code>
/// </summary>
public class SubstituteItemsGroups : TradeDirectory
{
}
