using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Common.SmartEnums;
using System;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    /// <summary>
    /// Print model for a cash payout. The caller fills its fields; the payout printed offline
    /// after the register carries only the register's check.
    /// </summary>
    [PrintModel(Trade.Common.SmartEnums.PrintTemplateDocumentTypeSE.CashOutConst)]
    public class CashOut : TradeDocumentPrintWrapper
    {
        private readonly Common.Models.PrintableElements.ECRCheckInfo<Common.Models.Caches.CashCacheRow> _ecrCheck;

        public CashOut() { }

        public CashOut(Common.Models.PrintableElements.ECRCheckInfo<Common.Models.Caches.CashCacheRow> ecrCheck, TemplatesCacheRow template)
            : base(template)
        {
            _ecrCheck = ecrCheck;
        }

        public override Core.UI.Printing.DocumentPrintWrapper ConstructTemplate()
        {
            ECRCheck = Printing.CashIn.CheckOf(_ecrCheck);
            return this;
        }

        [PrintDataMember("ECRCheck")]
        public ECRCheckInfo<CashRow> ECRCheck { get; set; }

        [PrintDataMember("Formula")]
        public FormulaEngine Formulas { get; set; }

        [PrintDataMember("Partner")]
        public PartnerInfo Partner { get; set; }

        /// <summary>
        /// "Կանխիկ ստացող անձ IND PARTNERS ի համար
        ///Кассовая операция для kanxiki stacox anc ms-word i hamar"
        /// </summary>
        [PrintDataMember("RecTO")]
        public string RecTO { get; set; }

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
        /// "Անձնագրի սերուն և համարը
        ///Anchnagri serun и hamary"
        /// </summary>
        [PrintDataMember("NPassport")]
        public string NPassport { get; set; }

        /// <summary>
        /// "Դրամարկղ (դեբետ)
        ///Dramark (debet)
        ////// </summary>
        [PrintDataMember("CashOutDesk")]
        public string CashOutt { get; set; }

        /// <summary>
        /// "Դրամարկղ (կրեդիտ)
        /// ///Dramark (kredit)"
        /// </summary>
        [PrintDataMember("CashInDesk")]
        public string CashIn { get; set; }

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
        /// "Գործարքի տեսակի անվանումը`սկիզբը տպվում է տառատեսակի փաքսիմում խստությունը`9 բայց կարող է նվազվել 4-ի փաքսիմումի
        ///Gortsarqi teskay anvanwum`sqizby tpvows e tarateskai paxsimum xstutyuny`9 bayc qarox e nvazvel 4-i paxsimumi"
        /// </summary>
        [PrintDataMember("MatRepOperationType")]
        public string OpType { get; set; }
        /// <summary>
        /// "Օգտվող
        ///Oqtvox"
        /// </summary>
        [PrintDataMember("User")]
        public UserInfo User { get; set; }

        [PrintDataMember("SummAMD")]
        public decimal SummAMD { get; set; }

        [PrintDataMember("SummCur")]
        public decimal SummCUR { get; set; }

        [PrintDataMember("Company")]
        public CompanyRequisites Company { get; set; }



        [PrintDataMember("CurrencyName")]
        public string CurrencyName { get; set; }

        [PrintDataMember("CurrencyCode")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// "
        ///Հիմքի կասային մեքենայի ապրանքային չեկի համարը
        ///Himqi kasain meqenayi aprangayin cheki hamary
        ///"
        /// </summary>
        [PrintDataMember("ECRBaseCheckNum")]
        public string BaseDocECRNum { get; set; }

        [PrintDataMember("SummaInWordsCur")]
        public string SumInWordsCur { get; set; }

        [PrintDataMember("SummaInWordsAMD")]
        public string SumInWordsAMD { get; set; }

        [PrintDataMember("PartnerRem")]
        public decimal PartnerDebt { get; set; }

    }
}
