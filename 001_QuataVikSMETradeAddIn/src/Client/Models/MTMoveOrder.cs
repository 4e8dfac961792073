using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    /// <summary>
    /// Список Заявки на Перемещения
    /// </summary>
    [ComVisible(true)]
    [Guid("451AB1E6-F016-4118-9737-A26507ECA7D6")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MTMoveOrder : ExchangeBase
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
        /// Дата поставки
        /// </summary>
        public DateTime SupplyDate { get; set; } = new DateTime();
        /// <summary>
        /// Исполнено признак (Признак выполнения заявки) 
        /// </summary>
        public bool IsMade { get; set; } = false;
        /// <summary>
        /// Код субконто    (ISN_Parent) (ПБОЮЛ)
        /// </summary>
        public string ISN { get; set; } = string.Empty;

        /// <summary>
        /// Shares the top-level MTMoveSpecificationRow with MTMove, so a change to that row changes
        /// both documents. It stays null until AddRow is called.
        /// </summary>
        public List<MTMoveSpecificationRow> Specification { get; set; } = null;

        /// <summary>
        /// COM needs this default constructor to create the object.
        /// </summary>
        public MTMoveOrder()
        {
        }

        /// <summary>
        /// Each call appends one new default row and returns it. The list is created on the first
        /// call.
        /// </summary>
        public MTMoveSpecificationRow AddRow()
        {
            // Lazy creation keeps Specification null for a request that has no rows.
            if (Specification == null)
                Specification = new List<MTMoveSpecificationRow>();

            // A new row is added on every call, so the caller edits the returned reference rather
            // than looking the row up again.
            var row = new MTMoveSpecificationRow();
            Specification.Add(row);

            return row;
        }
    }
}
