using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Common.Models.ASReport;

// Отчет Смена кассира
public class CashierShiftReportParam {
    /// <summary>
    /// Together with ShiftNumber, this selects one cashier shift.
    /// </summary>
    public string CashDeskCode { get; set; }
    public string ShiftNumber { get; set; }
    public CashierShiftReportParam() {
    }
    public CashierShiftReportParam(string cashDeskCode, string shiftNumber) {
        CashDeskCode = cashDeskCode;
        ShiftNumber = shiftNumber;
    }
}

/// <summary>
/// Totals for one cashier shift; all sums are decimal to keep money exact, and only the two counts
/// are integers.
/// </summary>
public class CashierShiftReportResult {
    public decimal SalesTotalSum { get; set; }
    public decimal SalesCashSum { get; set; }
    public decimal SalesPlasticCardSum { get; set; }
    public decimal SalesWithPrepaymentSum { get; set; }
    public decimal SalesPayedByBonusSum { get; set; }
    public decimal SalesCreditSum { get; set; }
    public decimal ReturnsTotalSum { get; set; }
    public decimal ReturnsCashSum { get; set; }
    public decimal ReturnsPlasticCardSum { get; set; }
    public decimal ReturnWithPrepaymentSum { get; set; }
    public decimal ReturnPayedByBonusSum { get; set; }
    public decimal CashInTotalSum { get; set; }
    public decimal CashInCashSumm { get; set; }
    public decimal CashInByPlastic { get; set; }
    public decimal CashOutTotalSum { get; set; }
    public decimal CashOutCashSumm { get; set; }
    public decimal AccumulatedBonus { get; set; }
    public decimal AddedBonus { get; set; }
    public decimal DiscountSum { get; set; }
    public decimal Postponed { get; set; }
    public decimal Calcelled { get; set; }
    /// <summary>
    /// Averages are stored values of the report, not computed from the counts here, so they are not
    /// kept in step with CountOfBills when fields change.
    /// </summary>
    public decimal AverageSumOfBills { get; set; }
    public decimal AverageSumOfRows { get; set; }
    public decimal AverageRowQty { get; set; }
    public int CountOfBills { get; set; }
    public int CountOfAllBillRows { get; set; }
    public decimal OtherCashin { get; set; }
    public decimal OtherCashOut { get; set; }
    public decimal InitialRemain { get; set; }
    public decimal EndRemain { get; set; }
} // CashierShiftReportResult
/// <summary>
/// Параметры отчета Сверка данных онлайн касс
/// </summary>
public class ECRReportParam {
    public DateOnly StartDate { get; set; }
    public DateOnly EndDate { get; set; }
    public string CashDesk { get; set; }
} //ECRReportParam

/// <summary>
/// Результат отчета Сверка данных онлайн касс
/// </summary>
public class ECRReportResult {
    /// <summary>
    /// Lists start null; callers must create them before adding rows.
    /// </summary>
    public List<SalesRow> SaleList { get; set; }
    public List<ZreportBodyRow> ListOfTotalPrepaymentSumm { get; set; }
    public List<ZreportBodyRow> ListOfTotalReturnPrepaymentSumm { get; set; }
    public decimal WithUsingPrePaymentSumm { get; set; }
    public class SalesRow {
        public DateOnly Date { get; set; }
        public decimal Count { get; set; }
        /// <summary>
        /// Flag for the debit or credit side of the row; the model does not fix which value means
        /// which.
        /// </summary>
        public bool DbCr { get; set; }
        public decimal VATSaleSumm { get; set; }
        public decimal SaleSumm { get; set; }
    } //SalesRow
    public class ZreportBodyRow {
        public DateOnly Date { get; set; }
        public decimal Count { get; set; }
        public bool IsPrePayment { get; set; }
        public decimal Summ { get; set; }
        public string SummDescription { get; set; }
    } //ZreportBodyRow
} //ECRReportResult

/// <summary>
/// Строка Результата импорта данных из AS Бухгалтер 
/// </summary>
public class ImportDataFromASAccountantReportResult {
    public string Imported { get; set; }
    public string Type { get; set; }
    public string DocNumOrCode { get; set; }
    public string Reason { get; set; }
}//ImportDataFromASAccountantReportResult

