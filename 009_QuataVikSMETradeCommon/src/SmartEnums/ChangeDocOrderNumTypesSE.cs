using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

/// <summary>
/// Вид операции смены порядкового номера
/// </summary>
[SmartEnumProviderSupport(1, "OpType")]
public class ChangeDocOrderNumTypesSE : ASSmartEnum<ChangeDocOrderNumTypesSE, string>
{
    /// <summary>
    /// Constants repeat the values of BringToDayBegin and BringToDayEnd for use in switch cases.
    /// This type also registers under the "OpType" key, shared with the cash order operation lists.
    /// Any edit to a value must be made in both places.
    /// </summary>
    public const string BringToDayBeginConst = "1";
    public const string BringToDayEndConst = "2";
    
    /// <summary>
    /// Вид операции смены порядкового номера
    /// </summary>
    /// <param name="name">Имя элемента перечисления</param>
	/// <param name="value">Значение </param>
	/// <param name="captionDelegate">Метод получения текста элемента перечисления</param>
    public ChangeDocOrderNumTypesSE(string name, string value, Func<string> captionDelegate) : base(name, value, captionDelegate)
    {
    }

    /// <summary>
    /// В начало дня
    /// </summary>
    public static readonly ChangeDocOrderNumTypesSE BringToDayBegin = new(nameof(BringToDayBegin), "1",
        () => QuataVik.SME.Common.Resources.BringToDayBegin);

    /// <summary>
    /// В конец дня
    /// </summary>
    public static readonly ChangeDocOrderNumTypesSE BringToDayEnd = new(nameof(BringToDayEnd), "2",
        () => QuataVik.SME.Common.Resources.BringToDayEnd);
}
