using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Printing;
using System;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    /// <summary>
    /// Print model for a cash receipt. The caller fills its fields; the receipt printed offline
    /// after the register carries only the register's check.
    /// </summary>
    [PrintModel(PrintTemplateDocumentTypeSE.CashInConst)]
    public class CashIn : TradeDocumentPrintWrapper
    {
        private readonly Common.Models.PrintableElements.ECRCheckInfo<Common.Models.Caches.CashCacheRow> _ecrCheck;

        public CashIn() { }

        public CashIn(Common.Models.PrintableElements.ECRCheckInfo<Common.Models.Caches.CashCacheRow> ecrCheck, TemplatesCacheRow template)
            : base(template)
        {
            _ecrCheck = ecrCheck;
        }

        public override Core.UI.Printing.DocumentPrintWrapper ConstructTemplate()
        {
            ECRCheck = CheckOf(_ecrCheck);
            return this;
        }

        /// <summary>The register's check in the print model's form, for the cash receipt and the cash payout.</summary>
        internal static ECRCheckInfo<CashRow> CheckOf(Common.Models.PrintableElements.ECRCheckInfo<Common.Models.Caches.CashCacheRow> check)
        {
            ECRDepartmentInfo<CashRow> Department(Common.Models.PrintableElements.ECRDepartmentInfo<Common.Models.Caches.CashCacheRow> dep) => new()
            {
                Code = dep.Code,
                Name = dep.Name,
                Type = new CodeCaption { Code = dep.Type.Code, Name = dep.Type.Name },
                Summ = dep.Summ,
                SummaVAT = dep.SummaVAT,
                ItemList = new(dep.ItemList.Select(r => new CashRow { Code = r.Code, Caption = r.Caption }).ToList()),
                RowCount = dep.ItemList.Count,
            };
            return new ECRCheckInfo<CashRow>
            {
                Address = check.Address,
                ChangeSum = check.ChangeSum,
                ECRCRN = check.ECRCRN,
                ECRSN = check.ECRSN,
                FiscalNum = check.FiscalNum,
                LotteryNum = check.LotteryNum,
                Prize = check.Prize,
                ECRCheckNum = check.ECRCheckNum,
                PrePaymentECRCheckNum = check.PrePaymentECRCheckNum,
                CompanyName = check.CompanyName,
                Time = check.Time,
                TaxCode = check.TaxCode,
                Total = check.Total,
                ECROperator = new CodeCaption { Code = check.ECROperator.Code, Name = check.ECROperator.Name },
                EMarksCount = check.EMarksCount,
                VerificationNumber = check.VerificationNumber,
                ECRDepWithVAT = Department(check.ECRDepWithVAT),
                ECRDepWithOutVAT = Department(check.ECRDepWithOutVAT),
            };
        }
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
