/*
 * Document model with cash desk, currency, amounts, partner and contract, receiver identity, bank
 * acquiring references and cashier shift data. It is exchanged as JSON under the discriminator
 * CashOut and exposed to COM through a dual class interface. Every string starts empty rather than
 * null.
 */
using System;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    [Guid("CF07F462-F7B0-41D1-9CC3-0F9E6921B58A")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class CashOut : ExchangeBase
    {
        /// <summary>
        /// When unset, DocumentDate holds DateTime.MinValue and each decimal holds zero, and they
        /// are serialized with those values.
        /// </summary>
        public DateTime DocumentDate { get; set; }

        public string OperType { get; set; } = string.Empty;

        public string DocumentNumber { get; set; } = string.Empty;

        public string CashDesk { get; set; } = string.Empty;

        /// <summary>
        /// Rate and base are stored side by side; nothing here combines them or derives AmountNCC
        /// from Amount.
        /// </summary>
        public decimal CurrencyExchangeRate { get; set; }

        public decimal CurrencyExchangeBase { get; set; }

        public string CurrencyCode { get; set; } = string.Empty;

        public decimal Amount { get; set; }

        public decimal AmountNCC { get; set; }

        public string PartnerCode { get; set; } = string.Empty;

        public string Contract { get; set; } = string.Empty;

        public decimal PartnerAmount { get; set; }

        /// <summary>
        /// Defaults to false, so a document that never sets it is written with false.
        /// </summary>
        public bool PaymentRefundAccepted { get; set; }

        public string CashIntDesk { get; set; } = string.Empty;

        public string Employee { get; set; } = string.Empty;

        public string AccountCode { get; set; } = string.Empty;

        public string ReceiverName { get; set; } = string.Empty;

        public string PassportNumber { get; set; } = string.Empty;

        public string Base { get; set; } = string.Empty;

        public string Appendix { get; set; } = string.Empty;

        public string Comment { get; set; } = string.Empty;

        public string BankAcquiringPartner { get; set; } = string.Empty;

        public string BankAcquiringContract { get; set; } = string.Empty;

        public string BankAcquiringCardIndex { get; set; } = string.Empty;

        public string ECRReturnCheckNumber { get; set; } = string.Empty;

        public string CashierShiftNumber { get; set; } = string.Empty;

        public string BaseISN { get; set; } = string.Empty;

        public string ISN { get; set; } = string.Empty;
    }
}
