using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Printing;
using System;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    /// <summary>
    /// Print model for a cash receipt. It has no build logic, so the caller fills every field.
    /// </summary>
    [PrintModel(PrintTemplateDocumentTypeSE.CashInConst)]
    public class CashIn : TradeDocumentPrintWrapper
    {
        [PrintDataMember("ECRCheck")]
        public ECRCheckInfo<CashRow> ECRCheck { get; set; }

        [PrintDataMember("Formula")]
        public FormulaEngine Formulas { get; set; }

        [PrintDataMember("Payer")]
        public string Payer { get; set; }

        /// <summary>
        /// "Պարտադիր է համարի պարտադիր դաշտը
        ///Sinknch.Partadir e hamari partadir dashty"
        /// </summary>
        [PrintDataMember("DocNumber")]
        public string DocNum { get; set; }

        [PrintDataMember("DocumentState")]
        public string DocState { get; set; }

        /// <summary>
        /// "Հիմքը
        ///Himq"
        /// </summary>
        [PrintDataMember("Base")]
        public string Base { get; set; }

        /// <summary>
        /// "Հատուկ դաշտ 1
        ///Hatuk dasht 1"
        /// </summary>
        [PrintDataMember("Appendix")]
        public string Appendix { get; set; }

        /// <summary>
        /// "Դրամարկղ (դեբետ)
        ///Dramark (debet)
        ////// </summary>
        [PrintDataMember("CashOutDesk")]
        public string CashOut { get; set; }

        /// <summary>
        /// "Դրամարկղ (կրեդիտ)
        /// ///Dramark (kredit)"
        /// </summary>
        [PrintDataMember("CashInDesk")]
        public string CashInn { get; set; }

        /// <summary>
        /// "Գործարքի բանվորը
        ///Sinknch.Gortsarqi banvory"
        /// </summary>
        [PrintDataMember("Employee")]
        public string Employee { get; set; }

        ///// <summary>
        ///// "Փաստաթղթի ստեղծման ամսաթիվ
        /////փաստաթղթի ամսաթիվը տառերով
        /////Syinknch.pasatghti steghcman amsathiv
        /////pastatghti amsathivy tarerov"
        ///// </summary>
        [PrintDataMember("DateWord")]
        public DateOnly DocDate { get; set; }

        /// <summary>
        /// "Ժամանակի փաստաթղթի ստեղծման տառերով
        ///Jamanaki pastatghti steghcman tarerov"
        /// </summary>
        [PrintDataMember("Time")]
        public string Time { get; set; }

        /// <summary>
        /// "Փաստաթղթի ստեղծման ամսաթվի տառերով տեսքը
        /////Pastatghti steghcman amsathvi tarerov teskq"
        /// </summary>
        [PrintDataMember("DateInWords")]
        public string DocDateToSymbol { get; set; }

        [PrintDataMember("Comment")]
        public string Comment { get; set; }
        [PrintDataMember("DocOwner")]
        public string Owner { get; set; }

        /// <summary>
        /// "Օգտվող
        ///Oqtvox"
        /// </summary>
        [PrintDataMember("User")]
        public UserInfo User { get; set; }

        /// <summary>
        /// The amount in AMD; SummCUR holds the same payment in the document currency. The
        /// SumInWords fields hold the text forms of both.
        /// </summary>
        [PrintDataMember("SummAMD")]
        public decimal SummAMD { get; set; }

        [PrintDataMember("SummCur")]
        public decimal SummCUR { get; set; }

        [PrintDataMember("Company")]
        public CompanyRequisites Company { get; set; }

        [PrintDataMember("Partner")]
        public PartnerInfo Partner { get; set; }

        /// <summary>
        /// "Գործարքի տեսակի անվանումը`սկիզբը տպվում է տառատեսակի փաքսիմում խստությունը`9 բայց կարող է նվազվել 4-ի փաքսիմումի
        ///Gortsarqi teskay anvanwum`sqizby tpvows e tarateskai paxsimum xstutyuny`9 bayc qarox e nvazvel 4-i paxsimumi"
        /// </summary>
        [PrintDataMember("MatRepOperationType")]
        public string OpType { get; set; }

        [PrintDataMember("CurrencyName")]
        public string CurrencyName { get; set; }

        [PrintDataMember("CurrencyCode")]
        public string CurrencyCode { get; set; }

        [PrintDataMember("SummaInWordsCur")]
        public string SumInWordsCur { get; set; }

        [PrintDataMember("SummaInWordsAMD")]
        public string SumInWordsAMD { get; set; }

        /// <summary>
        /// Printed under the "PartnerRem" key.
        /// </summary>
        [PrintDataMember("PartnerRem")]
        public decimal PartnerDebt { get; set; }
    }
}
