namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Target of a payment: a beneficiary, the user's own account, or a payee from the list.
/// </summary>
public enum PaymentMode : byte
{
    Beneficiary = 0,
    MyAccount = 1,
    PayeeList = 2
}
