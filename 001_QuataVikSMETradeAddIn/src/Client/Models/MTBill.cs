/*
 * Holds a sales bill as a COM-visible exchange record: header properties for the document, payment
 * amounts and terminal data, plus a Specification list of line rows. Specification starts as null
 * and AddRow builds it lazily, so callers can fill the bill row by row without creating the list
 * first. The rows AddRow returns are the same objects stored in the list, so setting their
 * properties updates the bill.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models;

[ComVisible(true)]
[Guid("9981360B-1BC2-44C2-80AE-061D34BCE2BA")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class MTBill : ExchangeBase
{
    /// <summary>
    /// An unset DocumentDate reads as DateTime.MinValue.
    /// </summary>
    public DateTime DocumentDate { get; set; }
    public string DocumentNumber { get; set; } = string.Empty;
    public string ECRCheckNumber { get; set; } = string.Empty;
    public string CurrencyCode { get; set; } = string.Empty;
    public string Storage { get; set; } = string.Empty;
    public string CashDesk { get; set; } = string.Empty;
    public string BuyerCode { get; set; } = string.Empty;
    public string BuyerContract { get; set; } = string.Empty;
    public string SalesConsultant { get; set; } = string.Empty;
    public string Comment { get; set; } = string.Empty;
    public decimal DiscountPercent { get; set; }
    public decimal ReceivedAmount { get; set; }
    public decimal TotalAmount { get; set; }
    public decimal ChangeAmount { get; set; }
    public decimal AmountVAT { get; set; }
    public decimal PlasticCardAmount { get; set; }
    public decimal CreditAmount { get; set; }
    public decimal PayByBonusAmount { get; set; }
    public decimal AddedToBonusAmount { get; set; }
    public decimal PayByPrePaymentAmount { get; set; }
    public decimal SumFromRound { get; set; }
    public bool PrintPartnerTinOnCheck { get; set; }
    public string BankAcquiringPartner { get; set; } = string.Empty;
    public string BankAcquiringContract { get; set; } = string.Empty;
    public string BankAcquiringCardIndex { get; set; } = string.Empty;
    public string PrePaymentPartner { get; set; } = string.Empty;
    public string PrePaymentContract { get; set; } = string.Empty;
    /// <summary>
    /// POSTerminalType is the only string here without an initializer, so it defaults to null.
    /// </summary>
    public string POSTerminalType { get; set; }
    public string VATType { get; set; } = string.Empty;
    public string CashierShiftNumber { get; set; } = string.Empty;
    public string ISN { get; set; } = string.Empty;
    public short NonCashPaymentMethod { get; set; }
    public string PhoneNumber { get; set; } = string.Empty;
    public string ECRCRN { get; set; } = string.Empty;
    public string POSTerminalID { get; set; } = string.Empty;
    public string PaymentId { get; set; } = string.Empty;
    public bool PaymentAccepted { get; set; }
    public List<MTInvoiceSpecificationRow> Specification { get; set; }

    /// <summary>
    /// Creates the list on the first call, appends a fresh row with default values and returns it.
    /// Two calls yield two rows, in call order. If a caller assigned its own list earlier, the row
    /// is appended to that list.
    /// </summary>
    public MTInvoiceSpecificationRow AddRow()
    {
        if (Specification == null)
        {
            Specification = new List<MTInvoiceSpecificationRow>();
        }
        var row = new MTInvoiceSpecificationRow();
        Specification.Add(row);
        return row;
    }
}
