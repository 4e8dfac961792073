namespace QuataVik.SME.Trade.Common.Models.Directories;


/// <summary>
/// Интерфейс <code>Good</code> определяет свойства, используемые
/// в справочнике <code>Товары</code>
/// </summary>
public class Good : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Полное наименование
    /// </summary>
    public string FullName { get; set; }
    /// <summary>
    /// Тип
    /// </summary>
    public string Type { get; set; }
    /// <summary>
    /// Группа
    /// </summary>
    public string Group { get; set; }
    /// <summary>
    /// Основной поставщик
    /// </summary>
    public string MainSupplier { get; set; }
    /// <summary>
    /// Id основного поставщика
    /// </summary>
    public int MainSupplierID { get; set; }
    /// <summary>
    /// Группа товаров
    /// </summary>
    public string SubstituteItemsGroup { get; set; }
    /// <summary>Код СPA</summary>
    public string CPACode { get; set; }
    ///<summary>Код Ед. измерения</summary>
    public string Unit { get; set; }
    /// <summary>Наименование ед. измерения</summary>
    public string UnitCaption { get; set; }
    /// <summary>Краткоеонование ед.измерения</summary>
    public string UnitBrief { get; set; }
    /// <summary>
    /// Whether quantities in the main unit may be fractional; AltUnitFraction does the same for the
    /// second unit.
    /// </summary>
    public bool UnitFraction { get; set; }

    ///<summary>Код второй. ед. измерения</summary>
    public string AltUnit { get; set; }
    /// <summary>Наименование второй ед. измерения</summary>
    public string AltUnitCaption { get; set; }
    /// <summary>Краткоеонование второй ед.измерения</summary>
    public string AltUnitBrief { get; set; }
    /// <summary>
    /// Дробное количество для второй ед.изм
    /// </summary>
    public bool AltUnitFraction { get; set; }
    /// <summary>
    /// Метод расчета расходов
    /// </summary>
    public string ExpenseMethod { get; set; }
    /// <summary>
    /// Показывать в прайс-листе
    /// </summary>
    public bool ShowInPriceList { get; set; }
    /// <summary>
    /// Описание
    /// </summary>
    public string Description { get; set; }
    /// <summary>
    /// Дополнительный код
    /// </summary>
    public string ExternalCode { get; set; }
    /// <summary>
    /// Ед. изм. этикетки
    /// </summary>
    public string LabelUnit { get; set; }
    /// <summary>
    /// Коэффициент ед. измерения к ед. измерения этикетки
    /// </summary>
    public decimal LabelCoeff { get; set; }
    /// <summary>
    /// Страна
    /// </summary>
    public string Country { get; set; }
    /// <summary>
    /// Производитель
    /// </summary>
    public string Producer { get; set; }
    /// <summary>
    /// Свойство 1
    /// </summary>
    public string Property1 { get; set; }
    /// <summary>
    /// Свойство 2
    /// </summary>
    public string Property2 { get; set; }
    /// <summary>
    /// Минимальное количество
    /// </summary>
    public decimal MinQTY { get; set; }
    /// <summary>
    /// Максимальное количество
    /// </summary>
    public decimal MaxQTY { get; set; }
    /// <summary>
    /// Экстра поле
    /// </summary>
    public decimal Extra { get; set; }
    /// <summary>
    /// Бонус
    /// </summary>
    public decimal Bonus { get; set; }
    /// <summary>
    /// Не применять бонусы
    /// </summary>
    public bool IgnoreBonus { get; set; }
    /// <summary>
    /// Балл
    /// </summary>
    public decimal Point { get; set; }
    /// <summary>
    /// Не облагается налогом
    /// </summary>
    public bool VAT { get; set; }
    /// <summary>
    /// Ставка налога на упаковку
    /// </summary>
    public decimal EcoFeeRate { get; set; }
    /// <summary>
    /// Весовой
    /// </summary>
    public bool IsWeight { get; set; }
    /// <summary>
    /// Маркировать товар
    /// </summary>
    public bool CheckMarking { get; set; }
    /// <summary>
    /// Коэффициент
    /// </summary>
    public decimal Coeff { get; set; }
    /// <summary>
    /// Скидки
    /// </summary>
    public decimal Discount { get; set; }
    /// <summary>
    /// Код ЭВ
    /// </summary>
    public int? PLUCode { get; set; }
    /// <summary>
    /// Изображение
    /// </summary>
    public byte[] Img { get; set; }
    /// <summary>
    /// Изображение было отредактировано
    /// </summary>
    public bool ImageEdited { get; set; }
    /// <summary>
    /// Баркод
    /// </summary>
    public string BarCode { get; set; }
    /// <summary>
    /// Старое значение кода единицы измерения
    /// </summary>
    public string UnitOld { get; set; }
    /// <summary>
    /// Старое значение штрих-кода
    /// </summary>
    public string BarCodeOld { get; set; }

    /// <summary>
    /// Наименование на английском языке</summary>
    public string CaptionEN { get; set; }
    /// <summary>
    /// Наименование на русском языке</summary>       
    public string CaptionRU { get; set; }
    /// <summary>
    /// Дополнительное описание 1
    /// </summary>
    public string AdditionalDescr1 { get; set; }
    /// <summary>
    /// Дополнительное описание 2
    /// </summary>
    public string AdditionalDescr2 { get; set; }
    /// <summary>
    /// Равно True для обязательной обработки устаревшего BinaryData
    /// </summary>
    public bool CheckDBCacheRelevance { get; set; }

    /// <summary>
    /// Additional units of the good with their coefficients; null unless it is filled in.
    /// </summary>
    public List<GoodQntUnit> GoodQntUnits { get; set; }
    /// <summary>
    /// Units as they were before editing, so they can be compared with GoodQntUnits to find rows
    /// that were removed or changed.
    /// </summary>
    public List<GoodQntUnit> OldGoodQntUnits { get; set; }
    /// <summary>
    /// Barcodes of the good, each tied to a unit through UnitCode.
    /// </summary>
    public List<GoodBarCode> GoodBarCodes { get; set; }

    #endregion
    #region Public Types

    #region GoodQntUnit
    /// <summary>
    /// Дополнительные ед. измерения и их штрихкоды
    /// </summary>
    public class GoodQntUnit
    {
        /// <summary>
        /// Unit code; it matches GoodBarCode.UnitCode for the barcodes of that unit.
        /// </summary>
        public string Code { get; set; }
        public string Brief { get; set; }
        /// <summary>
        /// Number of main units in one of this unit. For example, a box unit of 12 pieces has Coeff
        /// 12.
        /// </summary>
        public decimal Coeff { get; set; }
        /// <summary>
        /// Marks the default additional unit; the code does not stop several rows from being set.
        /// </summary>
        public bool IsDefault { get; set; }
        /// <summary>
        /// Optional picture for the unit; null when there is none.
        /// </summary>
        public byte[] Image { get; set; }
    }
    #endregion
    #region GoodBarCode
    /// <summary>
    /// Дополнительные ед. измерения и их штрихкоды
    /// </summary>
    public class GoodBarCode
    {
        /// <summary>
        /// Code of the unit the barcode belongs to; it refers to GoodQntUnit.Code or the main Unit.
        /// </summary>
        public string UnitCode { get; set; }
        public string Brief { get; set; }
        public string BarCode { get; set; }
    }
    #endregion
    #endregion
}
