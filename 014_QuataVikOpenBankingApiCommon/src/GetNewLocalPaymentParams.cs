namespace QuataVik.OpenBanking.Api.Common;

/// <inheritdoc />
public class GetNewLocalPaymentParams : GetNewSignableObjectParams
{
    /// <summary>
    /// Is currency conversion
    /// </summary>
    public bool IsForCurrencyConversion { get; set; }
}
