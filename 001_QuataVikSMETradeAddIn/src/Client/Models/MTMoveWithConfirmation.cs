using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    /// <summary>
    /// Список Перемещение с Подтверждением
    /// </summary>
    [ComVisible(true)]
    [Guid("CB7CCA85-6989-4308-A0E2-D6FA831A1651")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MTMoveWithConfirmation : ExchangeBase
    {
        /// <summary>
        /// Дата документа
        /// </summary>
        public DateTime DocumentDate { get; set; } = new DateTime();
        /// <summary>
        /// № документа
        /// </summary>
        public string DocumentNumber { get; set; } = "";
        /// <summary> 
        /// Комментарий
        /// </summary>
        public string Comment { get; set; } = "";
        /// <summary>
        /// Со склада
        /// </summary> 
        public string StorageExpense { get; set; } = "";
        /// <summary>
        /// На склад
        /// </summary> 
        public string StorageIncome { get; set; } = "";
        /// <summary>
        /// Директор
        /// </summary>
        public string Chief { get; set; } = "";
        /// <summary>
        /// Передал
        /// </summary>
        public string Mediator { get; set; } = "";
        /// <summary>
        /// Разрешил
        /// </summary>
        public string Allower { get; set; } = "";
        /// <summary>
        /// № учетной книги
        /// </summary>
        public string BookNumber { get; set; } = "";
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
        public string TaxExportType { get; set; } = "";
        /// <summary>
        /// Серия ЭСЧФ
        /// </summary>
        public string TaxInvoiceSeries { get; set; } = "";
        /// <summary>
        /// Номер ЭСЧФ
        /// </summary>
        public string TaxInvoiceNumber { get; set; } = "";
        /// <summary>
        /// Дата ЭСЧФ
        /// </summary>
        public DateTime? TaxInvoiceDate { get; set; } = new DateTime?();
        /// <summary>
        /// Транспортировка Способ
        /// </summary>
        public string TransportationMethod { get; set; } = "";
        /// <summary>
        /// Тип Цен
        /// </summary>
        public string PriceType { get; set; } = "";
        /// <summary>
        /// Перемещение Подтверждено
        /// </summary> 
        public bool Confirmed { get; set; } = false;
        /// <summary>
        /// Базовый индентификатор
        /// </summary>
        public string BaseISN { get; set; } = "";
        /// <summary>
        /// Код субконто    (ISN_Parent) (ПБОЮЛ)
        /// </summary>
        public string ISN { get; set; } = "";

        /// <summary>
        /// This refers to the nested MTMoveWithConfirmation.MTMoveSpecificationRow, which has
        /// ActualQuantity, not the top-level class of the same name. It stays null until AddRow is
        /// called.
        /// </summary>
        public List<MTMoveSpecificationRow> Specification { get; set; } = null;

        /// <summary>
        /// COM creates the object through this parameterless constructor.
        /// </summary>
        public MTMoveWithConfirmation()
        {
        }

        /// <summary>
        /// Returns a newly appended row of the nested type. The list is created on the first call,
        /// and each call adds one more row.
        /// </summary>
        public MTMoveSpecificationRow AddRow()
        {
            // Lazy creation keeps Specification null when no rows were added.
            if (Specification == null)
                Specification = new List<MTMoveSpecificationRow>();

            // The unqualified name resolves to the nested class inside MTMoveWithConfirmation, so
            // the rows carry ActualQuantity.
            var row = new MTMoveSpecificationRow();
            Specification.Add(row);

            return row;
        }

        /// <summary>
        /// This nested type shares its simple name with the top-level MTMoveSpecificationRow but
        /// has its own Guid and adds ActualQuantity, so COM sees two different row classes. Keep
        /// the Guids distinct.
        /// </summary>
        [ComVisible(true)]
        [Guid("5CCF3BF0-1721-4BF9-8F9C-FDE8DEDCCA06")]
        [ClassInterface(ClassInterfaceType.AutoDual)]
        public class MTMoveSpecificationRow
        {
            /// <summary>
            /// The quantity set for the move, kept apart from the quantity actually received.
            /// </summary>
            public decimal Quantity { get; set; } = decimal.Zero;
            /// <summary>
            /// The quantity actually received. It is 0 until set, so an unset value cannot be told
            /// apart from a received quantity of zero.
            /// </summary>
            public decimal ActualQuantity { get; set; } = decimal.Zero;
            public decimal SalePrice { get; set; } = decimal.Zero;
            public decimal SaleAmount { get; set; } = decimal.Zero;
            public string MTCode { get; set; } = "";
            public string Unit { get; set; } = "";
            public string PartyMethod { get; set; } = "";
            public string RowDescription { get; set; } = "";
            /// <summary>
            /// Null until assigned. Readers must check for null.
            /// </summary>
            public List<QuantityUnitPart> UnitList { get; set; } = null;
        }
    }
}
