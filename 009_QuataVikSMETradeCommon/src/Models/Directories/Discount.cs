namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>Discount</code> определяет свойства, используемые
/// в справочнике <code>Акционные скидки</code>
/// </summary>
public class Discount : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Дата начала
    /// </summary>
    public DateOnly StartDate { get; set; }
    /// <summary>
    /// Дата завершения
    /// </summary>
    public DateOnly? EndDate { get; set; }
    /// <summary>
    /// Процент скидки
    /// </summary>
    public decimal Percent { get; set; }
    /// <summary>
    /// Сумма скидки
    /// </summary>
    public decimal Amount { get; set; }
    /// <summary>
    /// Количество товара в подарок
    /// </summary>
    public decimal GiftQuantity { get; set; }
    /// <summary>
    /// Распределять в долях
    /// </summary>
    public bool IsDistrInProportion { get; set; }
    /// <summary>
    /// Кратность
    /// </summary>
    public bool IsMultiple { get; set; }
    /// <summary>
    /// Выбирать товар в подарок
    /// </summary>
    public bool SelectGift { get; set; }
    /// <summary>
    /// Цена товара в подарок
    /// </summary>
    public decimal GiftPrice { get; set; }
    /// <summary>
    /// Инверсия сегмента
    /// </summary>
    public bool SegmentNegation { get; set; }
    /// <summary>
    /// IDТоварПодарок
    /// </summary>
    public int GiftGoodID { get; set; }
    /// <summary>
    /// КодТоварПодарок
    /// </summary>
    public string GiftGoodCode { get; set; }
    /// <summary>
    /// Приоритет
    /// </summary>
    public byte Priority { get; set; }

    /// <summary>
    /// Код группы акционных скидок
    /// </summary>
    public string DiscountGroupCode { get; set; } = string.Empty;

    /// <summary>
    /// Активна 
    /// </summary>
    public bool IsActive { get; set; } = true;

    /// <summary>
    /// Код склада
    /// </summary>
    public string Storage { get; set; } = string.Empty;

    /// <summary>
    /// Код вида документа розничных продаж именем которого провести скидку
    /// </summary>
    public string DiscountDocType { get; set; } = string.Empty;

    /// <summary>
    /// Вид скидки
    /// 1 - Обычная
    /// 2 - Подарок за покупку
    /// </summary>
    public string UseType { get; set; } = "1";

    /// <summary>
    /// Процент скидки на товар
    /// </summary>
    public decimal GiftDiscountPercent { get; set; } = 100;
    /// <summary>
    /// Code of the price type used for the discount; empty by default rather than null, like the
    /// other string fields of this class.
    /// </summary>
    public string PriceType { get; set; } = string.Empty;
    /// <summary>
    /// Дополнительное примечание
    /// </summary>
    public string Message { get; set; } = string.Empty;

    /// <summary>
    /// Условие сегмент
    /// </summary>
    public string Segment { get; set; } = string.Empty;

    /// <summary>
    /// Описание
    /// </summary>
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// Шкала скидки
    /// </summary>
    public List<DiscountScaleRow> DiscountScale { get; set; }
    /// <summary>
    /// A new discount starts with its own condition of type "1"; each instance gets a separate
    /// Condition object, so editing one discount's condition never changes another's.
    /// </summary>
    public Condition DiscountCondition { get; set; } = new Condition() { Type = "1" };
    /// <summary>
    /// Switch for the per-weekday time windows held in DiscountCondition.DaysHours.
    /// </summary>
    public bool UseDayHours { get; set; }
    #endregion
    /// <summary>
    /// One step of the discount scale: sales between BeginAmount and EndAmount give
    /// DiscountScalePercent.
    /// </summary>
    public class DiscountScaleRow
    {
        #region Public Methods
        /// <summary>
        /// Copies all four fields into a new row so the copy can be edited without touching the
        /// source. A null source throws NullReferenceException.
        /// </summary>
        public static DiscountScaleRow Clone(DiscountScaleRow source)
        {
            var result = new DiscountScaleRow()
            {
                ID = source.ID,
                BeginAmount = source.BeginAmount,
                EndAmount = source.EndAmount,
                DiscountScalePercent = source.DiscountScalePercent
            };
            return result;
        }
        #endregion
        #region Public Properties
        public short ID { get; set; }
        public decimal BeginAmount { get; set; }
        public decimal EndAmount { get; set; }
        public decimal DiscountScalePercent { get; set; }
        #endregion
    }

    /// <summary>
    /// Condition under which the discount applies. Type, PartnerGroup, Segment and UserScript
    /// default to empty, while Scope defaults to null.
    /// </summary>
    public class Condition
    {
        #region Public Properties
        public string Type { get; set; } = string.Empty;
        public string Scope { get; set; }
        public string PartnerGroup { get; set; } = string.Empty;
        public decimal Limit { get; set; }
        public DateOnly? ConditionStart { get; set; }
        public DateOnly? ConditionEnd { get; set; }
        public bool IncludeCurrentSale { get; set; }
        public bool SegmentNegation { get; set; }
        public bool IsBirthDayDiscount { get; set; }
        /// <summary>
        /// Number of days before the birthday the birthday discount starts to apply; a byte, so 0
        /// to 255.
        /// </summary>
        public byte BeforBDay { get; set; }
        /// <summary>
        /// Number of days after the birthday the birthday discount still applies; a byte, so 0 to
        /// 255.
        /// </summary>
        public byte AfterBDay { get; set; }
        /// <summary>
        /// Сегмент
        /// </summary>
        public string Segment { get; set; } = string.Empty;
        /// <summary>
        /// Time windows keyed by an int day number. Null by default, so readers must check for null
        /// before use.
        /// </summary>
        public Dictionary<int, ConditionDaysAndHours> DaysHours { get; set; }
        public bool UseExtension { get; set; }
        public string UserScript { get; set; } = string.Empty;
        #endregion
    }
    /// <summary>
    /// Up to two time windows within one day. Each bound is nullable, so a window may be left
    /// unset.
    /// </summary>
    public class ConditionDaysAndHours
    {
        public bool Active { get; set; }
        public TimeSpan? FirstStartTime { get; set; }
        public TimeSpan? FirstEndTime { get; set; }
        public TimeSpan? SecondStartTime { get; set; }
        public TimeSpan? SecondEndTime { get; set; }
    }
}
