namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Document states, from editing and signing through bank processing to a final outcome.
/// </summary>
public enum DocumentState : byte
{
    NotSet = 0,
    Editable = 1,
    PartiallySigned = 2,
    ReadyToBeSent = 3,
    Sent = 4,
    InProcessBank = 5,
    Confirmed = 6,
    Refused = 7,
    Canceled = 8,
    InProcessOnline = 9,

    Active = 10,

    /// <summary>
    /// Template states sit at 98 and 99, apart from the lifecycle values 1 to 10, and Ready and
    /// Accepted follow at 100 and 101.
    /// </summary>
    PeriodicPaymentTemplate = 98,
    Template = 99,

    Ready = 100,
    Accepted = 101,
}
