namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Перемещение задолженности ТО
    /// Короткое имя класса в Excel-файле: <strong>PartnerRemMove</strong>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("700D7AEC-50B9-4788-AB9D-2148B4CE2AFD")]
    [ComVisible(true)]
    public class PartnerRemMove : ExchangeBase
    {
        /// <summary>
        /// Номер документа
        /// </summary>
        public string DocumentNumber { get; set; } = string.Empty;

        /// <summary>
        /// Дата документа
        /// </summary>
        public DateTime DocumentDate { get; set; }

        /// <summary>
        /// Код контрагента "от"
        /// </summary>
        public string PartnerCode { get; set; } = string.Empty;

        /// <summary>
        /// Код контракта контрагента "от"
        /// </summary>
        public string Contract { get; set; } = string.Empty;

        /// <summary>
        /// Код валюты контрагента "от"
        /// </summary>
        public string CurrencyCode { get; set; } = string.Empty;

        /// <summary>
        /// Курс
        /// </summary>
        public decimal CurrencyExchangeRate { get; set; }

        /// <summary>
        /// Кратность
        /// </summary>
        public decimal CurrencyExchangeBase { get; set; }

        /// <summary>
        /// Сумма
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Сумма в НДВ
        /// </summary>
        public decimal AmountNCC { get; set; }

        /// <summary>
        /// Код контрагента "куда"
        /// </summary>
        public string CorrPartnerCode { get; set; } = string.Empty;

        /// <summary>
        /// Код контракта контрагента "куда"
        /// </summary>
        public string CorrContract { get; set; } = string.Empty;

        /// <summary>
        /// Код валюты контрагента "куда"
        /// </summary>
        public string CorrCurrencyCode { get; set; } = string.Empty;

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; } = string.Empty;

        /// <summary>
        /// Keep this public parameterless constructor so COM clients can create the document. The
        /// decimal amounts and rates start at zero until set.
        /// </summary>
        public PartnerRemMove()
            : base()
        {
        }

    }
}
