using System;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Merchant's transactions
/// </summary>
public class MerchantTransaction
{
    /// <summary>
    /// Transaction date
    /// </summary>
    public DateTime? OperationDate { get; set; }

    /// <summary>
    /// Payment amount
    /// </summary>
    public decimal Amount { get; set; }

    /// <summary>
    /// Cash Back amount
    /// </summary>
    public decimal MerchantFee { get; set; }

    /// <summary>
    /// If transaction direction is ClientPayment AmountWithoutMerchantFee = Amount + MerchantFee else AmountWithoutMerchantFee = Amount - MerchantFee
    /// </summary>
    public decimal AmountWithoutMerchantFee { get; set; }

    /// <summary>
    /// Transaction date in format "YYYY.MM.DD"
    /// </summary>
    public string TransactionDate { get; set; } = string.Empty;

    /// <summary>
    /// Possible types: "ClientPayment", "Declined", "Refund", "PartRefund"
    /// </summary>
    public string TransactionDirection { get; set; } = string.Empty;

    /// <summary>
    /// 3-char currency transaction code
    /// </summary>
    public string Currency { get; set; } = string.Empty;

    /// <summary>
    /// Merchant's name (could be empty if transaction direction is "Declined")
    /// </summary>
    public string MerchantName { get; set; } = string.Empty;

    /// <summary>
    /// Masked card number
    /// </summary>
    public string CardNumber { get; set; } = string.Empty;

    /// <summary>
    /// Card type (0 - Local, 1 - Visa, 2 - UnionPay, 3 - MasterCard, 5 - MIR)
    /// </summary>
    public string CardType { get; set; } = string.Empty;

    /// <summary>
    /// Card type name
    /// </summary>
    public string CardTypeName { get; set; } = string.Empty;

    /// <summary>
    /// Who issued the card (0 - Local, 1 - Foreign)
    /// </summary>
    public string CardBelongingName { get; set; } = string.Empty;

    /// <summary>
    /// Transaction's reference number
    /// </summary>
    public string TransactionReferenceNumber { get; set; } = string.Empty;

    /// <summary>
    /// Resource number
    /// </summary>
    public string TerminalId { get; set; } = string.Empty;

    /// <summary>
    /// Transaction's authorization code
    /// </summary>
    public string AuthorizationCode { get; set; } = string.Empty;

    /// <summary>
    /// Token of the card
    /// </summary>
    public string TokenPan { get; set; } = string.Empty;
}
