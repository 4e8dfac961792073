/*
 * Builds a per-card comparison of the bonus figures held in the accounting database against those
 * reported by the discount server, either over a date range or for a single cash-desk shift.
 * Execute first folds the discount server's transactions into one running row per card. It then
 * walks the database's bonus-card list, filling the database side from account remains and
 * turnovers (or from shift turnovers) and pulling in the matching server row. Each matched server
 * row is removed from the dictionary, so any left over at the end become rows for cards known only
 * to the discount server.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Other;
using QuataVik.SME.Trade.UI.Services;

namespace QuataVik.SME.Trade.UI.DataViewDataProvider;

public class BonusSumsComparisonDataProvider : DataProvider<BonusSumsComparisonDataProvider.DataRow, BonusSumsComparisonDataProvider.Param>
{
  /// <summary>
  /// The provider name differs from the class name, and the schema takes it as its Name.
  /// </summary>
  public override string Name => "BonusCardsComparison";

  public BonusSumsComparisonDataProvider() : base(null)
  {
  }

  public override Schema GetSchema()
  {
    var schema = new Schema
    {
      Name = Name,
      Caption = Resources.DiscountServerBonusSumComparison
    };

    // Each database column sits next to its discount-server counterpart, with a Difference column
    // after the accumulated and used pairs, and every amount column has FooterSum set. PartnerID
    // exists in DataRow but has no column here.
    var columns = new List<Column>
    {
      new Column { Name = nameof(DataRow.BonusCardNumber), Caption = Resources.DiscountCardCode, Source = nameof(DataRow.BonusCardNumber), Type = SupportedType.String },
      new Column { Name = nameof(DataRow.DatabaseInitialBonusRemain), Caption = $"{Resources.DatabaseShort} - {Resources.InitRem}", Source = nameof(DataRow.DatabaseInitialBonusRemain), Type = SupportedType.Decimal, FooterSum = true },
      new Column { Name = nameof(DataRow.DiscountServerInitialBonusRemain), Caption = $"{Resources.DiscountServer} - {Resources.InitRem}", Source = nameof(DataRow.DiscountServerInitialBonusRemain), Type = SupportedType.Decimal, FooterSum = true },
      new Column { Name = nameof(DataRow.DatabaseAccumulatedBonusSum), Caption = $"{Resources.DatabaseShort} - {Resources.IncreasedBonus}", Source = nameof(DataRow.DatabaseAccumulatedBonusSum), Type = SupportedType.Decimal, FooterSum = true },
      new Column { Name = nameof(DataRow.DiscountServerAccumulatedBonusSum), Caption = $"{Resources.DiscountServer} - {Resources.IncreasedBonus}", Source = nameof(DataRow.DiscountServerAccumulatedBonusSum), Type = SupportedType.Decimal, FooterSum = true },
      new Column { Name = nameof(DataRow.AccumulatedBonusDifference), Caption = $"{Resources.Difference}", Source = nameof(DataRow.AccumulatedBonusDifference), Type = SupportedType.Decimal, FooterSum = true },
      new Column { Name = nameof(DataRow.DatabaseUsedBonusSum), Caption = $"{Resources.DatabaseShort} - {Resources.DecreasedBonus}", Source = nameof(DataRow.DatabaseUsedBonusSum), Type = SupportedType.Decimal, FooterSum = true },
      new Column { Name = nameof(DataRow.DiscountServerUsedBonusSum), Caption = $"{Resources.DiscountServer} - {Resources.DecreasedBonus}", Source = nameof(DataRow.DiscountServerUsedBonusSum), Type = SupportedType.Decimal, FooterSum = true },
      new Column { Name = nameof(DataRow.UsedBonusDifference), Caption = $"{Resources.Difference}", Source = nameof(DataRow.UsedBonusDifference), Type = SupportedType.Decimal, FooterSum = true },
      new Column { Name = nameof(DataRow.DatabaseFinalBonusRemain), Caption = $"{Resources.DatabaseShort} - {Resources.EndRem}", Source = nameof(DataRow.DatabaseFinalBonusRemain), Type = SupportedType.Decimal, FooterSum = true },
      new Column { Name = nameof(DataRow.DiscountServerFinalBonusRemain), Caption = $"{Resources.DiscountServer} - {Resources.EndRem}", Source = nameof(DataRow.DiscountServerFinalBonusRemain), Type = SupportedType.Decimal, FooterSum = true },
      new Column { Name = nameof(DataRow.PartnerCode), Caption = QuataVik.SME.Common.Resources.Partner, Source = nameof(DataRow.PartnerCode), Type = SupportedType.String },
      new Column { Name = nameof(DataRow.ContractCode), Caption = QuataVik.SME.Common.Resources.Contract, Source = nameof(DataRow.ContractCode), Type = SupportedType.String },
      new Column { Name = nameof(DataRow.IsBonusContract), Caption = Resources.BonusCard, Source = nameof(DataRow.IsBonusContract), Type = SupportedType.Boolean },
      new Column { Name = nameof(DataRow.PartnerName), Caption = QuataVik.SME.Common.Resources.Name, Source = nameof(DataRow.PartnerName), Type = SupportedType.String },
      new Column { Name = nameof(DataRow.Phone), Caption = QuataVik.SME.Common.Resources.PhoneNumber, Source = nameof(DataRow.Phone), Type = SupportedType.String },
      new Column { Name = nameof(DataRow.Address), Caption = QuataVik.SME.Common.Resources.Address, Source = nameof(DataRow.Address), Type = SupportedType.String },
    };

    schema.Columns = columns;

    return schema;
  }

  public class DataRow : ExtendableRow
  {
    public decimal DatabaseAccumulatedBonusSum { get; set; }

    public decimal DiscountServerAccumulatedBonusSum { get; set; }

    /// <summary>
    /// Computed from the two accumulated sums and never stored, and the empty setter discards any
    /// assigned value. Example: database 120 and server 100 give 20.
    /// </summary>
    public decimal AccumulatedBonusDifference { get => DatabaseAccumulatedBonusSum - DiscountServerAccumulatedBonusSum; set { } }

    public decimal DatabaseUsedBonusSum { get; set; }

    public decimal DiscountServerUsedBonusSum { get; set; }

    /// <summary>
    /// Same rule as AccumulatedBonusDifference, applied to the used sums.
    /// </summary>
    public decimal UsedBonusDifference { get => DatabaseUsedBonusSum - DiscountServerUsedBonusSum; set { } }

    public decimal DatabaseInitialBonusRemain { get; set; }

    public decimal DatabaseFinalBonusRemain {  get; set; }

    public decimal DiscountServerInitialBonusRemain { get; set; }

    public decimal DiscountServerFinalBonusRemain {  get; set; }

    public int PartnerID { get; set; }

    public string BonusCardNumber { get; set; } = "";

    public string PartnerCode { get; set; } = "";

    public string PartnerName { get; set; } = "";

    public string Phone { get; set; } = "";

    public string Address { get; set; } = "";

    public bool IsBonusContract { get; set; }

    public string ContractCode { get; set; } = "";
  }

  /// <summary>
  /// When CashDesk and ShiftNumber are both non-blank, Execute switches to shift mode and compares
  /// only turnovers. Otherwise it compares remains and turnovers over the date range.
  /// </summary>
  public class Param
  {
    public DateOnly? StartDate { get; set; }

    public DateOnly? EndDate { get; set; }

    public string CardNumber { get; set; } = "";

    public string CashDesk { get; set; } = "";
    
    public string ShiftNumber { get; set; } = "";
  }

  public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
  {
    var result = new DataProviderResult<DataRow>()
    {
      Rows = []
    };

    // The server transactions are fetched once and reused in every later step. Of the two dates,
    // only EndDate is passed, and transactions before StartDate are split off in memory below.
    var trans = DiscountServerService.GetTransactionListForComparison(param.CardNumber, null, param.EndDate, param.CashDesk, param.ShiftNumber);

    // A missing date falls back to the widest operational range from the shared constants, so an
    // empty filter covers all dates.
    var endDate = QuataVik.SME.Common.Constants.Common.maxOPDate.ToDateOnly();
    DateOnly startDate = QuataVik.SME.Common.Constants.Common.minOPDate.ToDateOnly();
    if (param.StartDate != null)
    {
      startDate = (DateOnly)param.StartDate;
    }

    if (param.EndDate != null)
    {
      endDate = (DateOnly)param.EndDate;
    }

    // Holds one running row per card number found in the server transactions. Distinct keeps Add
    // from throwing on a repeated card.
    Dictionary<string, BonusRemAndTurnRow> bonusCardBonusRemAndTurn = [];

    foreach (var bonusCard in trans.Select(x => x.CardNumber).Distinct())
    {
      bonusCardBonusRemAndTurn.Add(bonusCard, new BonusRemAndTurnRow { CardNumber = bonusCard });
    }

    // Range mode only: the sum of all transactions before the start date becomes both the initial
    // remain and the starting value of the final remain. In shift mode this step is skipped, and
    // the remain columns are not filled later either.
    if (string.IsNullOrWhiteSpace(param.CashDesk) || string.IsNullOrWhiteSpace(param.ShiftNumber)) // Եթե անհրաժեշտ չէ դատարկ չեկների հետ հաշվարկը դեպի ստուգման ժամանկտ
    {
      foreach (var group in trans.Where(transaction => transaction.TransactionDate < startDate.ToDateTime()).GroupBy(transaction => transaction.CardNumber).Select(group => new { CardNumber = group.Key, Sum = group.Sum(transaction => transaction.Sum) }))
      {
        if (bonusCardBonusRemAndTurn.TryGetValue(group.CardNumber, out var remAndTurnRow))
        {
          remAndTurnRow.InitialRem = group.Sum;
          remAndTurnRow.EndRem = group.Sum;
        }
      }
    }

    // Transactions on or after the start date are summed per card and DBCR flag. A true flag goes
    // to DBSum and a false one to CRSum, and both add their signed sum to EndRem. Example: an
    // earlier total of 100 and in-range sums of 30 (true) and -10 (false) give InitialRem 100,
    // DBSum 30, CRSum -10 and EndRem 120.
    foreach (var group in trans.Where(transaction => transaction.TransactionDate >= startDate.ToDateTime()).GroupBy(transaction => new { transaction.DBCR, transaction.CardNumber }).Select(group => new { group.Key.DBCR, group.Key.CardNumber, Sum = group.Sum(transaction => transaction.Sum) }))
    {
      if (bonusCardBonusRemAndTurn.ContainsKey(group.CardNumber))
      {
        if (group.DBCR)
        {
          bonusCardBonusRemAndTurn[group.CardNumber].DBSum += group.Sum;
          bonusCardBonusRemAndTurn[group.CardNumber].EndRem += group.Sum;
        }
        else
        {
          bonusCardBonusRemAndTurn[group.CardNumber].CRSum += group.Sum;
          bonusCardBonusRemAndTurn[group.CardNumber].EndRem += group.Sum;
        }
      }
    }

    // The database's list of bonus-card contracts, filtered by the same card number. These rows
    // drive the output order, with server-only cards appended after them.
    var serviceRows = TradeSettings.CreateTradeClient().CommonServices.GetBonusCardsRemAndTurn(param.CardNumber);

    if (string.IsNullOrWhiteSpace(param.CashDesk) || string.IsNullOrWhiteSpace(param.ShiftNumber))
    {
      foreach (var row in serviceRows)
      {
        DataRow dataRow = new DataRow
        {
          PartnerID = row.PartnerID,
          PartnerCode = row.PartnerCode,
          PartnerName = row.PartnerName,
          IsBonusContract = row.IsBonusContract,
          BonusCardNumber = row.BonusCardNumber,
          ContractCode = row.ContractCode,
          Phone = row.Phone,
          Address = row.Address,
        };

        // The final database remain on the bonus account for this contract and partner, in AMD, as
        // of the end date.
        var balancesPair = TradeSettings.CreateTradeClient().CommonServices.GetAccRem(CommonConst.AccountingsTypes.Bonus, row.ContractCode, row.PartnerID, "AMD", endDate);
        dataRow.DatabaseFinalBonusRemain = balancesPair.SummCurr;

        // Debit and credit turnovers for the period. The initial remain is worked out backwards as
        // the final remain plus the credit turnover's magnitude minus the debit turnover. Example:
        // final 500, debit 200 and credit 50 give initial 350, with used shown as -50.
        var turnPair = TradeSettings.CreateTradeClient().CommonServices.GetAccTurn(CommonConst.AccountingsTypes.Bonus, row.ContractCode, row.PartnerID, "AMD", startDate, endDate);
        dataRow.DatabaseAccumulatedBonusSum = turnPair.DbTurnCurr;
        dataRow.DatabaseUsedBonusSum = -turnPair.CrTurnCurr;
        dataRow.DatabaseInitialBonusRemain = dataRow.DatabaseFinalBonusRemain + Math.Abs(turnPair.CrTurnCurr) - turnPair.DbTurnCurr;

        // Removing the matched card stops it from being added again as a server-only row at the
        // end. If two database rows share a card number, only the first one receives the server
        // figures.
        if (bonusCardBonusRemAndTurn.TryGetValue(dataRow.BonusCardNumber, out var bonusRemAndTurnRow))
        {
          dataRow.DiscountServerAccumulatedBonusSum = bonusRemAndTurnRow.DBSum;
          dataRow.DiscountServerUsedBonusSum = bonusRemAndTurnRow.CRSum;
          dataRow.DiscountServerInitialBonusRemain = bonusRemAndTurnRow.InitialRem;
          dataRow.DiscountServerFinalBonusRemain = bonusRemAndTurnRow.EndRem;
          bonusCardBonusRemAndTurn.Remove(dataRow.BonusCardNumber);
        }
        
        result.Rows.Add(dataRow);
      }
    }
    else
    {
      foreach (var row in serviceRows)
      {
        DataRow dataRow = new()
        {
          PartnerID = row.PartnerID,
          PartnerCode = row.PartnerCode,
          PartnerName = row.PartnerName,
          IsBonusContract = row.IsBonusContract,
          BonusCardNumber = row.BonusCardNumber,
          ContractCode = row.ContractCode,
          Phone = row.Phone,
          Address = row.Address,
        };

        // Shift mode: the database side comes only from that shift's turnovers, so the initial and
        // final remain columns stay zero on both sides.
        var bonusRemAndTurnRow = TradeSettings.CreateTradeClient().CommonServices.GetPartnerBonusCardTurnByCashierShift(row.PartnerID, row.ContractCode, param.CashDesk, param.ShiftNumber);
        dataRow.DatabaseAccumulatedBonusSum = bonusRemAndTurnRow.DBSum;
        dataRow.DatabaseUsedBonusSum = -bonusRemAndTurnRow.CRSum;

        if (bonusCardBonusRemAndTurn.TryGetValue(dataRow.BonusCardNumber, out var addRemAndTurnRow)) 
        {
          dataRow.DiscountServerAccumulatedBonusSum = addRemAndTurnRow.DBSum;
          dataRow.DiscountServerUsedBonusSum = addRemAndTurnRow.CRSum;
          bonusCardBonusRemAndTurn.Remove(dataRow.BonusCardNumber);
        }

        result.Rows.Add(dataRow);
      }
    }

    // The cards left here appeared in server transactions but in no database row. They get only
    // server-side figures, with database amounts at zero and partner fields empty, so their
    // differences equal the negated server sums.
    foreach (var item in bonusCardBonusRemAndTurn)
    {
      if (string.IsNullOrWhiteSpace(param.CashDesk) || string.IsNullOrWhiteSpace(param.ShiftNumber))
      {
        result.Rows.Add(new DataRow
        {
          DiscountServerAccumulatedBonusSum = item.Value.DBSum,
          DiscountServerUsedBonusSum = item.Value.CRSum,
          DiscountServerInitialBonusRemain = item.Value.InitialRem,
          DiscountServerFinalBonusRemain = item.Value.EndRem,
          BonusCardNumber = item.Key,
        });
      }
      else 
      {
        result.Rows.Add(new DataRow
        {
          DiscountServerAccumulatedBonusSum = item.Value.DBSum,
          DiscountServerUsedBonusSum = item.Value.CRSum,
          BonusCardNumber = item.Key,
        });
      }
    }

    return result;
  }
}
