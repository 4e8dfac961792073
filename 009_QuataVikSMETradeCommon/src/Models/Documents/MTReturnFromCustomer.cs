/*
 * Extends MTReturnFromCustomerBase with responsible-person strings, buyer and supplier requisites,
 * authorization data, a foreign-buyer flag, the base document's tax-invoice data and payment sums,
 * and this document's own tax-invoice series and number. Every string here starts as an empty
 * string, so none is null after construction unless set to null. The regions only group members in
 * the editor and do not affect behavior.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class MTReturnFromCustomer : MTReturnFromCustomerBase
    {
        /// <summary>
        /// Used by System.Text.Json when deserializing.
        /// </summary>
        [JsonConstructor]
        public MTReturnFromCustomer() { }

        public string Trust { get; set; } = "";
        public string Mediator { get; set; } = "";
        public string Machine { get; set; } = "";
        public string Chief { get; set; } = "";
        public string Allower { get; set; } = "";
        public string Response { get; set; } = "";
        public string BuyerName { get; set; } = "";

        #region SMEObject

        #region BuyerDetails
        public string BuyerLegalAddress { get; set; } = "";
        public string BuyerBusinessAddress { get; set; } = "";
        public string BuyerSettlAcc { get; set; } = "";
        public string BuyerTaxCode { get; set; } = "";
        public string BuyerMngPost { get; set; } = "";
        public string BuyerMngName { get; set; } = "";
        public string BuyerChiefAccPost { get; set; } = "";
        public string BuyerChiefAccName { get; set; } = "";
        public string BuyerStateRegNum { get; set; } = "";
        public string BuyerIDDocType { get; set; } = "";
        public string BuyerPassport { get; set; } = "";
        #endregion

        #region SupplierDetails
        public string SupplierName { get; set; } = "";
        public string SupplierLegalAddress { get; set; } = "";
        public string SupplierBusinessAddress { get; set; } = "";
        public string SupplierSettlAcc { get; set; } = "";
        public string SupplierTaxCode { get; set; } = "";
        public string SupplierMngPost { get; set; } = "";
        public string SupplierMngName { get; set; } = "";
        public string SupplierChiefAccPost { get; set; } = "";
        public string SupplierChiefAccName { get; set; } = "";
        #endregion

        public string BuyerAdditionalData { get; set; } = "";
        public string BuyerShippingMethod { get; set; } = "";
        public string ByWhomFio { get; set; } = "";
        public string AuthorizationNumber { get; set; } = "";
        /// <summary>
        /// Nullable, so null means no authorization date; the same holds for BaseDocTaxInvoiceDate.
        /// </summary>
        public DateOnly? AuthorizationDate { get; set; }
        /// <summary>
        /// A plain bool that defaults to false.
        /// </summary>
        public bool BuyerForeign { get; set; }
        public string BaseDocTaxInvoiceSeries { get; set; } = "";
        public string BaseDocTaxInvoiceNumber { get; set; } = "";
        public DateOnly? BaseDocTaxInvoiceDate { get; set; }
        /// <summary>
        /// The three payment sums are non-nullable decimals that read 0 until set. They are not
        /// summed or checked against any total here.
        /// </summary>
        public decimal BaseECRByCardSum { get; set; }
        public decimal BaseECRByCashSum { get; set; }
        public decimal BaseECRByPrePaymentSum { get; set; }
        public string TaxInvoiceSeries { get; set; } = "";
        public string TaxInvoiceNumber { get; set; } = "";

        #endregion

    }
}
