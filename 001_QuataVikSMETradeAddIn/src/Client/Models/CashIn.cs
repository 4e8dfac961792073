/*
 * Defines the cash-in document record that COM clients and the add-in exchange. It is a flat set
 * of settable properties on top of ExchangeBase, with no behaviour of its own. The fixed Guid and
 * the AutoDual class interface give COM callers a stable identity, with both late-bound and
 * early-bound access to each property.
 */
using System;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models;

/// <summary>
/// AutoDual builds the COM interface from the public members in declaration order. Adding, removing
/// or reordering properties therefore changes that layout for early-bound clients.
/// </summary>
[ComVisible(true)]
[Guid("799EE996-FC50-44CC-8F2A-23A02B9B333A")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class CashIn : ExchangeBase
{
    /// <summary>
    /// DocumentDate is a non-nullable DateTime, so an unset value reads as DateTime.MinValue rather
    /// than null.
    /// </summary>
    public DateTime DocumentDate { get; set; }
    public string DocumentNumber { get; set; } = string.Empty;
    public string CashDesk { get; set; } = string.Empty;
    public string CurrencyCode { get; set; } = string.Empty;
    public decimal CurrencyExchangeRate { get; set; }
    public decimal CurrencyExchangeBase { get; set; }
    public decimal Amount { get; set; }
    public decimal AmountNCC { get; set; }
    public string PartnerCode { get; set; } = string.Empty;
    public string Contract { get; set; } = string.Empty;
    public decimal PartnerAmount { get; set; }
    public string PayerName { get; set; } = string.Empty;
    public string CashOutDesk { get; set; } = string.Empty;
    public string Employee { get; set; } = string.Empty;
    public string OperType { get; set; } = string.Empty;
    public bool PaymentAccepted { get; set; }
    public string AccountCode { get; set; } = string.Empty;
    public string Base { get; set; } = string.Empty;
    public string Appendix { get; set; } = string.Empty;
    public string Comment { get; set; } = string.Empty;
    public string BankAcquiringPartner { get; set; } = string.Empty;
    public string BankAcquiringContract { get; set; } = string.Empty;
    public string BankAcquiringCardIndex { get; set; } = string.Empty;
    public string PaymentId { get; set; } = string.Empty;
    /// <summary>
    /// POSTerminalType has no initializer, unlike the other strings here, so it starts as null
    /// instead of an empty string.
    /// </summary>
    public string POSTerminalType { get; set; }
    public string ECRCheckNumber { get; set; } = string.Empty;
    public string CashierShiftNumber { get; set; } = string.Empty;
    public short NonCashPaymentMethod { get; set; }
    public string BaseISN { get; set; } = string.Empty;
    public string ISN { get; set; } = string.Empty;
    public string POSTerminalID { get; set; } = string.Empty;
    public string ECRCRN { get; set; } = string.Empty;
}
