namespace QuataVik.SME.Trade.Common.Models.Directories;
/// <summary>
/// Интерфейс <code>PartnersGood</code> определяет свойства, используемые
/// в справочнике <code>Товары партнеров</code>
/// </summary>
public class PartnersGood : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Код партнера старый
    /// </summary>
    public string PartCodeOld { get; set; }
    /// <summary>
    /// Инн/TIN
    /// </summary>
    public string PartTIN { get; set; }
    /// <summary>
    /// Тип
    /// </summary>
    public string Type { get; set; }
    /// <summary>
    /// Код товара
    /// </summary>
    public string PartItemCode { get; set; }
    /// <summary>
    /// Код товара старый
    /// </summary>
    public string PartItemCodeOld { get; set; }
    /// <summary>
    /// Наименование товара
    /// </summary>
    public string PartItemCaption { get; set; }
    /// <summary>
    /// Ед. измепрения
    /// </summary>
    public string PartItemUnit { get; set; }
    /// <summary>
    /// Код ед. измерения старый
    /// </summary>
    public string PartItemUnitOld { get; set; }
    /// <summary>
    /// Id ед. измерения
    /// </summary>
    public short PartItemUnitID { get; set; }

    /// <summary>
    /// Наименование ед. измерения
    /// </summary>
    public string PartItemUnitName { get; set; }

    /// <summary>
    /// Unit name as it was before editing, kept next to PartItemUnitName the same way the other Old
    /// fields keep earlier values for tracking changes.
    /// </summary>
    public string PartItemUnitNameOld { get; set; }

    /// <summary>
    /// Коэффициент
    /// </summary>
    public decimal Coeff { get; set; }
    /// <summary>
    /// ID внутренний
    /// </summary>
    public int ItemID { get; set; }
    /// <summary>
    /// Код внутренний
    /// </summary>
    public string ItemCode { get; set; }
    /// <summary>
    /// Наименование внутренний
    /// </summary>
    public string ItemCaption { get; set; }
    /// <summary>
    /// Ед. изм. внутренняя
    /// </summary>
    public string ItemUnit { get; set; }
    /// <summary>
    /// Наименование ед. изм. внутренняя
    /// </summary>
    public string ItemUnitName { get; set; }
    #endregion
}
