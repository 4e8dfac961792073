namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Kinds of periodic transfer, each with an explicit byte value from 1 to 9 and NotSet as zero.
/// </summary>
public enum PeriodicTransferType : byte
{
    NotSet = 0,
    MemorialOrder = 1,
    CurrencyConversion = 2,
    LocalPayment = 3,
    BudgetaryPayment = 4,
    ForeignPayment = 5,
    DepositReplenishment = 6,
    SecuritiesFreeDeliveryOrder = 7,
    PaymentWithData = 8,
    TransferWithoutAccount = 9,
}
