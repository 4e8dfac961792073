/*
 * Supplies a bonus-card list to a data view. GetSchema describes the columns a grid shows, and
 * Execute fills the matching rows. Each column's Name and Source come from a DataRow property
 * through nameof, so renaming a property also renames its column, and each column's Type sets how
 * its values are typed. Execute passes only the card number from Param to the discount server
 * service and returns the rows it gets back as they are.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.Services;

namespace QuataVik.SME.Trade.UI.DataViewDataProvider;

/// <summary>
/// The generic arguments tie Execute's filter parameter and result rows to the nested Param and
/// DataRow types.
/// </summary>
public class BonusCardsDataProvider : DataProvider<BonusCardsDataProvider.DataRow, BonusCardsDataProvider.Param>
{
  /// <summary>
  /// GetSchema also uses this as the schema's Name, so the two always agree.
  /// </summary>
  public override string Name => "BonusCards";

  /// <summary>
  /// The provider holds no state of its own, so each Execute call fetches fresh rows from the
  /// service.
  /// </summary>
  public BonusCardsDataProvider() : base(null)
  {
  }

  public override Schema GetSchema()
  {
    var schema = new Schema
    {
      Name = Name,
      Caption = Resources.BonusCards
    };

    // Column order here is the order the schema lists them in. The two validity-period captions
    // are each built by joining two resource strings with a dash.
    var columns = new List<Column>
    {
      new Column { Name = nameof(DataRow.CardNumber), Caption = Resources.DiscountCardCode, Source = nameof(DataRow.CardNumber), Type = SupportedType.String },
      new Column { Name = nameof(DataRow.Barcode), Caption = QuataVik.SME.Common.Resources.BarCode, Source = nameof(DataRow.Barcode), Type = SupportedType.String },
      new Column { Name = nameof(DataRow.CardHolder), Caption = Resources.CardHolder, Source = nameof(DataRow.CardHolder), Type = SupportedType.String },
      new Column { Name = nameof(DataRow.Gender), Caption = QuataVik.SME.Common.Resources.Sex, Source = nameof(DataRow.Gender), Type = SupportedType.String },
      new Column { Name = nameof(DataRow.BirthDate), Caption = QuataVik.SME.Common.Resources.DateOfBirth, Source = nameof(DataRow.BirthDate), Type = SupportedType.DateOnly },
      new Column { Name = nameof(DataRow.PhoneNumber), Caption = QuataVik.SME.Common.Resources.PhoneNumber, Source = nameof(DataRow.PhoneNumber), Type = SupportedType.String },
      new Column { Name = nameof(DataRow.Email), Caption = QuataVik.SME.Common.Resources.EMailShort, Source = nameof(DataRow.Email), Type = SupportedType.String },
      new Column { Name = nameof(DataRow.BonusPercent), Caption = QuataVik.SME.Common.Resources.Percent, Source = nameof(DataRow.BonusPercent), Type = SupportedType.Decimal },
      new Column { Name = nameof(DataRow.Balance), Caption = Resources.AccumulateBonus, Source = nameof(DataRow.Balance), Type = SupportedType.Decimal },
      new Column { Name = nameof(DataRow.PurchaseAmount), Caption = Resources.BonusAccumulationBaseAccumulatedSalesAmount, Source = nameof(DataRow.PurchaseAmount), Type = SupportedType.Decimal },
      new Column { Name = nameof(DataRow.ValidPeriodStart), Caption = $"{Resources.BonusCardValidationPeriod} - {QuataVik.SME.Common.Resources.BeginOfPeriodShort}", Source = nameof(DataRow.ValidPeriodStart), Type = SupportedType.DateOnly },
      new Column { Name = nameof(DataRow.ValidPeriodEnd), Caption = $"{Resources.BonusCardValidationPeriod} - {QuataVik.SME.Common.Resources.EndOfPeriod}", Source = nameof(DataRow.ValidPeriodEnd), Type = SupportedType.DateOnly },
      new Column { Name = nameof(DataRow.Canceled), Caption = Resources.BonusCardCanceled, Source = nameof(DataRow.Canceled), Type = SupportedType.Boolean },
      new Column { Name = nameof(DataRow.SyncDate), Caption = Resources.SyncDate, Source = nameof(DataRow.SyncDate), Type = SupportedType.DateTime },
    };

    schema.Columns = columns;

    return schema;
  }

  /// <summary>
  /// String properties start as empty strings rather than null. The date fields are nullable, so a
  /// missing date stays distinct from a real one.
  /// </summary>
  public class DataRow : ExtendableRow
  {
    public string CardNumber { get; set; } = string.Empty;

    public string Barcode { get; set; } = string.Empty;

    public string CardHolder { get; set; } = string.Empty;

    public string Gender { get; set; } = string.Empty;

    public DateOnly? BirthDate { get; set; }

    public string PhoneNumber { get; set; } = string.Empty;

    public string Email { get; set; } = string.Empty;

    public decimal BonusPercent { get; set; }

    public decimal Balance { get; set; }

    public decimal PurchaseAmount { get; set; }

    public DateOnly? ValidPeriodStart { get; set; }

    public DateOnly? ValidPeriodEnd { get; set; }

    public bool Canceled { get; set; }

    public DateTime? SyncDate { get; set; }
  }

  /// <summary>
  /// This is the filter passed to Execute. CardNumber has no default and may be null.
  /// </summary>
  public class Param
  {
    public string CardNumber { get; set; }
  }

  /// <summary>
  /// Ignores settings, keys, withoutAccessCheck and columns, so every call returns all fields for
  /// whatever the service yields for the card number. A null param throws before the service is
  /// called.
  /// </summary>
  public override DataProviderResult<DataRow> Execute(
    Param param,
    ExecutionSettings settings,
    List<object> keys = null,
    bool withoutAccessCheck = false,
    HashSet<string> columns = null)
  {
    return new DataProviderResult<DataRow>
    {
      Rows = DiscountServerService.GetBonusCardsList(param.CardNumber)
    };
  }
}
