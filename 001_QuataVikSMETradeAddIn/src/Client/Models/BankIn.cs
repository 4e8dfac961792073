/*
 * Document model carrying a date, currency rate and base, amounts, and account, partner and
 * contract codes. It is exchanged as JSON under the ExchangeBase discriminator and exposed to COM
 * through a dual class interface. BankOut inherits every property here, so any change alters both
 * types.
 */
using System;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    [Guid("5B0A50ED-D4EA-47C4-96C7-E828CD10984A")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class BankIn : ExchangeBase
    {
        /// <summary>
        /// When unset, DocumentDate holds DateTime.MinValue and each decimal holds zero. Strings
        /// start empty rather than null, so they serialize as empty strings.
        /// </summary>
        public DateTime DocumentDate { get; set; }

        public decimal CurrencyExchangeRate { get; set; }

        public decimal CurrencyExchangeBase { get; set; }

        public decimal Amount { get; set; }

        public decimal AmountNCC { get; set; }

        public decimal PartnerAmount { get; set; }

        public string AccountCode { get; set; } = string.Empty;

        public string SettlmentAccount { get; set; } = string.Empty;

        public string DocumentNumber { get; set; } = string.Empty;

        public string CurrencyCode { get; set; } = string.Empty;

        public string PartnerCode { get; set; } = string.Empty;

        public string Contract { get; set; } = string.Empty;

        public string Comment { get; set; } = string.Empty;

        public string BaseISN { get; set; } = string.Empty;

        public string ISN { get; set; } = string.Empty;

        public string OperType { get; set; } = "";

        public string SecondAcc { get; set; } = "";
    }
}
