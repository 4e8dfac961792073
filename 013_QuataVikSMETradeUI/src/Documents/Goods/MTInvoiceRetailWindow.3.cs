/*
 * Handles the copy and edit actions of the retail invoice's specification grid, each through a
 * goods party selection dialog. Both handlers take the grid row from the event's row handle, call
 * ValidateDocFields, then open GoodsSelectPartyWindow on that row in a mode that fits the action.
 * After a successful dialog they refresh the grid and recalculate sums, VAT and the scale
 * discount. Copying also advances the shared _maxRowID counter.
 */
#pragma warning disable CS0659, CS0661
using System;
using System.Data.Common;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.OtherWindows;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.XtraPrinting;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    #region Окно документа МТВ «Приходный документ»
    
    /// <summary>
    /// Окно документа МТВ «Приходный документ».
    /// </summary>
    public partial class MTInvoiceRetailWindow : MTInvoiceBaseWindow<MTInvoiceRetail>
    {
        #region Обработчики событий панели инструментов «Спецификация»

        // Копировать строку спецификации. Обработчик события копирования позиции документа в таблице с выбором товара из справочника
        void MTInvoiceRetailGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            MTInvoiceRetailSpecificationRow RowCopy = (MTInvoiceRetailSpecificationRow)((DevExpress.Xpf.Grid.GridControl)_invoiceRetailGrid.Grid).GetRow(e.RowHandle);

            // A handle that resolves to no row, or to a row of another type, gives null, and
            // nothing happens.
            if (RowCopy != null)
            {
                ValidateDocFields();

                var rowWindow = new GoodsSelectPartyWindow(DialogWindowMode.CreateCopyMode, this, RowCopy);
                rowWindow.ShowDialog();
                // The copy dialog's result is not used; only the count of rows it added decides
                // whether anything is recalculated.
                if (rowWindow.AddedRows != 0)
                {
                    // This keeps the row counter in step with the rows the dialog added: with
                    // _maxRowID at 10 and two rows added, it becomes 12.
                    _maxRowID += rowWindow.AddedRows;
                    ((DevExpress.Xpf.Grid.GridControl)_invoiceRetailGrid.Grid).RefreshData();

                    // Totals and VAT are recalculated before the scale discount, in the same order
                    // the edit handler uses.
                    CalcSummAndSummVAT();
                    CalcDiscountByScale();
                }
            }
        }

        // Редактировать строку спецификации. Обработчик события редактирования позиции документа в таблице с выбором товара из справочника
        void MTInvoiceRetailGrid_EditingRowWithDialog(object sender, DocumentGridEditingRowEventArgs e)
        {
            MTInvoiceRetailSpecificationRow currentRow = (MTInvoiceRetailSpecificationRow)((DevExpress.Xpf.Grid.GridControl)_invoiceRetailGrid.Grid).GetRow(e.RowHandle);

            if (currentRow != null)
            {
                ValidateDocFields();

                var rowWindow = new GoodsSelectPartyWindow(e.AllowEdit ?
                                                              DialogWindowMode.EditMode :
                                                              DialogWindowMode.ViewMode, this, currentRow);
                // A null dialog result converts to false, so closing the dialog without confirming
                // counts as not edited.
                e.RowEdited = Convert.ToBoolean(rowWindow.ShowDialog());

                // In view mode, a true result still refreshes and recalculates nothing.
                if (e.AllowEdit && e.RowEdited)
                {
                    ((DevExpress.Xpf.Grid.GridControl)_invoiceRetailGrid.Grid).RefreshData();

                    CalcSummAndSummVAT();
                    CalcDiscountByScale();
                }
            }
        }

        #endregion Обработчики событий панели инструментов «Спецификация»
    }

    #endregion Окно документа МТВ «Приходный документ»
}
#pragma warning restore CS0659, CS0661
