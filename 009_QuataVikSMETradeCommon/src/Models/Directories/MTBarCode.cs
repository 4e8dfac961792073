namespace QuataVik.SME.Trade.Common.Models.Directories;
/// <summary>
/// Интерфейс <code>MTBarCode</code> определяет свойства, используемые
/// в справочнике <code>Товары по штриху</code>
/// </summary>
public class MTBarCode : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Штрих-код
    /// </summary>
    public string BarCode { get; set; }

    /// <summary>
    /// други код товара
    /// </summary>
    public string BarCodeOld { get; set; }
    /// <summary>
    /// ID товара
    /// </summary>
    public int MTID { get; set; }

    /// <summary>
    /// Код товара
    /// </summary>
    public string MTCode { get; set; }

    /// <summary>
    /// Наименование товара
    /// </summary>
    public string MTCaption { get; set; }

    /// <summary>
    /// Код единицы измерения
    /// </summary>
    public string QntUnit { get; set; }

    /// <summary>
    /// Краткое наименование единицы измерения
    /// </summary>
    public string QntUnitBrief { get; set; }
    /// <summary>
    /// Весовой
    /// </summary>
    public bool IsWeight { get; set; }
    #endregion
}
