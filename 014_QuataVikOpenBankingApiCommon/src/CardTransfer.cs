using System.ComponentModel.DataAnnotations;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Card transfer. Sends an inter-bank payment to a receiver card number.
/// </summary>
public class CardTransfer : AccountPayment
{
    /// <summary>
    /// Destination (receiver) card number. 16 number are expected. <br/>
    /// The card transfer uses the receiver's card number to find the corresponding proxy registrations. <br/>
    /// If more than one found, then multi-step interaction is needed to get back this proxy account and send it here. <br/>
    /// </summary>
    public string ReceiverCardNumber { get; set; } = string.Empty;

    /// <summary>
    /// Destination country code (2 letter). Checked against blacklist.<br/>
    /// </summary>
    public string ReceiverCountryCode { get; set; } = string.Empty;
}
