using QuataVik.SME.Common.PersistableObject;
using static QuataVik.SME.Trade.Common.Models.Directories.Discount;

namespace QuataVik.SME.Trade.Common.PersistableObject;

// Основание для скидки уровня "Партнер" и "Кампания"
public class ConditionDefinition : FieldDefinition {
  public ConditionDefinition(string name, Func<string> captionDelegate, bool isRequired = false) : base(name, captionDelegate, isRequired) { }

  public StringFieldDefinition Scope { get; init; }  // Область применения (ML)
  public SmartEnumFieldDefinition Type { get; init; }  //  Тип отсчета скидки (ML)
  public QuantityFieldDefinition Limit { get; init; }  // Лимит без скидки
  public DateFieldDefinition ConditionStart { get; init; } // Действует с
  public DateFieldDefinition ConditionEnd { get; init; } // по
  public BoolFieldDefinition IncludeCurrentSale { get; init; }  // Включать текущую продажу
  public StringFieldDefinition PartnerGroup { get; init; } // Группа партнеров
  public StringFieldDefinition Segment { get; init; }
  /// <summary>
  /// Used together with Segment to invert the segment match.
  /// </summary>
  public BoolFieldDefinition SegmentNegation { get; init; }

  // Начало действия скидки в День рождения
  public BoolFieldDefinition IsBirthDayDiscount { get; init; }

  // Дни применения
  public DateFieldDefinition BeforBDay { get; init; }
  /// <summary>
  /// Together with BeforBDay this sets the days around the birthday when the discount applies.
  /// </summary>
  public DateFieldDefinition AfterBDay { get; init; }

  /// <summary>
  /// Keyed by int; each entry gives the days and hours of that key for the discount condition.
  /// </summary>
  public Dictionary<int, ConditionDaysAndHours> DaysHours { get; init; }

  // Условия для применения скидки по расширению
  public BoolFieldDefinition UseExtension { get; init; }

  /// <summary>
  /// Script text for the extension condition enabled by UseExtension.
  /// </summary>
  public StringFieldDefinition UserScript { get; init; }
}
