using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    /// <summary>
    /// Перемещение Спецификация
    /// </summary>
    [ComVisible(true)]
    [Guid("B3623BD2-2BEF-4AC1-99EE-AC9000BC7477")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MTMoveSpecificationRow
    {
        /// <summary>
        /// This top-level row is used by MTMove and MTMoveOrder. Unlike the nested row in
        /// MTMoveWithConfirmation it has no ActualQuantity.
        /// </summary>
        public decimal Quantity { get; set; } = decimal.Zero;
        public decimal SalePrice { get; set; } = decimal.Zero;
        public decimal SaleAmount { get; set; } = decimal.Zero;
        public string MTCode { get; set; } = string.Empty;
        public string Unit { get; set; } = string.Empty;
        public string PartyMethod { get; set; } = string.Empty;
        public string RowDescription { get; set; } = string.Empty;
        /// <summary>
        /// Null until assigned. No code here creates it.
        /// </summary>
        public List<QuantityUnitPart> UnitList { get; set; } = null;
    }

    /// <summary>
    /// Список Перемещения
    /// </summary>
    [ComVisible(true)]
    [Guid("3C90E925-251C-4F59-8510-320E1E7A11C6")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MTMove : ExchangeBase
    {
        /// <summary>
        /// Дата документа
        /// </summary>
        public DateTime DocumentDate { get; set; } = new DateTime();
        /// <summary>
        /// № документа
        /// </summary>
        public string DocumentNumber { get; set; } = string.Empty;
        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; } = string.Empty;
        /// <summary>
        /// Со склада
        /// </summary>
        public string StorageExpense { get; set; } = string.Empty;
        /// <summary>
        /// На склад
        /// </summary>
        public string StorageIncome { get; set; } = string.Empty;
        /// <summary>
        /// Директор
        /// </summary>
        public string Chief { get; set; } = string.Empty;
        /// <summary>
        /// Передал
        /// </summary>
        public string Mediator { get; set; } = string.Empty;
        /// <summary>
        /// Разрешил
        /// </summary>
        public string Allower { get; set; } = string.Empty;
        /// <summary>
        /// № учетной книги
        /// </summary>
        public string BookNumber { get; set; } = string.Empty;
        /// <summary>
        /// Страница книги
        /// </summary>
        public int BookPage { get; set; } = 0;
        /// <summary>
        /// Строка книги
        /// </summary>
        public int BookRow { get; set; } = 0;
        /// <summary>
        /// Вид экспортной операции 
        /// </summary>
        public string TaxExportType { get; set; } = string.Empty;
        /// <summary>
        /// Серия ЭСЧФ
        /// </summary>
        public string TaxInvoiceSeries { get; set; } = string.Empty;
        /// <summary>
        /// Номер ЭСЧФ
        /// </summary>
        public string TaxInvoiceNumber { get; set; } = string.Empty;
        /// <summary>
        /// Дата ЭСЧФ
        /// </summary>
        public DateTime? TaxInvoiceDate { get; set; } = new DateTime?();
        /// <summary>
        /// Транспортировка Способ
        /// </summary>
        public string TransportationMethod { get; set; } = string.Empty;
        /// <summary>
        /// Тип Цен
        /// </summary>
        public string PriceType { get; set; } = string.Empty;
        /// <summary>
        /// Базовый индентификатор
        /// </summary>
        public string BaseISN { get; set; } = string.Empty;
        /// <summary>
        /// Код субконто    (ISN_Parent) (ПБОЮЛ)
        /// </summary>
        public string ISN { get; set; } = string.Empty;

        /// <summary>
        /// Null until the first AddRow call.
        /// </summary>
        public List<MTMoveSpecificationRow> Specification { get; set; } = null;

        /// <summary>
        /// COM activation requires this parameterless constructor.
        /// </summary>
        public MTMove()
        {
        }

        /// <summary>
        /// Appends and returns a new default row. The list is created on the first call.
        /// </summary>
        public MTMoveSpecificationRow AddRow()
        {
            // Lazy creation keeps an empty document's Specification null.
            if (Specification == null)
                Specification = new List<MTMoveSpecificationRow>();

            // Resolves to the top-level MTMoveSpecificationRow, which has no ActualQuantity.
            var row = new MTMoveSpecificationRow();
            Specification.Add(row);

            return row;
        }
    }
}
