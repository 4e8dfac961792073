using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

/// <summary>
/// Вид операции в приходном кассовом ордере
/// </summary>
[SmartEnumProviderSupport(1, "OpType")]
public class CashInOpTypesSE : ASSmartEnum<CashInOpTypesSE, string>
{
    /// <summary>
    /// Constants duplicate the string values of the instances below for compile-time use. Values
    /// "1" to "4" overlap with CashOutOpTypesSE, and both types register the same provider key
    /// "OpType". So a stored value alone does not say whether an incoming or outgoing order is
    /// meant. Keep each constant equal to its instance value.
    /// </summary>
    public const string FromPartnerConst = "1";
    public const string RevenueInputConst = "2";
    public const string FromSettlementAccConst = "3";
    public const string ByPlCardConst = "4";
    
    /// <summary>
    /// Вид операции в приходном кассовом ордере
    /// </summary>
    /// <param name="name">Имя элемента перечисления</param>
	/// <param name="value">Значение </param>
	/// <param name="caption">Метод получения текста элемента перечисления</param>
    public CashInOpTypesSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }

    /// <summary>
    /// От партнера
    /// </summary>
    public static readonly CashInOpTypesSE FromPartner = new(nameof(FromPartner), "1",
        () => Resources.OpTypeFromPartner);

    /// <summary>
    /// Оприходование выручки
    /// </summary>
    public static readonly CashInOpTypesSE RevenueInput = new(nameof(RevenueInput), "2",
        () => Resources.CashInOpTypeRevenueInput);

    /// <summary>
    /// Из расчетного счета
    /// </summary>
    public static readonly CashInOpTypesSE FromSettlementAcc = new(nameof(FromSettlementAcc), "3",
        () => Resources.OpTypeFromSettlAcc);

    /// <summary>
    /// По пластиковой карте
    /// </summary>
    public static readonly CashInOpTypesSE ByPlCard = new(nameof(ByPlCard), "4",
        () => Resources.CashInOpTypeByPlCard);

}
