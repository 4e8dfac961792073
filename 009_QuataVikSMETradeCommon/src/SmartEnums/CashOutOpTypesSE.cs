using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

/// <summary>
/// Вид операции в расходном кассовом ордере
/// </summary>
[SmartEnumProviderSupport(1, "OpType")]
public class CashOutOpTypesSE : ASSmartEnum<CashOutOpTypesSE, string>
{
    /// <summary>
    /// Constants duplicate the string values of the instances below for compile-time use. The same
    /// "1" to "4" values and the "OpType" provider key are used by CashInOpTypesSE. The owning
    /// document type must therefore decide which list a value belongs to. Keep each constant equal
    /// to its instance value.
    /// </summary>
    public const string ToPartnerConst = "1";
    public const string RevenueOutputConst = "2";
    public const string ToSettlementAccConst = "3";
    public const string ByPlCardConst = "4";
    
    /// <summary>
    /// Вид операции в расходном кассовом ордере
    /// </summary>
    /// <param name="name">Имя элемента перечисления</param>
	/// <param name="value">Значение </param>
	/// <param name="caption">Метод получения текста элемента перечисления</param>
    public CashOutOpTypesSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }

    /// <summary>
    ///  Партнеру
    /// </summary>
    public static readonly CashOutOpTypesSE ToPartner = new(nameof(ToPartner), "1",
        () => Resources.OpTypeToPartner);

    /// <summary>
    /// Вывод суммы выручки
    /// </summary>
    public static readonly CashOutOpTypesSE RevenueOutput = new(nameof(RevenueOutput), "2",
        () => Resources.CashOutOpTypeAmountOutput);

    /// <summary>
    /// На расчетный счет
    /// </summary>
    public static readonly CashOutOpTypesSE ToSettlementAcc = new(nameof(ToSettlementAcc), "3",
        () => Resources.OpTypeToSettlAcc);

    /// <summary>
    /// По пластиковой карте
    /// </summary>
    public static readonly CashOutOpTypesSE ByPlCard = new(nameof(ByPlCard), "4",
        () => Resources.CashOutOpTypeByPlCard);
}