#region Отчет Движения МЦ
/// <summary>
/// Параметры отчета Движения МЦ
/// </summary>
public class MTAccountReportParam {
    public DateOnly StartDate { get; set; }
    public DateOnly EndDate { get; set; }
    public string DocTypes { get; set; }
    public string GoodCode { get; set; }
    public bool ShowAltUnit { get; set; }
    public bool ShowSumms { get; set; }
    public bool ShowSummsWithVAT { get; set; }
    public bool ShowCurrSumms { get; set; }
    public bool ShowSaleSumms { get; set; }
    public bool ShowParties { get; set; }
    public bool DetailByStorage { get; set; }
    public bool DetailByOper { get; set; }
    public bool ShowAlsoZeroRows { get; set; }
    /// <summary>
    /// Storage and Group default to empty strings rather than null, so filters can be tested
    /// without a null check.
    /// </summary>
    public string Storage { get; set; } = string.Empty;
    public string Group { get; set; } = string.Empty;

} //MTAccountReportParam

/// <summary>
/// Результат отчета Движения МЦ
/// </summary>
public class MTAccountReportResult {
    /// <summary>
    /// Per-goods turnover for the period: incoming and outgoing quantity and amounts in base, VAT
    /// and currency terms.
    /// </summary>
    public class TurnRow {
        #region Обороты
        /// <summary>
        /// Приход Кол-во
        /// </summary>
        public decimal QtyIn { get; set; }
        /// <summary>
        /// Приход Сумма БАЗ
        /// </summary>
        public decimal SumIn { get; set; }
        /// <summary>
        /// Приход Сумма НДС
        /// </summary>
        public decimal SumVATIn { get; set; }
        /// <summary>
        /// Приход Сумма ВАЛ
        /// </summary>
        public decimal SumCurrIn { get; set; }
        /// <summary>
        /// Расход Кол-во
        /// </summary>
        public decimal QtyOut { get; set; }
        /// <summary>
        /// Расход Сумма БАЗ
        /// </summary>
        public decimal SumOut { get; set; }
        /// <summary>
        /// Расход Сумма НДС
        /// </summary>
        public decimal SumVATOut { get; set; }
        /// <summary>
        /// Расход Сумма ВАЛ
        /// </summary>
        public decimal SumCurrOut { get; set; }

        public decimal QtyBegin { get; set; } // является конечным остатком на дату заданную в параметре начало периода
        public decimal SumBegin { get; set; } // является конечным остатком на дату заданную в параметре начало периода
        public decimal SumVATBegin { get; set; } // является конечным остатком на дату заданную в параметре начало периода
        public decimal SumCurrBegin { get; set; } // является конечным остатком на дату заданную в параметре начало периода
        public decimal SaleSumBegin { get; set; } // является конечным остатком на дату заданную в параметре начало периода
        public decimal SaleSumVATBegin { get; set; } // является конечным остатком на дату заданную в параметре начало периода
        public decimal SaleSumCurrBegin { get; set; } // является конечным остатком на дату заданную в параметре начало периода

        #endregion
    } //TurnRow

