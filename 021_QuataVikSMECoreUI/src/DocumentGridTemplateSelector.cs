using QuataVik.SME.Core.UI.Controls;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GridColumn = DevExpress.Xpf.Grid.GridColumn;

namespace QuataVik.SME.Core.UI;

/// <summary>
/// This class is used to change editors on the document grid
/// based on row value in complex column type types columns to show
/// corresponding editor
/// </summary>
public class DocumentGridTemplateSelector : DataTemplateSelector
{

    /// <summary>
    /// This method is used to change editor inside the cell based on row value in complex column type types columns
    /// to show corresponding editor.
    /// </summary>
    /// <param name="item">DocumentGridRow of the document grid (Mapped from grid's RowData property).</param>
    /// <param name="container">Document grid.</param>
    public override DataTemplate? SelectTemplate(object item, DependencyObject container)
    {
        // Column header rows, a missing container or a null item fall back to the base selector,
        // so only data rows get a per-row editor.
        if (item is DocumentGridColumnHeader || container == null || item is null) return base.SelectTemplate(item, container);
        var columnType = ((item as DocumentGridRow)!).ColType;
        // The editor template depends on the column as well as the row, so the visual tree is
        // walked up from the cell to find the grid column that owns it.
        var gridColumn = GetDocumentGridColumn(container);
        if (gridColumn is null) return base.SelectTemplate(item, container);
        // Every listed type casts ColumnHandle to AmsGridColumn, so those cases need the column
        // handle to be an AmsGridColumn. Other values use the column's own CellTemplate.
        switch (columnType)
        {
            case DataTemplateType.DropDownSearchEdit:
                return ((AmsGridColumn)gridColumn.ColumnHandle).DropDownSearchEditTemplate;
            case DataTemplateType.SpinEdit:
                return ((AmsGridColumn)gridColumn.ColumnHandle).SpinEditTemplate;
            case DataTemplateType.DateEdit:
                return ((AmsGridColumn)gridColumn.ColumnHandle).DateEditTemplate;
            case DataTemplateType.TextEdit:
                return ((AmsGridColumn)gridColumn.ColumnHandle).TextEditTemplate;
            case DataTemplateType.ButtonEdit:
                return ((AmsGridColumn)gridColumn.ColumnHandle).ButtonEditTemplate;
            case DataTemplateType.CheckEdit:
                return ((AmsGridColumn)gridColumn.ColumnHandle).CheckEditTemplate;
            default:
                return gridColumn.CellTemplate;
        }
    }

    /// <summary>
    /// Walks up the visual tree from the cell container. It returns the first GridColumn it meets,
    /// or null once the root is passed.
    /// </summary>
    private static GridColumn? GetDocumentGridColumn(DependencyObject? container)
    {
        while (true)
        {
            if (container == null)
            {
                return null;
            }

            if (container is GridColumn)
            {
                return container as GridColumn;
            }

            // A content presenter hosted in a GridCellContentPresenter ends the walk, and the
            // result is then the 'as GridColumn' cast of that presenter.
            if (container is ContentPresenter && (container as ContentPresenter)!.Parent is GridCellContentPresenter)
            {
                return container as GridColumn;
            }

            container = VisualTreeHelper.GetParent(container);
        }
    }
}
