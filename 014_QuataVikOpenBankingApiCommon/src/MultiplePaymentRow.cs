using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Payment transfer row.
/// </summary>
public class MultiplePaymentRow
{
    /// <summary>
    /// Row ID.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// ID of associated <see cref="MultiplePayment"/>.
    /// </summary>
    public Guid DocumentId { get; set; }

    /// <summary>
    /// Working field - row number.
    /// </summary>
    public int Row { get; set; }

    /// <summary>
    /// Transfer amount.
    /// </summary>
    public decimal Amount { get; set; }

    /// <summary>
    /// Receiver name.<br/>
    /// </summary>
    public string Receiver { get; set; } = string.Empty;

    /// <summary>
    /// IBAN or ID of receiver's account.
    /// </summary>
    public string ReceiverAcc { get; set; } = string.Empty;

    /// <summary>
    /// Receiver legal status. Used in legal mode.
    /// </summary>
    public ReceiverLegalStatus ReceiverLegalStatus { get; set; }
}
