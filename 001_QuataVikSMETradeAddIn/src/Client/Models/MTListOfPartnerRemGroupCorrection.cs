using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    /// <summary>
    /// This class has ComVisible but, unlike the other classes here, no Guid or ClassInterface
    /// attribute, so its COM identity is not fixed here.
    /// </summary>
    [ComVisible(true)]
    public class PartRemSpecificationRow
    {
        /// <summary>
        /// Код контрагента
        /// </summary>
        public string PartnerCode { get; set; } = string.Empty;
        /// <summary>
        /// Код договора контрагента
        /// </summary>
        public string ContractCode { get; set; } = string.Empty;
        /// <summary>
        /// Сумма в рублях Бел
        /// </summary>
        public decimal Amount { get; set; } = decimal.Zero;
        /// <summary>
        /// Сумма валютная
        /// </summary>
        public decimal AmountNCC { get; set; } = decimal.Zero;
    }

    /// <summary>
    /// Список Корректировка остатков по контрагентам
    /// </summary>
    [ComVisible(true)]
    [Guid("7129FD2F-C26B-4D2B-A08C-B5C83A61409F")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PartnerRemGroupCorrect : ExchangeBase
    {
        /// <summary>
        /// Дата документа
        /// </summary>
        public DateTime DocumentDate { get; set; } = new DateTime();
        /// <summary>
        /// Номер документа
        /// </summary>
        public string DocumentNumber { get; set; } = string.Empty;
        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; } = string.Empty;
        /// <summary>
        /// Код валюты документа
        /// </summary>
        public string CurrencyCode { get; set; } = string.Empty;
        /// <summary>
        /// Курс валюты документа
        /// </summary>
        public decimal CurrencyExchangeRate { get; set; } = decimal.Zero;
        /// <summary>
        /// Кратность валюты документа
        /// </summary>
        public decimal CurrencyExchangeBase { get; set; } = decimal.Zero;

        /// <summary>
        /// Null until the first AddRow call, so a correction with no rows has no list.
        /// </summary>
        public List<PartRemSpecificationRow> Specification { get; set; } = null;

        /// <summary>
        /// The default constructor is required for COM creation.
        /// </summary>
        public PartnerRemGroupCorrect()
        {
        }

        /// <summary>
        /// Appends and returns a new row with empty codes and zero amounts. The list is created on
        /// the first call.
        /// </summary>
        public PartRemSpecificationRow AddRow()
        {
            // Lazy creation keeps Specification null when no rows have been added.
            if (Specification == null)
                Specification = new List<PartRemSpecificationRow>();

            // A new row is created on every call. Calling it twice for one partner gives two rows.
            var row = new PartRemSpecificationRow();
            Specification.Add(row);

            return row;
        }
    }
}
