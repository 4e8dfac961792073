namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether a periodic payment is a transfer or a utility payment.
/// </summary>
public enum PeriodicPaymentType : byte
{
    NotSet = 0,
    Transfer = 1,
    UtilityPayment = 2,
}