    /// <summary>
    /// One movement line of goods in a document; Base plus DocType identify the source document
    /// through IRowWithISN.
    /// </summary>
    public class OperationRow : IRowWithISN {
        public Guid Base { get; set; }
        public short DocType { get; set; }
        /// <summary>
        /// String members default to empty so a row built without data still serializes without
        /// nulls.
        /// </summary>
        public string DocNum { get; set; } = string.Empty;
        public string DocTypeCaption { get; set; } = string.Empty;
        public string Comment { get; set; } = string.Empty;
        /// <summary>
        /// Операция (для группировки). Задается пользователем
        /// </summary>
        public string Storage { get; set; } = string.Empty;
        /// <summary>
        /// ЦМЗ
        /// </summary>
        public string GoodCode { get; set; } = string.Empty;
        public string CorrObjectCode { get; set; } = string.Empty;
        public string CorrObjectCaption { get; set; } = string.Empty;	
       	/// <summary>
        /// Идентификатор накладной: для расходов, перемещений, для доп. расходов по приходу - откуда отгружено. Для доп. расходов первая по списку накладная.
       	/// </summary>
        public int DocPartID { get; set; }
        public string PartyPartCaption { get; set; } = string.Empty;
        public string PartyContractCaption { get; set; } = string.Empty;
        public string PartyDocNum { get; set; } = string.Empty;
        public string PartyDocCountry { get; set; } = string.Empty;
        public string PartyDocProducer { get; set; } = string.Empty;
        public string PartyDocPropertyType1 { get; set; } = string.Empty;
        public string PartyDocPropertyValue1 { get; set; } = string.Empty;
        public string PartyDocPropertyType2 { get; set; } = string.Empty;
        public string PartyDocPropertyValue2 { get; set; } = string.Empty;
        /// <summary>
        /// Дата операции
        /// </summary>
        public DateOnly OpDate { get; set; }
        /// <summary>
        /// Дата прихода партии: Дата накладной для остальных.
        /// Для первоначальных - Дата прихода партии.
        /// </summary>
        public DateOnly IncomeDate { get; set; }
        /// <summary>
        /// Колличество: UserMode, применяются AltUnit-ы
        /// </summary>
        public decimal Quantity { get; set; }
        /// <summary>
        /// Колличество по дебету счета в операции: UserMode, применяются AltUnit-ы
        /// </summary>
        public decimal QuantityDb { get; set; }
        /// <summary>
        /// Колличество по кредиту счета в операции: UserMode, применяются AltUnit-ы
        /// </summary>
        public decimal QuantityCr { get; set; }
        /// <summary>
        /// Закупочная цена
        /// </summary>
        public decimal Cost { get; set; }
        /// <summary>
        /// Сумма БАЗ
        /// </summary>
        public decimal CostSumm { get; set; }
        /// <summary>
        /// Сумма БАЗ по дебету счета в операции
        /// </summary>
        public decimal CostSummDb { get; set; }
        /// <summary>
        /// Сумма БАЗ по кредиту счета в операции
        /// </summary>
        public decimal CostSummCr { get; set; }
        /// <summary>
        /// Закупочная цена с НДС
        /// </summary>
        public decimal CostWithVat { get; set; }
        /// <summary>
        /// Сумма с НДС
        /// </summary>
        public decimal CostSummWithVat { get; set; }
        /// <summary>
        /// Сумма с НДС по дебету счета в операции
        /// </summary>
        public decimal CostSummWithVATDb { get; set; }
        /// <summary>
        /// Сумма с НДС по кредиту счета в операции
        /// </summary>
        public decimal CostSummWithVATCr { get; set; }
        /// <summary>
        /// Закупочная цена ВАЛ
        /// </summary>
        public decimal CurrCost { get; set; }
        /// <summary>
        /// Сумма ВАЛ
        /// </summary>
        public decimal CurrCostSumm { get; set; }
        /// <summary>
        /// Сумма ВАЛ по дебету счета в операции
        /// </summary>
        public decimal CurrCostSummDb { get; set; }
        /// <summary>
        /// Сумма ВАЛ по кредиту счета в операции
        /// </summary>
        public decimal CurrCostSummCr { get; set; }
        /// <summary>
        /// Цена РЕАЛИЗАЦИИ: используется прайс по умолчанию. Объект "ЦПиМЦ". Свойство "Оптовая цена"
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// ВАЛ
        /// </summary>
        public decimal SaleCurPrice { get; set; }
        /// <summary>
        /// Сумма Реализации
        /// </summary>
        public decimal SaleSumm { get; set; }
        /// <summary>
        /// Цена РЕАЛИЗАЦИИ с НДС
        /// </summary>
        public decimal VATSalePrice { get; set; }
        /// <summary>
        /// Сумма Реализации с НДС
        /// </summary>
        public decimal VATSaleSumm { get; set; }
        /// <summary>
        /// Сумма Реализации ВАЛ
        /// </summary>
        public decimal SaleCurSumm { get; set; }
        /// <summary>
        /// Тип Документа поступления
        /// </summary>
        public short PartyDocType { get; set; }
        /// <summary>
        /// ДУПД партии
        /// </summary>
        public DateOnly? PartyDocUsableDate { get; set; }

