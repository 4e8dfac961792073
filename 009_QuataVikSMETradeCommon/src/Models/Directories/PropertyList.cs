using QuataVik.SME.Trade.Common.Models.Directories;

namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>PropertyList</code> определяет свойства, используемые
/// в справочнике <code>Список значений свойств</code>
/// </summary>
public class PropertyList : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Код объекта назначения
    /// </summary>
    public string DestCode { get; set; }

    ///<summary>
    /// Составной ключ элемент справочник
    /// </summary>
    public class PropertyListRowKey
    {
        /// <summary>
        /// Code of the object the value belongs to; together with Code it identifies one list
        /// entry.
        /// </summary>
        public string DestCode { get; set; }
        /// <summary>
        /// The same Code may appear under different DestCode values, so neither part alone is
        /// unique.
        /// </summary>
        public string Code { get; set; }
    }
    #endregion
}
