/*
 * Base payment document; IBCardTransfer and IBCurrConversion derive from it and add their own
 * fields. It carries the date, amount and currency, a separate AmountAMD, the document id, state,
 * type and number, payer and receiver details, and a set of third-party fields. All values are
 * plain settable properties with no checks or defaults, so every rule about them lives in the code
 * that fills them.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.SME.Core.UI.InternetBank
{
    public class IBPayment
    {
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Held apart from Amount and Currency; nothing here derives it from them, so both must be
        /// set.
        /// </summary>
        public decimal AmountAMD { get; set; }
        public string Currency { get; set; }
        public string Details { get; set; }
        public Guid DocId { get; set; }
        /// <summary>
        /// State and type are raw numeric codes with no display text in this class.
        /// </summary>
        public byte DocState { get; set; }
        public short DocType { get; set; }
        public string DocNum { get; set; }
        public string PayerAcc { get; set; }
        public string PayerTaxCode { get; set; }
        public string TaxAuthorityCode { get; set; }
        public string PayerName { get; set; }
        public string ReceiverAcc { get; set; }
        public string ReceiverName { get; set; }
        public ReceiverLegalStatus ReceiverLegalStatus { get; set; }
        public string ReceiverPassportNum { get; set; }
        public bool IsManuallyEntered { get; set; }
        /// <summary>
        /// The ThirdParty fields below sit beside this flag, but nothing in this class ties them to
        /// it or clears them when it is false.
        /// </summary>
        public bool IsThirdParty { get; set; }
        public ResidenceType ThirdPartyResidenceType { get; set; }
        public ClientStatus ThirdPartyLegalState { get; set; }
        public PassportType ThirdPartyPassportType { get; set; }
        public string ThirdPartyPassportNo { get; set; }
        public string ThirdPartyAddress { get; set; }
        public string ThirdPartyTaxCode { get; set; }
        public string ThirdPartySocialCard { get; set; }
        public string ThirdPartyName { get; set; }
        public string ThirdPartyAdditionalInfo { get; set; }
    }
}