        /// <summary>
        /// Exposes the document identity required by IRowWithISN; Base doubles as the document ISN.
        /// </summary>
        public Guid GetDocISN() => Base;
        public short GetDocType() => DocType;
    } //OperationRow
    /// <summary>
    /// Operation and turnover lists start null and must be assigned before use.
    /// </summary>
    public List<OperationRow> OperationRows { get; set; }
    public List<TurnRow> TurnRows { get; set; }
} // MTAccountReportResult
#endregion

/// <summary>
/// Базовое описание Отчета по T-счетам касс/банков и бонусов участников по партнерам
/// </summary>
public class PartCashBankBonusTAccRepParam {
    /// <summary>
    /// Picks which account kind the statement covers; the same model serves cash, bank and bonus
    /// statements.
    /// </summary>
    public CommonConst.AccountingsTypes AccType { get; set; }
    public DateOnly BeginDate { get; set; }
    public DateOnly EndDate { get; set; }
    public string PartCode { get; set; }
    public string AccountCode { get; set; }
    public string CurrCode { get; set; }
    /// <summary>
    /// When set, rows are grouped rather than listed one by one; the grouping itself is done
    /// outside this model.
    /// </summary>
    public bool GroupBy { get; set; }
} // PartCashBankBonusTAccRepParam
/// <summary>
/// Базовое описание Результата Отчета по T-счетам касс/банков и бонусов участников по партнерам
/// </summary>
public class PartCashBankBonusTAccRepResult {
    /// <summary>
    /// One posting line of the statement, linked to its document through BaseISN and DocType.
    /// </summary>
    public class PartCashBankBonusTAccRow : IRowWithISN {
        public DateOnly OpDate { get; set; }
        public CommonConst.AccountingsTypes AccountType { get; set; }
        /// <summary>
        /// -1 marks a row not yet bound to a partner, since 0 could be a real ID.
        /// </summary>
        public int PartnerID { get; set; } = -1;
        public string CashBankCode { get; set; } = "";
        public string PartnerCode { get; set; } = "";
        public string PartnerCaption { get; set; } = "";
        public string CurrCode { get; set; } = "";
        public string ContractCode { get; set; } = "";
        public string Comment { get; set; } = "";
        /// <summary>
        /// Side of the posting; the amounts still go into separate In and Out fields.
        /// </summary>
        public bool DbCr { get; set; }
        public string Op { get; set; } = "";
        public decimal SummIn { get; set; }
        public decimal CurrSummIn { get; set; }
        public decimal SummOut { get; set; }
        public decimal CurrSummOut { get; set; }
        public Guid BaseISN { get; set; }
        public short DocType { get; set; }
        public string DocNum { get; set; } = "";
        public string DocTypeCaption { get; set; } = "";
        /// <summary>
        /// BaseISN serves as the document ISN for IRowWithISN.
        /// </summary>
        public Guid GetDocISN() => BaseISN;
        public short GetDocType() => DocType;
    } //PartCashBankBonusTAccRow

    /// <summary>
    /// Header of one statement; -1 again means no partner set.
    /// </summary>
    public int PartnerID { get; set; } = -1;
    public string PartnerCode { get; set; } = "";
    public string PartnerCaption { get; set; } = "";
    public string CashBankCode { get; set; } = "";
    public string CashBankName { get; set; } = "";
    public string CurrCode { get; set; } = "";
    public string ContractCode { get; set; } = "";
    /// <summary>
    /// Opening balance in currency and in national currency; each end balance is expected to equal
    /// start plus incoming turnover minus outgoing, e.g. 100 + 40 − 25 = 115, but nothing here
    /// enforces it.
    /// </summary>
    public decimal StartRemCurr { get; set; }
    public decimal StartRemNCC { get; set; }
    public decimal TurnOverInCurr { get; set; }
    public decimal TurnOverOutCurr { get; set; }
    public decimal TurnOverInNCC { get; set; }
    public decimal TurnOverOutNCC { get; set; }
    public decimal EndRemCurr { get; set; }
    public decimal EndRemNCC { get; set; }
    /// <summary>
    /// Starts null until the builder assigns a list.
    /// </summary>
    public List<PartCashBankBonusTAccRow> TAccountRows { get;set;}
} // PartCashBankBonusTAccRepResult
